using UnityEngine;

/// <summary>
/// Forklift spawner for one station: spawns on a timer, or every few taps while tapping keeps the
/// station hot.
/// </summary>
public class GSScript : MonoBehaviour {

	bool FoerderStatus;
	ProzessGlied VisuData;
	public GameObject Stapler;
	int TapCurrent;
	GameObject pathGO,Silo;
	ParticleSystem sternSprueh;

	Vector3 initPunktStapler;

	//init Data
	float durchsatz;
	public float speedAll = 6;
	
	float warteZaehler = 10, distanceStapler;
	int stillHotTime = 1;
	float currentHotTime = 2;

	int TapTillNewBox = 4;
	bool autoSpawn = true;
	int AnzahlInSilo;

	GameObject go;

    //Prinzipiell nur in das entsprechende Abbauglied des Fabrikteil Eintragen
    //Und beleg die GBefolgeschaft ganz am Ende mit dem FabrikaufbauScript
	void Start () {
		pathGO = transform.GetChild (0).gameObject;
		Silo = transform.GetChild (1).gameObject;

		//sicher ist sicher
		initPunktStapler.Set (Silo.transform.position.x, 0f, Silo.transform.position.z + 0.2f);

		sternSprueh = transform.Find ("sternSprueh").GetComponent<ParticleSystem> ();
	}//Start

	void ChildTapped()
	{
		TapCurrent ++;
		// Each tap pulls the hot timer down by 0.5, but not below 0.5; Update raises it by the
		// frame time up to 3.
		if (currentHotTime >0.5f)
			currentHotTime -= 0.5f;
	}//Child Tapped

    //Die Box muss noch warten, bis sie weiter
    //geschoben werden soll und ist bereit
    //wenn sie dies aber nicht kann, soll sie neue nicht spawnen
    //und muss warten, bis die vorherigen weg sind
	public void supAutoSpawn()
	{
		warteZaehler = 0;
	}


	void Update () {

		if (currentHotTime < 3)
			currentHotTime += Time.deltaTime;

		// Hot while the timer is under 1 second; with the timer refilling at real time, a roughly
		// steady stream of taps keeps it there.
		if (currentHotTime < stillHotTime)//zeitintervall, heiß ist es
		{
				sternSprueh.Play ();
				speedAll = VisuData.getTapGeschwindigkeit ();

				autoSpawn = false;
				// While hot, the fourth tap spawns a forklift and the count starts over.
				if (TapCurrent >= TapTillNewBox)
				{
					createStapler ();
					TapCurrent = 0;
				}
		} 
		else
		{
			sternSprueh.Stop ();
			// Taps outside the hot window do not carry over.
			TapCurrent = 0;
			speedAll = VisuData.getGeschwindigkeit ();
			autoSpawn = true;
		}

		if (autoSpawn)
		{
			if (VisuData.getKistenWarteZeit () <= warteZaehler)
			{
				if (createStapler ())
					warteZaehler = 0;//Bei bedarf neuer Spawn
			} else
				warteZaehler += Time.deltaTime;
		}//autoSpawn
	}//update

	public bool createStapler()
	{
		// Scene 0 spawns loaded forklifts without needing silo stock.
		if (getAnzahlinSilo().largerThanZero() || GameControl.control.lastopend == 0) {
			go = GameObject.Instantiate (Stapler, initPunktStapler, Quaternion.Euler (0, 180, 0), transform);
			go.SendMessage ("InstancePath", pathGO);
			go.SendMessage ("SetSpeed", this);
			if (GameControl.control.lastopend == 0) {
				go.SendMessage ("setGeladen", VisuData.ZutatenDichte);
			} else {
				// A forklift takes at most ZutatenDichte; a smaller remainder empties the silo.
				if (getAnzahlinSilo () > VisuData.ZutatenDichte) {
					entnehmenSilo (VisuData.ZutatenDichte);
					go.SendMessage ("setGeladen", VisuData.ZutatenDichte);
				} else {
					go.SendMessage ("setGeladen", getAnzahlinSilo ());
					entnehmenSilo (getAnzahlinSilo ());
				}
			}
			return true;
		} else
			return false;
	}//createStapler

	public float GetSpeed()//Geschwindigkeit der Kiste
	{
		return speedAll;
	}

	public void StaplerinFabrik(BigNumber menge)
	{
		addFabrik (menge);
	}

	//Code fand ich zu nice zum Immerwiederholen
	public void setData(ProzessGlied p)
	{
		VisuData = p;
		gameObject.GetComponent<UISchnittstellePG> ().setVisuData (p);
	}

	//Schnittstelle
	BigNumber getAnzahlinSilo()
	{
		// Only IDs 20 and 21 map to silos; any other ID yields null.
		if (VisuData.ID == 20)
			return GameControl.control.SceneVars [GameControl.control.lastopend].VorratSilo1;
		else if(VisuData.ID == 21)
			return GameControl.control.SceneVars [GameControl.control.lastopend].VorratSilo2;
		return null;
	}

	void entnehmenSilo(BigNumber menge)
	{
		if (VisuData.ID == 20)
			GameControl.control.SceneVars [GameControl.control.lastopend].VorratSilo1 -= menge;
		else if(VisuData.ID == 21)
			GameControl.control.SceneVars [GameControl.control.lastopend].VorratSilo2 -= menge;
		VisuData.resetTexts ();
	}

	void addFabrik(BigNumber menge)
	{
		if (VisuData.ID == 20)
			GameControl.control.SceneVars [GameControl.control.lastopend].VorratFabrik1 += menge;
		else if(VisuData.ID == 21)
			GameControl.control.SceneVars [GameControl.control.lastopend].VorratFabrik2 += menge;
		
		VisuData.resetTexts ();
	}
}//Klasse
