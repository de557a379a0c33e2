/*
 * Moves one soldier between standing at its pinPoint and fighting an enemy. "Walk" steers the
 * rigidbody toward pinPoint and clears walkingLock on arrival. An enemy staying in the trigger
 * only switches the soldier to "Attack" when it is unlocked. "Attack" closes in on lockTarget and
 * hits it every atkSpeed seconds in range. It returns to "Walk" when the target is gone, or with
 * the lock set when it strays 3 units from pinPoint. Health regenerates below max, and at zero a
 * death prefab replaces the soldier.
 */
using UnityEngine;

public class SoldierMonster : MonoBehaviour {

    public Vector2 pinPoint;
    public float speed;
    public string status;

    private Rigidbody2D rb;
    /// <summary>
    /// Half-width of the square around the rally point in which GenerateReachPoint picks a spot, so
    /// each axis varies by up to ±0.4.
    /// </summary>
    private float pinRadius = 0.4f;
    /// <summary>
    /// While true, a sensed enemy is remembered but not attacked. It is set when the soldier is
    /// sent to a new point or leashed back, and cleared on arrival.
    /// </summary>
    public bool walkingLock;
    /// <summary>
    /// The enemy currently engaged. It reads as null once that enemy is destroyed, and
    /// OnTriggerExit2D clears it when that enemy leaves.
    /// </summary>
    private GameObject lockTarget;
    public GameObject hpBar;

    //stats
    public float hp;
    public float maxHp;
    public float minAtk;
    public float maxAtk;
    public float atkSpeed;
    /// <summary>
    /// Time left until the next hit. It starts at atkSpeed, so the first hit lands a full atkSpeed
    /// after the soldier comes within range.
    /// </summary>
    public float atkDelay;
    public float regenDelayMain;
    public float regenDelay;
    public float regenPoint;

    private string facingDirection;
    private Vector3 oldPosition;
    private float countTimeCheckDir;

    public GameObject objDPF;

    private AudioSource Bite;
    public AudioClip clip;

    private Animator anim;
    // Use this for initialization
    void Start () {

        // Start runs after MonSpawnTower has set pinPoint and the stats, so the scatter is taken
        // around the tower's rally point.
        walkingLock = true;
        rb = GetComponent<Rigidbody2D>();
        GenerateReachPoint();
        // Refills hp from the maxHp that MonSpawnTower assigned after Instantiate.
        hp = maxHp;
        atkDelay = atkSpeed;
        facingDirection = "Left";
        countTimeCheckDir = 0.1f;

        //Set posion to original when check facing direction.
        oldPosition = transform.position;
        transform.position = new Vector3(transform.position.x,
            transform.position.y, 0f);

        anim = GetComponent<Animator>();
        anim.SetInteger("Status", 0);

        Bite = gameObject.AddComponent<AudioSource>();
        Bite.volume = 0.7f;
    }

    // Update is called once per frame
    void Update () {

        if(status == "Walk")
        {
            //Walking around the spawn point.
            float distance = Vector2.Distance(transform.position, pinPoint);
            // Within 0.05 the soldier counts as arrived. It stops and becomes free to engage.
            if (distance <= 0.05f)
            {
                rb.velocity = new Vector2(0f, 0f);
                walkingLock = false;
            }
            else
            {
                Vector2 temp = pinPoint - (Vector2)transform.position;
                // Speed is scaled by the physics step, not the frame time, so the pace is the same
                // at any frame rate.
                rb.velocity = temp.normalized * speed * Time.fixedDeltaTime;
            }

            //Animation.
            anim.SetInteger("Status", 0);
        }
        else if(status == "Attack")
        {
            // A destroyed target returns the soldier to walking without setting walkingLock, so it
            // can take on the next enemy at once.
            if(lockTarget == null)
            {
                status = "Walk";
            }
            else
            {
                Enemy en = lockTarget.GetComponent<Enemy>();
                float distance = Vector2.Distance(transform.position, lockTarget.transform.position);
                if (distance <= 0.4f)    //If monster is in attack range.
                {
                    //Animation
                    anim.SetInteger("Status", 1);

                    rb.velocity = new Vector2(0f, 0f);

                    // For example, with atkSpeed 1 the enemy is hit once per second in range.
                    // Leaving range keeps the leftover delay.
                    atkDelay -= Time.deltaTime;
                    if (atkDelay <= 0f)
                    {
                        // The float overload of Random.Range can return any value from minAtk to
                        // maxAtk, both ends included.
                        en.IsAttacked(Random.Range(minAtk, maxAtk));
                        Bite.clip = clip;
                        Bite.Play();
                        atkDelay = atkSpeed;
                    } //End atkDelay.
                } //end distance.
                else
                {
                    //Animation
                    anim.SetInteger("Status", 0);

                    //Go to the target.
                    Vector2 temp = ((Vector2)lockTarget.transform.position 
                        - (Vector2)transform.position);

                    rb.velocity = temp.normalized * speed * Time.fixedDeltaTime;
                }

                //Back to the spawn point.
                float distance2 = Vector2.Distance(transform.position, pinPoint);
                // Leash rule: at 3 or more units from pinPoint the soldier walks back locked and
                // ignores enemies until it arrives.
                if(distance2 >= 3)
                {
                    walkingLock = true;
                    status = "Walk";
                }

            }
        } //End status.

        ////HPRegenerate.
        if (hp < maxHp)
        {
            HPRegenerate();
        }

        //Destroy monster when HP is zero.
        if (hp <= 0f)
        {
            // The fields are set on objDPF before it is cloned, so the new death object copies
            // this soldier's facing and scale.
            DeathPreFab deathPreFab = objDPF.GetComponent<DeathPreFab>();
            deathPreFab.baseDir = facingDirection;
            deathPreFab.transform.localScale = transform.localScale;
            Instantiate(deathPreFab.gameObject, transform.position, Quaternion.identity);
            // Destroy takes effect at the end of the frame, so the rest of Update still runs this
            // frame. The tower's list later sees a null entry.
            Destroy(gameObject);
        } //Destroy().

        //HPBar
        hpBar.transform.localScale = new Vector3(hp / maxHp, hpBar.transform.localScale.y,
            hpBar.transform.localScale.z);

        //Check direction monster.
        CheckFacingDirection();
    }

