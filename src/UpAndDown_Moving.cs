using UnityEngine;

public class UpAndDown_Moving : MonoBehaviour {

	public float height;
	public float speed;
	public float timingOffset;
	private float baseY;

	// Use this for initialization
	void Start () {
		baseY = transform.position.y;
	}
	
	// Update is called once per frame
	void Update () {
		// Offset stays within plus or minus height/2; timingOffset desynchronises objects sharing
		// a speed.
		float s = (Mathf.Sin (Time.time * speed + timingOffset)) * height/2;
		// The offset is taken from the height it started at, so it always returns to that base.
		transform.position = new Vector3 (transform.position.x, baseY + s, transform.position.z);
	}
}
