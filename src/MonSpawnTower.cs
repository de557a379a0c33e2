/*
 * Runs a soldier tower that keeps up to maxSpawn soldier units posted around a rally point. In the
 * "Attack" state, each frame either waits for a rally point or starts the spawn animation when
 * soldiers are missing, and the animation event then calls SpawnSoldier. Without a point, the
 * tower first waits briefly, then picks at random among the autoSpawnPoint objects whose onRoad
 * flag is still true. The player can move the point later through ActivateFlag and a click, which
 * re-pins every soldier. "Upgrading" counts down upgradeDelay, then raises towerLevel, which
 * indexes every per-level stat array.
 */
using System.Collections.Generic;
using UnityEngine;

public class MonSpawnTower : MonoBehaviour {

    public GameObject objSoldierTower;

    public bool flagActivate;   //Check the flag is on.
    public Transform spawnPoint;
    public Transform beginSpawnPoint;
    public GameObject buildPlace;
    public GameObject buildingVFX;
    public GameObject pinSpawnPoint;
    public GameObject prefabMonster;
    public GameObject sprRadius;
    /// <summary>
    /// Candidates for the automatic rally point. Each needs a Soldier_AutoSpawnPoint component, and
    /// all of them are deactivated once one is chosen.
    /// </summary>
    public GameObject[] autoSpawnPoint;

    private Vector3 mousePosition;

    //Tower stats.
    public int maxSpawn;
    public float spawnDelay;
    public float autoFlagDelay;
    /// <summary>
    /// This array and the sld arrays below are indexed with towerLevel - 1, so each needs one entry
    /// for every level the tower can reach.
    /// </summary>
    public float[] spawnDelayMain;
    public float[] sldMaxHp;
    public float[] sldMinAtk;
    public float[] sldMaxAtk;
    public float[] sldAtkSpeed;
    public float[] sldRegenDelay;
    public float[] sldRegenPoint;
    public float[] sldSize;
    public float upgradeDelay;

    /// <summary>
    /// Suffix for soldier names. It only ever increases, so names stay distinct within this tower
    /// even after soldiers die.
    /// </summary>
    private int nameCount;
    /// <summary>
    /// While true, the spawn animation starts without waiting on spawnDelay, and SoldierTW_Events
    /// fills the whole squad in one event.
    /// </summary>
    public bool firstTimeSpawn;

    public int[] towerPrice;
    public int totalMoneySpend;
    public int towerLevel;  // 1 - 3
    /// <summary>
    /// "Attack" runs spawning, flag placement and list cleanup. "Upgrading" is set by
    /// SoldierTW_Upgrade and runs only the upgrade countdown.
    /// </summary>
    public string status;
    /// <summary>
    /// "CheckRoad" waits autoFlagDelay before the auto points' onRoad flags are read, because their
    /// trigger handlers clear those flags on contact with the road collider. "AutoSpawn" then picks
    /// a point.
    /// </summary>
    public string statusAutoSpawn;
    private Animator anim;

    [HideInInspector]
    public AudioSource ASC;
    public AudioClip clip;
  
    public List<GameObject> monsterList = new List<GameObject>();

    // Use this for initialization
    void Start () {

        status = "Attack";
        statusAutoSpawn = "CheckRoad";
        autoFlagDelay = 0.04f;
        towerLevel = 1;
        // The level-1 price starts the running total, and SoldierTW_Upgrade adds each upgrade
        // price to it. IsSold refunds half of the total.
        totalMoneySpend = TowerManager.soldierTW_Price[0];
        firstTimeSpawn = true;
        flagActivate = false;
        spawnPoint = null;
        nameCount = 0;

        // towerLevel has to be assigned above, because it picks the delay entry.
        spawnDelay = spawnDelayMain[towerLevel - 1];
        anim = GetComponent<Animator>();
        // The source is added at runtime, so ASC is null until Start has run.
        ASC = gameObject.AddComponent<AudioSource>();
        ASC.volume = 0.58f;
    }

