/*
 * Acts as one map button on the world map. While its map is locked in MapManager.mapActivated it
 * shows a dark overlay; while unlocked it shows a hover highlight. A click sends the
 * Soldier_MapWorld walker to this button with this map's name.
 */
using UnityEngine;

public class MapChoose : MonoBehaviour {

	public string mapName;
	public int mapNum;
	public GameObject blackBG,mouseOverBG,objSldMon;
	private Soldier_MapWorld sldMon;

	// Use this for initialization
	void Start () {
		sldMon = objSldMon.GetComponent<Soldier_MapWorld>();
	}
	
	// Update is called once per frame
	void Update () {

		//Set Black && Lock map
		if (MapManager.mapActivated[mapNum] == true) {
			blackBG.SetActive(false);
		}else{
			blackBG.SetActive(true);
		}
	}

	void OnMouseOver(){
		if (MapManager.mapActivated[mapNum] == true) {
			mouseOverBG.SetActive (true);
		}
	}

	void OnMouseExit(){
		if (MapManager.mapActivated[mapNum] == true) {
			mouseOverBG.SetActive(false);
		}
	}

	void OnMouseDown(){
		// Clicks on a locked map are ignored.
		if (MapManager.mapActivated [mapNum] == true) {
			sldMon.destination = transform;
			sldMon.status = "Walk";
			sldMon.mapName = mapName;
			sldMon.isChose = true;
		}
	}
}
