using UnityEngine;

public class GemPrefab : MonoBehaviour {

	AudioSource ASC;
	public AudioClip clip;

	// Use this for initialization
	void Start () {
		ASC = gameObject.AddComponent<AudioSource>();
		ASC.clip = clip;
		ASC.Play ();
	}
	
	// Update is called once per frame
	void Update () {
	}

	/// <summary>
	/// Called from an animation event so the gem stays until its animation ends.
	/// </summary>
	public void Drestoy_Event(){
		Destroy (this.gameObject);
	}
}
