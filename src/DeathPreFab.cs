/*
 * A death effect. It mirrors itself to match the enemy's facing, and exposes methods to spawn a
 * gem, play the death sound and remove itself.
 */
using UnityEngine;

public class DeathPreFab : MonoBehaviour {
	public GameObject objGemPrefab;
	public string dir;
	public string baseDir;
	AudioSource ASC;
	public AudioClip clip;
	// Use this for initialization
	void Start () {
		ASC = gameObject.AddComponent<AudioSource> ();
		dir = "Left";
		// Enemy sets baseDir on the prefab before spawning this object; any value other than
		// "Left", such as "Right", negates the x scale.
		if(dir!=baseDir){
			transform.localScale = new Vector3(transform.localScale.x*(-1),transform.localScale.y,transform.localScale.z);
		}
	}
	
	// Update is called once per frame
	void Update () {
		
	}

	public void Destroy_Even()
	{
		Destroy (gameObject);
	}

	public void CreateGem()
	{
		Instantiate (objGemPrefab.gameObject, transform.position, Quaternion.identity);
	}

	public void PlayDieSound()
	{
		ASC.clip = clip;
		ASC.Play ();
	}
}
