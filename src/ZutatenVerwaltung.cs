/*
 * Spawns stapler objects that carry loads along a route past the open silos, on a timer or, during
 * a tapped hot phase, once per four taps. Start registers the five Silo children with their index
 * and the shared ShelfMath and builds the route; CreateStapler hands each stapler the route,
 * speed, ShelfMath, wait time and text box manager through SendMessage. Taps lower currentHotTime,
 * which recovers over time; below stillHotTime the timer pauses and silo particles play.
 */
using UnityEngine;
using UnityEngine.UI;
using System.Collections.Generic;


public class ZutatenVerwaltung : MonoBehaviour {

	public GameObject stapler;

	int TapCurrent;
	int TapTillNewBox = 4;
	string NameOfTappedChild;
	List<GameObject> path;

    bool autospawn = true;
	float timecounter = 0;

	float staplerwait = 5f;

    float currentHotTime = 4f;
    float stillHotTime = 1f;

	List<BigNumber> durchsaetze;
	List<GameObject> Silos;
    int SilosOpen;

	ShelfMath shelfmath;

	TextMesh DurchSatzTotal;

	GameObject go;
	TextBoxManager tbm;

    bool particlerunning;

	void Start () {		
		path = new List<GameObject>();
		durchsaetze = new List<BigNumber>();

		durchsaetze.Add(new BigNumber(10d,0));
		durchsaetze.Add(new BigNumber(20d,0));
		durchsaetze.Add(new BigNumber(40d,0));

		Silos = new List<GameObject>();

		shelfmath = GameControl.control.shelfmath;

		for(int i = 0 ; i < 5 ; i++){
			Silos.Add(transform.Find("Silo"+i).gameObject);
			Silos[i].SendMessage("setID",i);
			Silos[i].SendMessage("setShelfMath",shelfmath);
		}	

		generatePath();
		displayDurchsatzTotal();
	}

	void generatePath (){
        // The cached count starts at 0, so a level with no open silo never builds a route; counts
        // above 5 leave it empty.
        if (SilosOpen != GameControl.control.SceneVars[GameControl.control.lastopend].SilosOpen)
        {
            SilosOpen = GameControl.control.SceneVars[GameControl.control.lastopend].SilosOpen;
            shelfmath.updateAll();
            // The same list instance was handed to every stapler already created, so clearing and
            // refilling it here changes their routes too.
            path.Clear();
            // The route runs from the entry of the highest open silo down segment by segment; with
            // 3 open it is An3, Z32, Z21, Z10.
            if (GameControl.control.SceneVars[GameControl.control.lastopend].SilosOpen == 5)
            {
                path.Add(transform.Find("An5").gameObject);
                path.Add(transform.Find("Z54").gameObject);
                path.Add(transform.Find("Z43").gameObject);
                path.Add(transform.Find("Z32").gameObject);
                path.Add(transform.Find("Z21").gameObject);
                path.Add(transform.Find("Z10").gameObject);
            }

            if (GameControl.control.SceneVars[GameControl.control.lastopend].SilosOpen == 4)
            {
                path.Add(transform.Find("An4").gameObject);
                path.Add(transform.Find("Z43").gameObject);
                path.Add(transform.Find("Z32").gameObject);
                path.Add(transform.Find("Z21").gameObject);
                path.Add(transform.Find("Z10").gameObject);
            }
            if (GameControl.control.SceneVars[GameControl.control.lastopend].SilosOpen == 3)
            {
                path.Add(transform.Find("An3").gameObject);
                path.Add(transform.Find("Z32").gameObject);
                path.Add(transform.Find("Z21").gameObject);
                path.Add(transform.Find("Z10").gameObject);
            }
            else if (GameControl.control.SceneVars[GameControl.control.lastopend].SilosOpen == 2)
            {
                path.Add(transform.Find("An2").gameObject);
                path.Add(transform.Find("Z21").gameObject);
                path.Add(transform.Find("Z10").gameObject);
            }
            else if (GameControl.control.SceneVars[GameControl.control.lastopend].SilosOpen == 1)
            {
                path.Add(transform.Find("An1").gameObject);
                path.Add(transform.Find("Z10").gameObject);
            }
        }
    }
    public void supAutoSpawn()
    {
        timecounter = 0;
    }
	// Update is called once per frame
	void Update () {
        // Recovers toward 4 over time; each tap takes 0.5, so from 4 it takes seven quick taps (4
        // − 7×0.5 = 0.5) to drop below stillHotTime.
        if (currentHotTime < 4f)
            currentHotTime += Time.deltaTime;

        if (currentHotTime < stillHotTime)
        {
            autospawn = false;

            // particlerunning makes Play and Stop run once per phase change.
            if (!particlerunning)
            {
                for (int i = 0; i < GameControl.control.getCurrentSceneVars().SilosOpen; i++)
                {
                    transform.Find("Silo" + i).Find("anim").GetComponent<ParticleSystem>().Play();
                }
                particlerunning = true;
            }
            if (TapCurrent >= TapTillNewBox)
            {
                generatePath();
                CreateStapler();
                TapCurrent = 0;
            }
        }
        else
        {
            // Taps are dropped every frame outside the hot phase, so only hot taps count toward
            // the four.
            TapCurrent = 0;
            autospawn = true;

            if (particlerunning)
            {
                for (int i = 0; i < GameControl.control.getCurrentSceneVars().SilosOpen; i++)
                {
                    transform.Find("Silo" + i).Find("anim").GetComponent<ParticleSystem>().Stop();
                }
                particlerunning = false;
            }
        }

        if (autospawn) {
        
            if (timecounter < staplerwait) {
                timecounter += Time.deltaTime;
            }
            else{
				generatePath();
                CreateStapler();
                timecounter = 0;
            }
        }

		if(shelfmath.valuesReady){
			displayDurchsatzTotal();
			shelfmath.valuesReady = false;
		}
	}

	/// <summary>
	/// setIntroValue runs after CreateStapler, so it overrides the integration time that
	/// CreateStapler set from staplerwait.
	/// </summary>
	public void CreateIntroStapler(){
		CreateStapler();
		go.SendMessage("setIntroValue");
	}

	public void CreateStapler (){
        // Child of this object at its position, turned 180° about Y; go keeps only the latest
        // stapler.
        go = Instantiate(stapler, transform.position, Quaternion.Euler(0, 180, 0), transform);
        go.SendMessage("setPath", path);
       go.SendMessage("setSpeed", 3f);
        go.SendMessage("setLoad", shelfmath);
		// Each route segment adds that silo's throughput times this value to the stapler's load.
		go.SendMessage("setIntegrationsZeit", staplerwait);
		go.SendMessage("setTbm",tbm);
    }

	void setTbm(TextBoxManager t){
		tbm = t;
		displayDurchsatzTotal();
	}

    void displayDurchsatzTotal(){
        if(tbm != null)
            tbm.findlowest(100,shelfmath.getDurchsatzTotal());
	}

	public void ChildTapped(){
		TapCurrent++;
        // Only subtracted above 0.5, so it stays positive.
        if (currentHotTime > 0.5)
            currentHotTime -= 0.5f;
    }
}
