using UnityEngine;

[System.Serializable]
public class TestArray2{
	/// <summary>
	/// One row of integers per element, so the Inspector can edit a jagged array.
	/// </summary>
	public int[] array2;		
}

public class TestMultiArray : MonoBehaviour {

	public TestArray2[] walkPath;

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
		
	}
}
