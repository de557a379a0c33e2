/*
 * Drives one level. The serializable SetWave, SetSpaceShip and SetEnemy classes describe, per
 * wave, which spaceships launch and which enemies each one carries, and Manager copies that data
 * into Spaceship components when a wave starts. Shared state such as wave, life, brain, game
 * status and speed scale lives in static fields that other scripts read and change. Each frame it
 * prunes destroyed enemies, starts the next wave once the last is cleared, refreshes the HUD and
 * checks for a loss or a win.
 */
using UnityEngine;
using System.Collections.Generic;		//เอาไว้ใช้ List
using UnityEngine.UI;

/// <summary>
/// One wave: the spaceships that launch together when it starts.
/// </summary>
[System.Serializable]
public class SetWave{
	public SetSpaceShip[] spaceshipActivated;
}

/// <summary>
/// One spaceship's load; spaceshipNumber indexes Manager.objSpaceship.
/// </summary>
[System.Serializable]
public class SetSpaceShip{
	public int spaceshipNumber;
	public SetEnemy[] enemy;
}

/// <summary>
/// One enemy group: its kind, how many to spawn and which path they walk.
/// </summary>
[System.Serializable]
public class SetEnemy{
	public int enemyKind;
	public int maxEnemy;
	public int walkPath;	//กำหนดเส้นทาง A B C ของ path
}

public class Manager : MonoBehaviour {

	/// <summary>
	/// Enemies still in play; destroyed ones compare equal to null and are pruned each frame by
	/// CheckEnemyList.
	/// </summary>
	public static List<GameObject> enemyList = new List<GameObject> ();
	public static int wave,maxWave,life,brain;
	/// <summary>
	/// These Inspector values are copied into the static fields when the level starts.
	/// </summary>
	public int setMaxWave,setLife,setBrain;
	public static int spaceshipWorking;
	public static string gameStatus;
	public static bool finalRound,levelEnd,firstRound;
	public static bool soldierTW_On,eyeballTW_On,laserTW_On,bomberTW_On;
	public bool setSoldierTW_On,setEyeballTW_On,setLaserTW_On,setBomberTW_On;
	public GameObject[] objSpaceship;
	public GameObject winLoseWindow,roadCollider;
	public static bool rCoActivated;

	public Text waveTxt,lifeTxt,brainTxt,winLoseTxt;		//รูปแบบ
	AudioSource ASC;
	public AudioClip audioMain,audioWin,audioLose;
	public static float speedTimeScale;
	public SetWave[] enemyWave;

	public static bool	isTutorial;				//บอกค่า ให้ทำ Tutorial หรือไม่ ปกติ
	public bool SetIsTutorial;				
	
	// Use this for initialization
	void Start () {
		SetTowerOn();	//เช็คการ เปิด ปิด Tower
		ASC = gameObject.AddComponent<AudioSource>();
		ASC.clip = audioMain;
		ASC.loop = true;
		ASC.Play();
		ASC.volume = 0.5f;

		isTutorial = SetIsTutorial;
		// maxWave equals the number of waves configured in enemyWave.
		ReloadVariables (enemyWave.Length, setLife, setBrain);
	}
	
