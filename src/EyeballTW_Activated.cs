/*
 * Clicking the eyeball tower opens the ShootingTower's panel for its current level, scales it up
 * and shows its range, but only while canActivated is true.
 */
using UnityEngine;

public class EyeballTW_Activated : MonoBehaviour {
	public GameObject objEyeballTW;
	public GameObject[] objEbTw_UI;
	private ShootingTower ebTW;
	public bool canActivated;

	// Use this for initialization
	void Start () {
		canActivated = true;
		ebTW = objEyeballTW.GetComponent<ShootingTower> ();
	}
	
	// Update is called once per frame
	void Update () {
		
	}
	void OnMouseDown()
	{
		if (canActivated) {
						// Panels are indexed by level minus one, so level 1 opens objEbTw_UI[0].
						objEbTw_UI [ebTW.towerLevel - 1].SetActive (true);
						objEbTw_UI [ebTW.towerLevel - 1].GetComponent<EyeballTW_UI> ().status = "ScaleUp";
						objEyeballTW.GetComponent<ShootingTower> ().Activating ();
				}
	}
}
