/*
 * Animates a tower menu panel's scale. "ScaleUp" grows uiScale by scaleSpeed per second up to
 * uiMainScale. "ScaleDown" shrinks it to 0 and then deactivates the object. Other scripts reopen
 * or close the panel by setting status.
 */
using UnityEngine;

public class SoldierTW_UI : MonoBehaviour {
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
        if(status == "ScaleUp")
        {
            if(uiScale < uiMainScale)
            {
                // The scale may overshoot for one frame and is clamped on the next.
                uiScale += scaleSpeed * Time.deltaTime;
            }
            else
            {
                uiScale = uiMainScale;
                status = "Stop";
            }
        }
        else if(status == "ScaleDown")
        {
            if(uiScale > 0)
            {
                uiScale -= scaleSpeed * Time.deltaTime;
            }
            else
            {
                uiScale = 0;
                status = "Stop";
                // Start does not run again on reactivation, so reopening depends on the opener
                // setting status to "ScaleUp".
                gameObject.SetActive(false);
            }
        }
        transform.localScale = new Vector3(uiScale, uiScale, 1f);
    }

    /// <summary>
    /// Clicking the panel closes it, except during the tutorial.
    /// </summary>
    void OnMouseDown()
    {
        //Back to scale 0.
        if (Manager.isTutorial == false)
            status = "ScaleDown";
    }
}