	// Update is called once per frame
	void Update () {
		CheckEnemyList ();
		ActivatedRoadCollider ();

		// A wave launches only after the previous one is fully cleared. Setting gameStatus to
		// Waiting keeps this block from running again until gameStatus is Start again.
		if (gameStatus == "Start" && spaceshipWorking == 0 && enemyList.Count == 0) {
			gameStatus = "Waiting";
			// The first wave keeps wave at 1 as ReloadVariables set it; later waves advance it
			// first. wave-1 then indexes enemyWave, so wave 3 reads enemyWave[2].
			if (firstRound == false) {
				wave += 1;
			}else{
				firstRound = false;
			}
			for (int i = 0; i < enemyWave[wave-1].spaceshipActivated.Length; i++) {
				Spaceship sp = objSpaceship[enemyWave[wave-1].spaceshipActivated[i].spaceshipNumber].GetComponent<Spaceship>();
				sp.status = "MoveDown";
				// Each launched ship raises spaceshipWorking, and the next wave waits until it is
				// back to 0.
				spaceshipWorking += 1;
				sp.eSetting = new EnemySetting[enemyWave[wave - 1].spaceshipActivated [i].enemy.Length];
				sp.maxSpawn = 0;
				for (int j=0; j < enemyWave[wave-1].spaceshipActivated[i].enemy.Length; j++) {
					sp.eSetting[j] = new EnemySetting();
					sp.eSetting[j].enemyKind = enemyWave[wave-1].spaceshipActivated[i].enemy[j].enemyKind;
					sp.eSetting[j].maxEnemy = enemyWave[wave-1].spaceshipActivated[i].enemy[j].maxEnemy;
					sp.eSetting[j].walkPath = enemyWave[wave-1].spaceshipActivated[i].enemy[j].walkPath;
					// maxSpawn adds up to the ship's total enemy count.
					sp.maxSpawn += sp.eSetting[j].maxEnemy;
				}
			}
		}


		// For example, this shows 3/10 on the third of ten waves.
		waveTxt.text = wave+"/"+maxWave;
		lifeTxt.text = ""+life;
		brainTxt.text = ""+brain;

		// Loss is checked first, so if life reaches 0 on the same frame the last wave clears, the
		// level is lost.
		if (life <= 0) {
			WinLoseFunction();
			gameStatus = "Lose";
			SetAudio(audioLose);
		}

		// Win needs life left, the last wave, no working spaceship, no living enemies and
		// finalRound, which is set outside this class.
		else if (wave == maxWave && spaceshipWorking == 0 && enemyList.Count == 0 && finalRound == true) {
			WinLoseFunction();
			gameStatus = "Win";
			SetAudio(audioWin);

			// A win unlocks the next slot in MapManager.mapActivated; other map names unlock
			// nothing.
			switch(MapManager.mapName){
			case "Tutorial" : 
				MapManager.mapActivated[1] = true;
				break;
			case "Map1" : 
				MapManager.mapActivated[2] = true;
				break;
			case "Map2" : 
				MapManager.mapActivated[3] = true;
				break;
			}
		}
	

		if (Input.GetKeyDown (KeyCode.Escape)) {
			Application.Quit ();
		}
	}

	/// <summary>
	/// Stops the background music and hands the result clip to the WinLosePopUp object, found by
	/// name.
	/// </summary>
	void SetAudio(AudioClip ac){
		ASC.Stop ();
		GameObject.Find ("WinLosePopUp").GetComponent<WinLosePopUp_UI> ().clip = ac;
	}

	/// <summary>
	/// levelEnd stops PauseButton from toggling pause. speedTimeScale 0 is what PauseButton copies
	/// into Time.timeScale while unpaused.
	/// </summary>
	void WinLoseFunction(){
		levelEnd = true;
		speedTimeScale = 0;
		GameObject.Find ("Main Camera").GetComponent<CameraShaking> ().shake = 0;
		winLoseWindow.SetActive (true);
	}

	//List ใช้ในการเก็บ enemy ที่ถูกสร้าง และ ถูกทำลาย
	void CheckEnemyList(){
		if (enemyList.Count != 0) {
			// Walks backwards so that removals do not shift entries still to be checked.
			for (int i = enemyList.Count - 1; i >= 0; i--) {
				if (enemyList [i] == null) {
					enemyList.RemoveAt (i);
				}
			}
		}
	}

	////////////////////////////////////////////////////////////////////
	public static void ReloadVariables(int howManyWave,int howManyLife,int howManyBrain){
		// The fields are static, so without this reset they would keep their values from a
		// previous level.
		wave = 1;
		maxWave = howManyWave;
		life = howManyLife;
		brain = howManyBrain;
		firstRound = true;
		spaceshipWorking = 0;
		finalRound = levelEnd = false;
		speedTimeScale = 1;
		// In the tutorial the waves wait until TutorialManager sets "Start".
		if (!isTutorial) {
			gameStatus = "Start";
		}else{
			gameStatus = "Waiting";
		}
	}

	/// <summary>
	/// Mirrors the static rCoActivated flag onto roadCollider every frame.
	/// </summary>
	public void ActivatedRoadCollider(){
		if (rCoActivated) {
			roadCollider.SetActive(true);
		}else{
			roadCollider.SetActive(false);
		}
	}

	/// <summary>
	/// Copies the Inspector tower switches into the shared static flags.
	/// </summary>
	public void SetTowerOn(){
		soldierTW_On = setSoldierTW_On;
		eyeballTW_On = setEyeballTW_On;
		laserTW_On = setLaserTW_On;
		bomberTW_On = setBomberTW_On;
	}
}
