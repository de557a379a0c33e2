/*
 * Drives one enemy wave ship through string states. "MoveDown" descends toward desSpawnPoint, then
 * shows the start button while waveDelay counts down. "Delay" waits 1 second. "SpawnEnemy" emits
 * one spawn step every spawnDelayMain seconds, walking through eSetting groups in order. After
 * maxSpawn steps, the ship updates Manager's wave state and switches to "MoveUp", which climbs
 * back to startPoint and ends in "Stop".
 */
using UnityEngine;

/// <summary>
/// One group of a wave. enemyKind selects a prefab and stats in CreateEnemy, maxEnemy is how many
/// to create, and walkPath is handed to each enemy.
/// </summary>
[System.Serializable]
public class EnemySetting
{
    public int enemyKind;
    public int maxEnemy;
    public int walkPath;
}
public class Spaceship : MonoBehaviour {

    public string status;
    public Transform desSpawnPoint;
    public Transform startPoint;
    public float speed;
    public float countTime;
    public float waveDelay;

    /// <summary>
    /// Counts spawn steps, not enemies. It only grows by whole steps from 0, so comparing it to
    /// maxSpawn with == is exact.
    /// </summary>
    public float numSpawn;
    public float maxSpawn;
    public float spawnDelay;
    public float spawnDelayMain;

    public GameObject[] prefabEnemy;
    public GameObject bttnStart;

    private int nameCount;
    public EnemySetting[] eSetting;

    private int enemyLoopCount;     //Create each enemy.
    private int spawnEnemyEachKind; //Amount of each enemy.
    private bool isPlayedSS_Sound;

    [HideInInspector]
    public AudioSource ASC;
    public AudioClip spaceship;
    public AudioClip yehah;

    // Use this for initialization
    void Start () {
        nameCount = 0;
        spawnDelay = 0f;
        isPlayedSS_Sound = false;

        ASC = gameObject.AddComponent<AudioSource>();
    }
	
	// Update is called once per frame
	void Update () {

        if (status == "MoveDown")
        {
            //Move to desSpawnPoint position.
            if (transform.position.y > (desSpawnPoint.position.y + 1.1f))
            {
                // Speed scales with the remaining distance, so the ship eases in. For example,
                // with speed 1 and 5 units to go, it moves 5 units per second and slows as it
                // nears.
                transform.position -= new Vector3(0f, speed *
                    Vector2.Distance(transform.position, desSpawnPoint.position)
                    * Time.deltaTime, 0f);

                //If spaceship move to target point.
                if(transform.position.y >= (desSpawnPoint.position.y + 1.1f))
                {
                    // Every moving frame that ends above the stop height reloads the timer, so the
                    // countdown starts from waveDelay once the ship has arrived.
                    countTime = waveDelay;
                }
            }
            else
            {
                bttnStart.SetActive(true);
                countTime -= Time.deltaTime;
                if (countTime <= 0)
                {
                    status = "Delay";
                    // Sets up a one-second pause before spawning starts.
                    countTime = 1;  
                    bttnStart.SetActive(false);
                }
            } 

            //Spaceship sound.
            if(isPlayedSS_Sound == false)
            {
                SpaceshipSound();
                isPlayedSS_Sound = true;
            }
            
        } //End status MoveDown.
        else if(status == "Delay")
        {
            //Spawn delay.
            countTime -= Time.deltaTime;
            if (countTime <= 0)
            {
                status = "SpawnEnemy";
                countTime = 0;
                numSpawn = 0;

                enemyLoopCount = 0;
                spawnEnemyEachKind = 0;

                YehahSound();
            }
        } //End status.
        else if(status == "SpawnEnemy")
        {
            //Spawning enemy.
            spawnDelay -= Time.deltaTime;
            // spawnDelay starts at 0, so the first enemy appears immediately.
            if (spawnDelay <= 0)
            {
                // Once all groups are used up, steps still count toward maxSpawn without creating
                // enemies. For example, groups of 3 and 2 with maxSpawn 8 give 5 enemies and 3
                // empty steps.
                if(enemyLoopCount < eSetting.Length)
                {
                    CreateEnemy(eSetting[enemyLoopCount].enemyKind, eSetting[enemyLoopCount].walkPath);
                    spawnEnemyEachKind += 1;
                    if (spawnEnemyEachKind == eSetting[enemyLoopCount].maxEnemy)
                    {
                        enemyLoopCount += 1;
                        spawnEnemyEachKind = 0;
                    }
                }
                

                spawnDelay = spawnDelayMain;
                numSpawn += 1;
                nameCount += 1;
                if (numSpawn == maxSpawn)
                {
                    status = "MoveUp";
                    // One fewer ship is active once this wave has finished spawning.
                    Manager.spaceshipWorking -= 1;

                    //When run out of wave.
                    if(Manager.wave == Manager.maxWave)
                    {
                        Manager.finalRound = true;
                        Manager.gameStatus = "LevelEnd";
                    }
                    else
                    {
                        Manager.gameStatus = "Start";
                    }

                    isPlayedSS_Sound = false;
                }
            }
        } //End status.
        else if (status == "MoveUp")
        {
            //Move to maximum height.
            if (transform.position.y < startPoint.position.y)
            {
                // The step grows with the distance from desSpawnPoint, so the ship speeds up as it
                // climbs.
                transform.position += new Vector3(0f, speed *
                    Vector2.Distance(transform.position, desSpawnPoint.position)
                    * Time.deltaTime, 0f);
            }
            else
            {
                status = "Stop";
            }
            
        }
	}

