using UnityEngine;

public class splashScreen : MonoBehaviour {
    public GameObject donut;
    public GameObject CupCake;

    float counter;
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
        // Spawns a donut roughly every half second. The timer resets instead of subtracting, so
        // leftover time is lost.
        if (counter > 0.5f) {
            Instantiate(donut, new Vector3(0f,8f,0f), Quaternion.Euler(0f,0f,0f));
            counter = 0;
        }
        else
        {
            counter += Time.deltaTime;
        }
    }
}
