using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Stores digit sprites and number values. Nothing in this class uses them.
/// </summary>
public class GenNumber : MonoBehaviour {

    public GameObject[] sprNumber;
    public List<GameObject> numList = new List<GameObject>();
    public int[] number;

	// Use this for initialization
	void Start () {
        		
	}
	
	// Update is called once per frame
	void Update () {
		
	}
}
