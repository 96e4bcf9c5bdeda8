/*
 * Runs one truck's trip along the route points of its ProzessGlied as a state machine in Update;
 * setData must be called before Start. The truck drives to the ramp (10), then handles one box per
 * wait period via ladePaket (20). It then leaves (30, 50) and destroys itself (60), and an Abfuhr
 * truck sells its load past x 16 (40). When hot, it skips the stop and handles the whole load on
 * passing the ramp (70).
 */
using UnityEngine;
using System;

public class truck : MonoBehaviour {
    private int state = 0;
    private ProzessGlied VisuData;
    private int VisuID;
    /// <summary>
    /// Index into the route targets, 0 start, 1 ramp, 2 exit; case 0 moves it to 1.
    /// </summary>
    private int zielIndex = 0;
    private GameObject packageItem;
    private int packnumber =0;
    public GameObject VerdientesGeld;
    private int TapZaehler = 0;
    private float warteZaehler = 0;
    private bool RampeVerfuegbar = true;
    private bool Verkauft = false;
    private bool ohneHalt = false;
    /// <summary>
    /// Amount carried, shown on the "Text" child.
    /// </summary>
    private BigNumber GeladeneAnzahl = new BigNumber();
    private Transform Textfeld;
    private Vector3 velo = Vector3.zero;
    // Use this for initialization
    void Start () {
        // Child objects are the boxes by index, so every index below getKistenproZyklus must exist
        // as a child; Start hides them all before showing the text.
        packageItem = gameObject;
        for (int i = 0; i < packageItem.transform.childCount; i++)
        {
            packageItem.transform.GetChild(i).gameObject.SetActive(false);
        }
        Textfeld = transform.Find("Text");
        Textfeld.gameObject.SetActive(true);
        Textfeld.rotation = Quaternion.Euler(SolidLevelInfo.info.Textausrichtung);
        if (VisuData.IstAbfuhr() == false)
        {
            // A non-Abfuhr truck starts full with getKistenproZyklus times ZutatenDichte.
            GeladeneAnzahl = (VisuData.getKistenproZyklus() * VisuData.ZutatenDichte);
            setText();

        }
    }
    private void setText()
    {
        Textfeld.GetComponent<TextMesh>().text = GeladeneAnzahl.ToString();
    }
    private void fahre()
    {
        {
            // Damped move toward the current route point using the ProzessGlied's smooth time and
            // max speed; velo carries over between frames.
            packageItem.transform.position = Vector3.SmoothDamp(packageItem.transform.position, VisuData.getFahrziel(zielIndex), ref velo, VisuData.getSmoothTime(), VisuData.getGeschwindigkeit());

        }
    }
    /// <summary>
    /// Returns false while boxes remain for this stop, and true once the truck is done; every path
    /// that returns true sets zielIndex to 2 first.
    /// </summary>
    private bool ladePaket()
    {
        // An Abfuhr truck shows box packnumber and takes ProduktDichte from the opened level's
        // VorratRampe. If the ramp holds no more than that, it takes the rest, empties the ramp
        // and leaves early. For example, with ramp 7, density 3 and four boxes, it loads 3, then
        // 3, then 1 and leaves carrying 7.
        if (packnumber < VisuData.getKistenproZyklus() && VisuData.IstAbfuhr() && GameControl.control.SceneVars[GameControl.control.lastopend].VorratRampe.largerThanZero())
        {
            packageItem.transform.GetChild(packnumber).gameObject.SetActive(VisuData.IstAbfuhr());
            packnumber++;
            if (GameControl.control.SceneVars[GameControl.control.lastopend].VorratRampe > VisuData.ProduktDichte)
            {
                GameControl.control.SceneVars[GameControl.control.lastopend].VorratRampe -= VisuData.ProduktDichte;
                GeladeneAnzahl += VisuData.ProduktDichte;
                warteZaehler = 0;
                setText();
                if (packnumber < VisuData.getKistenproZyklus())
                {
                    return false;
                }
                else
                {
                    zielIndex = 2;
                    return true;
                }
            }
            GeladeneAnzahl += GameControl.control.SceneVars[GameControl.control.lastopend].VorratRampe;
            GameControl.control.SceneVars[GameControl.control.lastopend].VorratRampe = new BigNumber();
            zielIndex = 2;
            setText();
            return true;
        }
        if (packnumber < VisuData.getKistenproZyklus() && !VisuData.IstAbfuhr())
        {
            // Boxes are hidden from the last one down, and ZutatenDichte goes to VorratSilo1 (ID
            // 10) or VorratSilo2 (ID 11); only ID 10 lowers the shown load, clamped at zero.
            packageItem.transform.GetChild((VisuData.getKistenproZyklus()) - (packnumber + 1)).gameObject.SetActive(VisuData.IstAbfuhr());
            packnumber++;
            warteZaehler = 0;

            if (VisuData.ID == 10)
            {
                GameControl.control.SceneVars[GameControl.control.lastopend].VorratSilo1 += VisuData.ZutatenDichte;
                if (GeladeneAnzahl > VisuData.ZutatenDichte)
                {
                    GeladeneAnzahl -= VisuData.ZutatenDichte;
                }
                else
                {
                    GeladeneAnzahl.setZero();
                }
                setText();
            }
            else if (VisuData.ID == 11)
            {
                GameControl.control.SceneVars[GameControl.control.lastopend].VorratSilo2 += VisuData.ZutatenDichte;
            }

            if (packnumber < VisuData.getKistenproZyklus())
            {
                return false;
            }
            else
            {
                zielIndex = 2;
                return true;
            }
        }
        // Reached when no boxes are left, or when an Abfuhr truck finds an empty ramp, so it
        // leaves at once.
        zielIndex = 2;
        return true;
    }
	
