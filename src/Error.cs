/*
 * Shows the first child panel with a German load-failure message plus the given text, at start
 * when the game control holds a nonzero error number or whenever setError is called.
 */
using UnityEngine;
using UnityEngine.UI;

public class Error : MonoBehaviour {
    // Use this for initialization
    private void Start() {
        if(GameControl.control.getErrorNumb() != 0) {
            setError(GameControl.control.getErrorString());
        }
    }

    // Update is called once per frame
    private void Update() {
    }

    public void setError(string s) {
        transform.GetChild(0).gameObject.SetActive(true);
        transform.GetChild(0).GetChild(0).GetComponent<Text>().text = "Ein Fehler ist passiert beim Laden der Daten: " + s;
    }
}
