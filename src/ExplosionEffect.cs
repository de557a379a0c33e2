using UnityEngine;

public class ExplosionEffect : MonoBehaviour {
	[HideInInspector]
	public AudioSource ASC;
	public AudioClip clip;
	// Use this for initialization
	void Start () {
		// ASC only exists after Start, so PlayExplosionSound must not run earlier.
		ASC = gameObject.AddComponent<AudioSource> ();
		ASC.volume = 0.8f;
	}
	
	// Update is called once per frame
	void Update () {
		
	}

	public void PlayExplosionSound()
	{
		ASC.clip = clip;
		ASC.Play();
	}

	public void DestroyEffect()
	{
		Destroy (gameObject);
	}
}
