/*
 * When clicked, upgrades the linked ShootingTower from level 1 or 2 if Manager.brain covers the
 * price indexed by the current level. Level 1 pays eyeballTW_Price[1] and level 2 pays
 * eyeballTW_Price[2]. Any other level does nothing.
 */
using UnityEngine;

public class EyeballTW_Upgrade : MonoBehaviour {
	
	public GameObject objEbTW;
	private ShootingTower ebTW;
	
	void Start(){
		ebTW = objEbTW.GetComponent<ShootingTower> ();
	}
	
	void Update(){
		
	}
	
	
	void OnMouseDown(){
		if (ebTW.towerLevel == 1 && Manager.brain >= TowerManager.eyeballTW_Price[ebTW.towerLevel]) {
			UpgradingSuccess(TowerManager.eyeballTW_Price[ebTW.towerLevel]);
		}else if(ebTW.towerLevel == 2 && Manager.brain >= TowerManager.eyeballTW_Price[ebTW.towerLevel]){
			UpgradingSuccess(TowerManager.eyeballTW_Price[ebTW.towerLevel]);
		}
	}
	
	/// <summary>
	/// Starts a 2-second Upgrading state and blocks reopening the menu until ShootingTower
	/// finishes. It also charges the price and adds it to the amount used for the sell refund.
	/// </summary>
	void UpgradingSuccess(int money){
		ebTW.status = "Upgrading";
		ebTW.upgradeDelay = 2;
		ebTW.buildingVFX.SetActive (true);
		ebTW.objEyeballTower.GetComponent<EyeballTW_Activated> ().canActivated = false;
		
		Manager.brain -= money;
		ebTW.totalMoneySpend += money;
		ebTW.UnActivate ();
		transform.parent.gameObject.GetComponent<EyeballTW_UI> ().status = "ScaleDown";
	}
	
}
