/*
 * Draws a laser sprite stretched from a spawn point to a target and damages the target's Enemy
 * component on a repeating timer. LaserTower fills in target, damage, spawn point and countDMMain,
 * then switches the beam on. When the beam is off or the target is gone, it resets its position
 * and length, stops its sound and deactivates itself.
 */
using UnityEngine;

public class LaserBeam : MonoBehaviour {

	public float damage,mainScale,countDM,countDMMain;
	public GameObject target;
	public Transform laserBaseSpawn;
	public bool isActivated;

	AudioSource ASC;
	public AudioClip clip;

	bool playSound;
	// Use this for initialization
	void Start () {
		mainScale = 0.3f;		//กำหนดค่า scale เริ่มต้น
		countDM = countDMMain;	//นับจำนวนครั้งที่จะทำดาเมจ
		playSound = false;
		ASC = gameObject.AddComponent<AudioSource> ();
	}
	
	// Update is called once per frame
	void Update () {
	}


	void FixedUpdate(){
		if (isActivated == true && target != null) {
			// The sprite sits at the midpoint, so growing its y scale with the distance reaches
			// both ends.
			transform.position = (laserBaseSpawn.transform.position + target.transform.position) / 2;
			
			float distanceTmp = Vector2.Distance (transform.position, target.transform.position);
			// For example, with the target 1 unit from the midpoint, the y scale becomes 0.3 + 1 ×
			// 4 = 4.3.
			transform.localScale = new Vector3 (transform.localScale.x, mainScale + (distanceTmp * 4), 1);
			
			Vector2 dirTmp = target.transform.position - transform.position;			//เอาตำเเหน่งของเเบบเลเซอร์ให้หันเข้าหาเป้า
			float angle = Mathf.Atan2 (dirTmp.y, dirTmp.x) * Mathf.Rad2Deg;
			// Subtracting 90 degrees turns the sprite's up axis, not its right axis, toward the
			// target.
			angle -= 90f;
			transform.rotation = Quaternion.AngleAxis (angle, Vector3.forward);
			
			countDM -= Time.deltaTime;
			// A hit lands each time countDM runs out, after which the timer restarts from
			// countDMMain.
			if (countDM <= 0) {
				target.GetComponent<Enemy> ().IsAttacked (damage);
				countDM = countDMMain;
			}

			// The looping clip starts once per activation; the else branch clears playSound so the
			// next activation starts it again.
			if(!playSound){			//Play laser sound
				ASC.clip = clip;
				ASC.Play();
				ASC.loop = true;
				playSound = true;
			}
			
		} else {	//กรณีเป้าถูกทำลาย หรือหมดอายุ ->เลเซอร์หายไป
			transform.position = laserBaseSpawn.position;
			transform.localScale = new Vector3 (transform.localScale.x, mainScale, 1);
			gameObject.SetActive (false);
			playSound = false;
			ASC.Stop();
		}
	}
}
