/*
 * Gives a transform the same pulse as HandAnimation, between 0.5 and 0.4.
 */
using UnityEngine;

public class HandAnimation3D : MonoBehaviour {
	
	private float phi = 0.0f;
	public float speed = 2.0f;
	
	void Start () {
		// Keeps the original z angle while taking x and y from Textausrichtung.
		float z = transform.localRotation.eulerAngles.z;
		transform.localRotation = Quaternion.Euler (SolidLevelInfo.info.Textausrichtung);
		transform.localRotation = Quaternion.Euler (transform.localRotation.eulerAngles.x, transform.localRotation.eulerAngles.y, z);
	}//Start
	
	
	void Update () {
		phi += speed * Time.deltaTime;
		
		if (phi >= 2.0f * Mathf.PI)
		{
			phi -= 2.0f * Mathf.PI;
		}
		
		transform.localScale = new Vector3 (0.5f - 0.1f * Mathf.Pow(Mathf.Sin (phi),10), 0.5f - 0.1f * Mathf.Pow(Mathf.Sin (phi),10), 1.0f);
	}//Update
}//Klasse
