/*
 * Buys the next tower level on click when Manager.brain covers its price. The price index is
 * towerLevel itself, so level 1 reads the entry for level 2. SetUpgrade pays, puts the tower into
 * a 2-second "Upgrading" state, blocks the menu and closes this panel.
 */
using UnityEngine;

public class SoldierTW_Upgrade : MonoBehaviour {

    public GameObject objSdTW;  //Soldier tower obj.
    private MonSpawnTower sdTW;
    // Use this for initialization
    void Start () {
        sdTW = objSdTW.GetComponent<MonSpawnTower>();
    }
	
	// Update is called once per frame
	void Update () {
		
	}

    void OnMouseDown()
    {
        //Level 1 -> 2
        if(sdTW.towerLevel == 1 && Manager.brain >= TowerManager.soldierTW_Price[sdTW.towerLevel])
        {
            SetUpgrade(TowerManager.soldierTW_Price[sdTW.towerLevel]);
        }
        //Level 2 -> 3
        else if(sdTW.towerLevel == 2 && Manager.brain >= TowerManager.soldierTW_Price[sdTW.towerLevel])
        {
            SetUpgrade(TowerManager.soldierTW_Price[sdTW.towerLevel]);
        }

        //Tutorial check.
        if (Manager.isTutorial == true)
        {
            // This step advances on any click, even when the upgrade could not be afforded.
            if(TutorialManager.tutorStatus == "ClickUpgrade")
            {
                TutorialManager.tutorStatus = "NormalGame";
            }
        }
    } //End OnMouseDown().

    private void SetUpgrade(int price)
    {
        sdTW.status = "Upgrading";
        sdTW.upgradeDelay = 2f;
        sdTW.buildingVFX.SetActive(true);
        sdTW.objSoldierTower.GetComponent<SoldierTW_Activated>().canActivated = false;
        Manager.brain -= price;
        sdTW.totalMoneySpend += price;
        transform.parent.gameObject.GetComponent<SoldierTW_UI>().status = "ScaleDown";
    }
}