    // Update is called once per frame
    void Update () {

        //Spawning soldier.
        if (status == "Attack")
        {
            //When spawn point is set.
            if (spawnPoint != null)
            {
                // Nothing spawns while the squad is full. CheckMonsterList below drops destroyed
                // soldiers, which lets the count fall again.
                if (monsterList.Count < maxSpawn)
                {
                    if (firstTimeSpawn)
                    {
                        // Status 1 plays the spawn animation. Its event in SoldierTW_Events
                        // creates the soldiers and clears firstTimeSpawn.
                        anim.SetInteger("Status", 1);
                    }
                    else
                    {
                        // The countdown only runs while the squad is short. For example, with
                        // spawnDelayMain[0] = 5, a lost soldier is replaced at most 5 seconds
                        // later.
                        spawnDelay -= Time.deltaTime;
                        if (spawnDelay <= 0f)
                        {
                            anim.SetInteger("Status", 1);
                            spawnDelay = spawnDelayMain[towerLevel - 1];
                        }
                    } //End if-else firstTimeSpawn.
                }
            } //End spawnPoint.
            else
            {
                // No rally point exists yet, so one is chosen automatically.
                if (statusAutoSpawn == "CheckRoad")
                {
                    Manager.rCoActivated = true;
                    autoFlagDelay -= Time.deltaTime;
                    if (autoFlagDelay <= 0f)
                    {
                        statusAutoSpawn = "AutoSpawn";
                    }
                }
                else if (statusAutoSpawn == "AutoSpawn")
                {
                    // At least one point must still have onRoad set here. With none, autoList is
                    // empty and the index below is out of range.
                    List<GameObject> autoList = new List<GameObject>();
                    for (int x = 0; x < autoSpawnPoint.Length; x++)
                    {
                        //Check auto spawn point is clear of the road.
                        if (autoSpawnPoint[x].GetComponent<Soldier_AutoSpawnPoint>().onRoad)
                        {
                            autoList.Add(autoSpawnPoint[x].gameObject);
                        }
                    }
                    Manager.rCoActivated = false;
                    // The int overload of Random.Range excludes its upper bound, so every listed
                    // point can be picked. The branch runs only once, because spawnPoint is no
                    // longer null afterwards.
                    spawnPoint = autoList[Random.Range(0, autoList.Count)].transform;
                    pinSpawnPoint.transform.position = spawnPoint.position;
                    
                    // Any existing soldiers are sent to the new point, and each one gets its own
                    // scattered spot.
                    for (int i = 0; i < monsterList.Count; i++)
                    {
                        SoldierMonster sl = monsterList[i].GetComponent<SoldierMonster>();
                        sl.pinPoint = spawnPoint.position;
                        sl.GenerateReachPoint();
                        sl.walkingLock = true;
                    }
                    for (int i = 0; i < autoSpawnPoint.Length; i++)
                    {
                        autoSpawnPoint[i].SetActive(false);
                    }
                }
               
            }

            //Spawn Point Indicator
            if (flagActivate)
            {
                Manager.rCoActivated = true;
                // ScreenToWorldPoint keeps the camera's z. Vector2.Lerp clamps the factor 10 to 1,
                // so the pin jumps straight to the cursor with z set to 0.
                mousePosition = Input.mousePosition;
                mousePosition = Camera.main.ScreenToWorldPoint(mousePosition);
                pinSpawnPoint.transform.position = Vector2.Lerp(
                    pinSpawnPoint.transform.position, mousePosition, 10f);
            } //End flagActivate.

            CheckMonsterList();
        }
        else if (status == "Upgrading")     //Upgrade Tower.
        {
            // SetUpgrade sets upgradeDelay to 2, so the new level applies after 2 seconds of game
            // time.
            upgradeDelay -= Time.deltaTime;
            if (upgradeDelay <= 0f)
            {
                UpgradeTower();
                //End Upgrade
                buildingVFX.SetActive(false);
                // Re-allows opening the tower menu, which SetUpgrade blocked for the length of the
                // upgrade.
                objSoldierTower.GetComponent<SoldierTW_Activated>().canActivated = true;
                upgradeDelay = 0f;
                status = "Attack";
            }
        } //End status == Upgrading.

    }

    /// <summary>
    /// Needs spawnPoint to be set, because the new soldier's pinPoint is read from it.
    /// </summary>
    public void SpawnSoldier()
    {
        //Create Soldier monster.
        GameObject soldier = Instantiate(prefabMonster, beginSpawnPoint.position, Quaternion.identity) as GameObject;
        SoldierMonster sol = soldier.GetComponent<SoldierMonster>();
        // This is the exact rally position. SoldierMonster.Start later calls GenerateReachPoint,
        // which scatters it by up to 0.4 on each axis.
        sol.pinPoint = spawnPoint.position;
        sol.name = "Soldier" + nameCount;
        SetSoldierStatus(sol);
        sol.walkingLock = true;

        monsterList.Add(sol.gameObject);
        nameCount++;
    } //End SpawnSoldier().

