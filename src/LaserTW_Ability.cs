/*
 * Caches the LaserTower component of objLsTW when the object starts.
 */
using UnityEngine;

public class LaserTW_Ability : MonoBehaviour {
	
	public GameObject objLsTW;
	private LaserTower lsTW;
	
	void Start(){
		lsTW = objLsTW.GetComponent<LaserTower> ();
	}
	
	void Update(){
	}
	
	
	void OnMouseDown(){
		
	}
}
