/*
 * Runs a one-time tutorial as a state machine driven from Update. Start either resets the scene's
 * levels, stocks and wealth and begins at step 0, or, when GameControl.control.init is already
 * set, jumps straight to the wrap-up step 9999. Each frame runs the case for Step_Tutorial: it
 * points a hand at a level arrow, waits for the player to open the matching menu and buy a level,
 * and then unlocks that building by enabling its scripts and removing its introDummy. Other
 * scripts feed the machine through OKpressed and touched, and the wait helpers hold it on one step
 * while a timer runs.
 */
using UnityEngine;
using UnityEngine.UI;

public class introTake4 : MonoBehaviour {

	GameObject DynHelp;

	GameObject Levelverwalter;
	GameObject LevelPfeil_GSS;
	GameObject LevelPfeil_Ab;
	GameObject LevelPfeil_An;
	GameObject LevelPfeil_Fab;
	GameObject zutatenLevelPfeil;

	GameObject An1;
	GameObject Ab;
	GameObject GSS1;
	GameObject Produktion;
	GameObject ZutatenSilo;
	GameObject hand_ShelfMenu;
	GameObject hand_CloseMenu;
	GameObject hand;
	GameObject hand_LevelMenu;
	GameObject handSwipe;

	/// <summary>
	/// Hidden during the tutorial and shown again in step 9999.
	/// </summary>
	GameObject trees; // to hide
	GameObject roller; // to hide

	GameObject LevelTagFab;
	GameObject LevelTagAn;
	GameObject LevelTagAb;
	GameObject LevelTagGSS;
	GameObject handFast;

	/// <summary>
	/// Current state of the Update switch; each case either moves it on directly or hands it to
	/// wait.
	/// </summary>
	int Step_Tutorial;
	/// <summary>
	/// Selects which building the shared steps 20–80 handle: 1 forklift route, 2 ingredient silo, 3
	/// production, 4 shipping.
	/// </summary>
	int LevelRounds;

	bool OK;
	/// <summary>
	/// Arrow name the player must touch in step 20; compared against NameOfTouched, which touched
	/// sets.
	/// </summary>
	string LevelNames = "";
	string NameOfTouched = "";

	/// <summary>
	/// Timer state used by wait: nextStepAfterWait is entered after TimeToWait seconds, unless
	/// Step_Tutorial leaves ProcessingStep first.
	/// </summary>
	int nextStepAfterWait;
	int ProcessingStep;
	float TimeToWait;
	float timer;
	bool waiting;

	/// <summary>
	/// Starting at -1 lets analytics step 0 pass the greater-than check in sendAnalyticsEvent.
	/// </summary>
	int TutorialPassedToStep = -1;

