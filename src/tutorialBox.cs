/*
 * Moves a tutorial box at fixed speed to one fixed world point, then to a second, then tells the
 * introSkript on the main camera and destroys itself; Start also sets its text to 1.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class tutorialBox : MonoBehaviour {

    Vector3[] pos;
	int nextPos;
	float speed = 3f;

	// Use this for initialization
	void Start () {
        pos = new Vector3[2];
        pos[0].Set(0.92f,0.21f,-6.83f);
        pos[1].Set(-5.77f,0.21f,-6.83f);
        transform.Find("Text").GetComponent<TextMesh>().text = "1";
        transform.Find("Text").rotation = Quaternion.Euler(SolidLevelInfo.info.Textausrichtung);	
	}
	
	// Update is called once per frame
	void Update () {
		Vector3 diff = pos[nextPos] - transform.position;
		float movementDiff = speed*Time.deltaTime;

		transform.Translate(diff.normalized*movementDiff,Space.World);


		// Arrival means the remaining distance fits within one frame's step.
		if( diff.magnitude <= movementDiff) {
			if (nextPos == 0)
				nextPos = 1;
			else{
				Camera.main.GetComponent<introSkript>().boxReached();
				Destroy (gameObject);
			}
		}
	}
}
