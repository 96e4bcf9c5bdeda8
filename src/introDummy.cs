/*
 * Sits on a building object, finds out from the object's name which manager component it drives,
 * and switches that component off on the first frame when the game has not been initialised yet.
 * While autoSpawnSup is true, it calls supAutoSpawn on that component every frame and re-arms
 * tapping every 2 seconds. ChildTapped shows an empty-stock message where it applies and, if
 * tapping is armed, creates one unit and disarms. The two truck buildings build their own truck
 * from waypoints when autoSpawnSup is false, which needs setData to have run first.
 */
using UnityEngine;

public class introDummy : MonoBehaviour {
    int id;
    public GameObject truck;
    string variable = "Truck";
    bool init = false;
    float counter;
    int introPhase;
    /// <summary>
    /// Gates ChildTapped; it does not stop Update.
    /// </summary>
    bool tapArmed = false;
    /// <summary>
    /// Set true by disableAutoSpawn and false by enableAutoSpawn.
    /// </summary>
    bool autoSpawnSup = false;
    Vector3[] Fahrziel;
    ProzessGlied Visu;
    ProzessGlied VisuOrigin;
    // Use this for initialization
    void Start () {

        // Anlieferung1 gets 1 here; the chain below starts with a new if, so that name matches
        // none of it and keeps 1. Any other name leaves id at 0, and then no component is touched.
        if (gameObject.name == "Anlieferung1")
        {
            id = 1;
        }
        if (gameObject.name == "Abfuhr")
        {
            id = 10;
        }
        else if (gameObject.name == "GabelstaplerStrecke1")
        {
            id = 2;
        }
        else if (gameObject.name == "Produktion")
        {
            id = 3;
        }
        else if (gameObject.name == "ZutatenSilo")
        {
            id = 4;
        }

        // If init is false, the first Update disables the manager component and then sets init, so
        // this happens only once.
        init = GameControl.control.init;
	}
	
