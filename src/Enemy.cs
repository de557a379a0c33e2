/*
 * Moves an enemy through the desPoint list of one walk path, aiming at a random spot near each
 * point. Cowboy and Raider kinds stop to fight objects tagged "Solider". At hp 0 or below it pays
 * brainReward and spawns its death prefab. Touching "Destination" costs a life and removes the
 * enemy.
 */
using UnityEngine;

public class Enemy : MonoBehaviour {
		private WalkPathManager wpManager;

		public string enemyKind;
		public string status;
		public float speed;
		public float roadRadius;

		/// <summary>
		/// numWalkPath selects the path in WalkPathManager, and desCount is the index of the
		/// current point on that path.
		/// </summary>
		public int numWalkPath;
		public int desCount;

		private Rigidbody2D rb;
		public Vector2 reachPoint;
		public GameObject lockTarget;
		public GameObject hpBar;

		public float hp;
		public float maxHp;
		public float damage;
		public float atkSpeed;
		public float atkDelay;

		public int brainReward;

		private string facingDirection;
		private Vector3 oldPosition;
		private float countTimeCheckDir;
		public GameObject objDPF;

		[HideInInspector]
		public AudioSource ASC;
		public AudioClip clip;

		Animator anim;

		// Use this for initialization
		void Start () {
				rb = GetComponent<Rigidbody2D> ();
				wpManager = GameObject.Find ("EnemyWalkPathManager").GetComponent<WalkPathManager> ();
				desCount = 0;
				// Must run after wpManager is found and desCount is reset, because it reads both.
				GenerateReachPoint ();

				anim = GetComponent<Animator> ();
				anim.SetInteger("Status",0);
				facingDirection="Right";
						// The facing direction is rechecked every 0.1 s while walking.
						countTimeCheckDir=0.1f;
						oldPosition = transform.position;
				hp=maxHp;
				atkDelay=atkSpeed;
				ASC = gameObject.AddComponent<AudioSource> ();
		}

		// Update is called once per frame
		void Update () {
				if (status == "Walk") {

						float dis = Vector2.Distance (transform.position, reachPoint);
						// Coming within 0.1 units counts as reaching the point.
						if (dis <= 0.1f) {
								// With 4 points, desCount goes from 0 to 3; at 3, 4 < 4 fails and
								// the enemy switches to "Stop".
								if ((desCount + 1) < wpManager.walkPath [numWalkPath].desPoint.Length) {
										desCount += 1;
										GenerateReachPoint ();
								} else {
										status = "Stop";
								}
						} else {
								Vector2 targetDirection = reachPoint - (Vector2)transform.position;
								// Scaled by the physics step, not the frame time, so the pace is the
								// same at any frame rate.
								rb.velocity = targetDirection.normalized * speed*Time.fixedDeltaTime;
						}
						anim.SetInteger ("Status", 0);
				} else if (status == "Attack") {
						// When the soldier is lost, walking resumes toward the same reachPoint.
						if (lockTarget == null) {
								status = "Walk";
						} else {
								SoldierMonster targetScript = lockTarget.GetComponent<SoldierMonster>();
								float dis = Vector2.Distance (transform.position, lockTarget.transform.position);
								// Within 0.6 units the enemy halts and hits once every atkSpeed
								// seconds. atkDelay starts at atkSpeed, so the first hit waits one
								// full interval.
								if (dis <= 0.6f) {
										anim.SetInteger ("Status", 1);
										rb.velocity = new Vector2(0,0);
										atkDelay -= Time.deltaTime;
										if(atkDelay<=0){
											targetScript.IsAttacked(damage);
											atkDelay = atkSpeed;
										}
								} else {
										Vector2 targetDirection = (Vector2)lockTarget.transform.position  - (Vector2)transform.position;
										rb.velocity = targetDirection.normalized * speed*Time.fixedDeltaTime;
										anim.SetInteger ("Status", 0);
								}
						}
				}

				if (hp <= 0) {
						Manager.brain += brainReward;
						DeathPreFab dpf = objDPF.GetComponent<DeathPreFab> ();
						// baseDir is set on the prefab's component before Instantiate, so the
						// spawned copy faces the way this enemy faced.
						dpf.baseDir = facingDirection;
						Instantiate (dpf.gameObject, transform.position, Quaternion.identity);
						Destroy (gameObject);
				}

				// The hp bar's width is the hp fraction: 30 of 120 gives a scale of 0.25.
				hpBar.transform.localScale = new Vector3 (hp / maxHp, hpBar.transform.localScale.y, hpBar.transform.localScale.z);

								CheckFacingDirection();
		}

