/*
 * Builds the material-flow chain of the current scene in Start. It creates a ProzessGlied for each
 * of four stages (delivery, removal, forklift route and production), sends each one to its scene
 * object and level slider, and gives all of them one shared TextBoxManager for their count and
 * level labels. Saved levels come from the SceneVars entry of the scene last opened. A common
 * maximum level is derived from the highest shelf throughput possible across the scene's silos.
 * Scene 0 has no delivery or forklift stage, so those objects are hidden and their data dropped;
 * Update does nothing.
 */
using UnityEngine;

public class MaterialFluss : MonoBehaviour
{
	GameObject An1;
	GameObject An2;
	GameObject Ab;
	GameObject GSS1;
	GameObject GSS2;
	GameObject Produktion;

	/// <summary>
	/// Data objects for the stages; after Start, An1Data and GSS1Data are null in scene 0.
	/// </summary>
	ProzessGlied An1Data;
	ProzessGlied An2Data;
	ProzessGlied AbData;
	ProzessGlied GSS1Data;
	ProzessGlied GSS2Data;
	ProzessGlied ProduktionData;

	//levelid
	public int levelAn1;
	public int levelAn2;
	public int levelAb;
	public int levelGSS1;
	public int levelGSS2;
	public int levelProd;


	int framecounter;
	float timecounter;
	// Use this for initialization
	void Start ()
	{
		
		An1 = transform.Find ("Anlieferung1").gameObject;
		Ab = transform.Find ("Abfuhr").gameObject;
		GSS1 = transform.Find ("GabelstaplerStrecke1").gameObject;
		Produktion = transform.Find ("Produktion").gameObject;
		An1Data = new ProzessGlied (10);
		AbData = new ProzessGlied (40);
		GSS1Data = new ProzessGlied (20);
		ProduktionData = new ProzessGlied (30);
		// DontRequireReceiver lets a target without setData stay silent. The sliders below use
		// RequireReceiver, which Unity reports as an error when no receiver exists.
		An1.SendMessage ("setData", An1Data, SendMessageOptions.DontRequireReceiver);
		Ab.SendMessage ("setData", AbData, SendMessageOptions.DontRequireReceiver);
		GSS1.SendMessage ("setData", GSS1Data, SendMessageOptions.DontRequireReceiver);
		Produktion.SendMessage ("setData", ProduktionData, SendMessageOptions.DontRequireReceiver);



		Transform siloVorne = transform.Find ("GabelstaplerStrecke1").Find ("AnzahlInSilo");
		Transform siloGabel2 = transform.Find ("GabelstaplerStrecke2").Find ("AnzahlInSilo");
		Transform materialfabrik = transform.Find ("Produktion").Find ("Fabrik2").Find ("AnzahlRoh1");
		Transform materialfabrik2 = transform.Find ("Produktion").Find ("Fabrik2").Find ("AnzahlRoh2");
		Transform materialabfuhr = transform.Find ("Abfuhr").GetChild(0).Find ("WertAufRampe");


		Transform rampeAn1 = transform.Find ("Anlieferung1").GetChild (0).Find ("LevelRampe");
		Transform gssl1 = transform.Find ("GabelstaplerStrecke1").Find ("LevelGS1");
		Transform fab = transform.Find ("Produktion").Find ("Fabrik2").Find ("LevelFabrik");
		Transform rampeAb = transform.Find ("Abfuhr").GetChild (0).Find ("LevelRampe");
		// One manager is shared by all four stages and the ingredient silo, so they all update the
		// same set of labels.
		TextBoxManager tbm = new TextBoxManager ();
		tbm.addTextfeld (siloVorne);
		tbm.addTextfeld (materialfabrik);
		tbm.addTextfeld (materialfabrik2);
		tbm.addTextfeld (materialabfuhr);

		tbm.addLevelfeld (rampeAn1);
		tbm.addLevelfeld (gssl1);
		tbm.addLevelfeld (fab);
		tbm.addLevelfeld (rampeAb);

		An1Data.setTBM (tbm);
		AbData.setTBM (tbm);
		GSS1Data.setTBM (tbm);
		ProduktionData.setTBM (tbm);
		transform.Find ("ZutatenSilo").SendMessage("setTbm", tbm);
		tbm.updateAllTextBox ();
        tbm.updateAllLevelBox();

		// Removal and production levels are always restored; delivery and forklift levels are
		// restored only outside scene 0.
		AbData.SetLevel(GameControl.control.SceneVars[GameControl.control.lastopend].levelAb);
		if (GameControl.control.lastopend != 0) {
			An1Data.SetLevel (GameControl.control.SceneVars [GameControl.control.lastopend].levelAn1);
			GSS1Data.SetLevel (GameControl.control.SceneVars [GameControl.control.lastopend].levelGSS1);

		}
		ProduktionData.SetLevel (GameControl.control.SceneVars [GameControl.control.lastopend].levelProd);

		Transform anlieferungSlider = transform.Find ("LevelVerwalter").Find ("Anlieferung_LevelPfeil");
		Transform abfuhrSlider = transform.Find ("LevelVerwalter").Find ("Abfuhr_LevelPfeil");
		Transform fabSlider = transform.Find ("LevelVerwalter").Find ("Fab_LevelPfeil");
		Transform GSS1Slider = transform.Find ("LevelVerwalter").Find ("GSS1_LevelPfeil");

		anlieferungSlider.SendMessage ("setData", An1Data, SendMessageOptions.RequireReceiver);
		abfuhrSlider.SendMessage ("setData", AbData, SendMessageOptions.RequireReceiver);
		fabSlider.SendMessage ("setData", ProduktionData, SendMessageOptions.RequireReceiver);
		GSS1Slider.SendMessage ("setData", GSS1Data, SendMessageOptions.RequireReceiver);

        // Activates Fabrik2's child at the scene index and tints its first material with that
        // scene's colour from SolidLevelInfo.
        transform.Find("Produktion").Find("Fabrik2").GetChild(GameControl.control.lastopend).gameObject.SetActive(true);
        transform.Find("Produktion").Find("Fabrik2").GetComponent<MeshRenderer>().materials[0].SetColor("_Color", SolidLevelInfo.info.FabColor[GameControl.control.lastopend]);

        int siloCount = SolidLevelInfo.info.SiloCount[GameControl.control.lastopend];
		BigNumber maxDurchsatz = new BigNumber ();
		// Sums the throughput of five shelves per silo, each queried with 400, to get the
		// throughput ceiling.
		for (int i = 0; i < siloCount; i++) {
			for (int j = 0; j < 5; j++) {
				maxDurchsatz += GameControl.control.shelfmath.getShelfDurchsatz (i, j, 400);
			}
		}


		BigNumber levelDurchsatz = new BigNumber ();
		int k=0;
		//1.2^lvl*4*basinit*0.35 =maxdurchsatz
		while (levelDurchsatz < maxDurchsatz) {
			levelDurchsatz = (new BigNumber (1.2, 0) ^ k) * 4f;
			levelDurchsatz = levelDurchsatz * GameControl.control.shelfmath.getInitDurchsatz (0, 0) * 0.35f;
			k++; 
		}
		// All four stages share the same maximum level.
		AbData.setMaxLevel (k);
		An1Data.setMaxLevel (k);
		GSS1Data.setMaxLevel (k);
		ProduktionData.setMaxLevel (k);

		if (GameControl.control.lastopend == 0) {
			anlieferungSlider.gameObject.SetActive (false);
			An1.SetActive (false);
			GSS1Slider.gameObject.SetActive (false);
			GSS1.SetActive (false);
			transform.parent.Find ("Plane2").gameObject.SetActive (false);
			materialfabrik.gameObject.SetActive (false);
			GSS1Data = null;
			An1Data = null;
		} else {			
			// Outside scene 0, the forklift silo count and the street top are shown.
			GSS1.transform.Find ("AnzahlInSilo").gameObject.SetActive (true);
			transform.parent.Find ("environment").Find ("streetTop").gameObject.SetActive (true);
		}
	}

	// Update is called once per frame
	void Update ()
	{
	}
}
