/*
 * Toggles Manager.speedTimeScale between 1 and 2, with the animator's IsPressed following it. Any
 * value other than 1 is reset to 1.
 */
using UnityEngine;

public class SpeedButton : MonoBehaviour {

   
    private Animator anim;

    // Use this for initialization
    void Start () {
        anim = GetComponent<Animator>();
    }
	
	// Update is called once per frame
	void Update () {
		
	}

    public void SpeedButton_Press()
    {
        if(Manager.speedTimeScale == 1)
        {
            Manager.speedTimeScale = 2f;
            anim.SetBool("IsPressed", true);
        }
        else
        {
            Manager.speedTimeScale = 1;
            anim.SetBool("IsPressed", false);
        }
        
    }
}
