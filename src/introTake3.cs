/*
 * Runs a first-play tutorial as a state machine that Update advances each frame by switching on
 * Step_Tutorial. Start either jumps to the wrap-up step when GameControl.control.init is set, or
 * resets money, building levels and stocks. Each round points a hand at one building's level arrow
 * and waits for the player to touch it with the level menu open. It then waits for the building's
 * level to rise above 0, unlocks the building by enabling its introDummy scripts and waits for the
 * menu to close. Touch input arrives through touched, OKpressed and touchedGO, and wait schedules
 * delayed step changes that any other step change cancels.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using UnityEngine.Analytics;

public class introTake3 : MonoBehaviour
{
    private GameObject DynHelp;
    private GameObject Levelverwalter;
    private GameObject LevelPfeil_GSS;
    private GameObject LevelPfeil_Ab;
    private GameObject LevelPfeil_An;
    private GameObject LevelPfeil_Fab;
    private GameObject zutatenLevelPfeil;
    private GameObject An1;
    private GameObject Ab;
    private GameObject GSS1;
    private GameObject Produktion;
    private GameObject ZutatenSilo;

    private GameObject hand_ShelfMenu;
    private GameObject hand_CloseMenu;
    private GameObject hand;
    private GameObject hand_LevelMenu;
    private GameObject handSwipe;

    private GameObject trees;
    private GameObject roller;

    private GameObject LevelTagFab;
    private GameObject LevelTagAn;
    private GameObject LevelTagAb;
    private GameObject LevelTagGSS;

    private GameObject handFast;


    /// <summary>
    /// Current step code: 0 sets up, 10 to 120 are the guided rounds, 9999 restores normal play,
    /// 10000 shows a leftover hint, 10010 removes this object and 77777 only idles during a timed
    /// wait.
    /// </summary>
    private int Step_Tutorial;
    /// <summary>
    /// Which building round is running: 0 delivery, 1 forklift route, 2 ingredient shelf, 3
    /// production, 4 shipping; case 80 advances it after each round.
    /// </summary>
    private int LevelRounds;
    private bool OK;

    /// <summary>
    /// Timed-wait state written only by wait and read at the end of Update.
    /// </summary>
    private int nextStepAfterWait;
    private int ProcessingStep;
    private float TimeToWait;
    private float timer;
    private bool waiting;

    /// <summary>
    /// Name of the arrow the current round expects; compared with NameOfTouched in case 20.
    /// </summary>
    private string LevelNames = string.Empty;
    private string NameOfTouched = string.Empty;

    /// <summary>
    /// Highest analytics step already reported; starting at -1 lets step 0 through.
    /// </summary>
    private int TutorialPassedToStep = -1;
    // Use this for initialization
    void Start()
    {
        Levelverwalter = transform.parent.Find("LevelVerwalter").gameObject;
        zutatenLevelPfeil = transform.parent.Find("ZutatenSilo").Find("Silo0").Find("ZS_LevelPfeil").gameObject;
        An1 = transform.parent.Find("Anlieferung1").gameObject;
        Ab = transform.parent.Find("Abfuhr").gameObject;
        GSS1 = transform.parent.Find("GabelstaplerStrecke1").gameObject;
        Produktion = transform.parent.Find("Produktion").gameObject;
        ZutatenSilo = transform.parent.Find("ZutatenSilo").gameObject;

        hand = transform.Find("hand").gameObject;
        hand_LevelMenu = transform.Find("Canvas").Find("Hand_LevelMenu").gameObject;
        handSwipe = transform.Find("handSwipe").gameObject;
        hand_CloseMenu = transform.Find("Canvas").Find("Hand_CloseMenu").gameObject;
        hand_ShelfMenu = transform.Find("Canvas").Find("Hand_ShelfMenu").gameObject;

        DynHelp = GameObject.FindGameObjectWithTag("DynHilfe");
        
        LevelPfeil_An = transform.parent.Find("LevelVerwalter").Find("Anlieferung_LevelPfeil").gameObject;
        LevelPfeil_Ab = transform.parent.Find("LevelVerwalter").Find("Abfuhr_LevelPfeil").gameObject;
        LevelPfeil_GSS = transform.parent.Find("LevelVerwalter").Find("GSS1_LevelPfeil").gameObject;
        LevelPfeil_Fab = transform.parent.Find("LevelVerwalter").Find("Fab_LevelPfeil").gameObject;
        roller = transform.parent.parent.Find("Bonus").gameObject;
        trees = transform.parent.parent.Find("environment").Find("trees").gameObject;

        // A set init flag means the tutorial already completed once, so step 9999 only restores
        // the normal game state.
        if (GameControl.control.init)
        {
            Step_Tutorial = 9999;  // tutorial not needed
        }
        else
        {
            Step_Tutorial = 0;  // first tutorial forwards

            // A fresh tutorial starts from zero money, all four building levels at 0 and empty
            // stocks, so each level-up check in case 40 starts false.
            GameControl.control.eraseGesamtVermoegen();
            MenuManager.openAwayMenu = false;

            GameControl.control.getCurrentSceneVars().levelAn1 = 0;
            GameControl.control.getCurrentSceneVars().levelAb = 0;
            GameControl.control.getCurrentSceneVars().levelProd = 0;
            GameControl.control.getCurrentSceneVars().levelGSS1 = 0;

            GameControl.control.getCurrentSceneVars().VorratSilo1.setZero();
            GameControl.control.getCurrentSceneVars().VorratFabrik1.setZero();
            GameControl.control.getCurrentSceneVars().VorratFabrik2.setZero();
            GameControl.control.getCurrentSceneVars().VorratRampe.setZero();

        }
    }

    // Update is called once per frame
    void Update()
    {
        switch(Step_Tutorial) { 
		case 0:
			LevelPfeil_An.SetActive(false);
			LevelPfeil_Ab.SetActive(false);
			LevelPfeil_GSS.SetActive(false);
			LevelPfeil_Fab.SetActive(false);
			zutatenLevelPfeil.SetActive (false);
			roller.SetActive(false);
			trees.SetActive(false);
			hand.SetActive(false);

			// Hands touch handling to the intro handler until step 9999 swaps it back.
			Camera.main.GetComponent<TouchEvent>().enabled = false;
			Camera.main.GetComponent<TouchEventIntro>().enabled = true;

			hand_LevelMenu.SetActive(false);
			Camera.main.orthographicSize = 16f;
			Camera.main.transform.position = new Vector3(-41.6f, 35.7f, -36.1f);

			transform.Find("Canvas").gameObject.SetActive(true);
			transform.Find("Canvas").Find("welcomeIntro").gameObject.SetActive(true);

				transform.Find("Canvas").Find("welcomeIntro").Find("Text").GetComponent<Text>().text = LanguageManager.lang.intro_start;

				setMenuInteractible(false);
			DynHelp.SetActive(false);

			setBaerText(string.Empty, false);

				transform.parent.parent.Find("Menu").Find("Canvas").Find("BottomMenu").Find("Text").GetComponent<Text>().text = LanguageManager.lang.intro_text;

				// OK stays true once set, so case 10 passes on the first frame after the button is
				// pressed.
				Step_Tutorial = 10; // idle until OK button pressed
			AnalyticsEvent.TutorialStart("t2");
				break;

			case 10:    // OK button pressed
			if (OK)
			{
				transform.Find("Canvas").Find("welcomeIntro").gameObject.SetActive(false);
                    LevelPfeil_An.SetActive(true);
					// Grants 0.1 so the player can afford the first upgrade.
					GameControl.control.incVermoegen(new BigNumber(0.1, 0));
					setHandPosition(LevelPfeil_An.transform.position);
					LevelNames = "Anlieferung_LevelPfeil";
					// Holds at step 20 for 3 s, so a touch is already accepted; if nothing changes
					// the step, step 19 then shows the hand and returns to 20.
					wait(3f, 19, 20);
					sendAnalyticsEvent(0);
                }
			break;

			case 19:
				hand.SetActive(true);
				Step_Tutorial = 20;
				break;
			case 20:
				// NameOfTouched is not cleared here; a stale match from an earlier round fails
				// because LevelNames changes every round.
				if (NameOfTouched == LevelNames)
				{
					if (Menu<LevelMenu>.Instance != null && Menu<LevelMenu>.Instance.isActiveAndEnabled)
					{

						hand.SetActive(false);
						// Holding at 40 means the level check already runs during the 3 s before
						// the menu hint appears at step 30.
						wait(3f, 30, 40);
					}
					else
					{
						//this should be not happen
						Step_Tutorial = 20;
					}
				}
				break;

			case 30:
				hand_LevelMenu.SetActive(true);

				Step_Tutorial = 40; // wait until level bigger then 0
				break;
			case 40:
				// Only the building that belongs to the current round counts; round 2 is the shelf
				// and is handled by cases 90 to 120 instead.
				if((GameControl.control.getCurrentSceneVars().levelAn1 > 0 && LevelRounds == 0)
					|| (GameControl.control.getCurrentSceneVars().levelGSS1 > 0 && LevelRounds == 1)
					|| (GameControl.control.getCurrentSceneVars().levelProd > 0 && LevelRounds == 3)
					|| (GameControl.control.getCurrentSceneVars().levelAb > 0 && LevelRounds == 4)
				  )
				{
					//Anlieferung
					if (LevelRounds == 0)
					{
						// Enables the building's real scripts before removing the dummy that kept
						// them off.
						An1.GetComponent<introDummy>().enableScripts();
						Destroy(An1.GetComponent<introDummy>());
						setBaerText(LanguageManager.lang.intro_dough, true);
						// Adds 10 to the first silo's stock.
						GameControl.control.getCurrentSceneVars().VorratSilo1 += new BigNumber(10, 0);
						sendAnalyticsEvent(2);
					}
						
					//GSS1
					if (LevelRounds == 1)
					{
						GSS1.GetComponent<introDummy>().enableScripts();
						Destroy(GSS1.GetComponent<introDummy>());
						sendAnalyticsEvent(5);
					}

					//Produktion
					if (LevelRounds == 3)
					{
						Produktion.GetComponent<introDummy>().enableScripts();
						Destroy(Produktion.GetComponent<introDummy>());
						sendAnalyticsEvent(11);
					}

					//Abfuhr
					if (LevelRounds == 4)
					{
						Ab.GetComponent<introDummy>().enableScripts();
						Destroy(Ab.GetComponent<introDummy>());
						setBaerText(string.Empty, false);
						sendAnalyticsEvent(14);
					}
						

					hand_LevelMenu.SetActive(false);


					// Leaving step 40 makes the end-of-Update check cancel the pending wait,
					// because ProcessingStep is still 40.
					Step_Tutorial = 50;
				}
				// Closing the level menu without upgrading returns to step 20 with the hand shown,
				// so the arrow has to be touched again.
				if(Menu<LevelMenu>.Instance.isActiveAndEnabled == false)
				{
					hand.SetActive(true);
					hand_LevelMenu.SetActive(false);
					Step_Tutorial = 20;
				}

				// These run every frame while at step 40; sendAnalyticsEvent drops any step number
				// not above the last sent, so each is reported once.
				if (LevelRounds == 0)
					sendAnalyticsEvent(1);
				else if (LevelRounds == 1)
				{
					setBaerText(LanguageManager.lang.intro_silo_dough, true);
					sendAnalyticsEvent(4);
				}
				else if (LevelRounds == 3)
					sendAnalyticsEvent(10);
				else if (LevelRounds == 4)
					sendAnalyticsEvent(13);


				break;
			case 50:
				// Holds at 70, so closing the menu early skips the close-button hint at step 60.
				wait(3f, 60, 70);
				break;
			case 60:
				hand_CloseMenu.SetActive(true);

				Step_Tutorial = 70; // wait until OK closed
				break;
			case 70:
				if (Menu<LevelMenu>.Instance.isActiveAndEnabled == false)
				{
					hand_CloseMenu.SetActive(false);
					Step_Tutorial = 80;
				}
				break;
			case 80:
				if (LevelRounds == 0)
				{
					LevelRounds = 1;
						// wait sets the step to 20, so only the hand position and target are set
						// up on the following lines.
						wait(3f, 19, 20);
						LevelNames = "GSS1_LevelPfeil";
			                LevelPfeil_GSS.SetActive(true);
						setHandPosition(LevelPfeil_GSS.transform.position);
					setBaerText(string.Empty, false);
					
					sendAnalyticsEvent(3);

				}
				else if (LevelRounds == 1)
				{
					LevelRounds = 2;
					// The shelf round goes through steps 90 to 120 and comes back here with
					// LevelRounds 2.
					Step_Tutorial = 90;
						LevelNames = "Fab_LevelPfeil";

						setHandPosition(zutatenLevelPfeil.transform.position);
					setBaerText(string.Empty, false);
					sendAnalyticsEvent(6);
				}
				else if (LevelRounds == 2)
				{
					LevelRounds = 3;
					// Overwritten to 20 by the wait two lines down.
					Step_Tutorial = 20;

					LevelNames = "Fab_LevelPfeil";

					wait(3f, 19, 20);

					setHandPosition(LevelPfeil_Fab.transform.position);
					LevelPfeil_Fab.SetActive(true);
				}
				else if (LevelRounds == 3)
				{
					LevelRounds = 4;
					Step_Tutorial = 20;
						LevelNames = "Abfuhr_LevelPfeil";
						wait(3f, 19, 20);
						setHandPosition(LevelPfeil_Ab.transform.position);
					LevelPfeil_Ab.SetActive(true);
					setBaerText(LanguageManager.lang.intro_shipping, true);
					sendAnalyticsEvent(12);
				}
				else if (LevelRounds == 4)
				{
					GameControl.control.incVermoegen(new BigNumber(50, 0));
					setBaerText(LanguageManager.lang.intro_finish, true);
					sendAnalyticsEvent(15);
					AnalyticsEvent.TutorialComplete("t2");
					// The two-argument wait idles at 77777 for 6 s so the finish text stays
					// visible before step 9999.
					wait(6f, 9999);
				}





				break;

                case 90:
                    zutatenLevelPfeil.SetActive(true);
                    // Resets the first shelf entry to level 0 and makes its first level cost 0.05,
                    // so case 100 can detect the upgrade.
                    GameControl.control.getCurrentSceneVars().shelfLevelInfo[0] = 0;
                    // Overwritten to 95 by the wait below.
                    Step_Tutorial = 100;
                    GameControl.control.shelfmath.ShelfCostFirstLevel = new BigNumber(0.05,0);
				wait(3f,91,95);
                break;
			case 91:
				hand.SetActive(true);
				Step_Tutorial = 95;
				break;
			case 95:
				// NameOfTouched is cleared here so the same touch is not matched again.
				if (NameOfTouched == "ZS_LevelPfeil" && Menu<ShelfMenu>.Instance != null && Menu<ShelfMenu>.Instance.isActiveAndEnabled)
				{
					hand.SetActive(false);
					NameOfTouched = string.Empty;
					setBaerText(LanguageManager.lang.intro_factory_ingredients, true);
					sendAnalyticsEvent(7);
					wait(3f,99,100);
				}
				break;
			case 99:
				hand_ShelfMenu.SetActive(true);

				Step_Tutorial = 100; // wait until level bigger then 0
				break;
                case 100:
                    if (GameControl.control.getCurrentSceneVars().shelfLevelInfo[0] > 0)
                    {
				// Restores the first shelf level cost to 20 once the tutorial upgrade is done.
				GameControl.control.shelfmath.ShelfCostFirstLevel = new BigNumber(20,0);
				setBaerText(LanguageManager.lang.intro_factory, true);
				ZutatenSilo.GetComponent<introDummy>().enableScripts();
				Destroy(ZutatenSilo.GetComponent<introDummy>());
				hand_ShelfMenu.SetActive(false);
					sendAnalyticsEvent(8);

					wait(3f,110,120);
                    }
				// Closing the shelf menu first sends the player back to step 91 to touch the silo
				// arrow again.
				if(Menu<ShelfMenu>.Instance == null || Menu<ShelfMenu>.Instance.isActiveAndEnabled == false)
				{
					hand_ShelfMenu.SetActive(false);
					Step_Tutorial = 91;
				}
                    break;
			case 110:
				hand_CloseMenu.SetActive(true);

				Step_Tutorial = 120; // wait until OK closed
				break;
			case 120:
				if (Menu<ShelfMenu>.Instance == null || Menu<ShelfMenu>.Instance.isActiveAndEnabled == false)
				{
					hand_CloseMenu.SetActive(false);
					sendAnalyticsEvent(9);
					// Returns to case 80 with LevelRounds 2, which starts the production round.
					Step_Tutorial = 80;
				}
				break;


                case 9999: // tutorial finished

			DynHelp.SetActive(true);

					MenuManager.openAwayMenu = true;
			Camera.main.GetComponent<TouchEvent>().enabled = true;
            Camera.main.GetComponent<TouchEventIntro>().enabled = false; // set false to switch off complete
        
            // Setting init makes a later Start skip the tutorial and come straight here.
            GameControl.control.init = true;

              setMenuInteractible(true);
			roller.SetActive(true);
			trees.SetActive(true);
			setBaerText(string.Empty, false);
			hand.SetActive(false);
			Step_Tutorial = 10000;
			setHandPosition(zutatenLevelPfeil.transform.position);
			break;
case 10000:
	// This reads SceneVars[0] directly rather than getCurrentSceneVars. While that entry is
	// exactly 1 the hand and hint show only when the total money exceeds the next shelf cost, and
	// any other value ends the tutorial object.
	if (GameControl.control.SceneVars[0].shelfLevelInfo[0] == 1)
	{
						if (GameControl.control.getGesamtVermoegen() > GameControl.control.shelfmath.calcCostShelf(0))
						{
					setBaerText(LanguageManager.lang.intro_ingredient_new, true);
					hand.SetActive(true);
						}
						else
						{
					setBaerText(string.Empty, false);
					hand.SetActive(false);
						}
					}
					else{
					Step_Tutorial = 10010;
					}

					break;
                case 10010: // kill yourself
                    Destroy(this.gameObject);
                    break;
		case 77777:

					break;
        default:
            break;
        }

		
		// Runs after the switch, so a step a case set in this frame counts. When the timer reaches
		// TimeToWait the step jumps to nextStepAfterWait. If a case moved the step off the holding
		// step, the wait is dropped.
		if (waiting == true)
		{
			timer = timer + Time.deltaTime;
			if (timer >= TimeToWait)
			{
				Step_Tutorial = nextStepAfterWait;
				waiting = false;
			}

			if (Step_Tutorial != ProcessingStep)
			{
				//interruption
				waiting = false;
			}
		}
    }

    public void OKpressed()
    {
        OK = true;
    }

    public void touched(string rec)
    {
        NameOfTouched = rec;
    }
    public void touchedGO(GameObject GO)
    {
		// Forwards the tap to the parent object as a ChildTapped message.
		GO.transform.parent.SendMessage("ChildTapped");
        
    }

    private void setMenuInteractible(bool b)
    {
        // Shows the menu's second child and hides the intro text together, or the reverse, so only
        // one of them is visible.
        transform.parent.parent.Find("Menu").Find("Canvas").Find("BottomMenu").GetChild(1).gameObject.SetActive(b);
        transform.parent.parent.Find("Menu").Find("Canvas").Find("BottomMenu").Find("Text").gameObject.SetActive(!b);
    }

	private void wait(float warteZeit, int nextStep)
	{
		// 77777 is an empty case, so nothing runs until the timer fires.
		wait(warteZeit, nextStep, 77777);
	}
	/// <summary>
	/// Example: wait(3f, 19, 20) puts the step at 20 now and moves it to 19 after 3 s unless a case
	/// changes it first. Calling it again restarts the timer, because ProcessingStep is reset too.
	/// </summary>
	private void wait(float warteZeit, int nextStep, int ProcessStepWhileWait)
	{
		TimeToWait = warteZeit;
		nextStepAfterWait = nextStep;
		Step_Tutorial = ProcessStepWhileWait;
		ProcessingStep = ProcessStepWhileWait;
		timer = 0;
		waiting = true;
	}

	private void setHandPosition(Vector3 pos)
	{
		// Offsets the hand from the target: 2 units left, 0.92 up and 1.6 toward the camera on z,
		// tilted to -42 degrees around z with its other angles kept.
		pos.x-=2;
		pos.y+=0.92F;
		pos.z-=1.6f;
		hand.transform.position = pos;
		hand.transform.rotation = Quaternion.Euler(hand.transform.rotation.eulerAngles.x,hand.transform.rotation.eulerAngles.y,-42);
	}

	private void setBaerText(string text, bool visible)
	{
		// Hidden text keeps its last string, because only the visible branch writes it.
		if (visible)
		{
			transform.Find("CanvasInfo").gameObject.SetActive(true);
			transform.Find("CanvasInfo").Find("Text").GetComponent<Text>().text = text;
		}
		else
			transform.Find("CanvasInfo").gameObject.SetActive(false);
	}

	private void sendAnalyticsEvent(int i)
	{
		if (i > TutorialPassedToStep)
		{
			AnalyticsEvent.TutorialStep(i, "t2");
			Debug.Log("Tutorial Step" + i);
			TutorialPassedToStep = i;
		}

	}


}
