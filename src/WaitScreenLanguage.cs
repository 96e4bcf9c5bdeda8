using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Sets the loading label on this object's Text from the current language.
/// </summary>
public class WaitScreenLanguage : MonoBehaviour {
    // Use this for initialization
    void Start()
    {
        //get text field
        GetComponent<Text>().text = LanguageManager.lang.loading;
    }

    // Update is called once per frame
    void Update()
    {

    }
}
