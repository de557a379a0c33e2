using UnityEngine;

public class SoldierTW_SetFlag : MonoBehaviour {

    public GameObject objSdTW;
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
        //Tutorial check.
        if (Manager.isTutorial == true)
        {
            // During the tutorial the flag works only at the step that asks for it.
            if (TutorialManager.tutorStatus == "ClickSetFlag")
            {
                sdTW.ActivateFlag();
                transform.parent.gameObject.GetComponent<SoldierTW_UI>().status = "ScaleDown";
                TutorialManager.tutorStatus = "SettingFlag";
            }
        } //End Tutorial check.
        else
        {
            sdTW.ActivateFlag();
            transform.parent.gameObject.GetComponent<SoldierTW_UI>().status = "ScaleDown";
        }
        
    } //End OnMouseDown().
}
