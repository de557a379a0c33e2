/*
 * Toggles global audio pause on each press. AudioListener.pause halts all audio, and the
 * animator's IsPressed mirrors the muted state.
 */
using UnityEngine;

public class SoundButton : MonoBehaviour {

    private Animator anim;    
    private bool isMuted;

	// Use this for initialization
	void Start () {
        isMuted = false;
        anim = GetComponent<Animator>();
	}
	
	// Update is called once per frame
	void Update () {
		
	}

    public void SoundButton_Press()
    {
        isMuted = !isMuted;
        if (isMuted)
        {
            AudioListener.pause = true;
            anim.SetBool("IsPressed", true);
        }
        else
        {
            AudioListener.pause = false;
            anim.SetBool("IsPressed", false);
        }
        
    }
}
