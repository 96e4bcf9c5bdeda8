/*
 * Runs a scripted factory tutorial on the camera. Each frame it turns touches into taps on world
 * objects, then advances the introstep state machine, which enables buildings, charges money for
 * purchases and points hint hands at what to tap next. Taps reach the rest of the code only
 * through getvalid, which consumes the pending tap when the touched object's name matches. The Do*
 * methods turn a tap or an automation flag into production: silos spawn staplers, the factory
 * turns one roh1 and one roh2 into a Box, and the ramp passes packs to IntroTruckOrder. The public
 * callbacks boxReached, FabReached and addmoney feed counters back in, and setText mirrors those
 * counters to the labels. toggleBuildMode switches between production and a build view where
 * automation signs are sold, and scene 2 loads once all four parts are automated and build mode is
 * closed.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.EventSystems;
using UnityEngine.SceneManagement;

public class introSkript : MonoBehaviour {
    /// <summary>
    /// Layers the touch raycast in Update may hit; objects outside this mask never become tap
    /// recipients.
    /// </summary>
    public LayerMask touchInputMask;
    /// <summary>
    /// Flipped only by toggleBuildMode; states 113 to 120 read it to follow the player opening and
    /// closing build mode.
    /// </summary>
    public bool build_mode = false;
    public Button toggle_build_mode;
    public GameObject Box;
    public GameObject Stapler;
    public GameObject path1;
    public GameObject path2;
    public GameObject VerdientesGeld;
    private GameObject TutorialText;
    /// <summary>
    /// Counter shown in the tutorial text during states 90 to 111. DoSilo2, DoFab and DoRamp count
    /// it down in state 90, and state 111 shows lang_count minus money as the amount still to earn.
    /// </summary>
    public int lang_count = 0;
    /// <summary>
    /// Selects the active state 90 hint: 0 is silo 2, 1 is the factory and 2 is the ramp. DoSilo2
    /// counts lang_count down only while this is 0.
    /// </summary>
    public int lang_step = 0;
    Camera cam;
    RaycastHit hit;
    Ray ray;
    /// <summary>
    /// The object hit by the latest touch that struck the mask. getvalid compares its name against
    /// the requested one.
    /// </summary>
    GameObject recipient;
    /// <summary>
    /// Raised on a touch's Began phase and cleared only by a matching getvalid call, so a tap that
    /// no check matches stays pending.
    /// </summary>
    private bool valid = false;
    /// <summary>
    /// Boxes waiting at the ramp. DoRamp lowers it when IntroTruckOrder accepts a pack and
    /// boxReached raises it; state 10 ends when it reaches 0.
    /// </summary>
    int initPaketeAbfuhr = 30;
    /// <summary>
    /// Counts every ramp tap or automated ramp call, whether or not the pack was accepted; setText
    /// shows it on the truck's label.
    /// </summary>
    int PaketeTruck = 0;
    /// <summary>
    /// Tutorial cash. addmoney raises it, each purchase lowers it, and setText mirrors it to the
    /// cash label.
    /// </summary>
    int money = 0;
    /// <summary>
    /// Tutorial step label read by the switch in Update. The numbers are not in run order (110,
    /// 111, 1115, 112), but DoFab and DoRamp use comparisons with 90 to tell early steps from later
    /// ones.
    /// </summary>
    public int introstep = 0;
    Vector3 velo = Vector3.zero;
    /// <summary>
    /// Ingredient stocks, one per silo. DoFab needs both above 0 and consumes one of each, and
    /// FabReached adds to them.
    /// </summary>
    int roh1 = 50; //Lager
    int roh2 = 30;

    /// <summary>
    /// Automation flags indexed 0 for silo 1, 1 for silo 2, 2 for the factory and 3 for the ramp. A
    /// set flag makes the matching Do* method produce without a tap and removes that part from the
    /// hints.
    /// </summary>
    private bool[] automated;

    /// <summary>
    /// Prices charged in state 120 when a sign is tapped in build mode. The ramp sign has no price
    /// and is always granted.
    /// </summary>
    int preisAutoSilo1 = 30;
    int preisAutoSilo2 = 50;
    int preisAutoFab = 20;

    Text CashMenu;
    /// <summary>
    /// These fields drive the cash label pulse. CashTextAnim starts it, cashAnimState walks 0
    /// (grow), 1 (shrink) and 2 (reset), and FontSizeTimer is the 0 to 1 blend between font sizes
    /// 30 and 100.
    /// </summary>
    bool CashTextAnim = false;
    float FontSizeTimer = 0;
    int cashAnimState = 0;

    TextMesh TextAbfuhr;
    TextMesh TextTruck;
    private GameObject Truck;
    private GameObject Hand;
    private GameObject Const;
    private GameObject Fab;
    private GameObject ConstSilo2;
    private GameObject ConstSilo1;
    private GameObject Silo2;
    private GameObject Silo1;
    private GameObject buy;
    private GameObject TutorialCanvas;
    private GameObject padlock;

    int position = 0;
    /// <summary>
    /// Gate for the state 90 hints. It is only ever raised, to 10, 20 or 30, so each hint fires at
    /// most once and only in the order silo 2, factory, ramp.
    /// </summary>
    private int handtoshow = 0;
    /// <summary>
    /// Alternates on each 0.75 second tick in state 120. Automated silos and the factory therefore
    /// produce every second tick, while the ramp produces on every tick.
    /// </summary>
    private bool everysecond;
    /// <summary>
    /// Shared by the two second build waits (states 40, 70, 110 and 112) and the production tick in
    /// state 120. Each wait resets it to 0 when it ends, so the next user starts from zero.
    /// </summary>
    float timer = 0;
    /// <summary>
    /// Name of the last hand requested visible, so showHand(bool) can reveal or hide that hint
    /// again after the idle delay.
    /// </summary>
    private string LastHand = string.Empty;
    /// <summary>
    /// Hint timing state for the switch at the end of Update. getvalid updates correctTap and
    /// timeSinceUsefulTap.
    /// </summary>
    private int hintState = 0;
    private float timeSinceUsefulTap = 0;
    private int correctTap = 0;
    private int wrongTap = 0;
    /// <summary>
    /// Set by a Do* method after a productive manual tap and consumed by the next matching
    /// getvalid. As a result, correctTap and the idle timer are credited on the tap that follows
    /// the productive one.
    /// </summary>
    private bool usefulTap = false;
    private bool truckrunning = false;
    private bool geladen = false;

    /// <summary>
    /// Caches every tagged tutorial object. GameObject.FindWithTag and GameObject.Find only return
    /// active objects, so these lookups must run before anything is deactivated. A missing tag
    /// leads to a NullReferenceException at the following GetComponent.
    /// </summary>
    void Start() {
        cam = GetComponent<Camera>();

        TextAbfuhr = GameObject.FindWithTag("tutorial_Value_Abfuhr").GetComponent<TextMesh>();
        // The truck and its label are looked up before Truck.SetActive(false) below, because an
        // inactive truck can no longer be found by tag.
        TextTruck = GameObject.FindWithTag("tutorial_Object_Truck").transform.Find("Text").GetComponent<TextMesh>();
        Truck = GameObject.FindWithTag("tutorial_Object_Truck");
        Hand = GameObject.FindWithTag("tutorial_Object_Hand");
        Fab = GameObject.FindWithTag("tutorial_Object_Fab");
        Const = GameObject.FindWithTag("tutorial_Object_Const_Fab");
        ConstSilo2 = GameObject.FindWithTag("tutorial_Object_Const_Silo2");
        ConstSilo1 = GameObject.FindWithTag("tutorial_Object_Const_Silo1");
        Silo2 = GameObject.FindWithTag("tutorial_Object_Silo2");
        Silo1 = GameObject.FindWithTag("tutorial_Object_Silo1");
        buy = GameObject.FindWithTag("Buy");
        // Four slots, all false at start, so nothing produces on its own until signs are bought in
        // build mode.
        automated = new bool[4];

        // Fixed child path to the cash label; any change to the Cash_Menu hierarchy breaks this
        // lookup.
        CashMenu = GameObject.FindWithTag("tutorial_Canvas").transform.Find("Cash_Menu").GetChild(0).Find("Cash").GetChild(0).GetChild(0).GetComponent<Text>();

        TutorialText = GameObject.Find("TutorialText");
        TutorialText.GetComponent<Text>().text = LanguageManager.lang.tutorial_sell + " " + initPaketeAbfuhr + " " + LanguageManager.lang.brownie + ".";

        TutorialCanvas = GameObject.FindWithTag("tutorial_Canvas");


        Truck.SetActive(false);
        // Build toggle clicks go through toggleBuildMode, which is the only writer of build_mode.
        toggle_build_mode.onClick.AddListener(toggleBuildMode);


        padlock = GameObject.FindWithTag("tutorial_Object_padlock");

    }

    /// <summary>
    /// Each frame collects taps first, then runs one introstep case, then animates the cash label,
    /// the truck and the hints. Because of this order, a tap recorded at the top is visible to
    /// getvalid in the same frame.
    /// </summary>
    void Update() {
        for (int i = 0; i < Input.touches.Length; i++) {
            Touch touch = Input.touches[i];
            // Touches over UI are skipped, so pressing a canvas button such as the build toggle
            // does not also tap the world behind it.
            if (!EventSystem.current.IsPointerOverGameObject(touch.fingerId)) {
                ray = cam.ScreenPointToRay(touch.position);
                if (Physics.Raycast(ray, out hit, Mathf.Infinity, touchInputMask)) {
                    recipient = hit.transform.gameObject;
                    // Only the Began phase raises valid, so a held finger counts as one tap,
                    // though later phases still overwrite recipient.
                    if (touch.phase == TouchPhase.Began) {
                        // DontRequireReceiver lets objects without an OnTouchDown handler be
                        // tapped without an error.
                        recipient.SendMessage("OnTouchDown", hit.point, SendMessageOptions.DontRequireReceiver);
                        valid = true;
                        Debug.Log(recipient.name);
                    }
                }
            }
        }

        // Exactly one case runs per frame; a case that changes introstep hands control to the new
        // case on the next frame.
        switch (introstep) {
            case 0:
                // Empties the truck's box slots, then leaves only the ramp hand requested.
                clearAllBoxes();
                //set Hands for First step:
                showHand("handTruck", false);
                showHand("handSilo1", false);
                showHand("handSilo2", false);
                showHand("handFab", false);
                showHand("handButton", false);
                showHand("handAbfuhr", true);

                TextAbfuhr.text = "" + initPaketeAbfuhr;

                cam.transform.position = new Vector3(-42.83f, 36.46f, -41.04f);
                cam.orthographicSize = 10.84f;
                // introstep is set to 10 here and then overwritten with 110 further down, so the
                // next frame runs state 110. Before that, the factory and both silos are
                // reactivated and money is set to 20.
                introstep = 10;
                Fab.SetActive(false);
                Const.SetActive(false);
                ConstSilo1.SetActive(false);
                ConstSilo2.SetActive(false);
                Silo2.SetActive(false);
                Silo1.SetActive(false);
                buy.SetActive(false);
                // The shelf and build toggles stay hidden until state 112 reveals the build
                // toggle.
                TutorialCanvas.transform.Find("Toggle_Shelf").gameObject.SetActive(false);
                TutorialCanvas.transform.Find("Toggle_Build").gameObject.SetActive(false);
                padlock.SetActive(false);
                introstep = 110;
                Fab.SetActive(true);
                Silo2.SetActive(true);
                Silo1.SetActive(true);
                money = 20;
                break;
            case 10: //sell first 30 Boxes
                DoRamp();

                // Ends once every waiting box has been accepted at the ramp.
                if (initPaketeAbfuhr <= 0) {
                    introstep = 30;

                }
                break;

            case 20:
                break;

            case 30: //Buy Factory
                showHand("handAbfuhr", false);
                showHand("handTruck", false);

                Const.SetActive(true);
                DoTruck();
                DoRamp();

                showHand("handFab", true);

                TutorialText.GetComponent<Text>().text = LanguageManager.lang.tutorial_buy_factory;

                // getvalid runs first and consumes the tap, so tapping the site with less than 30
                // cash uses up the tap and does nothing else.
                if (getvalid("ConstructionSide") && money >= 30) {
                    Const.transform.Find("Rauch").GetComponent<ParticleSystem>().Play();
                    showHand("handFab", false);
                    money -= 30;
                    setText();
                    introstep = 40;
                }

                break;

            case 40: //Build and wait timer
                timer += Time.deltaTime;
                // Two second construction wait, during which the smoke started at purchase plays
                // out.
                if (timer > 2) {
                    Const.transform.Find("ConstructionSide").gameObject.SetActive(false);
                    Const.transform.Find("plakatwand").gameObject.SetActive(false);
                    Fab.SetActive(true);
                    showHand("handFab", true);
                    introstep = 50;
                    timer = 0;
                    TutorialText.GetComponent<Text>().text = LanguageManager.lang.tutorial_produce + " " + "30" + " " + LanguageManager.lang.brownie + ".";
                }
                break;

            case 50: //Produce 30 1Rauch1Auge
                DoFab();
                DoTruck();
                DoRamp();
                // Ends when silo 2 stock is used up; each successful DoFab removes one roh2 along
                // with one roh1.
                if (roh2 <= 0) {
                    introstep = 60;

                }
                break;

            case 60: //Buy Silo2
                ConstSilo2.SetActive(true);
                DoFab();
                TutorialText.GetComponent<Text>().text = LanguageManager.lang.tutorial_sell + " " + initPaketeAbfuhr + " " + LanguageManager.lang.brownie + ".";

                DoRamp();
                // Below 30 cash the hint sends the player back to selling. At 30 or more it moves
                // to the silo 2 construction site.
                if (money < 30) {
                    showHand("handAbfuhr", true);
                    showHand("handFab", false);
                } else {
                    showHand("handSilo2", true);
                    showHand("handAbfuhr", false);
                    showHand("handTruck", false);

                    TutorialText.GetComponent<Text>().text = LanguageManager.lang.tutorial_buy_silo2;
                }
                // A tap on the site without 30 cash only shows the no-cash message; the tap is
                // consumed either way.
                if (getvalid("ConstructionSideSilo2")) {
                    if (money >= 30) {
                        ConstSilo2.transform.Find("Rauch").GetComponent<ParticleSystem>().Play();
                        showHand("handSilo2", false);
                        money -= 30;
                        setText();
                        introstep = 70;
                    } else {
                        TutorialCanvas.transform.Find("MessageBox").GetComponent<TextMessage>().noCash();
                    }
                }
                break;

            case 70: //Build and wait timer
                timer += Time.deltaTime;
                if (timer > 2) {
                    // Hides children 1 to 6 and keeps child 0, so the construction object needs at
                    // least seven children.
                    for (int i = 1; i < 7; i++) {
                        ConstSilo2.transform.GetChild(i).gameObject.SetActive(false);
                    }
                    Silo2.SetActive(true);
                    showHand("handSilo2", true);
                    TutorialText.GetComponent<Text>().text = LanguageManager.lang.tutorial_produce + " " + "20" + " " + LanguageManager.lang.tutorial_ingredients;
                    introstep = 80;
                    timer = 0;
                }
                break;

            case 80:
                // Runs for a single frame to set lang_count to 20 before the state 90 hints start
                // counting it down.
                introstep = 90;
                lang_count = 20;
                break;

            case 90: //Silo 2 produce 30 complete
                DoSilo2();
                DoFab();
                DoRamp();
                // Ramp hint when cash plus waiting boxes reach 20, for example 12 money and 8
                // boxes. Once taken, handtoshow becomes 30 and blocks the other two branches.
                if (money + initPaketeAbfuhr >= 20 && handtoshow < 25) {
                    showHand("handAbfuhr", true);
                    showHand("handFab", false);
                    showHand("handSilo2", false);

                    handtoshow = 30;
                    lang_count = 20;
                    lang_step = 2;
                    TutorialText.GetComponent<Text>().text = LanguageManager.lang.tutorial_sell + " " + lang_count + " " + LanguageManager.lang.brownie + ".";
                } else if (money + initPaketeAbfuhr + roh2 >= 20 && handtoshow < 15) {
                    showHand("handAbfuhr", false);
                    showHand("handFab", true);
                    showHand("handSilo2", false);

                    handtoshow = 20;
                    lang_step = 1;
                    lang_count = 20;
                    TutorialText.GetComponent<Text>().text = LanguageManager.lang.tutorial_produce + " " + lang_count + " " + LanguageManager.lang.brownie + ".";
                } else if (money + initPaketeAbfuhr + roh2 < 20 && handtoshow < 5) {
                    showHand("handAbfuhr", false);
                    showHand("handFab", false);
                    showHand("handSilo2", true);
                    handtoshow = 10;
                    lang_step = 0;
                    TutorialText.GetComponent<Text>().text = LanguageManager.lang.tutorial_produce + " " + lang_count + " " + LanguageManager.lang.tutorial_ingredients + ".";

                }
                // The silo 1 construction site appears once roh1 is used up.
                if (roh1 <= 0) {
                    //silo 1 display construction
                    ConstSilo1.SetActive(true);
                }
                // In this state a tap on the silo 1 site only reports no cash; the actual purchase
                // happens in state 100.
                if (getvalid("ConstructionSideSilo1")) {
                    TutorialCanvas.transform.Find("MessageBox").GetComponent<TextMessage>().noCash();
                }
                // Needs both roh1 used up and 20 cash; the hands are hidden and state 100 takes
                // over.
                if (roh1 <= 0 && money >= 20) {
                    //silo 1 buy
                    showHand("handAbfuhr", false);
                    showHand("handFab", false);
                    showHand("handSilo2", false);
                    introstep = 100;
                    lang_count = 20;

                }
                break;

            case 100: //start build silo 1
                DoSilo2();
                DoFab();
                DoRamp();
                DoTruck();
                showHand("handSilo1", true);
                TutorialText.GetComponent<Text>().text = LanguageManager.lang.tutorial_buy_silo1;

                // Charges 20 without a check. State 90 only moves here with at least 20, and no
                // step in between lowers money.
                if (getvalid("ConstructionSideSilo1")) {
                    ConstSilo1.transform.Find("Rauch").GetComponent<ParticleSystem>().Play();
                    showHand("handSilo1", false);
                    money -= 20;
                    setText();
                    introstep = 110;
                }
                break;

            case 110: //build silo 1
                timer += Time.deltaTime;
                // Same two second wait as the other builds; afterwards silo 1 and the padlock
                // appear.
                if (timer > 2) {
                    for (int i = 1; i < 7; i++) {
                        ConstSilo1.transform.GetChild(i).gameObject.SetActive(false);
                    }
                    Silo1.SetActive(true);
                    padlock.SetActive(true);
                    TutorialText.GetComponent<Text>().text = LanguageManager.lang.intro_dollar_earnmore + "20.";
                    introstep = 111;
                    timer = 0;
                }
                break;

            case 111: //buy lock
                DoSilo1();
                DoSilo2();
                DoFab();
                DoRamp();

                // Keeps one hint hand on the most urgent manual task while cash builds up.
                DoHilfestellung();

                if (money >= 20) {
                    showHand("handButton", true);
                    TutorialText.GetComponent<Text>().text = LanguageManager.lang.tutorial_buy_lock;
                    showHand("handAbfuhr", false);
                    showHand("handFab", false);
                    showHand("handSilo2", false);
                    showHand("handSilo1", false);
                    introstep = 1115;
                } else {
                    // Shows the amount still missing; for example, lang_count 20 and money 12
                    // gives 8.
                    TutorialText.GetComponent<Text>().text = LanguageManager.lang.intro_dollar_earnmore + (lang_count - money) + ".";
                    // Tapping the padlock before reaching 20 only shows the no-cash message.
                    if (getvalid("padlock")) {
                        TutorialCanvas.transform.Find("MessageBox").GetComponent<TextMessage>().noCash();
                    }
                }
                break;

            case 1115:
                // No money check is needed here, because state 111 only moves on with at least 20.
                if (getvalid("padlock")) {
                    GameObject.FindWithTag("tutorial_Object_Rauch_Buttons").GetComponent<ParticleSystem>().Play();
                    showHand("handButton", false);
                    introstep = 112;
                    money -= 20;
                    setText();
                }
                break;

            case 112:
                timer += Time.deltaTime;
                if (timer > 2) {
                    // Removing the padlock reveals the build toggle, whose clicks drive states 113
                    // to 120.
                    padlock.SetActive(false);
                    TutorialCanvas.transform.Find("Toggle_Build").gameObject.SetActive(true);
                    showHand("handButton", true);

                    introstep = 113;
                    timer = 0;
                    TutorialText.GetComponent<Text>().text = LanguageManager.lang.tutorial_build_mode_open;

                }
                break;

            case 113:
                if (build_mode) {
                    introstep = 114;
                    showHand("handButton", false);
                    showHand("handAbfuhr", true);
                    TutorialText.GetComponent<Text>().text = LanguageManager.lang.tutorial_build_mode_automate;
                }
                break;

            case 114:
                // The ramp automation is granted free of charge. Its sign is relabelled SOLD and
                // its price children are hidden.
                if (getvalid("Schild_Update_Abfuhr")) {
                    showHand("handButton", true);
                    showHand("handAbfuhr", false);
                    automated[3] = true;
                    buy.transform.Find("Schild_Update_Abfuhr").GetChild(0).GetComponent<TextMesh>().text = "SOLD";
                    buy.transform.Find("Schild_Update_Abfuhr").GetChild(0).GetChild(0).gameObject.SetActive(false);
                    buy.transform.Find("Schild_Update_Abfuhr").GetChild(1).gameObject.SetActive(false);
                    introstep = 115;
                    TutorialText.GetComponent<Text>().text = LanguageManager.lang.tutorial_build_mode_close;
                }
                // Leaving build mode before buying returns to state 113 and prompts again to open
                // it.
                if (!build_mode) {
                    introstep = 113;
                    showHand("handAbfuhr", false);
                    showHand("handButton", true);
                    TutorialText.GetComponent<Text>().text = LanguageManager.lang.tutorial_build_mode_open;
                }
                break;
            case 115:
                if (!build_mode) {
                    showHand("handButton", false);
                    introstep = 120;
                    TutorialText.GetComponent<Text>().text = LanguageManager.lang.tutorial_build_mode_automate;
                }
                break;
            case 120:
                // In build mode the hand points at the first affordable unbought automation,
                // checked in the order factory, silo 1, silo 2. If none is affordable, it points
                // at the toggle to close build mode.
                if (build_mode) {
                    if (!automated[2] && money >= preisAutoFab) {
                        showHand("handFab", true);
                        showHand("handSilo2", false);
                        showHand("handSilo1", false);
                        showHand("handAbfuhr", false);
                        showHand("handButton", false);
                    } else if (!automated[0] && money >= preisAutoSilo1) {
                        showHand("handFab", false);
                        showHand("handSilo2", false);
                        showHand("handSilo1", true);
                        showHand("handAbfuhr", false);
                        showHand("handButton", false);
                    } else if (!automated[1] && money >= preisAutoSilo2) {
                        showHand("handFab", false);
                        showHand("handSilo2", true);
                        showHand("handSilo1", false);
                        showHand("handAbfuhr", false);
                        showHand("handButton", false);
                    } else {
                        showHand("handButton", true);
                        showHand("handFab", false);
                        showHand("handSilo2", false);
                        showHand("handSilo1", false);
                        showHand("handAbfuhr", false);
                    }
                }
                if (!build_mode) {
                    // Outside build mode the toggle is pointed at whenever any automation is
                    // affordable; otherwise DoHilfestellung picks a production hint.
                    if ((!automated[2] && money >= preisAutoFab) || (!automated[0] && money >= preisAutoSilo1) || (!automated[1] && money >= preisAutoSilo2)) {
                        showHand("handButton", true);
                        showHand("handFab", false);
                        showHand("handSilo2", false);
                        showHand("handSilo1", false);
                        showHand("handAbfuhr", false);
                    } else {
                        showHand("handButton", false);
                        if (!build_mode) {
                            DoHilfestellung();
                        }
                    }
                }

                // Ends once all four flags are set and build mode is closed; the rest of this case
                // still runs during this frame.
                if (automated[0] && automated[1] && automated[2] && automated[3] && !build_mode) {
                    introstep = 130;
                }

                // Tapstate mirrors build_mode through state(): false runs production, true handles
                // sign purchases.
                if (!Tapstate) {
                    // Manual taps are served here only for parts not yet automated.
                    if (!automated[0]) {
                        DoSilo1();
                    }

                    if (!automated[1]) {
                        DoSilo2();
                    }

                    if (!automated[2]) {
                        DoFab();
                    }

                    if (!automated[3]) {
                        DoRamp();
                    }

                    // Ticks every 0.75 seconds. The ramp call runs on each tick and the silo and
                    // factory calls on every second tick, so automated parts produce at 0.75 s and
                    // 1.5 s intervals. Non-automated parts in these calls react only to a tap that
                    // is still pending.
                    if (timer >= 0.75f) {
                        if (everysecond) {
                            DoSilo1();
                            DoSilo2();
                            DoFab();
                        }
                        everysecond = !everysecond;
                        DoRamp();
                        timer = 0;
                    }

                    timer += Time.deltaTime;
                } else {
                    // At most one sign is handled per frame: the else-if chain stops at the first
                    // name that matches and consumes the pending tap.
                    if (getvalid("Schild_Update_Silo1")) {
                        if (!automated[0]) {
                            if (money >= preisAutoSilo1) {
                                automated[0] = true;
                                buy.transform.Find("Schild_Update_Silo1").GetChild(0).GetComponent<TextMesh>().text = "SOLD";
                                buy.transform.Find("Schild_Update_Silo1").GetChild(0).GetChild(0).gameObject.SetActive(false);
                                buy.transform.Find("Schild_Update_Silo1").GetChild(1).gameObject.SetActive(false);
                                money -= preisAutoSilo1;
                                setText();
                            } else {
                                TutorialCanvas.transform.Find("MessageBox").GetComponent<TextMessage>().noCash();
                            }
                        } else {
                            // Tapping an already bought sign only shows a SOLD message.
                            TutorialCanvas.transform.Find("MessageBox").GetComponent<TextMessage>().custom("SOLD!", false);
                        }
                    } else if (getvalid("Schild_Update_Silo2")) {
                        if (!automated[1]) {
                            if (money >= preisAutoSilo2) {
                                automated[1] = true;
                                buy.transform.Find("Schild_Update_Silo2").GetChild(0).GetComponent<TextMesh>().text = "SOLD";
                                buy.transform.Find("Schild_Update_Silo2").GetChild(0).GetChild(0).gameObject.SetActive(false);
                                buy.transform.Find("Schild_Update_Silo2").GetChild(1).gameObject.SetActive(false);
                                money -= preisAutoSilo2;
                                setText();
                            } else {
                                TutorialCanvas.transform.Find("MessageBox").GetComponent<TextMessage>().noCash();
                            }
                        } else {
                            TutorialCanvas.transform.Find("MessageBox").GetComponent<TextMessage>().custom("SOLD!", false);
                        }
                    } else if (getvalid("Schild_Update_Fab")) {
                        if (!automated[2]) {
                            if (money >= preisAutoFab) {
                                automated[2] = true;
                                buy.transform.Find("Schild_Update_Fab").GetChild(0).GetComponent<TextMesh>().text = "SOLD";
                                buy.transform.Find("Schild_Update_Fab").GetChild(0).GetChild(0).gameObject.SetActive(false);
                                buy.transform.Find("Schild_Update_Fab").GetChild(1).gameObject.SetActive(false);
                                money -= preisAutoFab;
                                setText();
                            } else {
                                TutorialCanvas.transform.Find("MessageBox").GetComponent<TextMessage>().noCash();
                            }
                        } else {
                            TutorialCanvas.transform.Find("MessageBox").GetComponent<TextMessage>().custom("SOLD!", false);
                        }
                    } else if (getvalid("Schild_Update_Abfuhr")) {
                        automated[3] = true;
                        buy.transform.Find("Schild_Update_Abfuhr").GetChild(0).GetComponent<TextMesh>().text = "SOLD";
                        buy.transform.Find("Schild_Update_Abfuhr").GetChild(0).GetChild(0).gameObject.SetActive(false);
                        buy.transform.Find("Schild_Update_Abfuhr").GetChild(1).gameObject.SetActive(false);
                    }
                }
                break;
            case 130:
                // Loads the scene at build index 2 once the tutorial is done.
                SceneManager.LoadScene(2);
                break;

            default:
                break;
        }

        // Pulses the cash label after income. The timer climbs at 3 per second to 1 (about a third
        // of a second), falls back to 0, and then the style resets; for example, FontSizeTimer 0.5
        // gives size (int)Lerp(30, 100, 0.5) = 65.
        if (CashTextAnim) {
            int multi = 0;
            switch (cashAnimState) {
                case 0:
                    multi = 1;
                    CashMenu.fontStyle = FontStyle.Bold;
                    if (FontSizeTimer >= 1) {
                        cashAnimState = 1;
                        // Setting the timer to 1 keeps the shrink phase the same length.
                        // Mathf.Lerp also clamps its blend to 0..1, so the size stays between 30
                        // and 100 even when the increment below overshoots.
                        FontSizeTimer = 1f;
                    }
                    break;
                case 1:
                    multi = -1;
                    if (FontSizeTimer <= 0) {
                        cashAnimState = 2;
                        FontSizeTimer = 0f;
                    }
                    break;
                case 2:
                    CashTextAnim = false;
                    CashMenu.fontStyle = FontStyle.Normal;
                    // Returning to state 0 lets the next CashTextAnim run a full pulse; multi
                    // stays 0 in this frame, so the timer does not move.
                    cashAnimState = 0;
                    FontSizeTimer = 0f;
                    break;
            }
            CashMenu.fontSize = (int)Mathf.Lerp(30, 100, FontSizeTimer);
            FontSizeTimer += Time.deltaTime * 3 * multi;
        }

        if (truckrunning) {
            Vector3 vec = new Vector3(0, -0.0012f, -0.282f);
            float[] newx = new float[] { 14, 8.87f, -15.5f, -1.17f };
            switch (position) {
                case 0:
                    vec.x = newx[0];
                    if (Truck.transform.localPosition.x >= newx[1]) {
                        position = 1;
                    }
                    if (geladen) {
                        if (Truck.transform.localPosition.x >= 4.1) {
                            Instantiate(VerdientesGeld, Truck.transform.position, Quaternion.identity).SendMessage("SetWert", new BigNumber(PaketeTruck, 0), SendMessageOptions.DontRequireReceiver);
                            Truck.transform.Find("Text").gameObject.SetActive(false);
                            CashTextAnim = true;
                            geladen = false;
                            money += PaketeTruck;
                            setText();
                        }
                    }
                    break;
                case 1:
                    vec.x = newx[2];
                    Truck.transform.localPosition = vec;
                    position = 2;
                    clearAllBoxes();
                    PaketeTruck = 0;
                    TextTruck.text = "" + PaketeTruck;
                    Truck.transform.Find("Text").gameObject.SetActive(true);
                    foreach (Material mat in Truck.GetComponent<MeshRenderer>().materials) {
                        if (mat.name.Contains("Lack")) {
                            mat.SetColor("_Color", new Color(Random.value, Random.value, Random.value));
                        }
                    }
                    break;
                case 2:
                    vec.x = newx[3];
                    if (Truck.transform.localPosition.x * Truck.transform.localPosition.x - vec.x * vec.x < 0.1f) {
                        truckrunning = false;
                        position = 0;
                    }
                    break;
            }
            Truck.transform.localPosition = Vector3.SmoothDamp(Truck.transform.localPosition, vec, ref velo, 1f, 3f);
        }

        // In state 0 hands stay hidden until timeSinceUsefulTap passes 5 seconds; getvalid resets it
        // on each useful tap. State 1 keeps the last hand shown until the sixth useful tap, then
        // hides it again.
        switch (hintState) {
            case 0:
                if (timeSinceUsefulTap > 5f) {
                    hintState = 1;
                    timeSinceUsefulTap = 0f;
                    correctTap = 0;
                    // hintState is raised before this call because showHand only reveals hands
                    // while hintState is nonzero.
                    showHand(true);
                } else {
                    timeSinceUsefulTap += Time.deltaTime;
                }
                break;
            case 1:
                if (correctTap > 5) {
                    hintState = 0;
                    showHand(false);
                }
                break;
        }
    }

    /// <summary>
    /// Check if a named Button was Pressed
    /// </summary>
    /// <param name="s"></param>
    /// <returns></returns>
    private bool getvalid(string s) {
        // A match consumes the pending tap, so each tap satisfies at most one getvalid call, while
        // a non-matching call leaves valid set for later checks. Credit for an earlier productive
        // tap (usefulTap) is applied here.
        if (valid && recipient.name == s) {
            valid = false;
            if (usefulTap) {
                correctTap++;
                Debug.Log("useful! #" + correctTap);
                timeSinceUsefulTap = 0;
                usefulTap = false;
            }
            return true;
        }
        return false;
    }

    /// <summary>
    /// Hides the first twelve children of the truck; Transform.GetChild throws if the truck has
    /// fewer children.
    /// </summary>
    void clearAllBoxes() {
        for (int i = 0; i < 12; i++) {
            Truck.transform.GetChild(i).gameObject.SetActive(false);
        }
    }

    /// <summary>
    /// Callback that returns one box to the ramp count and refreshes the labels.
    /// </summary>
    public void boxReached() {
        initPaketeAbfuhr++;
        setText();
    }

    /// <summary>
    /// Copies every counter to its label. It is called after each counter change in this class so
    /// the displays never lag behind.
    /// </summary>
    void setText() {
        TextAbfuhr.text = "" + initPaketeAbfuhr;
        TextTruck.text = "" + PaketeTruck;
        // The ingredient labels sit under the factory's Fabrik2 child, which state() deactivates
        // in build mode. Transform.Find still reaches inactive children, so updates continue while
        // it is hidden.
        Fab.transform.Find("Fabrik2").Find("AnzahlRoh1").GetComponent<TextMesh>().text = "" + roh1;
        Fab.transform.Find("Fabrik2").Find("AnzahlRoh2").GetComponent<TextMesh>().text = "" + roh2;
        CashMenu.text = "" + money;
    }

    /// <summary>
    /// side 1 adds to roh1 and side 2 to roh2, the same side numbers DoSilo1 and DoSilo2 give their
    /// staplers. Any other value only refreshes the labels.
    /// </summary>
    public void FabReached(int side) {
        if (side == 2) {
            roh2++;
        } else if (side == 1) {
            roh1++;
        }
        setText();
    }

    /// <summary>
    /// Spawns a loaded stapler with side 1 on path1, either on a matching tap on the object named
    /// Silo or on every call while automated. The position is in world space, although the stapler
    /// is parented to this object.
    /// </summary>
    void DoSilo1() {
        if (getvalid("Silo") || automated[0]) {
            GameObject gameO = Instantiate(Stapler, new Vector3(-4.197f, 0, 4.5f), Quaternion.Euler(0, 180, 0), transform);
            gameO.GetComponent<TutorialStapler>().setGeladen(1);
            gameO.GetComponent<TutorialStapler>().setSide(1);
            gameO.GetComponent<TutorialStapler>().InstancePath(path1);
            // A manual tap counts as productive only while roh1 is below 20.
            if (!automated[0] && roh1 < 20) {
                usefulTap = true;
            }
        }
    }

    /// <summary>
    /// Same as DoSilo1 for the object named Silo0, with side 2 and path2 at the silo 2 position.
    /// </summary>
    void DoSilo2() {
        if (getvalid("Silo0") || automated[1]) {
            GameObject gameO = Instantiate(Stapler, new Vector3(9.17f, 0, 3), Quaternion.Euler(0, 180, 0), transform);
            gameO.GetComponent<TutorialStapler>().setGeladen(1);
            gameO.GetComponent<TutorialStapler>().setSide(2);
            gameO.GetComponent<TutorialStapler>().InstancePath(path2);

            // A manual tap counts as productive only while roh2 is below 20.
            if (!automated[1] && roh2 < 20) {
                usefulTap = true;
            }
            // During the silo 2 hint of state 90 each delivery counts lang_count down, for example
            // from 20 to 19, stopping at 0.
            if (introstep == 90 && lang_step == 0 && lang_count > 0) {
                lang_count--;
                TutorialText.GetComponent<Text>().text = LanguageManager.lang.tutorial_produce + " " + lang_count + " " + LanguageManager.lang.tutorial_ingredients;
            }
        }
    }

    /// <summary>
    /// Turns one roh1 and one roh2 into a Box at a fixed spot. With either stock at 0, the tap is
    /// consumed but nothing is produced.
    /// </summary>
    void DoFab() {
        if (getvalid("Fabrik2") || automated[2]) {
            if (roh1 > 0 && roh2 > 0) {

                if (!automated[2]) {
                    usefulTap = true;
                }

                roh1--;
                roh2--;
                Instantiate(Box, new Vector3(1, 0.21f, -1), Quaternion.identity);
                // Before state 90 the prompt shows the remaining roh2, so a stock of 30 reads 29
                // after this batch. In state 90, lang_count counts down instead and restarts at 20
                // when it reaches 0.
                if (introstep != 90 && introstep < 90) {
                    TutorialText.GetComponent<Text>().text = LanguageManager.lang.tutorial_produce + " " + roh2 + " " + LanguageManager.lang.brownie + ".";
                } else if (introstep == 90) {
                    lang_count--;
                    TutorialText.GetComponent<Text>().text = LanguageManager.lang.tutorial_produce + " " + lang_count + " " + LanguageManager.lang.brownie + ".";
                    if (lang_count == 0) {
                        lang_count = 20;
                    }
                }
                setText();
            }
        }
    }

    void DoTruck() {
        if (PaketeTruck >= 10 && !truckrunning) {
        }
    }

    /// <summary>
    /// Acts only while boxes are waiting. PaketeTruck counts every attempt, but initPaketeAbfuhr
    /// and the prompt drop only when addPack returns true.
    /// </summary>
    void DoRamp() {
        if (initPaketeAbfuhr > 0) {
            if (getvalid("LaderampeAb") || automated[3]) {
                PaketeTruck++;
                if (GameObject.FindWithTag("tutorial_Object_Abfuhr").GetComponent<IntroTruckOrder>().addPack()) {
                    initPaketeAbfuhr--;
                    // Before state 90, except in state 50, the prompt shows the boxes still
                    // waiting; in state 90 it counts lang_count down instead.
                    if (introstep != 50 && introstep != 90 && introstep < 90) {
                        TutorialText.GetComponent<Text>().text = LanguageManager.lang.tutorial_sell + " " + initPaketeAbfuhr + " " + LanguageManager.lang.brownie + ".";
                    }
                    if (introstep == 90) {
                        lang_count--;
                        TutorialText.GetComponent<Text>().text = LanguageManager.lang.tutorial_sell + " " + lang_count + " " + LanguageManager.lang.brownie + ".";
                    }
                }
                setText();

                if (!automated[3]) {
                    usefulTap = true;
                }
            }
        }
    }

    /// <summary>
    /// Picks one hint by priority: the ramp when more than 10 boxes wait, then an empty silo 2,
    /// then an empty silo 1, then the factory when both stocks are present. Automated parts are
    /// skipped, and if nothing applies all four hands are hidden.
    /// </summary>
    private void DoHilfestellung() {

        if (initPaketeAbfuhr > 10 && !automated[3]) {
            showHand("handFab", false);
            showHand("handSilo2", false);
            showHand("handSilo1", false);
            showHand("handAbfuhr", true);
        } else if (roh2 == 0 && !automated[1]) {
            showHand("handAbfuhr", false);
            showHand("handFab", false);
            showHand("handSilo1", false);
            showHand("handSilo2", true);
        } else if (roh1 == 0 && !automated[0]) {
            showHand("handAbfuhr", false);
            showHand("handFab", false);
            showHand("handSilo2", false);
            showHand("handSilo1", true);
        } else if (roh1 > 0 && roh2 > 0 && !automated[2]) {
            showHand("handAbfuhr", false);
            showHand("handSilo2", false);
            showHand("handSilo1", false);
            showHand("handFab", true);
        } else {
            showHand("handAbfuhr", false);
            showHand("handFab", false);
            showHand("handSilo2", false);
            showHand("handSilo1", false);
        }
    }

    /// <summary>
    /// Called with build_mode. While true, the buy signs show and Fabrik2, the first child of each
    /// silo and the truck's parent are hidden. The production hands are hidden in both cases, and
    /// handButton is left to the states.
    /// </summary>
    public void state(bool s) {
        Tapstate = s;
        buy.SetActive(s);
        Fab.transform.Find("Fabrik2").gameObject.SetActive(!s);
        Silo1.transform.GetChild(0).gameObject.SetActive(!s);
        Silo2.transform.GetChild(0).gameObject.SetActive(!s);
        Truck.transform.parent.gameObject.SetActive(!s);
        showHand("handAbfuhr", false);
        showHand("handTruck", false);
        showHand("handSilo1", false);
        showHand("handSilo2", false);
        showHand("handFab", false);
    }

    /// <summary>
    /// Applies b to the hand named by LastHand; the hint switch uses it to reveal or hide the
    /// current hint.
    /// </summary>
    private void showHand(bool b) {
        showHand(LastHand, b);
    }

    private void showHand(string s, bool b) {
        // Only showing records the name, so hiding other hands does not change which hint the
        // delay brings back.
        if (b) {
            LastHand = s;
        }
        // Hands only become visible while hintState is not 0. LastHand is still recorded so
        // that showHand(true) can bring back the latest hint. Hiding always applies.
        if (b && hintState != 0) {
            Hand.transform.Find(s).gameObject.SetActive(true);
        } else if (!b) {
            Hand.transform.Find(s).gameObject.SetActive(false);

        }
    }

    /// <summary>
    /// Mirrors build_mode; only state() sets it.
    /// </summary>
    private bool Tapstate = false;

    /// <summary>
    /// Public income hook. It spawns the floating money prefab at an offset from the ramp object
    /// with the amount as a BigNumber, adds the amount to money and starts the cash pulse.
    /// </summary>
    public void addmoney(int i) {
        Instantiate(VerdientesGeld, new Vector3(4.1f, 0, -0.282f) + GameObject.FindWithTag("tutorial_Object_Abfuhr").transform.position, Quaternion.identity).SendMessage("SetWert", new BigNumber(i, 0), SendMessageOptions.DontRequireReceiver);
        money += i;
        setText();
        CashTextAnim = true;
    }

    public void ButtonToggleBuildPressed() { }

    /// <summary>
    /// Registered as the toggle's click listener in Start. It flips build_mode, applies it through
    /// state(), and colours the button white while open and black while closed. GameObject.Find
    /// reaches the toggle only while it is active, which state 112 ensures.
    /// </summary>
    public void toggleBuildMode() {
        build_mode = !build_mode;
        state(build_mode);
        if (build_mode) {
            GameObject.Find("Toggle_Build").GetComponent<Button>().image.color = Color.white;
        } else {
            GameObject.Find("Toggle_Build").GetComponent<Button>().image.color = Color.black;
        }
        Debug.Log("Button Toggle" + build_mode);
    }
}
