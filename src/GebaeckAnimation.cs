/*
 * Plays a pastry-unlock popup as a state machine on status, stepped once per frame in Update.
 * startAnimation picks the Gebaeck child and baker text for pastry 1 to 4, logs an analytics step
 * and sets status 1. Update then scales the panel in, grants 100 super cash, waits, grows the
 * pastry, and shows the baker, bubble and text, then the note and number. The popup closes after
 * 10 seconds or on the sixth PanelTouched call, hiding the canvas and turning the camera's
 * TouchEventStreet back on, which stays off meanwhile.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.Analytics;

public class GebaeckAnimation : MonoBehaviour
{

	private Transform 	panel, baker, blase, gebaeck, schein, zahl, text;
	private float 		phi = 0f, speed = 1.5f, size = 0f;
	/// <summary>
	/// status 0 is idle; touchOnPanel is counted by PanelTouched but only read in state 8.
	/// </summary>
	private int	status	= 0, touchOnPanel = 0;
	private float 	wait = 0;
	private bool running = false;

	void Start () {

		panel 	= transform.Find("Canvas").Find("Panel");
		gebaeck = transform.Find("Canvas").Find("Gebaeck0");
		blase 	= transform.Find("Canvas").Find("Sprechblase");
		baker 	= transform.Find("Canvas").Find("Baker");
		schein 	= transform.Find("Canvas").Find("Schein");
		zahl 	= transform.Find("Canvas").Find("Nummer");
		text 	= transform.Find("Canvas").Find("TextBaker");
		AllChildsVisible(false);
		// On a fresh start the canvas shows only a black panel; otherwise the whole canvas starts
		// hidden.
		if (!GameControl.control.init)//Wenn Start
		{
			transform.Find("Canvas").gameObject.SetActive(true);
			panel.gameObject.SetActive(true);
			panel.GetComponent<Image>().color = Color.black;
		}
		else
			transform.Find("Canvas").gameObject.SetActive(false);
	}//Start


	void Update () {

		switch (status)
		{
		case 0:
			
			break;

		case 1:
			//Vergrößern
			transform.Find("Canvas").gameObject.SetActive(true);
			panel.GetComponent<RectTransform>().localScale = new Vector3(0f,0f,0f);
			// Street touch input stays off until state 10 turns it back on.
			Camera.main.GetComponent<TouchEventStreet>().enabled = false;
			status = 1005;
			break;

		case 1005:
			size += Time.deltaTime * speed;
			panel.GetComponent<RectTransform>().localScale = new Vector3(size,size,size);
			// At speed 1.5 the panel passes scale 1 after about 0.67 s; the cash is granted only
			// once because status moves on.
			if (size > 1)
			{
				wait = 0;
				GameControl.control.incSuperCash(100);
				status = 2;
			}
			break;

		case 2:
			//Warte, bist der Bg sich aufgebaut hat
			wait += Time.deltaTime;
			if (wait > 0.8f)
			{
				size = 0;
				gebaeck.GetComponent<RectTransform>().localScale = new Vector3(0f, 0f, 0f);
				gebaeck.gameObject.SetActive(true);
				status = 3;
			}
			break;

		case 3:
			//Vergrößere das Gebäck
			size += Time.deltaTime * speed;
			gebaeck.GetComponent<RectTransform>().localScale = new Vector3(size, size, size);
			// Grows past 1.3 in about 0.87 s, since size was reset to 0 in state 2.
			if (size > 1.3f)
			{
				wait = 0;
				status = 4;
			}

			break;

		case 4:
			wait += Time.deltaTime;
			if (wait > 0.8f)
			{
				size = 0;
				status = 5;
			}
			break;
		
		case 5:
			//Textgedöns
			blase.gameObject.SetActive(true);
			baker.gameObject.SetActive(true);
			text.gameObject.SetActive(true);
			status = 6;
			wait = 0;
			break;

		case 6:
			//Text zeitlich anzeigen
			wait += Time.deltaTime;
			if (wait > 0.8f)
			{
				status = 7;
			}
			break;

		case 7:
			schein.gameObject.SetActive(true);
			zahl.gameObject.SetActive(true);
			status = 8;
			wait = 0;
			touchOnPanel = 0;
			break;

		case 8:
			wait += Time.deltaTime;
			// Ends after 10 s or on the sixth touch, since the counter was reset to 0 in state 7.
			if (wait > 10 || touchOnPanel > 5)
			{
				status = 9;
			}
			break;

		case 9:
			//SchlussKram
			status = 10;
			break;

		case 10:
			transform.Find("Canvas").gameObject.SetActive(false);
			AllChildsVisible(false);
			Camera.main.GetComponent<TouchEventStreet>().enabled = true;
			status = 0;
			break;
		}//swith Player

		
	}//update

	public void startAnimation(int g)
	{
		string str = string.Empty;
		panel.gameObject.SetActive(true);
		panel.GetComponent<Image>().color = Color.white;
		// g picks the child Gebaeck1 to Gebaeck4; values above 4 leave str empty, so only the
		// unlocked text shows.
		gebaeck = transform.Find("Canvas").Find("Gebaeck" + g);
		switch (g) {
		case 0: //DAS SOLTE NICHT VORKOMMEN
			throw new UnityException ("Gebäckanimation hat 0 erhalten. Das sollte nicht sein");
		case 1:
			str = LanguageManager.lang.cookie;
			AnalyticsEvent.AchievementStep (1, "pastries", null);
			Debug.Log ("Pastries");
			break;
		case 2:
			str = LanguageManager.lang.pancake;
			AnalyticsEvent.AchievementStep (2, "pastries", null);
			Debug.Log ("Pastries");
			break;
		case 3:
			str = LanguageManager.lang.donut;
			AnalyticsEvent.AchievementStep (3, "pastries", null);
			Debug.Log ("Pastries");
			break;
		case 4:
			str = LanguageManager.lang.cupcake;
			AnalyticsEvent.AchievementStep (4, "pastries", null);
			Debug.Log ("Pastries");
			break;
		}
		text.GetComponent<Text>().text = str + " " + LanguageManager.lang.shopstreet_unlocked;
		status = 1;
	}

	private void AllChildsVisible(bool b)
	{
		for (int i = 0; i < transform.Find ("Canvas").childCount; i++) {
			transform.Find ("Canvas").GetChild(i).gameObject.SetActive(b);
		}
	}

	/// <summary>
	/// Counts taps on the panel; taps before state 7 are dropped by its reset.
	/// </summary>
	public void PanelTouched()
	{
		touchOnPanel++;
		Debug.Log ("touched");

	}
}//class
