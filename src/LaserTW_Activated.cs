using UnityEngine;

public class LaserTW_Activated : MonoBehaviour {
	
	public GameObject objLaserTW;
	public GameObject[] objLsTw_UI;		//go Canvas
	private LaserTower lsTW;
	public bool canActivated;
	
	// Use this for initialization
	void Start () {
		canActivated = true;
		lsTW = objLaserTW.GetComponent<LaserTower> ();
	}
	
	// Update is called once per frame
	void Update () {
	}
	
	void OnMouseDown(){
		if(canActivated == true){
			// The menu opened is the one for the current level, so objLsTw_UI needs one entry per
			// level.
			objLsTw_UI[lsTW.towerLevel-1].SetActive (true);			//ใช้สั่ง open Canvas UI
			objLsTw_UI [lsTW.towerLevel - 1].GetComponent<LaserTW_UI> ().status = "ScaleUp"; //ใช้บอก สถานะการย่อหรือขยาย ของตัว Canvas UI
			objLaserTW.GetComponent<LaserTower> ().Activating ();
		}
	}
}
