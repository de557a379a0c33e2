using UnityEngine;

public class BomberTW_MouseExit : MonoBehaviour {
	public GameObject objBomberTW;
	private BomberTower bomberTW;

	// Use this for initialization
	void Start () {
		bomberTW = objBomberTW.GetComponent<BomberTower> ();
	}
	
	// Update is called once per frame
	void Update () {
		
	}

	/// <summary>
	/// Hides only the range circle. Any open panel stays as it is.
	/// </summary>
	void OnMouseDown()
	{
		bomberTW.UnActivate ();
	}
}
