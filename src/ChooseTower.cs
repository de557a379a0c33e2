/*
 * A button in the tower picker. towerNumber 0 to 3 selects the soldier, eyeball, laser or bomber
 * tower.
 */
using UnityEngine;

public class ChooseTower : MonoBehaviour {
	public GameObject objBuildPlace;
	private BuildPlace buildPlace;
	public int towerNumber;
	// Use this for initialization
	void Start () {
		buildPlace = objBuildPlace.GetComponent<BuildPlace> ();
	}
	
	// Update is called once per frame
	void Update () {

	}

	void OnMouseDown()
	{
		// A build needs the tower to be unlocked and enough brain for its level 1 price (index 0).
		if (towerNumber == 0 && Manager.brain >= TowerManager.soldierTW_Price[0] && Manager.soldierTW_On) {
						BuildSuccess (TowerManager.soldierTW_Price [0]);
						if (Manager.isTutorial) {
								// Only the soldier tower moves the tutorial forward.
								if (TutorialManager.tutorStatus == "ClickBuildTower") {
										TutorialManager.tutorStatus = "ClickTower";
								}
						}
				} else if (towerNumber == 1 && Manager.brain >= TowerManager.eyeballTW_Price[0] && Manager.eyeballTW_On) {
						BuildSuccess (TowerManager.eyeballTW_Price [0]);
				} else if (towerNumber == 2 && Manager.brain >= TowerManager.laserTW_Price[0] && Manager.laserTW_On) {
						BuildSuccess (TowerManager.laserTW_Price [0]);
				} else if (towerNumber == 3 && Manager.brain >= TowerManager.bomberTW_Price[0] && Manager.bomberTW_On) {
						BuildSuccess (TowerManager.bomberTW_Price [0]);
				}
	}

	/// <summary>
	/// Pays for the tower and hands the build to BuildPlace, which closes the picker and runs the
	/// build countdown.
	/// </summary>
	void BuildSuccess(int money)
	{
		Manager.brain -= money;
		buildPlace.isBuild = true;
		buildPlace.status = "ScaleDown";
		buildPlace.statusBuild = "Building";
		buildPlace.twNumber = towerNumber;
		// Resets the countdown to full, so every build waits buildMainDelay.
		buildPlace.buildDelay = buildPlace.buildMainDelay;
	}
}
