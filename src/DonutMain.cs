using UnityEngine;

/// <summary>
/// Holds handlers only: OnTouchDown does nothing and fire just logs.
/// </summary>
public class DonutMain : MonoBehaviour {
    // Use this for initialization
    private void Start() {
    }

    // Update is called once per frame
    private void Update() {
    }

    public void OnTouchDown() {
    }

    public void fire() {
        Debug.Log("fired");
    }
}
