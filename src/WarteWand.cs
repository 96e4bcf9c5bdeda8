/*
 * Shows the countdown for one silo under construction on a billboard with its own camera, and
 * offers two ways to end it early: a rewarded video that adds bonus time, or paying super cash for
 * the remaining seconds. Each frame it redraws the remaining time, progress bar and cash price
 * from GameControl, and finishes the construction once nothing remains. The first tap on either
 * button only switches from the main camera to the billboard camera, and a button acts only when
 * it is tapped while that camera is active. Finishing raises the open-silo count, tells the parent
 * Zutatensilo to refresh and destroys this billboard.
 */
using UnityEngine;
using UnityEngine.Advertisements;
using UnityEngine.UI;

public class WarteWand : MonoBehaviour {

	Renderer rend;
	Camera thisCamera;
	Camera MainCamera;
	bool adsready;
	/// <summary>
	/// Index into the per-silo wait tables; Zutatensilo sets it through sendID right after
	/// instantiation, before Start reads it.
	/// </summary>
	private int ID = 1;
	private GameObject planeVideo;
	private TextMesh remaining;
	private TextMesh SuperCash;
    private string gameId = "YOUR_UNITY_ADS_GAME_ID";
    public string placementId = "rewardedVideo";

    // Use this for initialization
    void Start () {
        remaining = transform.Find("prozent").GetComponent<TextMesh>();
		rend = transform.Find("ladebalken").GetComponent<Renderer>();
		transform.Find("buttonVideo").Find("TextVideo").GetComponent<TextMesh>().text = ("-"+SolidLevelInfo.info.warteZeitenErlass[ID].TotalMinutes+"min");
		SuperCash = transform.Find("buttonSuperCash").Find("TextSuperCash").GetComponent<TextMesh>();
		planeVideo = transform.Find("buttonVideo").gameObject;
        if (Advertisement.isSupported)
        {      
            Advertisement.Initialize(gameId, true);
        }
		thisCamera = transform.Find("Camera").GetComponent<Camera>();
		thisCamera.enabled = false;
		thisCamera.gameObject.SetActive(false);
		MainCamera = Camera.main;
	}
	
	// Update is called once per frame
	void Update () {
		
		remaining.text = GameControl.control.SiloConstructionRemaining(ID).Hours+"h "+GameControl.control.SiloConstructionRemaining(ID).Minutes+"min "+
		GameControl.control.SiloConstructionRemaining(ID).Seconds+"s";

		// Maps elapsed/total onto an offset from 0.6 to 1.0: at half the wait, 0.5/10*4+0.6 = 0.8.
		rend.material.SetTextureOffset ("_MainTex", new Vector2((float)GameControl.control.SiloConstructionAlready(ID).TotalSeconds/(float)SolidLevelInfo.info.warteZeiten[ID].TotalSeconds/10*4+0.6f,0));

		// The price is the per-second rate times the remaining seconds, rounded; investSuperCash
		// charges by the same formula.
		SuperCash.text = Mathf.RoundToInt(SolidLevelInfo.info.ValueSuperCashPerSecond*(float)GameControl.control.SiloConstructionRemaining(ID).TotalSeconds).ToString();

		if(GameControl.control.SiloConstructionRemaining(ID) <= new System.TimeSpan(0,0,0)){
			constructionFinished();
		}
		// A grey button and a false adsready block watchVideo until the placement can show.
		if (!Advertisement.IsReady(placementId))
        {
            planeVideo.transform.GetComponent<Renderer>().material.color = Color.gray;
            adsready = false;
        }
        else
        {
            planeVideo.transform.GetComponent<Renderer>().material.color = Color.white;
            adsready = true;
        }
	}
	public void sendID(int i){
		ID = i;
	}

	public void watchVideo(){
		if (thisCamera.isActiveAndEnabled){
			if (adsready) {
                // The menu flag is cleared while the ad plays and set again in HandleShowResult.
                var options = new ShowOptions { resultCallback = HandleShowResult };
                Advertisement.Show(placementId, options);
                MenuManager.openAwayMenu = false;
            }
		}
		else{
			setThisCamera();
		}
	}

    void HandleShowResult(ShowResult result) {
        MenuManager.openAwayMenu = true;
        if (result == ShowResult.Finished) {
            Debug.Log("Video completed - Offer a reward to the player");
            // Only a finished video credits the wait reduction for this ID; skipped or failed ones
            // just log.
            GameControl.control.getCurrentSceneVars().BonusTimeConstruction += SolidLevelInfo.info.warteZeitenErlass[ID];
            UnityEngine.Analytics.AnalyticsEvent.AdComplete(true, null, "WarteWand", null);

            Debug.Log("Ad-Wartewand");
        }
        else if (result == ShowResult.Skipped) {
            Debug.LogWarning("Video was skipped - Do NOT reward the player");

        }
        else if (result == ShowResult.Failed) {
            Debug.LogError("Video failed to show");
        }
    }

	public void investSuperCash(){
		if (thisCamera.isActiveAndEnabled){
			if (GameControl.control.decSuperCash(Mathf.RoundToInt(SolidLevelInfo.info.ValueSuperCashPerSecond*(float)GameControl.control.SiloConstructionRemaining(ID).TotalSeconds))) {
				constructionFinished();
			}
			else Debug.Log("not enough super cash");
		}          
		else{
			setThisCamera();
		}
	}

	public void setThisCamera(){
		thisCamera.enabled = true;
		MainCamera.gameObject.SetActive(false);
		thisCamera.gameObject.SetActive(true);
        UnityEngine.Analytics.AnalyticsEvent.Custom("warteWandOpend", null);
        Debug.Log("warteWandOpend");
	}

	public void setMainCamera(){
		MainCamera.gameObject.SetActive(true);
		MainCamera.enabled = true;
		thisCamera.enabled = false;
		thisCamera.gameObject.SetActive(false);
        Debug.Log("mainCamera");
    }

	void constructionFinished (){
		GameControl.control.getCurrentSceneVars().SilosOpen++;
		// SilosOpen is raised before the parent refreshes, so the parent draws this silo as open;
		// -1 marks that no silo is under construction.
		GameControl.control.getCurrentSceneVars().SiloUnderConstruction = -1;
		transform.parent.GetComponent<Zutatensilo>().ConstructionFinished();
		
		setMainCamera();
		Destroy(gameObject);
	}

	/// <summary>
	/// Losing application focus returns to the main camera.
	/// </summary>
	void OnApplicationFocus(bool b) {
		if (b == false) {
			setMainCamera();
		}
	}


}
