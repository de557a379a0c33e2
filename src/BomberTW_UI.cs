/*
 * Animates a tower panel's uniform scale each frame: "ScaleUp" grows it to uiMainScale, and
 * "ScaleDown" shrinks it to 0 and then deactivates the object. Other scripts set status to start
 * either animation.
 */
using UnityEngine;

public class BomberTW_UI : MonoBehaviour {
	public float uiScale;
	public float uiMainScale;
	public float scaleSpeed;

	public string status;
	public string statusBuild;

	// Use this for initialization
	void Start () {
	
			status = "ScaleUp";
	}
	
	// Update is called once per frame
	void Update () {
				if (status == "ScaleUp") {
						if (uiScale < uiMainScale) {
								uiScale += scaleSpeed * Time.deltaTime;
						} else {
								uiScale = uiMainScale;
								status = "Stop";
						}
				} else if (status == "ScaleDown") {
						if (uiScale > 0) {
								uiScale -= scaleSpeed * Time.deltaTime;
						} else {
								uiScale = 0;
								status = "Stop";
								gameObject.SetActive (false);
						}
				}

				// The scale is applied every frame, including in "Stop", so it holds its last
				// value.
				transform.localScale = new Vector3 (uiScale, uiScale, 1);
				
		}

		/// <summary>
		/// Clicking the panel body closes it and hides the tower's range sprite.
		/// </summary>
		void OnMouseDown()
		{
		status = "ScaleDown";
		transform.parent.GetComponent<BomberTower> ().UnActivate ();
		}
}
