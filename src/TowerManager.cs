/*
 * Start copies the four inspector price arrays into static arrays, so other code can read tower
 * prices through the class without a reference to this object. The statics stay null until Start
 * has run.
 */
using UnityEngine;

public class TowerManager : MonoBehaviour {

	public int[] setSoldierTW_Price;
	public int[] setEyeballTW_Price;
	public int[] setLaserTW_Price;
	public int[] setBomberTW_Price;
	public static int[] soldierTW_Price;
	public static int[] eyeballTW_Price;
	public static int[] laserTW_Price;
	public static int[] bomberTW_Price;


	// Use this for initialization
	void Start () {
		// Fresh arrays are filled element by element, so later edits to the inspector arrays don't
		// change the static ones.
		soldierTW_Price = new int[setSoldierTW_Price.Length];
		eyeballTW_Price = new int[setEyeballTW_Price.Length];
		laserTW_Price = new int[setLaserTW_Price.Length];
		bomberTW_Price = new int[setBomberTW_Price.Length];

		for(int i=0;i < soldierTW_Price.Length; i++)
		{
			soldierTW_Price[i] = setSoldierTW_Price[i];
		}

		for(int i=0;i < eyeballTW_Price.Length; i++)
		{
			eyeballTW_Price[i] = setEyeballTW_Price[i];
		}

		for(int i=0;i < laserTW_Price.Length; i++)
		{
			laserTW_Price[i] = setLaserTW_Price[i];
		}

		for(int i=0;i < bomberTW_Price.Length; i++)
		{
			bomberTW_Price[i] = setBomberTW_Price[i];
		}
	}
	
	// Update is called once per frame
	void Update () {
	
	}
}