		void OnTriggerStay2D (Collider2D co)
		{
				if (enemyKind == "Cowboy" || enemyKind == "Raider") {
						// An enemy locks only the first soldier it meets while it has no target.
						if (co.tag == "Solider" && lockTarget == null) {
								lockTarget = co.gameObject;
								status = "Attack";
						}
				} 

				// Destination is matched by object name, not by tag.
				if (co.name == "Destination") {
						Manager.life--;
						Destroy (gameObject);
				}
		}

		void OnTriggerExit2D(Collider2D co)
		{
				if (enemyKind == "Cowboy" || enemyKind == "Raider") {
						// Clears the lock only when the locked soldier leaves; Update then sets
						// "Walk".
						if (co.tag == "Solider" && lockTarget == co.gameObject) {
								lockTarget = null;
								anim.SetInteger ("Status", 0);
						}
				}
		}

		/// <summary>
		/// Only lowers hp; death is handled in Update.
		/// </summary>
		public void IsAttacked(float enemyDamage)
		{
		hp -= enemyDamage;
		}

		void CheckFacingDirection()
		{
			if (status == "Walk") {
							countTimeCheckDir -= Time.deltaTime;
							if (countTimeCheckDir <= 0) {
									Vector3 currentPos = transform.position;
									// Compares x with the position 0.1 s earlier: moving right
									// faces right, and no movement or moving left faces left.
									if (currentPos.x > oldPosition.x) {
											if (facingDirection == "Left") {
													FlipFunction ("Right");
											}
									} else {
											if (facingDirection == "Right") {
													FlipFunction ("Left");
											}
									}
									oldPosition = transform.position;
									countTimeCheckDir = 0.1f;
							}
			} else if (status == "Attack") {
						Vector3 currentPos = transform.position;
						if (currentPos.x > lockTarget.transform.position.x) {
								if (facingDirection == "Right") {
										FlipFunction ("Left");
								}
						} else {
								if (facingDirection == "Left") {
										FlipFunction ("Right");
								}
						}
				}
		}
		
		void FlipFunction(string dir)
		{
				facingDirection = dir;
				transform.localScale = new Vector3 (transform.localScale.x * (-1), transform.localScale.y, transform.localScale.z);
				// Flipping the Canvas child back cancels the parent's mirror, so the hp bar isn't
				// drawn reversed.
				transform.FindChild("Canvas").localScale = new Vector3 (transform.FindChild("Canvas").localScale.x * (-1), transform.FindChild("Canvas").localScale.y, transform.FindChild("Canvas").localScale.z);
		}

		void GenerateReachPoint(){
				// Picks a point uniformly in a square of half-side roadRadius around the current
				// path point: point (5,2) with radius 0.5 gives x from 4.5 to 5.5 and y from 1.5
				// to 2.5.
				reachPoint = new Vector2 (Random.Range (wpManager.walkPath [numWalkPath].desPoint [desCount].transform.position.x - roadRadius, wpManager.walkPath [numWalkPath].desPoint [desCount].transform.position.x + roadRadius), Random.Range ((wpManager.walkPath [numWalkPath].desPoint [desCount].transform.position.y - roadRadius), (wpManager.walkPath [numWalkPath].desPoint [desCount].transform.position.y + roadRadius)));

		}
	
	public void PlayReachSound()
	{
		ASC.clip = clip;
		ASC.Play ();
	}
}
