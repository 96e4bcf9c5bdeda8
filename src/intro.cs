/*
 * Runs a one-time, step-by-step tutorial that hides most of the scene, shows the buildings one at
 * a time through a separate intro camera, and waits on the player's taps and button presses before
 * moving on. Update reads the integer state each frame and either acts once and moves on, or waits
 * until a flag set by one of the public callbacks (WeiterPressed, touched, updated, menuSchliesen,
 * regalKaufen, GebaeckLeveln) is true. Two timers at the end of Update delay the "weiter" button
 * by 2 seconds and the pointing hand by 8 seconds. At the end it restores the main camera and
 * LevelVerwalter, sets GameControl.control.init, and destroys its own GameObject; if init is
 * already set, it destroys itself at once.
 */
using UnityEngine;
using System;
using UnityEngine.UI;


public class intro : MonoBehaviour {
    GameObject ZutatenSilo;
    GameObject Levelverwalter;
    GameObject An1;
    GameObject Ab;
    GameObject GSS1;
    GameObject Produktion;
    GameObject ZutatenSiloBeispiel;
    GameObject weiter;
    GameObject hand;
    Text introText;
    Camera IntroCamera;
    Camera MainCamera;

    /// <summary>
    /// Current tutorial step; 0 is the entry, 1000 destroys the object, and the numbers are not
    /// visited in order (70 goes to 85, then 90, then 80, then 95).
    /// </summary>
    int state = 0;
    /// <summary>
    /// Name that touched compares against with exact string equality; a touch on any other name
    /// counts as stray.
    /// </summary>
    string target = string.Empty;
    /// <summary>
    /// Counts taps on target; each step that sets a new target resets it to 0 first.
    /// </summary>
    int numberOfTouches;
    /// <summary>
    /// Counts taps on anything but target; usePointer resets it, and five of them reveal a pending
    /// hand early.
    /// </summary>
    int strayTouches;
    bool menuupdated = false;
    bool menuzu = false;
    bool regalgekauft = false;
    bool weiterButton = false;
    /// <summary>
    /// While true, Update adds frame time to pendingZaehler and shows the weiter button once 2
    /// seconds have passed.
    /// </summary>
    bool displayPending;
    float pendingZaehler;
    /// <summary>
    /// Example level shown in the shelf menu during step 1092; starts at 1 and rises by one per
    /// GebaeckLeveln call.
    /// </summary>
    int BeispielLevel = 1;
    /// <summary>
    /// While true, pointerCounter collects frame time and the hand appears after 8 seconds.
    /// </summary>
    bool pointerPending;
    float pointerCounter;
	// Use this for initialization

	void Start () {
		// Siblings are looked up under the parent by exact name; if one is missing, Find returns
		// null and reading .gameObject throws.
		An1 = transform.parent.Find ("Anlieferung1").gameObject;
		Ab = transform.parent.Find ("Abfuhr").gameObject;
		GSS1 = transform.parent.Find ("GabelstaplerStrecke1").gameObject;
		Produktion = transform.parent.Find ("Produktion").gameObject;
		ZutatenSilo = transform.parent.Find ("ZutatenSilo").gameObject;
        // The example silo, the button, the hand, the text and the intro camera are this object's
        // own children, so they are found from transform, not from the parent.
        ZutatenSiloBeispiel = transform.Find("Silo").gameObject;
        Levelverwalter = transform.parent.Find("LevelVerwalter").gameObject;
        weiter = transform.Find("Canvas").Find("Button").gameObject;
        DisableWeiter();
        hand = transform.Find("Canvas").Find("Hand").gameObject;
        hand.SetActive(false);
        introText = transform.Find("Canvas").Find("Text").GetComponent<Text>();
        introText.text = string.Empty;
        IntroCamera = transform.Find("IntroCamera").GetComponent<Camera>();
        // Kept in a field because step 10 deactivates this camera's GameObject, after which
        // Camera.main no longer finds it; step 900 needs this reference to turn it back on.
        MainCamera = Camera.main;
    }

