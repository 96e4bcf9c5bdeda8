/*
 * Spawns a copy of the Roller prefab as a child of this object at the world origin, first after
 * five seconds and then at random intervals.
 */
using UnityEngine;

public class CreateRoller : MonoBehaviour {
    public GameObject Roller;
    private Vector3 startPosition;
    private GameObject RollerInstance;

    private bool neu = false;

    private float warteZaehler = 0f;
    private float minWartezeit = 60f;
    private float streuung = 30f;
    private float warteZeit = 5f;

    // Use this for initialization
    private void Start() {
        startPosition = Vector3.zero;
    }

    // Update is called once per frame
    private void Update() {
        warteZaehler += Time.deltaTime;
        if(warteZaehler >= warteZeit) {
            RollerInstance = Instantiate(Roller, startPosition, Quaternion.identity, transform);
            // Random.value lies in [0, 1], so the next wait is 60 to 90 seconds; for example 0.5
            // gives 0.5 × 30 + 60 = 75.
            warteZeit = Random.value * streuung + minWartezeit;
            warteZaehler = 0f;
        }
    }
}
