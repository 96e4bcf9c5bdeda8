/*
 * Decides, at scene start and whenever the app returns to the foreground, whether to show the
 * away-cash menu or to credit the away cash directly.
 */
using UnityEngine;

public class AwayCashMenu_Handler : MonoBehaviour {
	// Use this for initialization
	void Start () {
		if(MenuManager.openAwayMenu && GameControl.control.init){
			OpenAwayCashMenu ();
        }
	}
	
	// Update is called once per frame
	void Update () {
		
	}

	void OnApplicationPause(bool hasPaused){
		if (!hasPaused) {
            // Runs on resume from a pause; focus returning can trigger the same check.
            CheckOpenAwayCashMenu();
        }
	}

	void OnApplicationFocus(bool hasFocus){
		if (hasFocus) {
            CheckOpenAwayCashMenu();
        }
	}

    void CheckOpenAwayCashMenu()
    {
        if (MenuManager.openAwayMenu && GameControl.control.init)
        {
            OpenAwayCashMenu();
            MenuManager.CloseUpdate();
        }
    }

    void OpenAwayCashMenu()
    {
        if (GameControl.control.OpenAwayCashMenu())
        {
            // When both pause and focus fire on return, the second call finds the menu already
            // open and only refreshes it.
            if (AwayCashMenu.Instance == null || !AwayCashMenu.Instance.isActiveAndEnabled)
            {
                AwayCashMenu.Show();
            }
            else
            {
                AwayCashMenu.UpdateMenu();
            }
        }
        else
        {
            // When GameControl declines to show the menu, the away cash is credited without it.
            GameControl.control.collectAwayCashBypass();
        }
    }


}
