/*
 * Shakes the camera: while shake is positive, it offsets the camera randomly around the position
 * saved on enable, then puts it back.
 */
using UnityEngine;

 public class CameraShaking : MonoBehaviour {
	public Transform camTransform;
	 public float shake;
	private Vector3 originalPos;
	public float shakeAmount = 0.7f;
	public float decreaseFactor = 1.0f;
	// Transform of the camera to shake. Grabs the gameObject's transform
	// if null.

	void Awake()
	{
		if (camTransform == null)
		{
			camTransform = GetComponent(typeof(Transform)) as Transform;
		}
	}

	void OnEnable()
	{
		originalPos = camTransform.localPosition;
	}

	void Update()
	{

		if (shake > 0)
		{
			// The offset is a random point in a sphere of radius shakeAmount.
			camTransform.localPosition = originalPos + Random.insideUnitSphere * shakeAmount;
			
			// shake counts down in seconds scaled by decreaseFactor, so shake 0.2 with factor 1
			// lasts about 0.2 s.
			shake -= Time.deltaTime * decreaseFactor;
		}
		else
		{
			shake = 0f;
			camTransform.localPosition = originalPos;

		}
	}
}
