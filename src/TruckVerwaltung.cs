/*
 * Spawns trucks from the truck prefab on a timer and drives a heat value from taps. setData must
 * run first: it builds three route points, shares them and the Abfuhr flag with the ProzessGlied,
 * and finds the "rot" bar. Each frame the bar's length and redness follow hotTime, which also
 * toggles setHot/setNorm and a star particle effect. Taps add heat, can spawn an extra truck and
 * estimate tap speed.
 */
using UnityEngine;

public class TruckVerwaltung : MonoBehaviour {
   
    private ProzessGlied VisuData;
    private Vector3[] Fahrziel;
    private float TruckLaufzeit = 2.0f;
    private float warteZaehler = 0;
    public GameObject truck;
    private GameObject Instanz;
    public bool Abfuhr = false;
    private float hotTime = 0;

    private float tapDelta = 10f;
    private float[] gleitendesMittel = new float[10];
    private AudioSource[] clips;
    private GameObject balken;

    private float initZPosition;
    /// <summary>
    /// Route x values -22 and 40 keep this spawner's z, so every truck drives straight along x
    /// through this position.
    /// </summary>
    public void setData(ProzessGlied p)
    {
        VisuData = p;
        Fahrziel = new Vector3[3];
        Fahrziel[0] = new Vector3(-22, 0, transform.position.z);
        Fahrziel[1] = transform.position;
        Fahrziel[2] = new Vector3(40, 0, transform.position.z);
        VisuData.setFahrziel(Fahrziel);
        VisuData.setIstAbfuhr(Abfuhr);
        gameObject.GetComponent<UISchnittstellePG>().setVisuData(p);
        balken = transform.Find("rot").gameObject;
        initZPosition = balken.transform.position.z;
    }
    public static ProzessGlied getData()
    {
        return null;
    }
    // Use this for initialization
    void Start () {
        clips = GetComponents<AudioSource>();
    }
    public void makeATruck()
    {
        // The new truck starts at the left route point as a child of this object and gets the same
        // ProzessGlied. The interval is then refreshed from getTruckWarteZeit and the timer is
        // reset.
        Instanz = Instantiate(truck, Fahrziel[0], Quaternion.Euler(-90, 0, 90), transform);
        Instanz.SendMessage("setData", VisuData, SendMessageOptions.DontRequireReceiver);

            TruckLaufzeit = VisuData.getTruckWarteZeit();

        warteZaehler = 0;
    }
    /// <summary>
    /// Restarts the timer, delaying the next automatic truck by a full interval.
    /// </summary>
    public void supAutoSpawn() {
        warteZaehler = 0;
    }
      
	// Update is called once per frame
	void Update () {
        


        // The bar grows in z with hotTime, and its centre shifts by half that length so one end
        // stays at initZPosition; the red channel reaches full at hotTime 3.
        balken.transform.localScale = new Vector3(0.5f, 0.5f, hotTime);
        balken.transform.position = new Vector3(balken.transform.position.x, balken.transform.position.y, initZPosition + hotTime / 2);
        balken.GetComponent<MeshRenderer>().materials[0].SetColor("_Color", new Color(hotTime / 3f, 0f, 0f));

        if(hotTime > 2)
        {
            if (!sprueh)
            {
                transform.Find("sternSprueh").GetComponent<ParticleSystem>().Play();
                sprueh = true;
            }
        }
        else
        {
            if (sprueh)
            {
                transform.Find("sternSprueh").GetComponent<ParticleSystem>().Stop();
                sprueh = false;
            }
        }
        
        if (warteZaehler < TruckLaufzeit)
        {
            warteZaehler += Time.deltaTime;
        }
        else
        {
            makeATruck();
        }
        // Heat decays by 1 per second, and setHot/setNorm fire only when the state changes.
        if (hotTime>0)
        {
            hotTime -= Time.deltaTime;
            if(!ishot)
            {
                VisuData.setHot();
                ishot = true;
            }
        }
        else
        {
            if (ishot)
            {
                VisuData.setNorm();
                ishot = false;
            }
        }

        // Slot 0 accumulates the time since the last tap.
        gleitendesMittel[0] += Time.deltaTime;
    }

    private float LaufzeitErrechnen()
    {
      
        return (1);
    }

    private bool playedonce = false;
    private bool sprueh = false;
    private int tapcounter = 0;
    private bool ishot;
    private bool markedForDelete;
    public void ChildTapped()
    {
        // Each tap adds 0.3 while heat is at most 3, so heat tops out near 3.3. While heat is at
        // least 2, the truck comes on the (N+1)th such tap, where N is getAnzahlTapfuerBonus.
        if (hotTime <= 3)
        {
            hotTime = hotTime + 0.3f;
        }
        if (hotTime >= 2)
        {
            if (tapcounter < VisuData.getAnzahlTapfuerBonus())
            {
                tapcounter++;

            }
            else
            {
                tapcounter = 0;
                makeATruck();
            }
        }

        
        // The ten slots hold the gaps between recent taps, so 10/arrsum is taps per second;
        // shifting then opens a fresh slot 0. Above 12 taps per second the speed is
        // 10/(arrsum*2.4); for example, arrsum 0.5 gives 20 taps/s and about 8.33. Otherwise the
        // speed is 5.
        float arrsum = 0;

        for (int i = 0; i < 10; i++)
        {
            arrsum += gleitendesMittel[i];
        }
        for (int i = 9; i > 0 ; i--)
        {
            gleitendesMittel[i] = gleitendesMittel[i - 1];
        }

        gleitendesMittel[0] = 0;

       
        if (10/arrsum > 12 && tapDelta!=0)
        {
            VisuData.TapGeschwindigkeit = 10/(arrsum*2.4f);
            Debug.Log("speed" + VisuData.TapGeschwindigkeit);
        }
        else
        {
            VisuData.TapGeschwindigkeit = 5;
        }
       
    }
}
