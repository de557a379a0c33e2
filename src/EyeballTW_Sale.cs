/*
 * When clicked, sells the linked ShootingTower and tells the parent EyeballTW_UI menu to shrink
 * away.
 */
using UnityEngine;

public class EyeballTW_Sale : MonoBehaviour {

	public GameObject objEbTW;
	private ShootingTower ebTW;

	void Start(){
		ebTW = objEbTW.GetComponent<ShootingTower> ();
	}
	
	void Update(){

	}


	void OnMouseDown(){
		ebTW.IsSold ();
		transform.parent.gameObject.GetComponent<EyeballTW_UI> ().status = "ScaleDown";
	}

}
