using UnityEngine;

public class BomberTW_Sale : MonoBehaviour {
	public GameObject objBbTW;
	private	BomberTower bbTW;

	// Use this for initialization
	void Start () {
		bbTW = objBbTW.GetComponent<BomberTower> ();
	}
	
	// Update is called once per frame
	void Update () {
		
	}

	void OnMouseDown()
	{
		// Destroy takes effect at frame end, so the parent panel can still be reached on the next
		// line.
		bbTW.IsSold ();
		transform.parent.gameObject.GetComponent<BomberTW_UI> ().status = "ScaleDown";
	}
}
