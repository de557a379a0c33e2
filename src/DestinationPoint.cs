using UnityEngine;

public class DestinationPoint : MonoBehaviour {
	AudioSource ASC;
	public AudioClip clip;
	// Use this for initialization
	void Start () {
		ASC = gameObject.AddComponent<AudioSource> ();
	}
	
	// Update is called once per frame
	void Update () {
		
	}

	/// <summary>
	/// Runs every physics step while an enemy overlaps, restarting the shake at 0.2 and the sound
	/// each time.
	/// </summary>
	void OnTriggerStay2D(Collider2D co)
	{
		if (co.tag == "Enemy") {
			GameObject.Find ("Main Camera").GetComponent<CameraShaking> ().shake = 0.2f;
			ASC.clip = clip;
			ASC.Play ();
		}
	}
}
