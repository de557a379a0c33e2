/*
 * An empty tower slot. Clicking it opens a tower-picker UI, which Update scales up or down. Once
 * ChooseTower sets isBuild and "Building", it shows build effects and plays the build sound once.
 * When buildDelay reaches 0, it spawns prefabTW[twNumber] at its position and destroys itself.
 */
using UnityEngine;

public class BuildPlace : MonoBehaviour {
	public GameObject twPickUpUI;
	public GameObject buildFX;
	public GameObject[] prefabTW;
	public float uiScale;
	public float uiMainScale;
	public float scaleSpeed;
	public float buildDelay;
	public float buildMainDelay;

	public string status;
	public string statusBuild;
	public int twNumber;

	public bool isBuild;
	AudioSource ASC;
	public AudioClip clip;
	bool playBuildSound;

	private Animator anim;
	public int animStatus;

	// Use this for initialization
	void Start () {
		playBuildSound = false;
		status = "Stop";
		isBuild = false;
		// Forces z to 0.
		transform.position = new Vector3 (transform.position.x, transform.position.y, 0);
		ASC = gameObject.AddComponent<AudioSource> ();
		anim = GetComponent<Animator> ();
	}
	
	// Update is called once per frame
	void Update () {
		if (status == "ScaleUp") {
			if (uiScale < uiMainScale) {
				uiScale += scaleSpeed*Time.deltaTime;
			}else{
				uiScale = uiMainScale;
				status = "Stop";
				// In tutorial mode, the tutorial step moves on when the picker finishes opening.
				if(Manager.isTutorial){
				TutorialManager.tutorStatus = "ClickBuildTower";
				}
			}
		} else if (status == "ScaleDown") {
			if (uiScale > 0) {
				uiScale -= scaleSpeed*Time.deltaTime;
			}else{
				uiScale = 0;
				status = "Stop";
				twPickUpUI.SetActive(false);
			}
		}

		if (isBuild) {
						if (statusBuild == "Building") {
								// playBuildSound keeps the build sound to one play, even though
								// this branch runs every frame.
								if (!playBuildSound) {
										playBuildSound = true;
										ASC.clip = clip;
										ASC.Play ();
								}
								buildFX.SetActive (true);
								buildDelay -= Time.deltaTime;
								if (buildDelay <= 0) {
										statusBuild = "ReadyToBuild";
								}
						} else if (statusBuild == "ReadyToBuild") {
								// twNumber comes from the ChooseTower button that was clicked.
								Instantiate (prefabTW [twNumber], transform.position, Quaternion.identity);
								Destroy (gameObject);
						}
				}
		twPickUpUI.transform.localScale = new Vector3 (uiScale, uiScale, 1);
		anim.SetInteger ("Status", animStatus);
	}

	void OnMouseDown()
	{
		// Once building has started, clicks no longer open the picker.
		if (!isBuild) {
						twPickUpUI.SetActive (true);
						status = "ScaleUp";
						if (Manager.isTutorial) {
								if (TutorialManager.tutorStatus == "ClickBuildPlace") {
										TutorialManager.tutorStatus = "ClickBuildTower";
								}
						}
				}
	}
}