	// Use this for initialization
	void Start () {
		Levelverwalter = transform.parent.Find("LevelVerwalter").gameObject;
		zutatenLevelPfeil = transform.parent.Find("ZutatenSilo").Find("Silo0").Find("ZS_LevelPfeil").gameObject;

		An1 = transform.parent.Find("Anlieferung1").gameObject;
		Ab = transform.parent.Find("Abfuhr").gameObject;
		GSS1 = transform.parent.Find("GabelstaplerStrecke1").gameObject;
		Produktion = transform.parent.Find("Produktion").gameObject;
		ZutatenSilo = transform.parent.Find("ZutatenSilo").gameObject;
		hand = transform.Find ("hand").gameObject;
		hand_LevelMenu = transform.Find("Canvas").Find("Hand_LevelMenu").gameObject;
		handSwipe = transform.Find("handSwipe").gameObject;
		hand_CloseMenu = transform.Find("Canvas").Find("Hand_CloseMenu").gameObject;
		hand_ShelfMenu = transform.Find("Canvas").Find("Hand_ShelfMenu").gameObject;
		DynHelp = GameObject.FindGameObjectWithTag("DynHilfe");
		LevelPfeil_An = transform.parent.Find("LevelVerwalter").Find("Anlieferung_LevelPfeil").gameObject;
		LevelPfeil_Ab = transform.parent.Find("LevelVerwalter").Find("Abfuhr_LevelPfeil").gameObject;
		LevelPfeil_GSS = transform.parent.Find("LevelVerwalter").Find("GSS1_LevelPfeil").gameObject;
		LevelPfeil_Fab = transform.parent.Find("LevelVerwalter").Find("Fab_LevelPfeil").gameObject;


		roller = transform.parent.parent.Find ("Bonus").gameObject;
		trees = transform.parent.parent.Find("environment").Find("trees").gameObject;

		// init true means the intro is already done, so the tutorial steps are skipped and only
		// the restore logic in 9999 runs; otherwise progress and stock are zeroed so every
		// building starts at level 0.
		if (GameControl.control.init == true) {
			Step_Tutorial = 9999;
		} else {
			GameControl.control.eraseGesamtVermoegen ();
			MenuManager.openAwayMenu = false;
			GameControl.control.getCurrentSceneVars ().levelAn1 = 0;
			GameControl.control.getCurrentSceneVars ().levelAb = 0;
			GameControl.control.getCurrentSceneVars ().levelProd = 0;
			GameControl.control.getCurrentSceneVars ().levelGSS1 = 0;
			GameControl.control.getCurrentSceneVars ().VorratSilo1.setZero ();
			GameControl.control.getCurrentSceneVars ().VorratFabrik1.setZero ();
			GameControl.control.getCurrentSceneVars ().VorratFabrik2.setZero ();
			GameControl.control.getCurrentSceneVars ().VorratRampe.setZero ();
			Step_Tutorial = 0;
		}
	}
	
