/*
 * Pulses a UI element: sin^10 stays near 0 for most of the cycle, so the scale briefly dips to 0.9
 * every π seconds at speed 2.
 */
using UnityEngine;

public class HandAnimation : MonoBehaviour {

	private float phi = 0.0f, speed = 2.0f;
	
	
	void Start () {
		
	}//Start
	
	
	void Update () {
		phi += speed * Time.deltaTime;

		if (phi >= 2.0f * Mathf.PI)
		{
			phi -= 2.0f * Mathf.PI;
		}

		GetComponent<RectTransform> ().localScale = new Vector3 (1.0f - 0.1f * Mathf.Pow(Mathf.Sin (phi),10), 1.0f - 0.1f * Mathf.Pow(Mathf.Sin (phi),10), 1.0f);
	}//Update
}//Klasse
