/*
 * Opens the tower's menu panel for the current level on click and starts its scale-up. It also
 * advances the tutorial steps tied to clicking the tower. SoldierTW_Upgrade clears canActivated
 * while an upgrade runs, and MonSpawnTower sets it again when the upgrade ends.
 */
using UnityEngine;

public class SoldierTW_Activated : MonoBehaviour {

    public GameObject objSoldierTW;
    public GameObject[] objSdTw_UI;
    private MonSpawnTower sdTW;
    public bool canActivated;
	// Use this for initialization
	void Start () {
        canActivated = true;
        sdTW = objSoldierTW.GetComponent<MonSpawnTower>();
    }
	
	// Update is called once per frame
	void Update () {
		
	}

    void OnMouseDown()
    {
        //Check if upgrade animation is remain.
        if (canActivated)
        {
            // One panel exists per level, with index towerLevel - 1, so level 1 opens
            // objSdTw_UI[0].
            objSdTw_UI[sdTW.towerLevel - 1].SetActive(true);
            objSdTw_UI[sdTW.towerLevel - 1].GetComponent<SoldierTW_UI>().status = "ScaleUp";

            //Tutorial check.
            if (Manager.isTutorial == true)
            {
                // Each tower-click tutorial step moves on to its matching menu step. Other steps
                // are left unchanged.
                if (TutorialManager.tutorStatus == "ClickTower")
                {
                    TutorialManager.tutorStatus = "ClickSetFlag";
                }
                else if (TutorialManager.tutorStatus == "ClickTowerAgain")
                {
                    TutorialManager.tutorStatus = "ClickSetFlagAgain";
                }
                else if(TutorialManager.tutorStatus == "ClickTowerToUpgrade")
                {
                    TutorialManager.tutorStatus = "ClickUpgrade";
                }
            }
        }
    } //End OnMouseDown().

}