	// Update is called once per frame
	void Update () {

		switch (Step_Tutorial) {

		case (0):
			LevelPfeil_An.SetActive (false);
			LevelPfeil_Ab.SetActive (false);
			LevelPfeil_GSS.SetActive (false);
			LevelPfeil_Fab.SetActive (false);
			zutatenLevelPfeil.SetActive(false);
			roller.SetActive (false);
			trees.SetActive (false);
			hand.SetActive (false);

			// Swaps the camera's touch handler for the intro variant; step 9999 swaps it back.
			Camera.main.GetComponent<TouchEvent> ().enabled = false;
			Camera.main.GetComponent<TouchEventIntro> ().enabled = true;
			hand_LevelMenu.SetActive (false);
			Camera.main.orthographicSize = 10.7f;
			Camera.main.transform.position = new Vector3 (-38.7f, 35.7f, -39.2f);
			transform.Find("Canvas").gameObject.SetActive(true);
			transform.Find("Canvas").Find("welcomeIntro").gameObject.SetActive(true);
			transform.Find("Canvas").Find("welcomeIntro").Find("Text").GetComponent<Text>().text = LanguageManager.lang.intro_start;
			setMenuInteractible(false);

			DynHelp.SetActive (false);


			setBaerText("", false);

			transform.parent.parent.Find("Menu").Find("Canvas").Find("BottomMenu").Find("Text").GetComponent<Text>().text = LanguageManager.lang.intro_text;

			// Step 10 polls OK, so the machine stays there until OKpressed is called from the
			// welcome panel.
			Step_Tutorial = 10;
			UnityEngine.Analytics.AnalyticsEvent.TutorialStart("t2");
			break;

		case (10):
			if (OK == true) {
				transform.Find("Canvas").Find("welcomeIntro").gameObject.SetActive(false);
				GameControl.control.incVermoegen (new BigNumber (0.1, 0));
				LevelNames = "Anlieferung_LevelPfeil";
				zutatenLevelPfeil.SetActive(true);
				setHandPosition (ZutatenSilo.transform.position);
				sendAnalyticsEvent (0);
				// Round 1 in step 80 moves straight on to the ingredient silo section in steps
				// 90–120.
				LevelRounds = 1;
				Step_Tutorial = 80;
			}
			break;

		case (19):
			hand.SetActive (true);
			Step_Tutorial = 20;
			break;

		case (20):

			// Only reacts once the touched arrow matches LevelNames and the level menu is actually
			// open; the hand then hides and the close-menu hint follows after 3 seconds through
			// step 30.
			if (NameOfTouched == LevelNames) {
				if (Menu<LevelMenu>.Instance == null || Menu<LevelMenu>.Instance.isActiveAndEnabled == false) {
					Step_Tutorial = 20;
				} else {
					hand.SetActive (false);
					wait (3f, 30, 40);
				}
			}
			break;

		case (30):
			hand_LevelMenu.SetActive (true);
			Step_Tutorial = 40;
			break;

		case (40):
			// Each round is finished once its own building's level rises above 0, for example
			// round 3 with levelProd at 1.
			if ((GameControl.control.getCurrentSceneVars ().levelAn1 > 0 && LevelRounds == 0)
				|| (GameControl.control.getCurrentSceneVars ().levelGSS1 > 0 && LevelRounds == 1)
				|| (GameControl.control.getCurrentSceneVars ().levelProd > 0 && LevelRounds == 3)
				|| (GameControl.control.getCurrentSceneVars ().levelAb > 0 && LevelRounds == 4)) {
				if (LevelRounds == 0) {
					An1.GetComponent<introDummy> ().enableScripts ();
					Destroy (An1.GetComponent<introDummy> ());
					setBaerText (LanguageManager.lang.intro_dough, true);
					GameControl.control.getCurrentSceneVars ().VorratSilo1 += new BigNumber(10, 0);
					sendAnalyticsEvent (2);
				} 
					
				if (LevelRounds == 1) {
					GSS1.GetComponent<introDummy> ().enableScripts ();
					Destroy (GSS1.GetComponent<introDummy> ());
					sendAnalyticsEvent (5);

				} 

				if (LevelRounds == 3) {
					Produktion.GetComponent<introDummy> ().enableScripts ();
					Destroy (Produktion.GetComponent<introDummy> ());
					sendAnalyticsEvent (11);
				} 

				if (LevelRounds == 4) {
					Ab.GetComponent<introDummy> ().enableScripts ();
					Destroy (Ab.GetComponent<introDummy> ());
					setBaerText ("", false);
					sendAnalyticsEvent (14);
				}
				hand_LevelMenu.SetActive (false);
				Step_Tutorial = 50;
			} if (Menu<LevelMenu>.Instance.isActiveAndEnabled == false) {
				hand.SetActive (true);
				hand_LevelMenu.SetActive (false);
				Step_Tutorial = 20;
			} 
			// These calls repeat every frame while in step 40, but sendAnalyticsEvent reports each
			// number only once.
			if (LevelRounds == 0) {
				sendAnalyticsEvent (1);
			} else if (LevelRounds == 1) {
				setBaerText (LanguageManager.lang.intro_silo_dough, true);
				sendAnalyticsEvent (4);
			} else if (LevelRounds == 3) {
				sendAnalyticsEvent (10);
			} else if (LevelRounds == 4){
				sendAnalyticsEvent (13);
			}
			break;

		case (50):
			// Holds step 70 for 3 seconds; if the menu is closed earlier, step 70 moves to 80 and
			// the pending switch to 60 is cancelled.
			wait (3f, 60, 70);
			break;

		case (60):
			hand_CloseMenu.SetActive (true);
			Step_Tutorial = 70;
			break;

		case (70):
			if (Menu<LevelMenu>.Instance.isActiveAndEnabled == false) {
				hand_CloseMenu.SetActive (false);
				Step_Tutorial = 80;
			}
			break;

		// Sets up the next round: it chooses the arrow to touch, places the hand and waits 3
		// seconds in step 20 before step 19 shows the hand. Round 4 pays the reward and ends the
		// tutorial after 6 idle seconds in step 77777.
		case (80):
			if (LevelRounds == 0) {
				LevelRounds = 1;
				wait (3f, 19, 20);
				LevelNames = "GSS1_LevelPfeil";
				LevelPfeil_GSS.SetActive (true);
				setHandPosition (LevelPfeil_GSS.transform.position);
				setBaerText ("", false);
				sendAnalyticsEvent (3);
			} else if (LevelRounds == 1) {
				LevelRounds = 2;
				Step_Tutorial = 90;
				LevelNames = "Fab_LevelPfeil";
				setHandPosition (zutatenLevelPfeil.transform.position);
				setBaerText ("", false);
				sendAnalyticsEvent (6);
			} else if (LevelRounds == 2) {
				LevelRounds = 3;
				Step_Tutorial = 20;
				LevelNames = "Fab_LevelPfeil";
				wait (3f, 19, 20);
				setHandPosition (LevelPfeil_Fab.transform.position);
				LevelPfeil_Fab.SetActive (true);
			} else if (LevelRounds == 3) {
				LevelRounds = 4;
				Step_Tutorial = 20;
				LevelNames = "Abfuhr_LevelPfeil";
				wait (3f, 19, 20);
				setHandPosition (LevelPfeil_Ab.transform.position);
				LevelPfeil_Ab.SetActive (true);
				setBaerText (LanguageManager.lang.intro_shipping, true);
				sendAnalyticsEvent (12);
			} else if (LevelRounds == 4) {
				GameControl.control.incVermoegen (new BigNumber(50,0));
				setBaerText (LanguageManager.lang.intro_finish, true);
				sendAnalyticsEvent (15);
				UnityEngine.Analytics.AnalyticsEvent.TutorialComplete("t2");
				wait (6f, 9999);
			}
			break;

		case (90):
			zutatenLevelPfeil.SetActive(true);
			// Resets the shelf level and makes the first shelf level cost only 0.05, so the player
			// can afford it with the starting wealth; step 100 raises the cost to 20 once it has
			// been bought.
			GameControl.control.getCurrentSceneVars ().shelfLevelInfo [0] = 0;
			Step_Tutorial = 100;
			GameControl.control.shelfmath.ShelfCostFirstLevel = new BigNumber (0.05, 0);
			// Step 95 already checks for the tap; the hand appears through step 91 only if 3
			// seconds pass without it.
			wait (3f, 91, 95);
			break;

		case (91):
			hand.SetActive (true);
			Step_Tutorial = 95;
			break;

		case (95):
			if (NameOfTouched == "ZS_LevelPfeil" && Menu<ShelfMenu>.Instance != null && Menu<ShelfMenu>.Instance.isActiveAndEnabled == true) {
				hand.SetActive (false);
				NameOfTouched = "";
				setBaerText (LanguageManager.lang.intro_factory_ingredients, true);
				sendAnalyticsEvent (7);
				wait (3f, 99, 100);
			}
			break;

		case (99):
			hand_ShelfMenu.SetActive (true);
			Step_Tutorial = 100;
			break;

		case (100):
			// A shelf level above 0 means the player bought it in the open shelf menu; closing the
			// menu first returns to step 91, which shows the hand again.
			if (GameControl.control.getCurrentSceneVars ().shelfLevelInfo [0] > 0) {
				GameControl.control.shelfmath.ShelfCostFirstLevel = new BigNumber (20, 0);
				setBaerText (LanguageManager.lang.intro_factory, true);
				ZutatenSilo.GetComponent<introDummy> ().enableScripts ();
				Destroy (ZutatenSilo.GetComponent<introDummy> ());
				hand_ShelfMenu.SetActive (false);
				sendAnalyticsEvent (8);
				wait (3f, 110, 120);
			} if (Menu<ShelfMenu>.Instance == null || Menu<ShelfMenu>.Instance.isActiveAndEnabled == false) {
				hand_ShelfMenu.SetActive (false);
				Step_Tutorial = 91;
			}
			break;

		case (110):
			hand_CloseMenu.SetActive (true);
			Step_Tutorial = 120;
			break;

		case (120):
			if (Menu<ShelfMenu>.Instance == null || Menu<ShelfMenu>.Instance.isActiveAndEnabled == false) {
				hand_CloseMenu.SetActive (false);
				sendAnalyticsEvent (9);
				Step_Tutorial = 80;
			}
			break;

		// Restores normal play: help, away menu, touch handler, menu buttons and scenery. It also
		// sets init so a later Start skips the tutorial.
		case (9999):

			DynHelp.SetActive (true);
			MenuManager.openAwayMenu = true;
			Camera.main.GetComponent<TouchEvent> ().enabled = true;
			Camera.main.GetComponent<TouchEventIntro> ().enabled = false;
			GameControl.control.init = true;
			setMenuInteractible(true);
			roller.SetActive (true);
			trees.SetActive (true);
			setBaerText ("", false);
			hand.SetActive (false);
			setHandPosition(zutatenLevelPfeil.transform.position);
			Step_Tutorial = 10000;
			break;
		
		case (10000):
			// While shelf 0 is still at level 1, the hand is shown only when total wealth exceeds
			// the next shelf cost; any other level ends the hint and the object.
			if (GameControl.control.SceneVars[0].shelfLevelInfo[0] == 1) {
				if (GameControl.control.getGesamtVermoegen () > GameControl.control.shelfmath.calcCostShelf (0)) {
					setBaerText (LanguageManager.lang.intro_ingredient_new, true);
					hand.SetActive (true);
				} else {
					setBaerText ("", false);
					hand.SetActive (false);
				}
			} else {
				Step_Tutorial = 10010;
			}
			break;

		case (10010):
			Destroy(this.gameObject);
			break;

		case(77777):
			
			break;
		}

		// Runs after the switch, so a case that calls wait in this frame is not timed until the
		// next one. When the state leaves ProcessingStep by any other route, the timer stops
		// without overwriting the new step.
		if (waiting) {
			timer += Time.deltaTime;
			if (timer >= TimeToWait) {
				Step_Tutorial = nextStepAfterWait;
				waiting = false;
			}
			if (Step_Tutorial != ProcessingStep) {
				waiting = false;
			}
		}
	}


