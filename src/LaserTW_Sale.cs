/*
 * When clicked, sells the linked LaserTower and tells the parent LaserTW_UI menu to shrink away.
 */
using UnityEngine;

public class LaserTW_Sale : MonoBehaviour {
	
	public GameObject objLsTW;
	private LaserTower lsTW;
	
	void Start(){
		lsTW = objLsTW.GetComponent<LaserTower> ();
	}
	
	void Update(){

	}
	

	void OnMouseDown(){
		lsTW.IsSold ();
		transform.parent.gameObject.GetComponent<LaserTW_UI> ().status = "ScaleDown";
	}
}
