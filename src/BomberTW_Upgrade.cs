/*
 * Spends brain to start a timed upgrade of the parent BomberTower.
 */
using UnityEngine;

public class BomberTW_Upgrade : MonoBehaviour {
	public GameObject objBbTW;
	private	BomberTower bbTW;

	// Use this for initialization
	void Start () {
		bbTW = objBbTW.GetComponent<BomberTower> ();
	}
	
	// Update is called once per frame
	void Update () {
		
	}

	void OnMouseDown()
	{
		// The price index is the current level, so level 1 pays bomberTW_Price[1] and level 2 pays
		// bomberTW_Price[2]; any other level ignores the click.
		if (bbTW.towerLevel == 1 && Manager.brain >= TowerManager.bomberTW_Price [bbTW.towerLevel]) {
			UpgradingSuccess(TowerManager.bomberTW_Price [bbTW.towerLevel]);
		} else if (bbTW.towerLevel == 2 && Manager.brain >= TowerManager.bomberTW_Price [bbTW.towerLevel]) {
			UpgradingSuccess(TowerManager.bomberTW_Price [bbTW.towerLevel]);
		}
	}

	void UpgradingSuccess(int money)
	{
		// BomberTower.Update counts down this 2-second delay, then raises the level and allows
		// activation again.
		bbTW.status = "Upgrading";
		bbTW.upgradeDelay = 2f;
		bbTW.buildingVFX.SetActive (true);
		bbTW.objBomberTower.GetComponent<BomberTW_Activated>().canActivated=false;
		Manager.brain -= money;
		// The cost is added to the sell base, so upgrades raise the refund.
		bbTW.totalMoneySpend += money;
		bbTW.UnActivate ();
		transform.parent.gameObject.GetComponent<BomberTW_UI> ().status = "ScaleDown";
	}
}
