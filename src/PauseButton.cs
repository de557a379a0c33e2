using UnityEngine;

public class PauseButton : MonoBehaviour {

	bool isPaused;
	public GameObject PauseMenu_PopUp;
	// Use this for initialization
	void Start () {
		isPaused = false;
	}
	
	// Update is called once per frame
	void Update () {
		// Pause always sets time scale to zero; otherwise it follows Manager.speedTimeScale every
		// frame.
		if (isPaused) {
			Time.timeScale = 0;
		} else {
			Time.timeScale = Manager.speedTimeScale;
		}
	}

	public void Paused(){

		// Pausing cannot toggle after the level ends.
		if (Manager.levelEnd == false) {
			isPaused = !isPaused;		//ต้อง != มัน === not true กับ false
		}

		if (isPaused) {
			PauseMenu_PopUp.SetActive(true);
		} else {
			PauseMenu_PopUp.SetActive(false);
		}

		GameObject.Find ("Main Camera").GetComponent<CameraShaking> ().shake = 0;
	}

}
