/*
 * Grows the button while the pointer hovers and shrinks it after the pointer leaves, swapping
 * sprites. On click it resumes play through the PauseButton object or loads the map named in
 * nextMap. The mouse callbacks only set status or a flag, and Update applies them.
 */
using UnityEngine;

public class TextButton : MonoBehaviour {

	public float size;
	public float minSize;
	public float maxSize;
	public float sizeSpeed;
	public string nextMap;
	public Sprite normalTxt;
	public Sprite overTxt;
	SpriteRenderer spr;
	string status;
	bool isColorChanged;

	// Use this for initialization
	void Start () {
		isColorChanged = false;
		// The inspector sizes are replaced: a start scale of 1 gives minSize 1 and maxSize 1.1.
		size = minSize = transform.localScale.x;
		maxSize = transform.localScale.x +0.1f;
		spr = GetComponent<SpriteRenderer> ();
	}
	
	// Update is called once per frame
	void Update () {
	
		if(status == "ScaleUp")
		{
			if(overTxt != null)
			{
				spr.sprite = overTxt;
			}

			// sizeSpeed is added once per frame and is not scaled by frame time.
			if(size < maxSize){
				size += sizeSpeed;				
			}
			else{
				size = maxSize;
			}
		}
		else if(status == "ScaleDown")
		{
			if(normalTxt != null)
			{
				spr.sprite = normalTxt;
			}
			if(size > minSize){
				size -= sizeSpeed;	
			}
			else{
				size = minSize;
			}			
		}
		transform.localScale = new Vector3 (size, size, 1f);

		// A click shows the button cyan at scale 0.8 for one frame, overriding the scale set
		// above; the next frame returns it to white.
		if(isColorChanged){
			spr.color = Color.cyan;
			transform.localScale = new Vector3 (0.8f, 0.8f, 1f);
			isColorChanged = false;
		}
		else{
			spr.color = Color.white;
		}

	}

	void OnMouseOver()
	{
		status = "ScaleUp";
	}

	void OnMouseExit()
	{
		status = "ScaleDown";
	}

	void OnMouseDown()
	{
		isColorChanged = true;
		if(nextMap == "Resume")
		{
			GameObject.Find("PauseButton").GetComponent<PauseButton> ().Paused ();
		}
		else{
			MapManager.ChangeMap (nextMap);
		}
	}
}
