/*
 * Receives the tower's animation events. One returns the animator to idle, and the other creates
 * soldiers through MonSpawnTower.
 */
using UnityEngine;

public class SoldierTW_Events : MonoBehaviour {

    private Animator anim;

    public GameObject objSoldierTW;
    private MonSpawnTower soldierTW;
	// Use this for initialization
	void Start () {
        anim = GetComponent<Animator>();
        soldierTW = objSoldierTW.GetComponent<MonSpawnTower>();
	}
	
	// Update is called once per frame
	void Update () {
		
	}
    public void IdelAnimEvent()
    {
        anim.SetInteger("Status", 0);
    }

    public void SpawnSoldierEvent()
    {
        if(soldierTW.firstTimeSpawn)
        {
            // The first event fills all maxSpawn slots at once. Clearing the flag makes every
            // later event add a single soldier.
            for(int i=0; i<soldierTW.maxSpawn; i++)
            {
                soldierTW.SpawnSoldier();
                soldierTW.firstTimeSpawn = false;
            }
        } //End firstTimeSpawn.
        else
        {
            soldierTW.SpawnSoldier();
        }
    }
}