    // Update is called once per frame
    void Update()
    {
        
        // Each frame runs at most one case, so a step that sets the next state takes effect on the
        // next frame.
        switch (state)
        {
            case 0: //init if-else, wenns hier steht wars nen restart
                // init is false only before the tutorial has been completed once, because step 900
                // sets it to true.
                if (!GameControl.control.init)
                {

                    state = 10;
                }
                else
                {
                    // Tutorial already done: go straight to the step that destroys this object.
                    state = 1000;
                }
                break;
            case 10:
                GSS1.SetActive(false);
                Produktion.SetActive(false);
                Ab.SetActive(false);
                ZutatenSilo.SetActive(false);
                Levelverwalter.SetActive(false);
                An1.SetActive(false);
                IntroCamera.enabled = true;
                // Turns off the main camera's GameObject so only IntroCamera renders.
                Camera.main.gameObject.SetActive(false);
                IntroCamera.transform.position = new Vector3(-22f, 9f, 2.1f);
                IntroCamera.transform.eulerAngles = new Vector3(26.2f, 71.5f, 2.0f);
                IntroCamera.orthographicSize = 6f;
                transform.Find("Canvas").Find("Panel").gameObject.SetActive(true);
                state = 12;
                break;
            case 12:
                introText.text = "Hallo Du! Lass uns Brownies backen! Ich erkläre Dir wie es geht.";
                DisplayWeiter();
                state = 20;
                break;
            case 20:
                if (weiterButton)
                {
                    An1.SetActive(true);
                    transform.Find("Canvas").Find("Panel").gameObject.SetActive(false);
                    transform.Find("Canvas").Find("BrownieImage").gameObject.SetActive(false);
                    introText.text = "Hier kommt die erste Teiglieferung.";
                    // Stray taps are counted from zero here, so the hint in step 30 appears only
                    // after more than 5 wrong taps while waiting.
                    strayTouches = 0;
                    disablePointer();
                    state = 30;
                    // Empties the first silo so step 30 can detect the first delivery by the stock
                    // becoming larger than zero, and adds a starting sum to the player's money.
                    GameControl.control.getCurrentSceneVars().VorratSilo1.setZero();
                    GameControl.control.incVermoegen(new BigNumber(100.0, 0));
                }
                break;
            case 30:
                if (strayTouches > 5)
                {
                    introText.text = "Gedulde dich einen Moment!";
                }
                // Waits for the re-enabled delivery to put stock into the silo, which also
                // overwrites the stray-tap hint.
                if (GameControl.control.getCurrentSceneVars().VorratSilo1.largerThanZero())
                {
                    introText.text = "Sehr gut! Tippe auf das Gebäude um die Anlieferung zu beschleunigen.";
                    target = "LaderampeAb";
                    // Sets the hand position and starts its 8-second delay; it also clears
                    // strayTouches.
                    usePointer(188,-212,0);
                    numberOfTouches = 0;
                    state = 40;
                }
                break;
            case 40:
                if (numberOfTouches > 0)
                {
                    introText.text = "Tippe so schnell du kannst!";
                    state = 50;
                }
                break;
            case 50:
                // With 10 taps the text reads "Tippe noch 20 mal"; at 1 or 2 taps the text from
                // step 40 stays, and at 30 or more the step ends.
                if (numberOfTouches > 2 && numberOfTouches < 30)
                {
                    introText.text = "Tippe noch "+ (30-numberOfTouches)+" mal auf das Gebäude.";
                }
                else if (numberOfTouches >= 30)
                {
                    introText.text = "Ganz schön anstengend!\n Tippe auf den Pfeil";
                    transform.Find("PfeilBeispiel").gameObject.SetActive(true);
                    // Cleared so the next target, the example arrow, starts from zero taps.
                    numberOfTouches = 0;
                    target = "PfeilBeispiel";
                    // Fills the level menu text with level 1 before the menu is shown in step 55.
                    transform.Find("Canvas").Find("LevelMenu").Find("Panel").Find("Level").Find("Text_Level").GetComponent<Text>().text = LanguageManager.lang.level + " 1";
                    state = 55;
                    usePointer(141,-46,0);
                }
                break;
            case 55:
                if (numberOfTouches > 0)
                {
                    transform.Find("Canvas").Find("LevelMenu").gameObject.SetActive(true);
                    state = 57;
                }
                break;
            case 57:
                introText.text = "Erhöhe das Level des Gebäudes.";
                // Three arguments are anchored x, anchored y and the hand's z rotation in degrees.
                usePointer(32,-472,-118);
                state = 60;
                break;
            case 60:
                // menuupdated is set only by updated(); the menu then shows fixed sample values,
                // not game data.
                if (menuupdated)
                {

                    introText.text = "Es wird mehr geliefert. Du kannst schneller Geld verdienen. Schließe das Menü";
                    transform.Find("Canvas").Find("LevelMenu").Find("Panel").Find("Durchsatz").Find("durchsatzFeld").GetComponent<Text>().text = "20 items/s";
                    transform.Find("Canvas").Find("LevelMenu").Find("Panel").Find("Level").Find("Text_Level").GetComponent<Text>().text = LanguageManager.lang.level + " 2";
                    // Cleared right before waiting so that an earlier menuSchliesen call does not
                    // end step 70 at once.
                    menuzu = false;
                    usePointer(311,-83,-56);
                    state = 70;
                }
                break;
            case 70:
                if (menuzu)
                {
                    transform.Find("Canvas").Find("LevelMenu").gameObject.SetActive(false);
                    transform.Find("PfeilBeispiel").gameObject.SetActive(false);
                    disablePointer();
                    // Continues at 85, not 80; step 80 is only reached from 90.
                    state = 85;
                }
                break;
            // Reached from step 90 after its weiter press; it moves the camera to the production
            // view and then continues at 95.
            case 80:
                if (weiterButton)
                {
                    IntroCamera.transform.position = new Vector3(-15.8f, 14.2f, -5.6f);
                    IntroCamera.transform.eulerAngles = new Vector3(32.5f, 62.9f, 2.9f);
                    IntroCamera.orthographicSize = 9.75f;
                    Produktion.SetActive(true);
                    introText.text = "Stapler bringen den Teig zur Fabrik.";
                    DisplayWeiter();
                    state = 95;
                }
        
                break;
            case 85:
                // Camera moves to the first silo and the forklift route is shown.
                IntroCamera.transform.position = new Vector3(-10.6f, 10.7f, -9.9f);
                IntroCamera.transform.eulerAngles = new Vector3(25.3f, 15.1f, -1.5f);
                IntroCamera.orthographicSize = 6.78f;
                GSS1.SetActive(true);
                DisplayWeiter();
                state = 90;
                break;
            case 90:
                // Written every frame while waiting, so the shown stock count follows the silo's
                // current value.
                introText.text = "Hier kommt der Teig an und wird gelagert. Aktuell lagern "+GameControl.control.getCurrentSceneVars().VorratSilo1 +" Stück Teig im Silo";
                if (weiterButton)
                {
                    introText.text = "Je höher das Level eines Gebäudes, desto schneller arbeitet es.";
                    DisplayWeiter();
                    // Goes back down to 80; DisplayWeiter cleared weiterButton, so 80 waits for a
                    // new press.
                    state = 80;
                }
                break;
            case 95:
                if (weiterButton)
                {
                    IntroCamera.transform.position = new Vector3(-15.8f, 14.2f, -5.6f);
                    IntroCamera.transform.eulerAngles = new Vector3(32.5f, 62.9f, 2.9f);
                    IntroCamera.orthographicSize = 9.75f;
                    introText.text = "Ziemlich langweilig so Brownies ohne alles.";
                    DisplayWeiter();
                    state = 100;
                }
                break;
            case 100:
                if (weiterButton)
                {
                    introText.text = "Wir fügen noch ein paar Zutaten hinzu. Das macht der Stapler oben.";
                    ZutatenSiloBeispiel.SetActive(true);
                    DisplayWeiter();
                    state = 105;
                }
                break;
            case 105:
                if (weiterButton)
                {
                    IntroCamera.transform.position = new Vector3(2.8f, 12, -12.9f);
                    IntroCamera.transform.eulerAngles = new Vector3(25.3f, 15.1f, -1.5f);
                    IntroCamera.orthographicSize = 6.78f;
                    introText.text = "Öffne das Zutatensilo!";
                    numberOfTouches = 0;
                    // The example silo's arrow becomes the tap target; stray taps start again from
                    // zero.
                    target = "PfeilBeispiel2";
                    strayTouches = 0;
                    DisableWeiter();
                    usePointer(224,63,33);
                    state = 107;
                }
                break;
            case 107:
                if (numberOfTouches > 0)
                {
                    state = 108;
                }
                // The target tap and the hint are checked separately, so a late correct tap still
                // advances even after the hint was shown.
                if (strayTouches > 6)
                {
                    introText.text = "Tippe dazu auf den Pfeil!";
                }
                break;
            case 108:
                transform.Find("Canvas").Find("ShelfMenu").gameObject.SetActive(true);
                introText.text = "Kaufe einen neuen Brownie!";
                usePointer(74, -236, 33);
                state = 109;
                break;
            case 109:
                // regalgekauft is set only by regalKaufen().
                if (regalgekauft)
                {
                    state = 1091;
                }
                break;
            case 1091:
                // Shows the example shelf entry and hides the entry next to it, so the hand now
                // points at the new brownie.
                transform.Find("Canvas").Find("ShelfMenu").Find("Panel").Find("Panel_background").Find("Panel_texture").Find("Shelf_Prefab").gameObject.SetActive(true);
                transform.Find("Canvas").Find("ShelfMenu").Find("Panel").Find("Panel_background").Find("Panel_texture").Find("Level_Prefab").gameObject.SetActive(false);
                introText.text = "Level diesen Brownie bis Level 5";
                usePointer(260,-285, -37);
                state = 1092;
                break;
            case 1092:
                // Rewritten every frame, so each GebaeckLeveln call is shown on the next frame.
                transform.Find("Canvas").Find("ShelfMenu").Find("Panel").Find("Panel_background").Find("Panel_texture").Find("Shelf_Prefab").Find("Text_Level").GetComponent<Text>().text =LanguageManager.lang.level + " " + BeispielLevel;
                // Shown throughput is BeispielLevel squared and the delta is (BeispielLevel + 0.5)
                // * 2 cut to an int: level 1 gives 1 and 3, level 3 gives 9 and 7.
                transform.Find("Canvas").Find("ShelfMenu").Find("Panel").Find("Panel_background").Find("Panel_texture").Find("Shelf_Prefab").Find("Text_Durchsatz").GetComponent<Text>().text = ((int)(Math.Pow(BeispielLevel,2))) + " " + LanguageManager.lang.items;
                transform.Find("Canvas").Find("ShelfMenu").Find("Panel").Find("Panel_background").Find("Panel_texture").Find("Shelf_Prefab").Find("Text_Durchsatz_Delta").GetComponent<Text>().text = (int)((BeispielLevel+0.5)*2)+" "+LanguageManager.lang.items;
                // Level 5 ends the step; any extra GebaeckLeveln calls only raise BeispielLevel
                // further.
                if (BeispielLevel >= 5)
                {
                    state = 1093;
                }
                break;
            case 1093:
                introText.text = "Verdiene Geld um weitere Gebäcke zu kaufen! Schließe das Menü.";
                // Cleared before the wait in 1094 so the close from step 70 does not count again.
                menuzu = false;
              usePointer(311, -170, -56);
                state = 1094;
                break;
            case 1094:
                if (menuzu)
                {
                    disablePointer();
                    state = 1095;
                }
                break;
            case 1095:
                introText.text = "Das ist deine Fabrik. Sie macht 1 Teig + 1 Zutat = 1 Brownie.";
                IntroCamera.transform.position = new Vector3(-1.2f, 14.2f, -9.9f);
                IntroCamera.transform.eulerAngles = new Vector3(40.5f, 15.5f, 1.6f);
                IntroCamera.orthographicSize = 11.2f;
                // The real ingredient silo replaces the example silo shown since step 100.
                ZutatenSilo.SetActive(true);
                ZutatenSiloBeispiel.SetActive(false);
                transform.Find("Canvas").Find("ShelfMenu").gameObject.SetActive(false);
                DisplayWeiter();
                state = 110;
                break;
            case 110:
                if (weiterButton)
                {
                    introText.text = "Level alle Gebäude so, dass sich nichts staut. Deine Fabrik braucht immer genug Teig und Zutaten.";
                    DisplayWeiter();
                    state = 120;
                }
                break;
            case 120:
                if (weiterButton)
                {
                    IntroCamera.transform.position = new Vector3(-8.5f, 8.2f, -12.5f);
                    IntroCamera.transform.eulerAngles = new Vector3(24.8f, 23.2f, 2f);
                    IntroCamera.orthographicSize = 6.62f;
                    introText.text = "Das ist deine Laderampe. Sie verkauft alles für dich, so wirst Du noch reicher.";
                    Ab.SetActive(true);
                    DisplayWeiter();
                    state = 130;
                }
                break;
            case 130:
                if (weiterButton)
                {
                    introText.text = "Erhöhe die Produktion! Kaufe weitere Gebäcke! Werde der Donut Tycoon!";
                    DisplayWeiter();
                    state = 140;
                }
                break;
            case 140:
                if (weiterButton)
                {
                    introText.text = "Bereit? - Es geht los!";
                    DisplayWeiter();
                    state = 900;
                }
                break;
            case 900:
                if (weiterButton)
                {
                    // Both the GameObject and the camera component are turned back on.
                    MainCamera.gameObject.SetActive(true);
                    MainCamera.enabled = true;
                    Levelverwalter.SetActive(true);
                    // Makes later loads take the shortcut in step 0 and skip the tutorial.
                    GameControl.control.init = true;
                    state = 1000;
                }
                break;
            case 1000:
                // Removes the whole tutorial object, including the intro camera and canvas under
                // it.
                Destroy(gameObject);
                break;
        }
        // Timer for DisplayWeiter: the button appears 2 seconds after the request, and the hand is
        // then aimed at it, which starts the hand's own 8-second delay.
        if (displayPending)
        {
            if (pendingZaehler < 2)
            {
                pendingZaehler += Time.deltaTime;
            }
            else
            {
                displayPending = false;
                pendingZaehler = 0;
                weiter.SetActive(true);
                // Fixed spot of the weiter button.
                usePointer(-211,-406, -155);
            }

        }
        // Timer for usePointer; disablePointer or showPointer clear pointerPending, so a timer
        // that was cut short does not show the hand later.
        if (pointerPending)
        {
            if (pointerCounter < 8)
            {
                pointerCounter += Time.deltaTime;

            }
            else
            {
                pointerPending=false;
                showPointer();
            }   
        }
    }

