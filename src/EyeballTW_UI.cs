/*
 * Animates an eyeball tower's pop-up menu. ScaleUp grows uiScale by scaleSpeed per second up to
 * uiMainScale. ScaleDown shrinks it to 0 and then deactivates the menu. Stop holds the current
 * size. Each frame the sprite also follows the parent ShootingTower's twAbility. Clicking the menu
 * itself closes it and hides the tower's range sprite.
 */
using UnityEngine;

public class EyeballTW_UI : MonoBehaviour {

	public float uiScale, uiMainScale, scaleSpeed;
	public string status,statusBuild;
	public Sprite single_UI,multiple_UI;

	private SpriteRenderer ebSprite_UI;
	private ShootingTower ebTW;


	// Use this for initialization
	void Start () {
		status = "ScaleUp";
		ebSprite_UI = GetComponent<SpriteRenderer> ();
		ebTW = transform.parent.GetComponent<ShootingTower> ();
	}
	
	// Update is called once per frame
	void Update () {

		if (ebTW.twAbility == "MultipleTarget") {
			ebSprite_UI.sprite = multiple_UI;
		} else if (ebTW.twAbility == "SingleTarget"){
			ebSprite_UI.sprite = single_UI;
		}

		if (status == "ScaleUp") {
			if(uiScale < uiMainScale){
				uiScale += scaleSpeed*Time.deltaTime;
			}else{
				uiScale = uiMainScale;
				status = "Stop";
			}
		}else if(status == "ScaleDown"){
			if(uiScale > 0){
				uiScale -= scaleSpeed*Time.deltaTime;
			}else{
				uiScale = 0;
				status = "Stop";
				gameObject.SetActive(false);
			}
		}

		transform.localScale = new Vector3(uiScale,uiScale,1);
	}

	void OnMouseDown(){
		status = "ScaleDown";
		transform.parent.GetComponent<ShootingTower> ().UnActivate ();
	}

}