	// Update is called once per frame
	void Update () {

        if (!init)
        {
            if (id == 1 || id == 10)
            {
                GetComponent<TruckVerwaltung>().enabled = false;
            }
            if (id == 2)
            {
                GetComponent<GSScript>().enabled = false;
            }
            if (id == 3)
            {
                GetComponent<conveyer>().enabled = false;
            }
            if (id == 4)
            {
                GetComponent<ZutatenVerwaltung>().enabled = false;
            }
            init = true;
        }
        if (autoSpawnSup)
        {
            if (id == 1 || id == 10)
            {
                GetComponent<TruckVerwaltung>().supAutoSpawn();
            }
            if (id == 2)
            {
                GetComponent<GSScript>().supAutoSpawn();
            }
            if (id == 3)
            {
                GetComponent<conveyer>().supAutoSpawn();
            }
            if (id == 4)
            {
                GetComponent<ZutatenVerwaltung>().supAutoSpawn();
            }
            // Arms tapping once more than 2 seconds have passed, then starts counting again, so at
            // most one tap-triggered spawn goes through every 2 seconds.
            if (counter > 2)
            {
                tapArmed = true;
                counter = 0;
            }
            else
            {
                counter += Time.deltaTime;
            }
        }
        
    }
    public void enable()
    {
        tapArmed = true;
    }
    /// <summary>
    /// The empty-stock messages are shown even when tapping is not armed; for the factory only the
    /// first missing input is reported, dough before ingredients.
    /// </summary>
    public void ChildTapped()
    {
        if (id == 2 && !GameControl.control.getCurrentSceneVars().VorratSilo1.largerThanZero())
        {
            GameControl.control.MessageCustom(LanguageManager.lang.messagebox_no_dough_silo, false);
        }
        else if (id == 3)
        {
            if (!GameControl.control.getCurrentSceneVars().VorratFabrik1.largerThanZero())
            {
                GameControl.control.MessageCustom(LanguageManager.lang.messagebox_no_dough, false);
            }
            else if (!GameControl.control.getCurrentSceneVars().VorratFabrik2.largerThanZero())
            {
                GameControl.control.MessageCustom(LanguageManager.lang.messagebox_no_ingredients, false);
            }
        } 
        if (tapArmed)
        {
            if (id == 1)
            {
                // With autoSpawnSup true the manager builds the truck; otherwise a truck is built
                // here with delivery lane data.
                if (autoSpawnSup)
                {
                    GetComponent<TruckVerwaltung>().makeATruck();
                }
                else
                    makeTruck(generateData(true));
            }
            if (id == 10)
            {
                if (autoSpawnSup)
                {
                    GetComponent<TruckVerwaltung>().makeATruck();
                }
                else
                    makeTruck(generateData(false));
            }
            if (id == 2)
            {
                GetComponent<GSScript>().createStapler();
            }
            if (id == 3)
            {
                GetComponent<conveyer>().CreateBox();
            }
            if (id == 4)
            {
                GetComponent<ZutatenVerwaltung>().CreateIntroStapler();
            }
            // Disarms after one tap; enable() or the 2-second timer in Update arms it again.
            tapArmed = false;
        }
    }
    /// <summary>
    /// Turns the manager component back on, for the same id mapping as in Update.
    /// </summary>
    public void enableScripts()
    {
        if (id == 1 || id == 10)
        {
            GetComponent<TruckVerwaltung>().enabled = true;
        }
        if (id == 2)
        {
            GetComponent<GSScript>().enabled = true;
        }
        if (id == 3)
        {
            GetComponent<conveyer>().enabled = true;
        }
        if (id == 4)
        {
            GetComponent<ZutatenVerwaltung>().enabled = true;
        }
    }
    public void disableDummyScript()
    {
        // Turns the component off, so this script's Update stops.
        GetComponent<introDummy>().enabled = false;
    }
    public void disableAutoSpawn()
    {
        autoSpawnSup = true;
    }
    public void enableAutoSpawn()
    {
        autoSpawnSup = false;
    }
    /// <summary>
    /// p and Visu are the same object, so both branches change the instance that setData created,
    /// and each call overwrites it. isDelivery selects the delivery lane, where z is 7.51, or the pickup
    /// lane, where z is -9.2.
    /// </summary>
    public ProzessGlied generateData(bool isDelivery)
    {
        ProzessGlied p = Visu;
        Fahrziel = new Vector3[3];
        float z;
        if (isDelivery)
        {

            z = 7.51f;
            p.setIstAbfuhr(false);

        }
        else
        {
            z = -9.2f;
            Visu.setIstAbfuhr(true);
        }
        // Example for a building at x = 5 on the delivery lane: (-22, 0, 7.51), (5, 0, 7.51) and
        // (40, 0, 7.51).
        Fahrziel[0] = new Vector3(-22, 0, z);
        Fahrziel[1] = new Vector3(transform.position.x, 0, z);
        Fahrziel[2] = new Vector3(40, 0, z);
        p.setFahrziel(Fahrziel);
        p.ZutatenDichte = new BigNumber(1.0, 0);
        p.setIntroSpeed();
        return p;
    }
    /// <summary>
    /// Must be called before generateData, which uses Visu, and before makeTruck, which uses
    /// VisuOrigin.
    /// </summary>
    public void setData(ProzessGlied p)
    {
        Visu = new ProzessGlied(p.ID);
        VisuOrigin = p;
    }
    /// <summary>
    /// Uses the Fahrziel array from the last generateData call, so generateData must run first, as
    /// it does when it is written as the argument.
    /// </summary>
    void makeTruck(ProzessGlied p)
    {
        p.setTBM(VisuOrigin.getTBM());
        // The truck is created at the first waypoint as a child of this building.
        var go = Instantiate(truck, Fahrziel[0], Quaternion.Euler(-90, 0, 90), gameObject.transform);
        // DontRequireReceiver avoids an error if the truck prefab has no setData method.
        go.SendMessage("setData", p, SendMessageOptions.DontRequireReceiver);
    }
}