    /// <summary>
    /// Stats scale with Manager.wave / 1.6. For example, at wave 2 a Cowboy's maxHp falls between
    /// 12.5 and 18.75. Any eKind other than 0, 1 or 2 creates nothing.
    /// </summary>
    public void CreateEnemy(int eKind, int wPath)
    {
        if(eKind == 0)
        {
            //Create Cowboy
            GameObject clone = Instantiate(prefabEnemy[eKind],
                                desSpawnPoint.position, Quaternion.identity) as GameObject;
            Enemy en = clone.GetComponent<Enemy>();
            en.enemyKind = "Cowboy";
            en.name = "Cowboy" + nameCount;
            en.maxHp = Random.Range(10f, 15f) * Manager.wave / 1.6f;
            en.damage = Random.Range(1f, 4f) * Manager.wave / 1.6f;
            en.atkSpeed = 1f;
            en.speed = 40f;
            en.numWalkPath = wPath;
            en.brainReward = 4 * Manager.wave;
            Manager.enemyList.Add(en.gameObject);
        }
        else if(eKind == 1)
        {
            //Create Bandit
            GameObject clone = Instantiate(prefabEnemy[eKind],
                    desSpawnPoint.position, Quaternion.identity) as GameObject;
            Enemy en = clone.GetComponent<Enemy>();
            en.enemyKind = "Bandit";
            en.name = "Bandit" + nameCount;
            // Bandit gets no damage here and keeps whatever value its prefab holds.
            en.maxHp = Random.Range(4f, 7f) * Manager.wave / 1.6f;
            en.atkSpeed = 1f;
            en.speed = 80f;
            en.numWalkPath = wPath;
            en.brainReward = 3 * Manager.wave;
            Manager.enemyList.Add(en.gameObject);
        }
        else if(eKind == 2)
        {
            //Create Raider
            GameObject clone = Instantiate(prefabEnemy[eKind],
                    desSpawnPoint.position, Quaternion.identity) as GameObject;
            Enemy en = clone.GetComponent<Enemy>();
            en.enemyKind = "Raider";
            en.name = "Raider" + nameCount;
            en.maxHp = Random.Range(50f, 60f) * Manager.wave / 1.6f;
            en.damage = Random.Range(10f, 12f) * Manager.wave / 1.6f;
            en.atkSpeed = 0.5f;
            en.speed = 20f;
            en.numWalkPath = wPath;
            en.brainReward = 10 * Manager.wave;
            Manager.enemyList.Add(en.gameObject);
        }
    }

    public void SpaceshipSound()
    {
        ASC.clip = spaceship;
        ASC.Play();
    }

    public void YehahSound()
    {
        ASC.clip = yehah;
        ASC.Play();
    }

}