    /// <summary>
    /// This fires on every physics step while the enemy overlaps, so a locked soldier engages as
    /// soon as walkingLock clears, with no new enter event. The first enemy sensed stays the target
    /// until it leaves or dies.
    /// </summary>
    void OnTriggerStay2D(Collider2D co)
    {
        if(co.tag == "Enemy")
        {
            if(lockTarget == null)
            {
                lockTarget = co.gameObject;
                if(walkingLock == false)
                {
                    status = "Attack";
                }
            }
            else if(walkingLock == false)
            {
                status = "Attack";
            }
        }
    } //End OnTriggerStay2D().

    /// <summary>
    /// Only the current target leaving clears the lock. Other enemies exiting are ignored.
    /// </summary>
    void OnTriggerExit2D(Collider2D co)
    {
        if (co.tag == "Enemy")
        {
            if(lockTarget == co.gameObject)
            {
                lockTarget = null;
                anim.SetInteger("Status", 0);
            }
        }
    } //End OnTriggerExit2D().

    /// <summary>
    /// Adds regenPoint once every regenDelayMain seconds while hp is below maxHp.
    /// </summary>
    private void HPRegenerate()
    {
        regenDelay -= Time.deltaTime;
        if(regenDelay <= 0f)
        {
            hp += regenPoint;
            regenDelay = regenDelayMain;
        }
    }

    //Enemy attack.
    public void IsAttacked (float enemyDamage)
    {
        // Damage is not clamped here. Death is handled in Update once hp is 0 or less.
        hp -= enemyDamage;
    } //End IsAttacked().

    /// <summary>
    /// While walking, the soldier compares x positions every 0.1 seconds to face its direction of
    /// travel. While attacking, it faces lockTarget every frame.
    /// </summary>
    private void CheckFacingDirection()
    {
        if (status == "Walk")
        {
            countTimeCheckDir -= Time.deltaTime;
            if(countTimeCheckDir <= 0f)
            {
                Vector3 newPosition = transform.position;
                if(newPosition.x > oldPosition.x)
                {
                    //Face to Right
                    if(facingDirection == "Left")
                    {
                        FlipFunction("Right");
                    }
                }
                else
                {
                    if (facingDirection == "Right")
                    {
                        FlipFunction("Left");
                    }
                }

                //Reset.
                oldPosition = transform.position;
                countTimeCheckDir = 0.1f;
            }

        } //End status Walk
        else if (status == "Attack")
        {
            Vector3 lockPosition = transform.position;
            if (lockPosition.x > lockTarget.transform.position.x)
            {
                //Face to Left
                if (facingDirection == "Right")
                {
                    FlipFunction("Left");
                }
            }
            else
            {
                if (facingDirection == "Left")
                {
                    FlipFunction("Right");
                }
            }
        } //End status Attack.
    } //End CheckFacingDirection().

    /// <summary>
    /// Negating the x scale mirrors the sprite. The child "Canvas" is negated as well, which
    /// cancels the parent's flip, so the health bar is not mirrored.
    /// </summary>
    private void FlipFunction(string dir)
    {
        facingDirection = dir;
        //All coordinate x is reverse.
        transform.localScale = new Vector3(transform.localScale.x * -1,
            transform.localScale.y, transform.localScale.z);

        transform.FindChild("Canvas").localScale = new Vector3(transform.FindChild("Canvas").localScale.x * -1,
        transform.FindChild("Canvas").localScale.y, transform.FindChild("Canvas").localScale.z);

    }

    /// <summary>
    /// The new point is taken around the current pinPoint, so callers set pinPoint to the rally
    /// position first.
    /// </summary>
    public void GenerateReachPoint()
    {
        pinPoint = new Vector2(Random.Range(pinPoint.x - pinRadius, pinPoint.x + pinRadius),
                  Random.Range(pinPoint.y - pinRadius, pinPoint.y + pinRadius));
    }
}
