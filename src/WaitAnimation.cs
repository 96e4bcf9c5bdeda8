using UnityEngine;
using System.Collections;
using UnityEngine.SceneManagement;

/// <summary>
/// Loading screen: saves when going to scene 0, loads nextScene in the background, and shows it
/// only after 5 seconds.
/// </summary>
public class WaitAnimation : MonoBehaviour {
    float phi = 0f;
    float speed = 120f;
    float wait = 0;
    AsyncOperation asyncLoad;
    int sceneToLoad = 1;

	// Use this for initialization
	void Start () {
        GameControl.control.cashCollected = false;
        if (GameControl.control.nextScene == 0)
        {
            GameControl.control.publicSave();
        }
        StartCoroutine(LoadYourAsyncScene());
    }
	// Update is called once per frame
	void Update () {
        phi += speed * Time.deltaTime;
        if (phi >= 360)
        {
            phi -= 360;
        }
    // The tilt wobbles 10 degrees along a circle while spinning around z. phi stays within 0 to
    // 360.
    transform.rotation = Quaternion.Euler(10 * Mathf.Cos(360-phi * 2f / 360f * 2f * Mathf.PI), 
            10 * Mathf.Sin(360 - phi * 2f / 360f * 2f * Mathf.PI), phi);
        
        if (wait > 5)
        {
            // Activation is held back until this point, so isDone stays false and the coroutine
            // keeps waiting.
            asyncLoad.allowSceneActivation = true;
        } else
        {
            wait += Time.deltaTime;
        }

	}

    IEnumerator LoadYourAsyncScene()
    {
        // The Application loads the Scene in the background as the current Scene runs.
        asyncLoad = SceneManager.LoadSceneAsync(GameControl.control.nextScene, LoadSceneMode.Single);
        asyncLoad.allowSceneActivation = false;
        // Wait until the asynchronous scene fully loads
        while (!asyncLoad.isDone)
        {
            yield return null;
        }
    }
}
