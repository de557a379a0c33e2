/*
 * Pulses the button's scale between scaleMin and scaleMax. A click puts the referenced Spaceship
 * into its Delay status with a one-second countTime, then hides the button.
 */
using UnityEngine;

public class WaveStart_Button : MonoBehaviour {

	public float bttnScale;
	public float scaleSpeed;
	public float scaleMax;
	public float scaleMin;
	public string status;
	public GameObject objSpaceship;
	Spaceship spaceship;
	// Use this for initialization
	void Start () {
		spaceship = objSpaceship.GetComponent<Spaceship>();
		status = "ScaleDown";
	}
	
	// Update is called once per frame
	void Update () {
		if (status == "ScaleUp") {
			// The step is scaled by frame time; the scale can pass a limit by one step before it
			// reverses.
			bttnScale += scaleSpeed*Time.deltaTime;
			if (bttnScale >= scaleMax){
				status = "ScaleDown";
			}
		}
		else if (status == "ScaleDown") {
			bttnScale -= scaleSpeed*Time.deltaTime;
			if (bttnScale <= scaleMin){
				status = "ScaleUp";
			}
		}
		transform.localScale = new Vector3 (bttnScale, bttnScale, 1f);
	}

	void OnMouseDown()
	{
		spaceship.status = "Delay";
		spaceship.countTime = 1f;
		gameObject.SetActive (false);
	}
}
