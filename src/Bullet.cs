/*
 * A homing shot. It plays its clip on spawn, steers at its target every physics step, and removes
 * itself once the target is gone.
 */
using UnityEngine;

public class Bullet : MonoBehaviour {
	public float damage;
	public GameObject target;
	public GameObject baseTw;
	private Rigidbody2D rb;
	public float speed = 10f;
	[HideInInspector]
	public AudioSource ASC;
	public AudioClip clip;
	// Use this for initialization
	void Start () {
		rb = GetComponent<Rigidbody2D> ();
		ASC = gameObject.AddComponent<AudioSource> ();
		ASC.clip = clip;
		ASC.Play ();
	}
	
	// Update is called once per frame
	void Update () {
	}

	void FixedUpdate()
	{
		if (target) {
			Vector2 targetDirection = target.transform.position - transform.position;
			rb.velocity = targetDirection.normalized * speed;
				} else {
			Destroy(gameObject);
		}
	}

	void OnTriggerEnter2D(Collider2D co)
	{
		if (co.tag == "EnemyCollider") {
			Enemy enemyScript = co.transform.parent.GetComponent<Enemy>();
			// Only the targeted enemy, matched by name, takes damage and stops the shot; other
			// enemies are passed through.
			if(target.name == enemyScript.name){
			enemyScript.IsAttacked(damage);
			Destroy(gameObject);
			}
		}
	}
}
