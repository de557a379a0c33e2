using UnityEngine;

public class EyeballTW_Ability : MonoBehaviour {
	public GameObject objEbTW;
	private ShootingTower ebTW;

	// Use this for initialization
	void Start () {
		ebTW = objEbTW.GetComponent<ShootingTower> ();
	}
	
	// Update is called once per frame
	void Update () {
		
	}

	void OnMouseDown()
	{
		// Toggles between single and multiple targets, only above level 1. Any other twAbility
		// value is left as it is.
		if (ebTW.towerLevel != 1) {
						if (ebTW.twAbility == "SingleTarget") {
								ebTW.twAbility = "MultipleTarget";
						} else if (ebTW.twAbility == "MultipleTarget") {
								ebTW.twAbility = "SingleTarget";
						}
				}
	}
}
