/*
 * Runs a laser tower. It tracks enemies inside its trigger collider and points its one LaserBeam
 * at the first of them, setting damage and timing from per-level arrays indexed by towerLevel-1.
 * While status is Upgrading the beam stays off until upgradeDelay runs out; then the level rises
 * and the tower menu can open again. Selling refunds 40 percent of totalMoneySpend, puts back a
 * build place and destroys the tower object.
 */
using UnityEngine;
using System.Collections.Generic;

public class LaserTower : MonoBehaviour {
	
	public GameObject objLaserTower,objLaser,buildPlace,buildingVFX;
	private LaserBeam laser;
	public GameObject sprRadius,clickRadius;
	public Transform[] beginSpawnPoint;
	public string status;
	public int towerLevel;
	public int totalMoneySpend;

	public float[] laserMaxAtk;
	public float rapidFireMainDelay;
	public float upgradeDelay;

	private List<GameObject> targetList = new List<GameObject> ();

	private Animator anim;


	// Use this for initialization
	void Start () {
		status = "Attack";
		towerLevel = 1;
		// The build price starts the refund total; the upgrade script adds each upgrade price on
		// top.
		totalMoneySpend = TowerManager.laserTW_Price [0];
		laser = objLaser.GetComponent<LaserBeam> ();
		anim = GetComponent<Animator> ();
	}

	// Update is called once per frame
	void Update () {

		if (status == "Attack") {
			CheckTargetList();
			
			// The beam's settings are written every frame, so a level change takes effect at once.
			// The level arrays need one entry per reachable level.
			if(targetList.Count != 0){
				anim.SetInteger ("Status", 1);
				laser.laserBaseSpawn = beginSpawnPoint [towerLevel-1];
				laser.target = targetList [0].gameObject;
				laser.damage = laserMaxAtk [towerLevel-1];
				laser.countDMMain = rapidFireMainDelay;
				laser.gameObject.SetActive(true);
				laser.isActivated = true;
				
			}else{
				anim.SetInteger ("Status", 0);
				laser.isActivated = false;
				laser.gameObject.SetActive (false);
			}

		} else if (status == "Upgrading") {

			// The beam is forced off on every upgrade frame, so it cannot fire while the tower is
			// leveling up.
			anim.SetInteger("Status",0);
			laser.isActivated = false;
			laser.gameObject.SetActive (false);
			upgradeDelay -= Time.deltaTime;
			if(upgradeDelay <= 0){
				UpgradeTower();
				buildingVFX.SetActive(false);
				objLaserTower.GetComponent<LaserTW_Activated>().canActivated = true;
				status = "Attack";
			}
		}

	}
	
	/// <summary>
	/// Runs each physics step while an enemy stays inside. The enemy is added only if no live entry
	/// has the same name, and destroyed entries met during the scan are removed.
	/// </summary>
	void OnTriggerStay2D(Collider2D co){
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
		// Integer math rounds down. For example, 250 spent refunds 100 and 125 spent refunds 50.
		Manager.brain += (totalMoneySpend*40)/100;
		Instantiate (buildPlace, transform.position, Quaternion.identity);
		Destroy (objLaserTower);
	}

	public void LaserTWIdleAnimation_Event(){
		anim.SetInteger ("Status", 0);
	}

}
