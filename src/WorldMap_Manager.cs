using UnityEngine;

public class WorldMap_Manager : MonoBehaviour {

	// Use this for initialization
	void Start () {
		// Resets game speed to normal when the world map loads.
		Time.timeScale = 1f;
		Manager.speedTimeScale = 1f;
		// Map 0 is always unlocked.
		MapManager.mapActivated [0] = true;
	}
	
	// Update is called once per frame
	void Update () {
	
	}
}