	public void OKpressed() {
		OK = true;
	}
		
	public void touched(string rec) {
		NameOfTouched = rec;
	}

	/// <summary>
	/// Passes the tap to the parent object's ChildTapped handler; DontRequireReceiver keeps a
	/// parent without one from raising an error.
	/// </summary>
	public void touchedGO(GameObject GO) {
		GO.transform.parent.SendMessage ("ChildTapped", SendMessageOptions.DontRequireReceiver);
	}

	void setMenuInteractible(bool b) {
		// Toggles two parts of the bottom menu against each other: its second child is shown when
		// b is true, and its Text label when b is false.
		transform.parent.parent.Find ("Menu").Find ("Canvas").Find ("BottomMenu").GetChild(1).gameObject.SetActive (b);
		transform.parent.parent.Find ("Menu").Find ("Canvas").Find ("BottomMenu").Find("Text").gameObject.SetActive (!b);
	}

	/// <summary>
	/// Uses the empty case 77777 as the holding step, so nothing runs until the time has elapsed.
	/// </summary>
	void wait(float warteZeit, int nextStep) {
		wait (warteZeit, nextStep, 77777);
	}

	void wait(float warteZeit, int nextStep, int ProcessStepWhileWait) {
		TimeToWait = warteZeit;
		nextStepAfterWait = nextStep;
		// The holding step starts executing at once, which lets a case such as 95 or 70 keep
		// reacting to input while the timer runs.
		Step_Tutorial = ProcessStepWhileWait;
		ProcessingStep = ProcessStepWhileWait;
		timer = 0f;
		waiting = true;
	}

	void setHandPosition(Vector3 pos) {
		// Offsets the hand so its tip points at the target: a target at (10, 0, 5) puts the hand
		// at (8, 0.92, 3.4), and the roll is set to -42 degrees while x and y are kept.
		pos.x -= 2;
		pos.y += 0.92f;
		pos.z -= 1.6f;
		hand.transform.position = pos;
		hand.transform.rotation = Quaternion.Euler (hand.transform.rotation.eulerAngles.x, hand.transform.rotation.eulerAngles.y, -42f);
	}

	void setBaerText(string text, bool visible) {
	}


	void sendAnalyticsEvent(int i) {
		// Reports only numbers above the highest one sent so far, so per-frame repeats and steps
		// revisited after backing out (for example 10 after 11) are not sent again.
		if (i > TutorialPassedToStep) {
			UnityEngine.Analytics.AnalyticsEvent.TutorialStep (i, "t2");
			Debug.Log ("Tutorial Step" + i);
			TutorialPassedToStep = i;
		}
	}
}
