/*
 * Shows the cash earned while the game was away and lets the player collect it, either plainly or
 * with a bonus once a video has finished. While the menu is open it blocks the rest of the UI.
 * Show opens the menu, fills its texts through UpdateMenu, locks the 3D scene and the bottom bar,
 * and logs an analytics event. The two collect paths hide the menu, unlock the UI and hand the
 * payout to GameControl. The static fields hold the last values read by ReadAwayCash and are
 * shared by all the static methods.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.Advertisements;
using UnityEngine.Analytics;
using System;

public class AwayCashMenu : SimpleMenu<AwayCashMenu>
{
    /// <summary>
    /// Set by ReadAwayCash for the scene last opened. It is shown both as is and multiplied by the
    /// bonus factor.
    /// </summary>
    private static BigNumber awayCash;
    private static TimeSpan awayTime;
    private static String awayTimeString;

    public void OnExitPressed()
    {
        AwayCashMenu.Hide();
    }

    public override void OnBackPressed()
    {
        AwayCashMenu.Hide();
    }

    public static void Show()
    {
        
        AwayCashMenu.Open();
        UpdateMenu();
        //Disable other menus
        DisableOtherMenus();
        //+AnalyticsEvent
        AnalyticsEvent.Custom("AwayCashMenuOpen");
        Debug.Log("AwayCashMenuOpen");

    }

    public void OnCollectButtonPressed()
    {
        AwayCashMenu.Hide();
        EnableOtherMenus();
		GameControl.control.collectAwayCash ();

		//+AnalyticsEvent
		AnalyticsEvent.Custom("AwayCashMenu_Collect");
		Debug.Log("AwayCashMenu_Collect");

    }

    /// <summary>
    /// Only records the analytics event; no cash is granted in this handler.
    /// </summary>
    public void OnCollect2ButtonPressed()
    {
		

		//+AnalyticsEvent
		AnalyticsEvent.Custom("AwayCashMenu_Collect2");
		Debug.Log("AwayCashMenu_Collect2");

    }

    /// <summary>
    /// Static so it can be called when the reward video ends. Unlike OnCollectButtonPressed, it
    /// asks GameControl for the bonus payout.
    /// </summary>
    public static void AwayCashVideoFinished()
    {
		AwayCashMenu.Hide();
		EnableOtherMenus();
        GameControl.control.collectAwayCashBonus();
    }

    private static void ReadAwayCash()
    {
		awayCash = GameControl.control.getAwayCash (GameControl.control.lastopend);
        awayTime = GameControl.control.getAwayTime(GameControl.control.lastopend);
        // Days are included, so a long absence still reads in full; for example 1 day 2 h 3 min 4
        // s gives "1d 2h 3m 4s ".
        awayTimeString = awayTime.Days + "d " + awayTime.Hours + "h " + awayTime.Minutes + "m " + awayTime.Seconds + "s ";
    }

    public static void UpdateMenu()
    {
        // Reads fresh values first so that every text below reflects the current absence.
        ReadAwayCash();
		Instance.gameObject.transform.GetChild (0).GetChild (3).GetChild (1).GetComponent<Text> ().text = "" + awayCash;
		Instance.gameObject.transform.GetChild (0).GetChild (4).GetChild (1).GetComponent<Text> ().text = awayTimeString;
		Instance.gameObject.transform.GetChild (0).GetChild (5).GetChild (0).GetComponent<Text> ().text = "" + awayCash;
		Instance.gameObject.transform.GetChild (0).GetChild (5).GetChild (2).GetComponent<Text> ().text = LanguageManager.lang.collect;
		Instance.gameObject.transform.GetChild (0).GetChild (6).GetChild (4).GetComponent<Text> ().text = LanguageManager.lang.collect;
		// Preview of the bonus amount; for example 500 away cash with factor 2 shows 1000.
		Instance.gameObject.transform.GetChild (0).GetChild (6).GetChild (0).GetComponent<Text> ().text = "" + awayCash*GameControl.control.getAwayBonusFactor();
        Instance.gameObject.transform.GetChild(0).GetChild(6).GetChild(1).GetComponent<Text>().text = GameControl.control.getAwayBonusFactor()+"x";
        Instance.gameObject.transform.GetChild(0).GetChild(7).GetComponent<Text>().text = "" + LanguageManager.lang.awaytext1;
		Instance.gameObject.transform.GetChild (0).GetChild (8).GetComponent<Text> ().text = "" + LanguageManager.lang.awaytext2;
    }

    public static void DisableOtherMenus()
    {
        // Turning off the main camera's physics raycaster stops pointer events on 3D scene objects
        // while the menu is up.
        Camera.main.GetComponent<UnityEngine.EventSystems.PhysicsRaycaster>().enabled = false;
        // Locks the first five buttons under the bottom menu's second child; EnableOtherMenus
        // unlocks exactly the same five.
        for (int i = 0; i < 5; i++)
        {
            Instance.gameObject.transform.parent.Find("BottomMenu").GetChild(1).GetChild(i).GetComponent<Button>().interactable = false;
        }
    }
    public static void EnableOtherMenus()
    {
        Camera.main.GetComponent<UnityEngine.EventSystems.PhysicsRaycaster>().enabled = true;
        for (int i = 0; i < 5; i++)
        {
            Instance.gameObject.transform.parent.Find("BottomMenu").GetChild(1).GetChild(i).GetComponent<Button>().interactable = true;
        }
    }
}
