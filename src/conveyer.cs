/*
 * Runs a conveyor that spawns boxes while the current scene's factory stock allows. Each tap from
 * a child lowers currentHotTime; below stillHotTime the belt is hot, using tap speed and wild
 * particles and making a box every third tap. Otherwise it uses normal speed and spawns a box
 * automatically after the process element's wait time. setData must be called before the first
 * Update, which reads VisuData.
 */
using UnityEngine;

public class conveyer : MonoBehaviour {
    private float warteZaehler = 0;

    private ProzessGlied VisuData;

    public bool CreateBox() {
        //check for needed roh
        bool vorratReicht = false;
        // Scene 0 needs only VorratFabrik2 above zero; other scenes need both stocks above zero.
        if(GameControl.control.lastopend == 0) {
          if(GameControl.control.SceneVars[GameControl.control.lastopend].VorratFabrik2.largerThanZero()) {//Schokolade
            vorratReicht = true;
          }
        } else {
          if(GameControl.control.SceneVars[GameControl.control.lastopend].VorratFabrik1.largerThanZero()
          && GameControl.control.SceneVars[GameControl.control.lastopend].VorratFabrik2.largerThanZero()) {
            vorratReicht = true;
          }
        }
        if(vorratReicht) {
          // The box is parented here at world position (1, 0.21, -1); SetData is sent as a message
          // so the box takes its load from stock.
          GameObject neueKiste = Instantiate(box, new Vector3(1f, 0.21f, -1f), Quaternion.identity, transform);
          neueKiste.SendMessage("SetData", VisuData);

          return true;
        } else {
          return false;
        }
    }

    private void ChildTapped() {
        TapCurrent++;
        // A tap subtracts 0.5 s only when at least 0.5 s remain, so the value never goes negative;
        // 1.2 becomes 0.7, which is below stillHotTime.
        if (currentHotTime >= 0.5f) {
            currentHotTime -= 0.5f;
        }
    }

    public GameObject box;

    private int TapCurrent;
    private GameObject parentObj;

    private int AnzahlRoh1;
    private int AnzahlRoh2;

    private void Start() {
        particleSysNorm = transform.Find("Rauch").GetComponent<ParticleSystem>();
        particleSysWild = transform.Find("RauchWild").GetComponent<ParticleSystem>();
        sternSprueh = transform.Find("sternSprueh").GetComponent<ParticleSystem>();
        parentObj = transform.parent.gameObject;
        particleSysWild.Stop();
    }

    /// <summary>
    /// Restarts the automatic wait, so the next automatic box needs a full wait time.
    /// </summary>
    public void supAutoSpawn() {
        warteZaehler = 0;
    }
    private bool ishot;
    private ParticleSystem particleSysNorm;
    private ParticleSystem particleSysWild;
    private ParticleSystem sternSprueh;
    private float stillHotTime = 1f;
    private float currentHotTime = 1f;
    private int TapTillNewBox = 3;

    private void Update() {

        // Time rises by deltaTime but not past 3 s; from there, five quick taps bring it to 0.5,
        // which is under the 1-second threshold.
        if(currentHotTime < 3f) {
            currentHotTime += Time.deltaTime;
        }
        if(currentHotTime < stillHotTime) {
            speedAll = VisuData.getTapGeschwindigkeit();
            autoSpawn = false;
            // ishot makes the particle swap happen once per change of state rather than every
            // frame.
            if(!ishot) {
                ishot = true;
                particleSysNorm.Stop();
                particleSysWild.Play();
                sternSprueh.Play();
            }
            // The tap counter resets even when CreateBox finds no stock, and it is cleared
            // whenever the belt is not hot.
            if(TapCurrent >= TapTillNewBox) {
                CreateBox();
                TapCurrent = 0;
            }
        } else {
            TapCurrent = 0;
            speedAll = VisuData.getGeschwindigkeit();
            autoSpawn = true;
            if(ishot) {
                ishot = false;
                particleSysNorm.Play();
                particleSysWild.Stop();
                sternSprueh.Stop();
            }
        }
        if(autoSpawn) {
          // The counter resets only when a box was made; otherwise it stays at the limit and a box
          // is tried every frame until stock returns.
          if(VisuData.getKistenWarteZeit() <= warteZaehler) {
            if(CreateBox() == true)
              warteZaehler = 0;
          } else {
            warteZaehler += Time.deltaTime;
          }
        }
    }

    public float speedAll = 2;
    private bool autoSpawn = true;

    //Hinweis Produkt aus 3 Roh
    private int RezeptZutat1Anzahl = 1; //Schokolade
    private int RezeptZutat2Anzahl = 2; //Keks



    private void EntnahmeVorrat(int v, int id) {

    }






    public void boxInRampe() {

    }

    public void setData(ProzessGlied p) {
        VisuData = p;
        gameObject.GetComponent<UISchnittstellePG>().setVisuData(p);
    }
}
