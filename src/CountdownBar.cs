using UnityEngine;

public class CountdownBar : MonoBehaviour {
	public GameObject objSpaceShip;
	private Spaceship spaceship;
	private Animator anim;
	// Use this for initialization
	void Start () {
		spaceship = objSpaceShip.GetComponent<Spaceship> ();
		anim = GetComponent<Animator> ();
	}
	
	// Update is called once per frame
	void Update () {
		// Maps the remaining time to an integer from 0 to 10. For example, countTime 3 of
		// waveDelay 6 gives 5.
		anim.SetInteger ("Time", (int)(spaceship.countTime * 10 / spaceship.waveDelay));
	}
}
