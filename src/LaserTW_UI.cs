/*
 * Grows the laser tower's pop-up menu up to uiMainScale and shrinks it to zero, at scaleSpeed per
 * second, then hides it once closed. Clicking the menu itself closes it and hides the parent
 * LaserTower's range sprite.
 */
using UnityEngine;

public class LaserTW_UI : MonoBehaviour {

	public float uiScale, uiMainScale, scaleSpeed;
	public string status,statusBuild;
	public Sprite single_UI,multiple_UI;

	private SpriteRenderer lsSprite_UI;
	private LaserTower lsTW;

	// Use this for initialization
	void Start () {
		status = "ScaleUp";
		lsSprite_UI = GetComponent<SpriteRenderer> ();
		lsTW = transform.parent.GetComponent<LaserTower> ();
	}
	
	// Update is called once per frame
	void Update () {
		
		if (status == "ScaleUp") {
			// The step can pass uiMainScale for one frame, because the clamp happens on the
			// following frame.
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
				gameObject.SetActive(false);	//ปีด canvas
			}
		}
		
		transform.localScale = new Vector3(uiScale,uiScale,1);
	}
	
	void OnMouseDown(){
		status = "ScaleDown";
		transform.parent.GetComponent<LaserTower> ().UnActivate ();
	}
}
