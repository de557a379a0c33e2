using UnityEngine;

public class LaserTW_MouseExit : MonoBehaviour {
	
	public GameObject objLaserTW;
	private LaserTower laserTW;
	
	// Use this for initialization
	void Start () {
		laserTW = objLaserTW.GetComponent<LaserTower> ();
	}
	
	// Update is called once per frame
	void Update () {
		
	}
	
	/// <summary>
	/// Clicking outside the tower only hides the range sprite.
	/// </summary>
	void OnMouseDown(){
		laserTW.UnActivate ();
	}
}