	// Update is called once per frame
	void Update () {

        // Once heat is seen, the truck stays non-stop for the rest of its trip.
        if (VisuData.getishot() && !ohneHalt)
        {
            ohneHalt = true;
        }

        switch (state)
        {
            case 0:
                // On the first frame the truck is placed at the start, aimed at the ramp (index
                // 1), and shows boxes only if it is not Abfuhr.
                packageItem.transform.position = VisuData.getFahrziel(0);

                zielIndex++;

                for (int i = 0; i < VisuData.getKistenproZyklus(); i++)
                {
                    packageItem.transform.GetChild(i).gameObject.SetActive(!(VisuData.IstAbfuhr()));

                }
                state = 10;
                break;

            case 10:
                fahre();
                // Arrival is judged on x alone within 0.1, and non-stop mode overrides it in the
                // same frame.
                if (Math.Abs(VisuData.getFahrziel(zielIndex).x - packageItem.transform.position.x) < (0.1))
                {
                    state = 20;
                }
                if (ohneHalt)
                {
                    zielIndex = 2;
                    state = 70;
                }
                break;

            case 20:
                warteZaehler += Time.deltaTime;
                // One ladePaket call per getKistenWarteZeit seconds; ladePaket resets the counter
                // after a box that leaves more to do.
                if (VisuData.getKistenWarteZeit() <= warteZaehler)
                {
                    if (ladePaket())
                    {
                        state = 30;
                    }

                    VisuData.resetTexts();
                }
                
                break;
            case 25:

                break;
            case 30:
                fahre();

                if(VisuData.IstAbfuhr())
                {
                    // The sale happens once on the way out past x 16, and Verkauft prevents a
                    // repeat.
                    if ((packageItem.transform.position.x > 16) && Verkauft == false && zielIndex == 2)
                    {
                        state = 40;
                    }
                }
                // A non-Abfuhr truck clears its display and goes straight to the exit leg.
                if (VisuData.IstAbfuhr() == false)
                {
                    GeladeneAnzahl.setZero();
                    setText();
                    state = 50;
                 
                }
                break;

            case 40:

                // The money object spawns only for a positive load, but incVermoegen is called
                // either way with GeladeneAnzahl times ProduktWert.
                if (GeladeneAnzahl.largerThanZero() == true)
                {
                    GameObject geld1 = Instantiate(VerdientesGeld, packageItem.transform.position, Quaternion.identity);
                    geld1.SendMessage("SetWert", GeladeneAnzahl * VisuData.ProduktWert, SendMessageOptions.DontRequireReceiver);
                }
                Verkauft = true;
                GameControl.control.incVermoegen(GeladeneAnzahl*VisuData.ProduktWert);
                state = 50;
                break;


            case 50:
                fahre();
                // The exit leg uses the same x-only arrival test toward route point 2.
                if (Math.Abs(VisuData.getFahrziel(zielIndex).x - packageItem.transform.position.x) < (0.1))
                {
                    state = 60;
                }
                break;

            case 60:
                Destroy(gameObject);
                break;

            case 70:
                fahre();
                // Once past the ramp's x, a non-stop truck handles its whole load in one frame.
                if (VisuData.getFahrziel(1).x < packageItem.transform.position.x)
                {
                    // A hot pickup truck loads everything at once when it passes the ramp. The
                    // loop ends because every path without a return false sets zielIndex and returns true.
                    while (!ladePaket())
                    {
                    }
                    state = 30;
                    VisuData.resetTexts();
                }
                break;


            default:
                break;

        }

 }
    private void ChildTapped()
    {

            TapZaehler++ ;

    }
    private void LadenZulaessig(Boolean b)
    {
        RampeVerfuegbar = b;
    }
    public void setData(ProzessGlied p)
    {
        VisuData = p;
    }
}
