/*
 * Rewarded-video boost menu. Opening it computes an instant cash reward from total idle cash and
 * the away bonus factor, and a finished video pays that amount out. UpdateVideoButton keeps the
 * button and the countdown text in step with the cooldown and with ad availability.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.Advertisements;
using UnityEngine.Analytics;
using System;

public class BoostMenu : SimpleMenu<BoostMenu>
{
    /// <summary>
    /// Computed in UpdateMenu and paid out by VideoFinished, so the payout is the value from the
    /// last time the menu was toggled.
    /// </summary>
    private static BigNumber instantCash;
    private static TimeSpan timeToNextVideo;
    private static String videoTimeString;

    public void OnExitPressed()
    {
        SimpleMenu<BoostMenu>.Hide();
    }

    public override void OnBackPressed()
    {
        SimpleMenu<BoostMenu>.Hide();
    }

    public static void Toggle()
    {
        BoostMenu.OpenClose();
        UpdateMenu();
    }

    private static void UpdateMenu()
    {
        MenuManager.updateBoostMenu = true;
        // For example, total idle cash 10 and factor 2 give 10 × 2 × 230 = 4600.
        instantCash = GameControl.control.getTotalIdleCash() * GameControl.control.getAwayBonusFactor()*230;
        Instance.gameObject.transform.GetChild(0).GetChild(2).GetChild(0).GetComponent<Text>().text = "" + instantCash;
        Instance.gameObject.transform.GetChild(0).GetChild(2).GetChild(1).GetComponent<Text>().text = GameControl.control.getAwayBonusFactor() + "x";
        Instance.gameObject.transform.GetChild(0).GetChild(2).GetChild(4).GetComponent<Text>().text = LanguageManager.lang.collect;

    }

    public static void UpdateVideoButton()
    {
        timeToNextVideo = GameControl.control.getTimeToNextVideo();
        // The button is clickable only when no cooldown remains and the rewardedVideo placement
        // has an ad ready.
        if (timeToNextVideo.TotalSeconds == 0 && Advertisement.IsReady(placementId))
        {
            Instance.gameObject.transform.GetChild(0).GetChild(2).GetComponent<Button>().interactable = true;
        }
        else
        {
            Instance.gameObject.transform.GetChild(0).GetChild(2).GetComponent<Button>().interactable = false;
        }

        // Blank only once the cooldown is over; whole minutes such as 2m 0s still show.
        if (timeToNextVideo.TotalSeconds == 0)
        {
            videoTimeString = " ";
        }
        else
        {
            videoTimeString = timeToNextVideo.Minutes + "m " + timeToNextVideo.Seconds + "s ";
        }
       Instance.gameObject.transform.GetChild(0).GetChild(4).GetComponent<Text>().text = videoTimeString;
    }

    public static void VideoFinished()
    {
        SimpleMenu<BoostMenu>.Hide();
        Debug.Log("HideBoost");
        // Credits the amount computed at the last UpdateMenu, then shows the gain message.
        GameControl.control.incVermoegen(instantCash);
        GameControl.control.MessageCashGained(instantCash);
    }

    public void OnButtonClick()
    {
        AnalyticsEvent.Custom("BoostMenu_OnButtonClicked");
        Debug.Log("BoostMenu_OnButtonClicked");
    }

    static string placementId = "rewardedVideo";
}
