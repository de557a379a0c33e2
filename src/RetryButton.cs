using UnityEngine;

public class RetryButton : MonoBehaviour {
	
	// Use this for initialization
	void Start () {
		
	}
	
	// Update is called once per frame
	void Update () {
		
	}
	
	public void Retried(string sceneName){
		MapManager.ChangeMap (sceneName);
	}
}
