using UnityEngine;

public class SoldierTW_Sale : MonoBehaviour {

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
        if (Manager.isTutorial == false)
        {
            // Selling is disabled throughout the tutorial.
            sdTW.IsSold();
            transform.parent.gameObject.GetComponent<SoldierTW_UI>().status = "ScaleDown";
        }
    } //End OnMouseDown().
}