    /// <summary>
    /// Sets the flag that the waiting step reads; the step that handles it calls DisplayWeiter,
    /// which clears it again, so one press moves only one step.
    /// </summary>
    public void WeiterPressed()
    {
        weiterButton = true;
        weiter.SetActive(false);
        disablePointer();
    }

    /// <summary>
    /// Clears a leftover press and starts the 2-second wait before the button is shown.
    /// </summary>
    private void DisplayWeiter()
    {
        weiterButton = false;
        displayPending = true;
    }
    private void DisableWeiter()
    {
        weiter.SetActive(false);
    }
    /// <summary>
    /// Tap callback: rec is compared with the current target.
    /// </summary>
    public void touched(string rec)
    {
        if (target == rec)
        {
            numberOfTouches++;
        }
        else
        {
            strayTouches++;
            // Shows the hand early after five wrong taps, but only while its 8-second wait is
            // still running.
            if(pointerPending && strayTouches >= 5)
            {
                showPointer();
            }
        }
    }
    /// <summary>
    /// Sets the flag for step 60; nothing here clears it.
    /// </summary>
    public void updated()
    {
        menuupdated = true;
    }
    /// <summary>
    /// Sets the flag that steps 70 and 1094 wait on; steps 60 and 1093 clear it before each wait.
    /// </summary>
    public void menuSchliesen()
    {
        menuzu = true;
    }
    /// <summary>
    /// Sets the flag for step 109.
    /// </summary>
    public void regalKaufen()
    {
        regalgekauft = true;
    }
    /// <summary>
    /// Raises the example level shown in step 1092.
    /// </summary>
    public void GebaeckLeveln()
    {
        BeispielLevel++;
    }
    /// <summary>
    /// Hides the hand, moves and rotates it, and starts the 8-second wait; the hand appears only
    /// when the timer runs out or after enough stray taps.
    /// </summary>
    void usePointer(int x, int y, int rot)
    {
        strayTouches = 0;
        pointerPending = true;
        pointerCounter = 0;
        hand.SetActive(false);
        hand.GetComponent<RectTransform>().anchoredPosition = new Vector2(x,y);
        hand.GetComponent<RectTransform>().localRotation = Quaternion.Euler(new Vector3(0, 0, rot));
    }
    /// <summary>
    /// Hides the hand and stops any running wait, so it does not appear later.
    /// </summary>
    void disablePointer()
    {
        hand.SetActive(false);
        pointerPending = false;
    }
    /// <summary>
    /// Shows the hand at once and ends the wait.
    /// </summary>
    void showPointer()
    {
        hand.SetActive(true);
        pointerPending = false;
    }
}
