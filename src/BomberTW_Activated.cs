/*
 * Clicking the tower opens the upgrade panel for its current level, starts that panel scaling up
 * and shows the range sprite, but only while canActivated is true; an upgrade clears it while it
 * runs.
 */
using UnityEngine;

public class BomberTW_Activated : MonoBehaviour {
	public GameObject objBomberTW;
	public GameObject[] objBbTw_UI;
	private BomberTower bbTW;
	public bool canActivated;

	// Use this for initialization
	void Start () {
		canActivated = true;
		bbTW = objBomberTW.GetComponent<BomberTower> ();
	}
	
	// Update is called once per frame
	void Update () {
		
	}

	void OnMouseDown()
	{
		if (canActivated) {
						// The panels are indexed by level minus one, so a level 2 tower opens
						// objBbTw_UI[1].
						objBbTw_UI [bbTW.towerLevel - 1].SetActive (true);
						objBbTw_UI [bbTW.towerLevel - 1].GetComponent<BomberTW_UI> ().status = "ScaleUp";
						objBomberTW.GetComponent<BomberTower> ().Activating ();
				}
	}
}
