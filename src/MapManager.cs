using UnityEngine;

public class MapManager : MonoBehaviour {

	public static string mapName;
	/// <summary>
	/// Unlock flags for four maps, indexed by MapChoose.mapNum.
	/// </summary>
	public static bool[] mapActivated = new bool[4];
	// Use this for initialization
	void Start () {
		mapName = "MenuScene";
		for (int i = 0; i < mapActivated.Length; i++) {
			mapActivated[i] = false;		//All Map are inactive

			// Only map 0 is unlocked at start.
			if(i==0){
				//First map only can playable
				mapActivated[i] = true;
			}else{
				//Other map are lock
				mapActivated[i] = false;
			}
		}
	}
	
	// Update is called once per frame
	void Update () {
	}

	public static void ChangeMap(string name){
		if (name != "Exit") {
			mapName = name;
			// Resets both time scales so a new scene never loads paused.
			Time.timeScale = Manager.speedTimeScale = 1;
			Application.LoadLevel (name);
		} else {
			Application.Quit();
		}
	}

}
