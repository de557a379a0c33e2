using UnityEngine;

public class RoadDetection : MonoBehaviour {

	public static bool onRoad;

	// Use this for initialization
	void Start () {
		
	}
	
	// Update is called once per frame
	void Update () {
		
	}

	/// <summary>
	/// Shared flag; it stays true until the mouse leaves the road.
	/// </summary>
	void OnMouseOver(){
		onRoad = true;
	}

	void OnMouseExit(){
		onRoad = false;
	}
}
