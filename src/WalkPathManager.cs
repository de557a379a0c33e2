using UnityEngine;

[System.Serializable]
public class WalkPathArray
{
	/// <summary>
	/// Each entry is one walk path, listed as ordered waypoints.
	/// </summary>
	public Transform[] desPoint;
}

public class WalkPathManager : MonoBehaviour {

	public WalkPathArray[] walkPath;

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}
}