    private void SetSoldierStatus(SoldierMonster sld)
    {
        // For example, towerLevel 2 reads index 1 of every array. hp is refilled along with maxHp,
        // so an upgrade also heals living soldiers.
        sld.hp = sld.maxHp = sldMaxHp[towerLevel - 1];
        sld.minAtk = sldMinAtk[towerLevel - 1];
        sld.maxAtk = sldMaxAtk[towerLevel - 1];
        sld.atkSpeed = sldAtkSpeed[towerLevel - 1];
        sld.regenDelay = sld.regenDelayMain = sldRegenDelay[towerLevel - 1];
        sld.regenPoint = sldRegenPoint[towerLevel - 1];
        sld.transform.localScale = new Vector3(sldSize[towerLevel - 1], 
            sldSize[towerLevel - 1], 1f);
    }

    /// <summary>
    /// Drops destroyed soldiers so the count falls below maxSpawn and respawning can start. The scan
    /// runs backward, so a RemoveAt skips no entry.
    /// </summary>
    private void CheckMonsterList()
    {
        if(monsterList.Count != 0)
        {
            for(int i=monsterList.Count-1; i>=0; i--)
            {
                if(monsterList[i] == null)
                {
                    monsterList.RemoveAt(i);
                }
            }
        }
    } //End CheckMonsterList().

    /// <summary>
    /// The CircleCollider2D is enabled only by ActivateFlag, so this click handler takes part only
    /// while the flag is being placed. The placement is refused while RoadDetection.onRoad is true.
    /// </summary>
    void OnMouseDown()
    {
        //Set the flag.
        if(flagActivate == true)
        {
            if(RoadDetection.onRoad == false)
            {
                flagActivate = false;

                GetComponent<CircleCollider2D>().enabled = false;
                sprRadius.SetActive(false);
                Manager.rCoActivated = false;

                // spawnPoint now refers to the pin's own transform, not to a copy of its position.
                spawnPoint = pinSpawnPoint.transform;
                //Move all soldier to the spawn point.
                for (int i = 0; i < monsterList.Count; i++)
                {
                    SoldierMonster sl = monsterList[i].GetComponent<SoldierMonster>();
                    sl.pinPoint = spawnPoint.position;
                    // pinPoint is set first, and GenerateReachPoint then scatters it, so the
                    // soldiers do not stack on one spot.
                    sl.GenerateReachPoint();
                    sl.walkingLock = true;
                }

                //Check tutorial.
                if (Manager.isTutorial == true && 
                    TutorialManager.tutorStatus == "SettingFlag")
                {
                  
                    TutorialManager.tutorStatus = "ClickTowerToUpgrade";
                    // Placing the flag during the tutorial step grants 110 brain.
                    Manager.brain += 110;
                }

            }
        }
    } //End OnMouseDown().

    /// <summary>
    /// Called by SoldierTW_SetFlag. From here on, Update moves the pin with the cursor until
    /// OnMouseDown accepts a spot off the road.
    /// </summary>
    public void ActivateFlag()
    {
        flagActivate = true;
        sprRadius.SetActive(true);
        GetComponent<CircleCollider2D>().enabled = true;
        Manager.rCoActivated = true;
    } //End ActivateFlag().

    /// <summary>
    /// The extra maxSpawn slot is filled by the normal spawnDelay cycle once the status returns to
    /// "Attack". Null entries are skipped, because the list may hold soldiers destroyed since the
    /// last cleanup.
    /// </summary>
    public void UpgradeTower()
    {
        //Upgrade.
        towerLevel++;
        maxSpawn++;
        anim.SetInteger("Tower_LV", towerLevel);
        anim.SetInteger("Status", 0);

        //Update all soldier's stats.
        for(int i=0; i<monsterList.Count; i++)
        {
            if(monsterList[i] != null)
            {
                SoldierMonster sl = monsterList[i].GetComponent<SoldierMonster>();
                SetSoldierStatus(sl);
            }
        }
    } //End UpgradeTower().

    public void IsSold()
    {
        //Remove soldier tower.
        Manager.brain += (totalMoneySpend * 50 / 100);
        Instantiate(buildPlace, transform.position, Quaternion.identity);
        for(int i=0; i<monsterList.Count; i++)
        {
            if(monsterList[i] != null)
            {
                // Setting hp to 0 lets each soldier run its own death handling on its next Update.
                monsterList[i].GetComponent<SoldierMonster>().hp = 0f;
            }
        }
        Destroy(objSoldierTower);
    } //End IsSold().

    /// <summary>
    /// Plays clip on the source added in Start, so it must not be called before Start.
    /// </summary>
    public void OpenDoorSound_Event()
    {
        ASC.clip = clip;
        ASC.Play();
    }

}
