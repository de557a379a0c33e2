/*
 * A bomb tower. Its trigger collects "Enemy" objects into targetList, and every rapidFire interval
 * it launches a BomberBullet at the first entry. While upgrading, it stops firing until
 * upgradeDelay runs out. Selling it refunds part of the money spent and puts back a build place.
 */
using UnityEngine;
using System.Collections.Generic;

public class BomberTower : MonoBehaviour {
	public List<GameObject> targetList = new List<GameObject>();
	public GameObject objBomberTower;
	public GameObject bulletPrefab;
	public GameObject buildPlace;
	public GameObject buildingVFX;
	public GameObject sprRadius;
	public GameObject clickRadius;
	public Transform beginSpawnPoint;
	/// <summary>
	/// Starts at 0, so the first enemy in range is fired on at once.
	/// </summary>
	private float rapidFire;
	public string status;

	public int towerLevel;
	public int totalMoneySpend;
	public float[] blltMinAtk;
	public float[] blltMaxAtk;
	public float[] rapidFireMainDelay;
	public float upgradeDelay;

	private Animator anim;
	[HideInInspector]
	public AudioSource ASC;
	public AudioClip clip;

	// Use this for initialization
	void Start () {
		status = "Attack";
		towerLevel = 1;
		// Seeds the sell base with the build price; upgrades add to it.
		totalMoneySpend = TowerManager.bomberTW_Price [0];
		anim = GetComponent<Animator> ();
		ASC = gameObject.AddComponent<AudioSource> ();
	}
	
	// Update is called once per frame
	void Update () {
		if(status=="Attack"){
		CheckTargetList();
		if(targetList.Count!=0){
			// The reload timer only runs while something is in range.
			rapidFire-=Time.deltaTime;
			if(rapidFire<=0){
				BulletFired (targetList[0]);
			}

		}
		}else if(status=="Upgrading"){
			upgradeDelay-=Time.deltaTime;
			if(upgradeDelay<=0){
			UpgradeTower();
				buildingVFX.SetActive(false);
				objBomberTower.GetComponent<BomberTW_Activated>().canActivated=true;
				status = "Attack";
			}
		}
	}


	void OnTriggerEnter2D(Collider2D co)
	{
		if (co.tag == "Enemy") {
			if (targetList.Count == 0) {
				targetList.Add (co.gameObject);
			} else {
				// Enemies are de-duplicated by name, and one is added only when the scan reaches
				// the last entry without a match. Null entries are removed on the way, and i steps
				// back so the next entry isn't skipped.
				for (int i=0; i<targetList.Count; i++) {
					if(targetList[i]!=null){
						if (co.name == targetList [i].name) {

							break;
						}else if(i==targetList.Count-1){
							targetList.Add (co.gameObject);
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
		
	void OnTriggerExit2D(Collider2D co)
	{
		if(co.tag == "Enemy"){
			for(int i=0; i<targetList.Count; i++){

				if(targetList[i] != null && co.name == targetList[i].name){
					targetList.RemoveAt(i);
				}

			}
		}
	}

	void CheckTargetList()
	{
		if(targetList.Count!=0){
			// Walks backwards, so removing an entry doesn't shift entries not yet checked.
			for(int i=targetList.Count-1; i>=0; i--){
				if(targetList[i]==null){
					targetList.RemoveAt(i);
				}
				
			}
		}
	}

	void BulletFired(GameObject lockTarget)
	{
		GameObject newBullet = (GameObject)Instantiate (bulletPrefab, beginSpawnPoint.position, Quaternion.identity);
		BomberBullet newBulletScript = newBullet.GetComponent<BomberBullet> ();
		newBulletScript.target = lockTarget;
		newBulletScript.objBmTw = gameObject;
		// Damage is a random float between the per-level bounds, indexed by level minus one.
		newBulletScript.damage = Random.Range(blltMinAtk[towerLevel-1],blltMaxAtk[towerLevel-1]);
		rapidFire = rapidFireMainDelay [towerLevel - 1];
		PlayPopSound ();
	}

	public void Activating()
	{
		sprRadius.SetActive (true);
	}

	public void UnActivate()
	{
		sprRadius.SetActive (false);
	}

	public void UpgradeTower()
	{
		towerLevel += 1;
		// Passes the new level to the animator so it can change the tower's look.
		anim.SetInteger ("Tower_LV", towerLevel);
	}

	public void IsSold()
	{
		// Integer arithmetic truncates the refund: a total of 133 returns 5320 / 100 = 53.
		Manager.brain += totalMoneySpend * 40 / 100;
		Instantiate (buildPlace,transform.position,Quaternion.identity);
		Destroy (objBomberTower);
	}

	public void PlayPopSound()
	{
		ASC.clip = clip;
		ASC.Play();
	}
}
