/*
 * Clicking this collider closes its build place's picker, except in tutorial mode, where the
 * picker stays open.
 */
using UnityEngine;

public class BuildPlaceMouseExit : MonoBehaviour {
	public GameObject objBuildPlace;
	private BuildPlace buildPlace;
	// Use this for initialization
	void Start () {
		buildPlace = objBuildPlace.GetComponent<BuildPlace> ();
	}

	void OnMouseDown()
	{
		if (!Manager.isTutorial) {
			buildPlace.status = "ScaleDown";
		}
	}
}
