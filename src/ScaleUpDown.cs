/*
 * Pulses an object's scale between scaleMin and scaleMax, moving by scaleSpeed each frame and
 * reversing at either bound.
 */
using UnityEngine;

public class ScaleUpDown : MonoBehaviour {

	public float objScale, scaleSpeed, scaleMax, scaleMin;
	public string status;

	// Use this for initialization
	void Start () {
		status = "ScaleDown";
	}
	
	// Update is called once per frame
	void Update () {

		if (status == "ScaleUp") {
			// The step is applied per frame rather than per second, so the pulse rate follows the
			// frame rate.
			objScale += scaleSpeed;
			if(objScale >= scaleMax){
				status = "ScaleDown";
			}
		}else if(status == "ScaleDown"){
			objScale -= scaleSpeed;
			if(objScale <= scaleMin){
				status = "ScaleUp";
			}
		}

		transform.localScale = new Vector3(objScale,objScale,1);
	}
}
