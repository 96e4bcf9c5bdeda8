/*
 * Runs a one-time scripted tutorial as a state machine keyed on introPhase, stepping at most one
 * phase per frame in Update. Start caches scene objects by hierarchy path. If the tutorial was
 * already completed or skipTutorial is set, Start jumps straight to teardown; otherwise it resets
 * wealth and station levels and starts at phase 0. Most phases wait for one of three things: a
 * stock becoming positive, a name reported through touched, or total wealth passing a target. The
 * last phase destroys the introDummy components, TouchEventIntro and this object, and sets
 * GameControl.control.init so later loads skip the tutorial.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using UnityEngine.Profiling;
using UnityEngine.Analytics;

public class introTake2 : MonoBehaviour {
    public GameObject truck;
    /// <summary>
    /// Scene objects looked up by path in Start; if a named child is missing, Find returns null and
    /// the .gameObject access throws there.
    /// </summary>
    private GameObject Levelverwalter;
    private GameObject zutatenLevelPfeil;
    private GameObject An1;
    private GameObject Ab;
    private GameObject GSS1;
    private GameObject Produktion;
    private GameObject ZutatenSilo;
    private GameObject hand;
    private GameObject handSwipe;
    private GameObject trees;
    private GameObject roller;
    private GameObject LevelTagFab;
    private GameObject LevelTagAn;
    private GameObject LevelTagAb;
    private GameObject LevelTagGSS;
    private GameObject handFast;
    /// <summary>
    /// Shared timer for the timed waits in phases 87, 160 and 210; each wait resets it to zero on
    /// leaving, so the next wait starts counting from zero.
    /// </summary>
    private float counter;
    /// <summary>
    /// Reused target: phase 95 sets it to wealth plus 50, and phase 170 sets it to the cost of
    /// shelf 0.
    /// </summary>
    private BigNumber targetMoney;
    /// <summary>
    /// Set in phase 130 to wealth plus 100 and checked in phase 140.
    /// </summary>
    private BigNumber targetMoney2;
    /// <summary>
    /// Seconds since this component started, accumulated every frame; sendAnalytics uses it and
    /// stores it in timeSinceLastStep to time each step.
    /// </summary>
    private float timeSinceStart;
    private float timeSinceLastStep;

    public Font arial;
    public Font Cappucion;
    /// <summary>
    /// When checked in the inspector, Start jumps to phase 9999 and the station scripts are enabled
    /// there without running the tutorial.
    /// </summary>
    public bool skipTutorial;

    private bool init;
    /// <summary>
    /// Current state of Update's switch. Values below 9000 also keep every TextMesh restyled each
    /// frame. A value with no case falls into default and stays there.
    /// </summary>
    private int introPhase;
    /// <summary>
    /// Number of finished manual delivery rounds. It is 0 on the first pass and 1 on the second,
    /// and it steers phases 30, 85 and 90.
    /// </summary>
    private int introRounds;
    private int b;
    /// <summary>
    /// Set by OKpressed and not reset in this class, so when phase 1006 is reached again in the
    /// second round it passes at once.
    /// </summary>
    private bool OK;
    /// <summary>
    /// Last name passed to touched. Phases clear it before a wait so that an earlier tap cannot
    /// satisfy the next check.
    /// </summary>
    private string NameOfTouched = string.Empty;

    // Use this for initialization
    void Start() {
        Levelverwalter = transform.parent.Find("LevelVerwalter").gameObject;
        zutatenLevelPfeil = transform.parent.Find("ZutatenSilo").Find("Silo0").Find("ZS_LevelPfeil").gameObject;
        An1 = transform.parent.Find("Anlieferung1").gameObject;
        Ab = transform.parent.Find("Abfuhr").gameObject;
        GSS1 = transform.parent.Find("GabelstaplerStrecke1").gameObject;
        Produktion = transform.parent.Find("Produktion").gameObject;
        ZutatenSilo = transform.parent.Find("ZutatenSilo").gameObject;
        hand = transform.Find("hand").gameObject;
        handSwipe = transform.Find("handSwipe").gameObject;
        handFast = transform.Find("handFast").gameObject;
        // Bonus and environment sit two levels up, beside this object's parent rather than under
        // it.
        roller = transform.parent.parent.Find("Bonus").gameObject;
        trees = transform.parent.parent.Find("environment").Find("trees").gameObject;
        LevelTagAb = transform.parent.Find("Abfuhr").Find("LaderampeAb").Find("LevelRampe").gameObject;
        LevelTagAn = transform.parent.Find("Anlieferung1").Find("LaderampeAn").Find("LevelRampe").gameObject;
        LevelTagGSS = transform.parent.Find("GabelstaplerStrecke1").Find("LevelGS1").gameObject;
        LevelTagFab = Produktion.transform.Find("Fabrik2").Find("LevelFabrik").gameObject;
        // A completed tutorial or skipTutorial sends the first Update straight to teardown in
        // phase 9999.
        if (GameControl.control.init || skipTutorial) {
            introPhase = 9999;
        } else {
            // Fresh start: total wealth is erased and all four station levels are set to 0, which
            // phase 150 later relies on to count upgrades.
            GameControl.control.eraseGesamtVermoegen();
            MenuManager.openAwayMenu = false;
            GameControl.control.getCurrentSceneVars().levelAn1 = 0;
            GameControl.control.getCurrentSceneVars().levelAb = 0;
            GameControl.control.getCurrentSceneVars().levelProd = 0;
            GameControl.control.getCurrentSceneVars().levelGSS1 = 0;
            introPhase = 0;
        }
    }

    // Update is called once per frame

    private void Update() {
        timeSinceStart += Time.deltaTime;
        // Restyling stops from phase 9998 on, so the last two phases leave text meshes as they
        // are.
        if (introPhase < 9000) {
            styleTextMeshes();
        }
        switch (introPhase) {
            case 0:
                // Hides the level arrows and tags, bonus and trees, disables normal TouchEvent
                // input, fixes the camera, shows the start text, locks the menu and reports the
                // tutorial start.
                Levelverwalter.SetActive(false);
                zutatenLevelPfeil.SetActive(false);
                roller.SetActive(false);
                trees.SetActive(false);
                LevelTagAb.SetActive(false);
                LevelTagAn.SetActive(false);
                LevelTagGSS.SetActive(false);
                LevelTagFab.SetActive(false);
                introPhase = 1;
                Camera.main.GetComponent<TouchEvent>().enabled = false;
                Camera.main.orthographicSize = 14;
                Camera.main.transform.position = new Vector3(-43.9f, 35.9f, -33.5f);
                transform.Find("Canvas").gameObject.SetActive(true);
                transform.Find("Canvas").Find("Text").GetComponent<Text>().text = LanguageManager.lang.intro_start;
                setMenuInteractible(false);
                AnalyticsEvent.GameStart();
                AnalyticsEvent.TutorialStart("0");
                setIntroStep(1);
                break;
            case 1:
                // Stocks are zeroed so that the largerThanZero checks in phases 10 to 70 fire only
                // after the player moves goods. The first shelf and its first product start at
                // level 1, which phases 120 and 190 compare against.
                GameControl.control.getCurrentSceneVars().VorratSilo1.setZero();
                GameControl.control.getCurrentSceneVars().VorratFabrik1.setZero();
                GameControl.control.getCurrentSceneVars().VorratFabrik2.setZero();
                GameControl.control.getCurrentSceneVars().VorratRampe.setZero();
                GameControl.control.getCurrentSceneVars().LevelPerShelf[0, 0] = 1; //Level 1 for first product of first shelf on start
                GameControl.control.getCurrentSceneVars().shelfLevelInfo[0] = 1; //Level 1 for first shelf on start
                // Phase 1005 is also where phase 90 restarts the manual chain for the second
                // round.
                introPhase = 1005;
                break;
            case 1005:
                // Points the hand at the first station and enables that station's introDummy.
                hand.transform.rotation = Quaternion.Euler(SolidLevelInfo.info.Textausrichtung);
                hand.transform.position = new Vector3(-11.7f, 2.5f, 2.0f);
                hand.SetActive(true);
                introPhase = 1006;
                An1.GetComponent<introDummy>().enable();
                break;
            case 1006:
                // Waits until OKpressed has been called before hiding the start dialog.
                if (OK) {
                    transform.Find("Canvas").gameObject.SetActive(false);
                    NameOfTouched = string.Empty;
                    introPhase = 2;
                }
                break;
            case 2:
                // Phases 2 to 80 alternate between waiting for a stock to become positive and
                // waiting for a tap on a named object. The chain runs LaderampeAn, then
                // VorratSilo1, Silo, VorratFabrik1, Silo0, VorratFabrik2, Fabrik2, VorratRampe and
                // LaderampeAb.
                if (NameOfTouched == "LaderampeAn") {
                    hand.SetActive(false);
                    GameObject.FindGameObjectWithTag("DynHilfe").SendMessage("displayOtherInformation", LanguageManager.lang.intro_dough);
                    introPhase = 10;
                }
                break;
            case 10:
                if (GameControl.control.getCurrentSceneVars().VorratSilo1.largerThanZero()) {
                    hand.transform.rotation = Quaternion.Euler(
                      SolidLevelInfo.info.Textausrichtung.x, SolidLevelInfo.info.Textausrichtung.y, -60);
                    hand.transform.position = new Vector3(-8.2f, 5.6f, 1.0f);
                    GSS1.GetComponent<introDummy>().enable();
                    hand.SetActive(true);
                    GameObject.FindGameObjectWithTag("DynHilfe").SendMessage("displayOtherInformation", LanguageManager.lang.intro_silo_dough);
                    NameOfTouched = string.Empty;
                    introPhase = 20;
                }
                break;
            case 20:
                if (NameOfTouched == "Silo") {
                    hand.SetActive(false);
                    GameObject.FindGameObjectWithTag("DynHilfe").SendMessage("noDisplay");
                    introPhase = 30;
                    sendAnalytics(1);
                }
                break;
            case 30:
                if (GameControl.control.getCurrentSceneVars().VorratFabrik1.largerThanZero()) {
                    hand.SetActive(true);
                    // The swipe hint shows only when introRounds is not 1, that is, in the first
                    // round.
                    if (introRounds != 1) { handSwipe.SetActive(true); }
                    hand.transform.position = new Vector3(5.5f, 4.9f, .9f);
                    ZutatenSilo.GetComponent<introDummy>().enable();
                    GameObject.FindGameObjectWithTag("DynHilfe").SendMessage("displayOtherInformation", LanguageManager.lang.intro_factory_ingredients);
                    NameOfTouched = string.Empty;
                    introPhase = 40;
                }
                break;
            case 40:
                if (NameOfTouched == "Silo0") {
                    hand.SetActive(false);
                    handSwipe.SetActive(false);
                    GameObject.FindGameObjectWithTag("DynHilfe").SendMessage("noDisplay");
                    introPhase = 50;
                    sendAnalytics(2);
                }
                break;
            case 50:
                if (GameControl.control.getCurrentSceneVars().VorratFabrik2.largerThanZero()) {
                    hand.SetActive(true);
                    hand.transform.position = new Vector3(-3.36f, 3.1f, -1.63f);
                    Produktion.GetComponent<introDummy>().enable();
                    GameObject.FindGameObjectWithTag("DynHilfe").SendMessage("displayOtherInformation", LanguageManager.lang.intro_factory);
                    NameOfTouched = string.Empty;
                    introPhase = 60;
                }
                break;
            case 60:
                if (NameOfTouched == "Fabrik2") {
                    hand.SetActive(false);
                    GameObject.FindGameObjectWithTag("DynHilfe").SendMessage("noDisplay");
                    introPhase = 70;
                    sendAnalytics(3);
                }
                break;
            case 70:
                if (GameControl.control.getCurrentSceneVars().VorratRampe.largerThanZero()) {
                    hand.SetActive(true);
                    hand.transform.position = new Vector3(-11.05f, 2.04f, -7.58f);
                    Ab.GetComponent<introDummy>().enable();
                    GameObject.FindGameObjectWithTag("DynHilfe").SendMessage("displayOtherInformation", LanguageManager.lang.intro_shipping);
                    NameOfTouched = string.Empty;
                    // Clears both factory stocks so that in the second round phases 30 and 50 wait
                    // for new production instead of passing on leftovers.
                    GameControl.control.getCurrentSceneVars().VorratFabrik1.setZero();
                    GameControl.control.getCurrentSceneVars().VorratFabrik2.setZero();
                    introPhase = 80;
                }
                break;
            case 80:
                if (NameOfTouched == "LaderampeAb") {
                    hand.SetActive(false);
                    introPhase = 85;
                    sendAnalytics(4);
                }
                break;
            case 85:
                // Waits until the coefficient of total wealth exceeds introRounds plus 0.1. For
                // example, with introRounds 0 it must be above 0.1, and in the second round above
                // 1.1.
                if ((GameControl.control.getGesamtVermoegen().getCoef() - 0.1f) > introRounds) {
                    GameObject.FindGameObjectWithTag("DynHilfe").SendMessage("displayOtherInformation", LanguageManager.lang.intro_dollar_earned1);
                    introPhase = 87;
                }
                break;
            case 87:
                // Holds the earned-dollar message for about five seconds of frame time.
                if (counter > 5f) {
                    introPhase = 90;
                    counter = 0f;
                } else {
                    counter += Time.deltaTime;
                }
                break;
            case 90:
                // The first pass (introRounds 0) increments the counter and loops back to 1005.
                // The second pass (introRounds 1) moves on to the automated part at 95, so the
                // manual chain runs exactly twice.
                if (introRounds >= 1) {
                    introPhase = 95;
                    setIntroStep(3);
                } else {
                    introPhase = 1005;
                    GameObject.FindGameObjectWithTag("DynHilfe").SendMessage("displayOtherInformation", LanguageManager.lang.intro_dollar_earned2);
                    setIntroStep(2);
                    introRounds++;
                }
                break;
            case 95:
                // Enables the scripts of all five stations but turns off their auto spawn, so
                // goods still need player taps while the fast-tap hint is shown.
                An1.SetActive(true);
                hand.SetActive(false);
                GSS1.GetComponent<introDummy>().enableScripts();
                Ab.GetComponent<introDummy>().enableScripts();
                Produktion.GetComponent<introDummy>().enableScripts();
                ZutatenSilo.GetComponent<introDummy>().enableScripts();
                An1.GetComponent<introDummy>().enableScripts();
                GSS1.GetComponent<introDummy>().disableAutoSpawn();
                Ab.GetComponent<introDummy>().disableAutoSpawn();
                Produktion.GetComponent<introDummy>().disableAutoSpawn();
                An1.GetComponent<introDummy>().disableAutoSpawn();
                ZutatenSilo.GetComponent<introDummy>().disableAutoSpawn();
                transform.Find("LaderampeDummy").gameObject.SetActive(false);

                // Example: with wealth at 3, the target becomes 53.
                targetMoney = GameControl.control.getGesamtVermoegen() + new BigNumber(50, 0);
                handFast.SetActive(true);
                handFast.transform.rotation = Quaternion.Euler(
                    SolidLevelInfo.info.Textausrichtung.x, SolidLevelInfo.info.Textausrichtung.y, -60);
                introPhase = 97;
                sendAnalytics(5);
                break;
            case 97:
                //progression
                if ((GameControl.control.getCurrentSceneVars().VorratFabrik2.getCoef() +
                     GameControl.control.getCurrentSceneVars().VorratRampe.getCoef() +
                      GameControl.control.getGesamtVermoegen().getCoef()) >= 52) {
                    // Once the coefficients of factory stock, ramp stock and wealth add up to at
                    // least 52, the fast-tap hand is hidden; until then it is re-rotated every
                    // frame.
                    handFast.SetActive(false);
                } else {
                    handFast.transform.rotation = Quaternion.Euler(
                      SolidLevelInfo.info.Textausrichtung.x, SolidLevelInfo.info.Textausrichtung.y, -60);
                }
                // Until wealth passes the target, the help text is rebuilt every frame with the
                // remaining difference.
                if (GameControl.control.getGesamtVermoegen().largerThan(targetMoney)) {
                    introPhase = 100;
                } else {
                    GameObject.FindGameObjectWithTag("DynHilfe").SendMessage("displayOtherInformation", LanguageManager.lang.intro_dollar_earnmore + (targetMoney - GameControl.control.getGesamtVermoegen()).ToString() + " " + LanguageManager.lang.donutdollars + ". " + LanguageManager.lang.intro_click);
                }
                break;
            case 100:
                // Also the re-entry point from phase 120 when the shelf menu is closed without
                // levelling up.
                zutatenLevelPfeil.SetActive(true);
                hand.SetActive(true);
                hand.transform.rotation = Quaternion.Euler(
                  SolidLevelInfo.info.Textausrichtung.x, SolidLevelInfo.info.Textausrichtung.y, -60);
                hand.transform.position = new Vector3(5.5f, 7f, .9f);
                introPhase = 110;
                GameObject.FindGameObjectWithTag("DynHilfe").SendMessage("displayOtherInformation", LanguageManager.lang.intro_factory_automate);
                NameOfTouched = string.Empty;
                sendAnalytics(6);
                setIntroStep(4);
                break;
            case 110:
                // Waits for a tap on the level arrow before explaining levelling.
                if (NameOfTouched == "Fab_LevelPfeil") {
                    hand.SetActive(false);
                    NameOfTouched = string.Empty;
                    introPhase = 120;
                    GameObject.FindGameObjectWithTag("DynHilfe").SendMessage("displayOtherInformation", LanguageManager.lang.intro_factory_automate_level);
                    sendAnalytics(7);
                    setIntroStep(5);
                }
                break;
            case 120:
                //check if not clicked but shelf clse or shelf open!
                try {
                    // Acts only after some tap has been reported, since NameOfTouched was cleared
                    // on entering this phase.
                    if (NameOfTouched != string.Empty) {
                        // If the menu is closed, the flow returns to 100 to point at the arrow
                        // again. If the first product's level has passed 1, it moves on to 130.
                        if (!transform.parent.parent.Find("Menu").Find("Canvas").Find("ShelfMenu(Clone)").gameObject.activeSelf) {
                            introPhase = 100;
                            Debug.Log("closed");
                            GameObject.FindGameObjectWithTag("DynHilfe").SendMessage("noDisplay");
                        } else if (GameControl.control.getCurrentSceneVars().LevelPerShelf[0, 0] > 1) {
                            Debug.Log("leveled");
                            introPhase = 130;
                            GameObject.FindGameObjectWithTag("DynHilfe").SendMessage("noDisplay");
                        }
                    }
                } catch { Debug.Log("catch"); }
                break;
            case 130:
                // Turns on auto spawn and scripts for ZutatenSilo alone and sets a second target
                // of wealth plus 100.
                ZutatenSilo.GetComponent<introDummy>().enableAutoSpawn();
                ZutatenSilo.GetComponent<introDummy>().enableScripts();
                targetMoney2 = GameControl.control.getGesamtVermoegen() + new BigNumber(100, 0);
                introPhase = 140;
                sendAnalytics(8);
                setIntroStep(6);
                break;
            case 140:
                if (GameControl.control.getGesamtVermoegen().largerThan(targetMoney2)) {
                    Levelverwalter.SetActive(true);
                    introPhase = 150;
                    sendAnalytics(9);
                    setIntroStep(7);
                } else {
                    // The shown amount adds 1 to target minus wealth; for example, target 150 and
                    // wealth 120 display 31.
                    GameObject.FindGameObjectWithTag("DynHilfe").SendMessage("displayOtherInformation", LanguageManager.lang.intro_dollar_earnmore + (targetMoney2 - GameControl.control.getGesamtVermoegen() + new BigNumber(1, 0)).ToString() + " " + LanguageManager.lang.donutdollars + " " + LanguageManager.lang.intro_automate_rest_100);
                }
                break;
            case 150:
                //set Constant text! spawn tag per level base on level values and when 100% then go on
                GameObject.FindGameObjectWithTag("DynHilfe").SendMessage("displayOtherInformation", LanguageManager.lang.intro_automate_rest);
                // Re-evaluated every frame: each station with a level above 0 gets its scripts
                // enabled, its introDummy component disabled and its level tag shown. Only all
                // four together end this phase.
                int upgradedStations = 0;
                if (GameControl.control.getCurrentSceneVars().levelAn1 > 0) {
                    An1.GetComponent<introDummy>().enableScripts();
                    An1.GetComponent<introDummy>().enabled = false;
                    LevelTagAn.SetActive(true);
                    upgradedStations++;
                }
                if (GameControl.control.getCurrentSceneVars().levelGSS1 > 0) {
                    GSS1.GetComponent<introDummy>().enableScripts();
                    GSS1.GetComponent<introDummy>().enabled = false;
                    LevelTagGSS.SetActive(true);
                    upgradedStations++;
                }
                if (GameControl.control.getCurrentSceneVars().levelProd > 0) {
                    Produktion.GetComponent<introDummy>().enableScripts();
                    Produktion.GetComponent<introDummy>().enabled = false;
                    LevelTagFab.SetActive(true);
                    upgradedStations++;
                }
                if (GameControl.control.getCurrentSceneVars().levelAb > 0) {
                    Ab.GetComponent<introDummy>().enableScripts();
                    Ab.GetComponent<introDummy>().enabled = false;
                    LevelTagAb.SetActive(true);
                    upgradedStations++;
                }
                if (upgradedStations == 4) {
                    #region close intro
                    GameObject.FindGameObjectWithTag("DynHilfe").SendMessage(
                              "displayOtherInformation", LanguageManager.lang.intro_automate_done);
                    introPhase = 160;
                    setIntroStep(8);
                    Debug.Log("exit on " + upgradedStations);
                    // Hands input back from TouchEventIntro to the normal TouchEvent and marks the
                    // tutorial as done, so a reload from here on goes straight to teardown.
                    Camera.main.GetComponent<TouchEventIntro>().enabled = false;
                    Camera.main.GetComponent<TouchEvent>().enabled = true;
                    GameControl.control.init = true;
                    MenuManager.openAwayMenu = true;
                    #endregion
                }
                break;
            case 160:
                // Waits about ten seconds before the shelf part starts.
                if (counter > 10) {
                    introPhase = 170;
                    counter = 0;
                    sendAnalytics(10);
                } else {
                    counter += Time.deltaTime;
                }
                break;
            //post case - full automated
            #region final
            case 170:
                //post case 1 - set target money value for shelf number one trigger
                targetMoney = GameControl.control.shelfmath.calcCostShelf(0);
                introPhase = 180;
                break;
            case 180:
                if (GameControl.control.getGesamtVermoegen().largerThan(targetMoney)) {
                    introPhase = 190;
                    sendAnalytics(11);
                } else {
                    GameObject.FindGameObjectWithTag("DynHilfe").SendMessage(
                        "displayOtherInformation", LanguageManager.lang.intro_dollar_earnmore + (targetMoney - GameControl.control.getGesamtVermoegen()) + " " + 
                                                    LanguageManager.lang.donutdollars + LanguageManager.lang.intro_ingredient_earn);
                }
                break;
            case 190:
                GameObject.FindGameObjectWithTag("DynHilfe").SendMessage("displayOtherInformation", LanguageManager.lang.intro_ingredient_new);
                // The help text is sent every frame and then overridden by noDisplay in the same
                // frame when a branch fires. A shelf level above 1 finishes the tutorial; if
                // wealth drops back under the cost, the flow returns to waiting in 180.
                if (GameControl.control.getCurrentSceneVars().shelfLevelInfo[0] > 1) {
                    GameObject.FindGameObjectWithTag("DynHilfe").SendMessage("noDisplay");
                    introPhase = 200;
                } else if (targetMoney.largerThan(GameControl.control.getGesamtVermoegen())) {
                    GameObject.FindGameObjectWithTag("DynHilfe").SendMessage("noDisplay");
                    introPhase = 180;
                }
                break;
            case 200:
                GameObject.FindGameObjectWithTag("DynHilfe").SendMessage("displayOtherInformation", LanguageManager.lang.intro_finish);
                introPhase = 210;
                setIntroStep(9);
                break;
            case 210:
                // Shows the finish text for about twenty seconds.
                if (counter > 20f) {
                    introPhase = 220;
                    counter = 0f;
                } else {
                    counter += Time.deltaTime;
                }
                break;
            case 220:
                GameObject.FindGameObjectWithTag("DynHilfe").SendMessage("noDisplay");
                // Restores the environment objects hidden in phase 0.
                trees.SetActive(true);
                roller.SetActive(true);
                introPhase = 9998;
                break;
            case 9998:
                // Unlocks the bottom menu before teardown and reports completion.
                setMenuInteractible(true);
                introPhase = 9999;
                AnalyticsEvent.TutorialComplete("0");
                break;
            case 9999:
                    // On the skip path no phase has enabled the station scripts, so they are
                    // enabled here before the introDummy components are removed.
                    if (skipTutorial) {
                        enableSkripts();
                    }
                    Destroy(An1.GetComponent<introDummy>());
                    Destroy(Ab.GetComponent<introDummy>());
                    Destroy(Produktion.GetComponent<introDummy>());
                    Destroy(GSS1.GetComponent<introDummy>());
                    Destroy(ZutatenSilo.GetComponent<introDummy>());
                    Destroy(Camera.main.GetComponent<TouchEventIntro>());
                    // Destroying this object ends the state machine; Unity carries out the Destroy
                    // calls at the end of the frame.
                    GameControl.control.init = true;
                    Destroy(gameObject);
                    break;
            #endregion
            default:
                break;
        }
    }
    #region empty
    /// <summary>
    /// Enables the scripts of all five stations through their introDummy components.
    /// </summary>
    private void enableSkripts() {
        GSS1.GetComponent<introDummy>().enableScripts();
        Ab.GetComponent<introDummy>().enableScripts();
        Produktion.GetComponent<introDummy>().enableScripts();
        ZutatenSilo.GetComponent<introDummy>().enableScripts();
        An1.GetComponent<introDummy>().enableScripts();
    }
    public void ChildTapped() {

    }
    #endregion
    #region custom Methods
    /// <summary>
    /// Receives the name of a tapped object; waiting phases in Update compare it against expected
    /// names.
    /// </summary>
    public void touched(string rec) {
        Debug.Log("touched recep" + rec);
        NameOfTouched = rec;
    }
    /// <summary>
    /// Forwards a tap to the parent's ChildTapped; DontRequireReceiver keeps parents without that
    /// method from raising an error.
    /// </summary>
    public void touchedGO(GameObject GO) {
        GO.transform.parent.SendMessage("ChildTapped", SendMessageOptions.DontRequireReceiver);
    }
    /// <summary>
    /// Releases the wait in phase 1006.
    /// </summary>
    public void OKpressed() {
        OK = true;
    }
    /// <summary>
    /// Switches the bottom menu between its second child and the step text; one is shown while the
    /// other is hidden.
    /// </summary>
    private void setMenuInteractible(bool b) {
        transform.parent.parent.Find("Menu").Find("Canvas").Find("BottomMenu").GetChild(1).gameObject.SetActive(b);
        transform.parent.parent.Find("Menu").Find("Canvas").Find("BottomMenu").Find("Text").gameObject.SetActive(!b);
    }
    private void setIntroStep(int i) {
        // Example: step 3 displays intro_text followed by "3 / 9".
        transform.parent.parent.Find("Menu").Find("Canvas").Find("BottomMenu").Find("Text").GetComponent<Text>().text = LanguageManager.lang.intro_text + i + " / 9";
    }
    /// <summary>
    /// Reports the built-in tutorial step and a custom "TutorialStep" event carrying total and
    /// per-step time. For example, a step at 40 seconds after one at 25 seconds sends a timeForStep
    /// of 15.
    /// </summary>
    private void sendAnalytics(int i) {
        AnalyticsEvent.TutorialStep(i, "0");
        string s = "TutorialStep" + i;
        Dictionary<string, object> dict = new Dictionary<string, object> { };
        dict.Add("timeSinceStart", timeSinceStart);
        dict.Add("timeForStep", timeSinceStart - timeSinceLastStep);
        AnalyticsEvent.Custom(s, dict);
        timeSinceLastStep = timeSinceStart;
        //be aware of acceptable analytic verbs ;)
        Debug.Log("TutoStep" + i);
    }
    private void styleTextMeshes() {
        // Searches the whole scene for TextMesh components on every call, setting both the text
        // color and the renderer material color, plus bold.
        foreach (var textMesh in FindObjectsOfType<TextMesh>()) {
            textMesh.color = new Color(0.0863f, 0.3373f, 0.9961f);
            textMesh.GetComponent<Renderer>().material.color = new Color(0.0863f, 0.3373f, 0.9961f);
            textMesh.fontStyle = FontStyle.Bold;
        }
    }
    #endregion
}
