using UnityEngine;

public class TestActivatedChild : MonoBehaviour {

	// Use this for initialization
	void Start () {
	}
	
	// Update is called once per frame
	void Update () {
		// Runs every frame, so the collider is forced off again even if something re-enables it.
		GameObject.Find("ActivateChildTest").GetComponent<BoxCollider2D> ().enabled = false; 
	}
}
