/*
 * When clicked, upgrades the linked LaserTower from level 1 or 2 if Manager.brain covers
 * laserTW_Price at the current level's index. Any other level does nothing.
 */
using UnityEngine;

public class LaserTW_Upgrade : MonoBehaviour {

	public GameObject objLsTW;
	private LaserTower lsTW;

	void Start(){
		lsTW = objLsTW.GetComponent<LaserTower> ();
	}

	void Update(){
	
	}


	void OnMouseDown(){
		if (lsTW.towerLevel == 1 && Manager.brain >= TowerManager.laserTW_Price[lsTW.towerLevel]) {
			UpgradingSuccess(TowerManager.laserTW_Price[lsTW.towerLevel]);
		}else if(lsTW.towerLevel == 2 && Manager.brain >= TowerManager.laserTW_Price[lsTW.towerLevel]){
			UpgradingSuccess(TowerManager.laserTW_Price[lsTW.towerLevel]);
		}
	}

	/// <summary>
	/// Sets a 2-second Upgrading state and locks the tower menu until LaserTower finishes. It also
	/// charges the price and adds it to the sell value.
	/// </summary>
	void UpgradingSuccess(int money){
		lsTW.status = "Upgrading";
		lsTW.upgradeDelay = 2;
		lsTW.buildingVFX.SetActive (true);
		lsTW.objLaserTower.GetComponent<LaserTW_Activated> ().canActivated = false;

		Manager.brain -= money;
		lsTW.totalMoneySpend += money;
		lsTW.UnActivate ();
		transform.parent.gameObject.GetComponent<LaserTW_UI> ().status = "ScaleDown";
	}

}
