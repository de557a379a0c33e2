using UnityEngine;

public class Soldier_AutoSpawnPoint : MonoBehaviour {

    public bool onRoad;
	// Use this for initialization
	void Start () {
        // A point counts as usable until it touches RoadCollider. The tower reads this after its
        // short check delay.
        onRoad = true;
    }
	
	// Update is called once per frame
	void Update () {
		
	}

    void OnTriggerEnter2D(Collider2D co)
    {
        if (co.name == "RoadCollider")
        {
            onRoad = false;
        }
    }

}
