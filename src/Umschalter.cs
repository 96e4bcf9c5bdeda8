/*
 * Tapping flips a boolean state, swaps the heights of two child objects to show it, and reports
 * the new state to the introSkript component on the main camera.
 */
using UnityEngine;

public class Umschalter : MonoBehaviour {

    bool state;

	// Use this for initialization
	void Start () {
		
	}
	
	// Update is called once per frame
	void Update () {
		
	}

    void ChildTapped()
    {
		state = !state;
		toggle();
        Camera.main.GetComponent<introSkript>().state(state);
    }

    void toggle()
    {
        // False puts child 0 down at -0.68 and child 1 up at 0.2, and true swaps them; these are
        // world-space positions.
        if (!state)
        {
			transform.GetChild(0).position = new Vector3(transform.GetChild(0).position.x, -0.68f, transform.GetChild(0).position.z);
			transform.GetChild(1).position = new Vector3(transform.GetChild(1).position.x, 0.2f, transform.GetChild(1).position.z);
        }
        else
        {
			transform.GetChild(1).position = new Vector3(transform.GetChild(1).position.x, -0.68f, transform.GetChild(1).position.z);
			transform.GetChild(0).position = new Vector3(transform.GetChild(0).position.x, 0.2f, transform.GetChild(0).position.z);
        }
    }
}
