/*
 * Picks the tower-picker sprite that matches how many towers are unlocked.
 */
using UnityEngine;

public class BuildPlace_UI : MonoBehaviour {
	public Sprite[] chooseTW_UI;
	private SpriteRenderer spr;

	// Use this for initialization
	void Start () {
		spr = GetComponent<SpriteRenderer> ();
	}
	
	// Update is called once per frame
	void Update () {
		// Unlocks are expected in order (soldier, eyeball, laser, bomber), so soldier and eyeball
		// alone select index 1. Any other combination, or an empty sprite slot, leaves the current
		// sprite in place.
		if (Manager.soldierTW_On && !Manager.eyeballTW_On && !Manager.laserTW_On && !Manager.bomberTW_On) {
						if (chooseTW_UI [0] != null) {
								spr.sprite = chooseTW_UI [0];
						}
				} else if (Manager.soldierTW_On && Manager.eyeballTW_On && !Manager.laserTW_On && !Manager.bomberTW_On) {
						if (chooseTW_UI [1] != null) {
								spr.sprite = chooseTW_UI [1];
						}
				} else if (Manager.soldierTW_On && Manager.eyeballTW_On && Manager.laserTW_On && !Manager.bomberTW_On) {
						if (chooseTW_UI [2] != null) {
								spr.sprite = chooseTW_UI [2];
						}
				} else if (Manager.soldierTW_On && Manager.eyeballTW_On && Manager.laserTW_On && Manager.bomberTW_On) {
						if (chooseTW_UI [3] != null) {
								spr.sprite = chooseTW_UI [3];
						}
				}

	}
}
