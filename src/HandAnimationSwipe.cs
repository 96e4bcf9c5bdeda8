/*
 * Shows a swipe hint: each cycle it pulses the scale between 0.8 and 0.5, then from phi π/2 to
 * 3π/2 slides left by phi − π/2, up to π units.
 */
using UnityEngine;

public class HandAnimationSwipe : MonoBehaviour {
	
	private float phi = 0.0f, speed = 2.0f;
	private float initX;
	
	void Start () {

		transform.localRotation = Quaternion.Euler (SolidLevelInfo.info.Textausrichtung);
		initX = transform.position.x;
	}//Start
	
	
	void Update () {
		phi += speed * Time.deltaTime;
		
		if (phi >= 2.0f * Mathf.PI)
		{
			// Resets phi to 0 and x to initX, so each swipe starts from the same spot.
			phi = 0;
			transform.position = new Vector3 (initX, transform.position.y, transform.position.z);
		}
		
		if (phi>= Mathf.PI /2 && phi < Mathf.PI* 3 /2)
		{
				transform.position = new Vector3 (initX - phi + Mathf.PI/2 , transform.position.y, transform.position.z);
		}
		else
			transform.localScale = new Vector3 (0.8f - 0.3f * Mathf.Pow(Mathf.Sin (phi),10), 0.8f - 0.3f * Mathf.Pow(Mathf.Sin (phi),10), 1.0f);
	}//Update
}//Klasse
