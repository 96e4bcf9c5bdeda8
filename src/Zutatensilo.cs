/*
 * Shows one silo in one of three states set by its index: opaque with the upgrade arrow once it is
 * among the open silos, translucent with a WarteWand billboard while it is under construction,
 * otherwise translucent with its price. A silo whose index reaches the level's silo count removes
 * itself. Tapping buys only the next silo in order, if it is not already under construction and
 * decVermoegen succeeds, then starts the construction timer and refreshes.
 */
using UnityEngine;
using UnityEngine.Analytics;

public class Zutatensilo : MonoBehaviour {

	public GameObject positions;
    public GameObject Plakatwand;

	/// <summary>
	/// -1 until ZutatenVerwaltung calls setID, which also runs the first refresh.
	/// </summary>
	int ID = -1;
	ShelfMath smath;

	GameObject UpdatePfeil;
	PfeilAnimation pa;
	// Use this for initialization
	void Start () {
        UpdatePfeil = transform.Find("ZS_LevelPfeil").gameObject;
        pa = UpdatePfeil.GetComponent<PfeilAnimation>();
	}
	
	// Update is called once per frame
	void Update () {
        // Every frame, the shelf affordability check for this silo drives the arrow animation.
        pa.buyAvaillable(smath.checkCostShelf(ID));
    }

	public void setID(int i){
		ID = i;
        updateVisibles();
    }
	public void setShelfMath(ShelfMath s){
		smath = s;
	}

    void updateVisibles()
    {
        if (GameControl.control.SceneVars[GameControl.control.lastopend].SilosOpen > ID)
        {
            // Only alpha changes; Renderer.materials gives this renderer its own material
            // instances, so other silos keep their look.
            foreach (Material mat in GetComponent<MeshRenderer>().materials)
            {
                Color lastcolor = mat.GetColor("_Color");
                lastcolor.a = 1f;
                mat.SetColor("_Color", lastcolor);
            }
            transform.Find("Kosten").gameObject.SetActive(false);
            transform.Find("padlock").gameObject.SetActive(false);
            transform.Find("ZS_LevelPfeil").gameObject.SetActive(true);
        }
        else if (GameControl.control.getCurrentSceneVars().SiloUnderConstruction == ID)
        {
            // Each call in this state spawns a new billboard at the positions child matching ID
            // and passes the ID before its Start runs.
            GameObject go = Instantiate(Plakatwand,positions.transform.GetChild(ID).position, Quaternion.Euler(new Vector3(-90, 0, -38.137f)),transform);
            go.GetComponent<WarteWand>().sendID(ID);
            transform.Find("Kosten").gameObject.SetActive(false);
            transform.Find("padlock").gameObject.SetActive(false);
            transform.Find("ZS_LevelPfeil").gameObject.SetActive(false);
            foreach (Material mat in GetComponent<MeshRenderer>().materials)
            {
                Color lastcolor = mat.GetColor("_Color");
                lastcolor.a = 0.3f;
                mat.SetColor("_Color", lastcolor);
            }
        }
        else
        {
            foreach (Material mat in GetComponent<MeshRenderer>().materials)
            {
                Color lastcolor = mat.GetColor("_Color");
                lastcolor.a = 0.3f;
                mat.SetColor("_Color", lastcolor);
            }
            transform.Find("ZS_LevelPfeil").gameObject.SetActive(false);
            transform.Find("Kosten").GetComponent<TextMesh>().text = SolidLevelInfo.info.SiloPrice[GameControl.control.lastopend][ID] + "";
        }
		// Checked last, so silos beyond the level's count are removed after the state handling
		// above.
		if (SolidLevelInfo.info.SiloCount[GameControl.control.lastopend] <= ID){
			Destroy(gameObject);
		}
	}

	public void ConstructionFinished(){
        updateVisibles();
	}

	public void OnTouchDown(){
        // Only ID == SilosOpen is buyable: with 2 open, only Silo2 reacts.
        if (GameControl.control.SceneVars[GameControl.control.lastopend].SilosOpen == ID)
        {
            if (GameControl.control.getCurrentSceneVars().SiloUnderConstruction != ID)
            {
                // Proceeds only if decVermoegen returns true; otherwise the no-cash message is
                // shown.
                if (GameControl.control.decVermoegen (SolidLevelInfo.info.SiloPrice[GameControl.control.lastopend][ID])) {
                    transform.Find("anim").GetComponent<ParticleSystem>().Emit(100);
                    GameControl.control.getCurrentSceneVars().SiloUnderConstruction = ID;
			        GameControl.control.SiloConstructionStarted();                    
                    updateVisibles();
                    AnalyticsEvent.Custom("SiloBought", null);

                    Debug.Log("SiloBought");
                }
                else GameControl.control.MessageNoCash();
            }
        }
    }
}
