/*
 * Plays its clip once through an added AudioSource, then each frame shows the win or lose sprite
 * from Manager.gameStatus, offering the next-level button only on a win.
 */
using UnityEngine;

public class WinLosePopUp_UI : MonoBehaviour {

	public Sprite winPopUp;
	public Sprite LosePopUp;
	SpriteRenderer spr;
	public GameObject nextLV_Bttn;
	AudioSource ASC;
	public AudioClip clip;

	// Use this for initialization
	void Start () {
		spr = gameObject.GetComponent<SpriteRenderer> ();
		ASC = gameObject.AddComponent<AudioSource>();
		ASC.clip = clip;
		ASC.Play ();
	}
	
	// Update is called once per frame
	void Update () {
		// Any other status leaves the sprite unchanged.
		if (Manager.gameStatus == "Win") {
			spr.sprite = winPopUp;
			if(nextLV_Bttn != null){
				nextLV_Bttn.SetActive (true);
			}
		} else if (Manager.gameStatus == "Lose") {
			spr.sprite = LosePopUp;
			if(nextLV_Bttn != null){
				nextLV_Bttn.SetActive (false);
			}
		}
	}
}
