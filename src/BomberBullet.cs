/*
 * A bomb fired by a BomberTower. It bobs in place for countTime seconds, then homes on its target
 * at a fixed speed. If the target is gone it takes the tower's first listed target, and if the
 * tower has none it explodes without dealing damage. When it touches its own target's enemy
 * collider, it damages every enemy collider within a radius of 1 and swaps itself for an explosion
 * prefab. BulletFired sets target, objBmTw and damage right after instantiation, before Start
 * reads objBmTw.
 */
using UnityEngine;

public class BomberBullet : MonoBehaviour {
	public float damage;
	public GameObject target;
	private Rigidbody2D rb;

	public float height;
	public float UpDownSpeed;
	public float timingOffset;

	public string status;
	public float countTime;
	public GameObject objBmTw;
	private BomberTower bmTW;
	private string facingDirection;
	public float speed = 10f;
	public GameObject explosionPrefab;

	// Use this for initialization
	void Start () {
		status = "Waiting";
		facingDirection = "Left";
		rb = GetComponent<Rigidbody2D> ();
		bmTW = objBmTw.GetComponent<BomberTower> ();
	}
	
	// Update is called once per frame
	void Update () {
		
	}

	void FixedUpdate()
	{
		if (status == "Waiting") {
			countTime-=Time.deltaTime;

			if (countTime <= 0f) {
				status="Attacking";
			} else {
				// Each physics step adds this sine term to y, so the bomb drifts up and down. For
				// example, height 0.4 moves it at most 0.2 per step, and timingOffset shifts the
				// phase between bombs.
				float heightDt = Mathf.Sin(Time.time * UpDownSpeed + timingOffset) * height / 2;
				transform.position = new Vector3(transform.position.x,transform.position.y + heightDt,transform.position.z);
			}
		} else if (status == "Attacking") {
			if (target) {
				Vector2 targetDirection = target.transform.position - transform.position;
				// The velocity is speed units per second toward the target, whatever the distance.
				rb.velocity = targetDirection.normalized * speed;
				CheckFacingDirection ();
			} else if(bmTW.targetList.Count != 0){
				// Retargeting only picks the target here; the velocity changes on the next physics
				// step.
				target = bmTW.targetList [0].gameObject;
			}else{
				CreateExplosionVFX();
			}
		}
	}

	void CheckFacingDirection()
	{
		Vector3 currentPos = transform.position;
		if (currentPos.x > target.transform.position.x) {
			if(facingDirection=="Right"){
				FlipFunction("Left");
			}
		} else {
			if(facingDirection=="Left"){
				FlipFunction("Right");
			}
		}
	}
	
	void FlipFunction(string dir)
	{
		facingDirection = dir;
		transform.localScale = new Vector3(transform.localScale.x * (-1),transform.localScale.y,transform.localScale.z);
	}

	void OnTriggerEnter2D(Collider2D co)
	{
		if (status == "Attacking") {
			if (co.tag == "EnemyCollider") {
				Enemy enemyScript = co.transform.parent.GetComponent<Enemy>();
				// Only the enemy whose name matches the target's name sets the bomb off, so other
				// enemies it crosses on the way don't trigger it.
				if(target.name == enemyScript.name){
					ExplosionDamage(transform.position,1f);
					CreateExplosionVFX();
				}
			}
		}
	}

	void ExplosionDamage(Vector2 center, float radius)
	{
		// Every collider tagged EnemyCollider inside the circle takes the full damage, with no
		// falloff by distance.
		Collider2D[] hitColliders = Physics2D.OverlapCircleAll(center, radius);
		for (int i = 0; i < hitColliders.Length; i++) {
			if (hitColliders[i].tag == "EnemyCollider") {
				Enemy enemyScript = hitColliders[i].transform.parent.GetComponent<Enemy>();
				enemyScript.IsAttacked(damage);
			}
		}
	}

	void CreateExplosionVFX()
	{
		Instantiate (explosionPrefab, transform.position, Quaternion.identity);
		Destroy (gameObject);
	}
}
