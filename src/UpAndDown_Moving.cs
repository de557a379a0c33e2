using UnityEngine;

public class UpAndDown_Moving : MonoBehaviour {

	public float height;
	public float speed;
	public float timingOffset;

	// Use this for initialization
	void Start () {
		
	}
	
	// Update is called once per frame
	void Update () {
		// Offset stays within plus or minus height/2; timingOffset desynchronises objects sharing
		// a speed.
		float s = (Mathf.Sin (Time.time * speed + timingOffset)) * height/2;
		// Adds to the current position each frame, so the object drifts by the running sum rather
		// than returning to a fixed base.
		transform.position = new Vector3 (transform.position.x, transform.position.y + s, transform.position.z);
	}
}
