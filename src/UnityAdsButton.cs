/*
 * Plays a rewarded ad when the attached button is clicked and, only for a completed view, rewards
 * whichever of AwayCashMenu and BoostMenu is open, possibly both, then calls
 * MenuManager.CloseUpdate. MenuManager.openAwayMenu is false from the click until the ad's result
 * arrives.
 */
using UnityEngine;
using UnityEngine.Advertisements;
using UnityEngine.Analytics;
using System;

[RequireComponent (typeof (UnityEngine.UI.Button))]
public class UnityAdsButton : MonoBehaviour
{
    UnityEngine.UI.Button m_Button;
    TimeSpan timeToNextVideo;
  
    string gameId = "YOUR_GAME_ID";
    public string placementId = "rewardedVideo";

    void Start ()
    {
        m_Button = GetComponent<UnityEngine.UI.Button>();
        if (m_Button) m_Button.onClick.AddListener(ShowAd);

        if (Advertisement.isSupported) {
            // The second argument turns on Unity Ads test mode.
            Advertisement.Initialize(gameId, true);
        }
    }

    void Update()
    {
        // The button's interactable state is only refreshed while AwayCashMenu is open and
        // enabled; otherwise it keeps its last value.
        if (Menu<AwayCashMenu>.Instance != null)
            if (Menu<AwayCashMenu>.Instance.isActiveAndEnabled)
                if (m_Button)
                {
                    m_Button.interactable = Advertisement.IsReady(placementId);
                }

    }

    void ShowAd()
    {
        MenuManager.openAwayMenu = false;
        ShowOptions o = new ShowOptions();
        o.resultCallback = HandleShowResult;
        Advertisement.Show(placementId, o);
    }

    void HandleShowResult(ShowResult result)
    {
        // Reset before the result is examined, so it is true again for every outcome.
        MenuManager.openAwayMenu = true;
        if (result == ShowResult.Finished)
        {
            Debug.Log("Video completed - Offer a reward to the player");


            if (Menu<AwayCashMenu>.Instance != null)
                if (Menu<AwayCashMenu>.Instance.isActiveAndEnabled)
                {
                    AwayCashMenu.AwayCashVideoFinished();
                    AnalyticsEvent.AdComplete(true, null, "AwayCashMenu", null);
                    Debug.Log("Ad AwayCashMenu");
                }
            if (Menu<BoostMenu>.Instance != null)
                if (Menu<BoostMenu>.Instance.isActiveAndEnabled)
                {
                    BoostMenu.VideoFinished();
                    // Only the boost path records the watched video in GameControl.
                    GameControl.control.setVideoWatched();
                    AnalyticsEvent.AdComplete(true, null, "BoostMenu", null);
                    Debug.Log("Ad BoostMenu");
                }
            MenuManager.CloseUpdate();

        }
        else if (result == ShowResult.Skipped)
        {
            Debug.LogWarning("Video was skipped - Do NOT reward the player");

        }
        else if (result == ShowResult.Failed)
        {
            Debug.LogError("Video failed to show");
        }
    }
}
