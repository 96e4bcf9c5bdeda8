using UnityEngine;

public class PfeilAnimation : MonoBehaviour
{
    Vector3 startpos;
    Vector3 aktpos;
    /// <summary>
    /// Placeholder station with ID -1 until setData supplies the real one.
    /// </summary>
    ProzessGlied VisuData = new ProzessGlied(-1);
    /// <summary>
    /// 0 = bounce while the station's next level is affordable; 1 = bounce while
    /// buyAvaillable(true) has been set, using station ID 100 for the bottleneck check.
    /// </summary>
    public int Anwedungsgebiet;
    int numberreceivedData = 0;
    float speed = 5f; // Geschwindgikeit der Animation
    float phi = 0.0f;
    bool turn = true;
    float speedfactor = 1f;
    bool isBottleNeck = false;
    bool available = false;

    // Use this for initialization
    void Start()
    {

        startpos = transform.position;
        aktpos = startpos;
        if (Anwedungsgebiet == 1)
        {
            VisuData.ID = 100;
        }

    }

    // Update is called once per frame
    void Update()
    {

        phi += speed * Time.deltaTime * speedfactor; // Die Zuweisung musst du machen, weil phi bestimmt, wie schnell geht

        // Affordability is checked once per cycle, when phi reaches 3π/2, the lowest point of the
        // sine, so a change in bounce state does not jump the arrow.
        if (phi >= 3 * (Mathf.PI / 2))
        {
            if (((VisuData.getKostenNextLevel() < GameControl.control.getGesamtVermoegen()) && (Anwedungsgebiet == 0))
                || ((available == true) && (Anwedungsgebiet==1)))
            {
                turn = true;
                speedfactor = 1f;
            }
            else
            {
                turn = false;
                // When not affordable the arrow stops bouncing and spins at half speed.
                speedfactor = 0.5f;
            }
            // Wraps phi back to -π/2 so it stays bounded and the next check falls one full cycle
            // later.
            phi -= (2 * Mathf.PI);
        }

        // Berechne die neue Position, die gerade aktuell sein soll
        if (turn)
        {
            aktpos.y = startpos.y + 0.5f * Mathf.Sin(phi); // <- ich nehme mal an x und z Wert bleiben gleich (also horizontale Bewegung), falls nicht? dann musst du nur aktpos.y zu einem anfänglichem y-Wert zählen
            transform.position = aktpos;
        }
        // Spin angle is phi * 90 / π degrees, so one 2π cycle is 180 degrees.
        transform.rotation = Quaternion.Euler(-90,phi/Mathf.PI/4*360, 0);
        // The colour is written only when the bottleneck state changes, not every frame.
        if ((isBottleNeck == false) && (GameControl.control.AmIBottleNeck(VisuData.ID)))
        {
            gameObject.GetComponent<MeshRenderer>().material.color = Color.red;
            isBottleNeck = true;
        }
        else
        {
            if ((isBottleNeck == true) && (!GameControl.control.AmIBottleNeck(VisuData.ID)))
            {
                gameObject.GetComponent<MeshRenderer>().material.color = Color.yellow;
                isBottleNeck = false;
            }
        }
    }

    public void setData(ProzessGlied p)
    {
        VisuData = p;
        numberreceivedData++;
        
    }

    public void buyAvaillable(bool b)
    {
        available = b;
    }

}
