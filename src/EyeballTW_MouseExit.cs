using UnityEngine;

public class EyeballTW_MouseExit : MonoBehaviour {
	public GameObject objEyeballTW;
	ShootingTower eyeballTW;

	// Use this for initialization
	void Start () {
		// objEyeballTW must carry a ShootingTower, or clicks will throw.
		eyeballTW = objEyeballTW.GetComponent<ShootingTower> ();
	}
	
	// Update is called once per frame
	void Update () {
	
	}

	/// <summary>
	/// Unity only sends this click when this object has a collider.
	/// </summary>
	void OnMouseDown() {
		eyeballTW.UnActivate ();
	}
}
