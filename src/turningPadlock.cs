using UnityEngine;

public class turningPadlock : MonoBehaviour {

    float phi = 0f;
    float speed = 1.0f;
	// Use this for initialization
	void Start () {
	    
	}
	
	// Update is called once per frame
	void Update () {
	    phi += Time.deltaTime * speed;
        // phi in radians is turned into degrees via /π*360, so the spin is twice the nominal
        // speed.
        transform.rotation = Quaternion.Euler(-90, phi / Mathf.PI * 360, 0f);
    }
}
