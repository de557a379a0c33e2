/*
 * Steps the tutorial through the static tutorStatus string. Clicks on this object advance the
 * first two information screens. Update then shows the highlight and info panels for whichever
 * later step tutorStatus names, and finally hands over to the normal game by changing Manager's
 * fields.
 */
using UnityEngine;

public class TutorialManager : MonoBehaviour {

	public GameObject[] hightLightPoint;
	public GameObject[] screenInfo;
	public GameObject[] buildPlace;
	public GameObject ui_Bar;
	public GameObject[] ui_Buttons;
	public GameObject[] ui_Texts;
	public static string tutorStatus;


	
	// Use this for initialization
	void Start () {
		tutorStatus = "ShowInformation";
	}
	
	// Update is called once per frame
	void Update () {
		if(Manager.isTutorial){
			// These branches repeat their SetActive calls every frame while a step holds; apart
			// from ClickBuildPlace, this class never assigns the step values they test.
			if(tutorStatus == "ClickBuildPlace"){
				hightLightPoint [0].SetActive (true);
				screenInfo [2].SetActive (true);
			}
			else if(tutorStatus == "ClickBuildTower"){
				hightLightPoint[0].SetActive(false);
				hightLightPoint[1].SetActive(true);
				screenInfo[2].SetActive(false);
				screenInfo[3].SetActive(true);
			}
			else if(tutorStatus == "ClickTower")
			{
				hightLightPoint[0].SetActive(true);
				hightLightPoint[1].SetActive(false);
				screenInfo[3].SetActive(false);
			}
			else if(tutorStatus == "ClickSetFlag")
			{
				hightLightPoint[2].SetActive(true);
				hightLightPoint[0].SetActive(false);
				screenInfo[4].SetActive(true);
			}
			else if(tutorStatus == "SettingFlag")
			{
				hightLightPoint[3].SetActive(true);
				hightLightPoint[2].SetActive(false);
				screenInfo[4].SetActive(false);
				screenInfo[5].SetActive(true);
			}
			else if(tutorStatus == "ClickTowerToUpgrade")
			{
				hightLightPoint[3].SetActive(false);
				hightLightPoint[0].SetActive(true);
				screenInfo[5].SetActive(false);
			}
			else if(tutorStatus == "ClickUpgrade")
			{
				hightLightPoint[0].SetActive(false);
				hightLightPoint[4].SetActive(true);
				screenInfo[6].SetActive(true);
			}
			else if(tutorStatus == "NormalGame")
			{
				hightLightPoint[4].SetActive(false);
				screenInfo[6].SetActive(false);
				// The loop starts at 1 because build place 0 was already enabled by the
				// ShowInformation2 click.
				for(int i = 1; i < buildPlace.Length; i++){
					buildPlace[i].SetActive (true);
				}

				for(int i = 0; i < ui_Texts.Length; i++){
					ui_Texts[i].SetActive(true);
				}

				ui_Bar.SetActive(true);
				Manager.eyeballTW_On = true;
				Manager.isTutorial = false;
				Manager.brain += 200;
				// GameStart matches no branch and isTutorial is now false, so this block,
				// including the 200 brain bonus, runs only once.
				tutorStatus = "GameStart";
				Manager.gameStatus = "Start";
			}
		}
	}

	void OnMouseDown()
	{
		// The first click hides the bottom bar and texts and shows the buttons along with the
		// second info screen.
		if(tutorStatus == "ShowInformation"){
			tutorStatus = "ShowInformation2";
			screenInfo[0].SetActive(false);
			screenInfo[1].SetActive (true);
			ui_Bar.SetActive(false);
			for(int i = 0; i < ui_Texts.Length; i++){
				ui_Texts[i].SetActive(false);
			}
			for(int i = 0; i < ui_Buttons.Length; i++){
				ui_Buttons[i].SetActive (true);
			}
		}
		else if(tutorStatus == "ShowInformation2"){
			tutorStatus = "ClickBuildPlace";
			buildPlace[0].SetActive(true);
			screenInfo[1].SetActive(false);
			// Disabling this collider stops any further OnMouseDown calls on this object.
			gameObject.GetComponent<BoxCollider2D> ().enabled = false;
		}
	}
}
