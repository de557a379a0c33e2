/*
 * Runs an eyeball tower. It keeps a list of enemies that entered its trigger collider and, on a
 * rapidFire cooldown, spawns Bullet prefabs at them. SingleTarget shoots the first listed enemy.
 * MultipleTarget shoots up to towerLevel enemies in one volley, dividing each bullet's damage by
 * towerLevel. Damage and cooldown come from per-level arrays indexed by towerLevel-1. An Upgrading
 * status pauses attacks until upgradeDelay runs out, and selling refunds 40 percent of
 * totalMoneySpend and puts back a build place.
 */
using UnityEngine;
using System.Collections.Generic;

public class ShootingTower : MonoBehaviour {

	public GameObject objEyeballTower,bulletPrefab,buildPlace,buildingVFX;
	public GameObject sprRadius,clickRadius;
	public Transform beginSpawnPoint;
	/// <summary>
	/// Seconds until the next shot. It starts at 0, so the first enemy is shot on the first Attack
	/// frame.
	/// </summary>
	private float rapidFire;
	public int towerLevel;
	public int totalMoneySpend;
	public string status,twAbility;

	public float[] blltMinAtk,blltMaxAtk,rapidFireMainDelay;
	public float upgradeDelay;

	private List<GameObject> targetList = new List<GameObject> ();
	private Animator anim;

	[HideInInspector]
	public AudioSource ASC;
	public AudioClip clip;
	

	void Start () {
		status = "Attack";
		towerLevel = 1;
		totalMoneySpend = TowerManager.eyeballTW_Price [0];
		twAbility = "SingleTarget";
		anim = GetComponent<Animator> ();

		ASC = gameObject.AddComponent<AudioSource> ();
		ASC.volume = 0.825f;
	}

	// Update is called once per frame
	void Update () {

		if (status == "Attack") {
			CheckTargetList ();
			if (targetList.Count != 0) {

				if (twAbility == "SingleTarget") {
					rapidFire -= Time.deltaTime;
					if (rapidFire <= 0) {
						BulletFired (targetList [0]);
						anim.SetInteger ("Status", 1);
					}
				} else if (twAbility == "MultipleTarget") {
					rapidFire -= Time.deltaTime;
					if (rapidFire <= 0) {
						// For example, at level 2 with four targets, bullets go to indexes 0 and 1
						// and the loop breaks at i == 1.
						for (int i =0; i < targetList.Count; i++) {
							BulletFired (targetList [i]);
							anim.SetInteger ("Status", 1);
							if(i == towerLevel-1){
								break;
							}
						}
					}
				}
			}
		} else if (status == "Upgrading") {
			upgradeDelay -= Time.deltaTime;
			if(upgradeDelay <= 0){
				UpgradeTower();
				buildingVFX.SetActive(false);
				objEyeballTower.GetComponent<EyeballTW_Activated>().canActivated = true;
				status = "Attack";
			}
		}

	}

	/// <summary>
	/// Enemies are added as they enter, unless a live entry already has the same name.
	/// </summary>
	void OnTriggerEnter2D(Collider2D co){
		if (co.tag == "Enemy") {
			if(targetList.Count == 0){
				targetList.Add(co.gameObject);
			}else{
				for(int i=0;i<targetList.Count;i++){
					if(targetList[i] != null){	//ถ้ายังไม่เป็น null
						if(co.name == targetList[i].name){
							break;
						}else if(i == targetList.Count-1){
							targetList.Add(co.gameObject);
						}
					}else{
						// Destroyed enemies are dropped while scanning; the new enemy is still added
						// when the dropped entry was the last.
						targetList.RemoveAt(i);
						i--;
						if(i == targetList.Count-1){
							targetList.Add(co.gameObject);
						}
					}
				}
			}
		}
	}
	
	void OnTriggerExit2D(Collider2D co){
		if(co.tag == "Enemy"){
			for(int i=0;i<targetList.Count;i++){
				if(targetList[i] != null && co.name == targetList[i].name){
					targetList.RemoveAt(i);
				}
			}
		}
	}

	/// <summary>
	/// Walks backwards so that removing destroyed entries does not shift the ones still to be
	/// checked.
	/// </summary>
	void CheckTargetList(){
		if(targetList.Count != 0){
			for(int i=targetList.Count-1;i>=0;i--){
				if(targetList[i] == null){
					targetList.RemoveAt(i);
				}
			}
		}
	}

	void BulletFired(GameObject lockTarget){
		GameObject bullets = Instantiate (bulletPrefab, beginSpawnPoint.position, Quaternion.identity) as GameObject;
		Bullet bull = bullets.GetComponent<Bullet> ();
		bull.target = lockTarget;
		// In MultipleTarget at level 3, a roll of 30 becomes 10 per bullet.
		bull.damage = Random.Range (blltMinAtk [towerLevel-1], blltMaxAtk [towerLevel-1]);
		if (twAbility == "MultipleTarget") {
			bull.damage = bull.damage/towerLevel;
		}
		// Every shot resets the shared cooldown, so a volley sets it once per bullet to the same
		// value.
		rapidFire = rapidFireMainDelay [towerLevel-1];
	}

	public void Activating(){
		sprRadius.SetActive (true);
	}
	
	public void UnActivate(){
		sprRadius.SetActive (false);
	}


	public void UpgradeTower(){
		towerLevel += 1;
		anim.SetInteger ("Tower_LV", towerLevel);
	}


	public void IsSold(){
		// Integer math rounds down; for example, 175 spent refunds 70.
		Manager.brain += (totalMoneySpend*40)/100;
		Instantiate (buildPlace, transform.position, Quaternion.identity);
		Destroy (objEyeballTower);
	}

	public void EyeballTWIdleAnimation_Event(){
		anim.SetInteger ("Status", 0);
	}


	/// <summary>
	/// Plays clip on the tower's own AudioSource, which is added in Start with volume 0.825.
	/// </summary>
	public void PlayHitSound(){
		ASC.clip = clip;
		ASC.Play ();
	}

}
