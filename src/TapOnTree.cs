using UnityEngine;

/// <summary>
/// Tappable tree. The collider is off while it grows to 3x, holds for 4 s, drops a box if BaumWert
/// &gt; 0, and shrinks back. Taps during the cycle are ignored.
/// </summary>
public class TapOnTree : MonoBehaviour
{
    public GameObject PizzaKarton;

    //klickbare Objekte brauchen nun ein Code-Pendant sonst können diese nicht animiert werden
    //innerhalb der aktualisieren() werden diese Dinge dann gehandelt
    float bounceTime = 4f;
    float bounceZaehler;
    float reaktivierungsZeit;
    Vector3 bounceSize;
    Vector3 defaultSize;
    bool bounce = false;
    int caseNo;

    //auf Test
    GameObject karton;
    Vector3 velo = Vector3.zero;
    GameObject parentObj;
    bool wachsen;
    float BaumWert;


    // Use this for initialization
    void Start()
    {

        bounceSize = new Vector3(3f, 3f, 3f);
        defaultSize = new Vector3(1f, 1f, 1f);
        parentObj = transform.parent.gameObject;

    }

    /// <summary>
    /// Alle Objekten mit diesem Skript werden beim Click die Parent Objekt übergeben zur auswertung.
    /// </summary>
    protected void OnTouchDown()
    {
        bounce = true;
        parentObj.SendMessage("ChildTapped", gameObject, SendMessageOptions.DontRequireReceiver);

    }

	// Klasse wird benötigt(X.X)
    public void setBaumWert(float f)
    {
        BaumWert = f;
    }


    /// <summary>
    ///  Es handelt sich um eine Simulierung der Eingabe: SCALE AND FADE
    ///  Die besagte Animation ist eine Besonderheit in Unity.
    ///  Jedoch finden und aktualisieren sich die erstellten Skripte in einer anderen Reihenfolge.
    ///  Doch Unity bietet nur eine Hauptlösung für SCALE AND FADE.
    ///  Daher wurde die Programmierung umgeschrieben..
    /// </summary>
    void Update()

    {
        //skaliert die Größe der GameObects die diese Skript benutzen.
        if (bounce)
        {
            switch (caseNo)
            {
                case 0:
                    gameObject.GetComponent<MeshCollider>().enabled = false;
                    caseNo = 10;
                    break;
                case 10:
                    gameObject.transform.localScale = Vector3.SmoothDamp(gameObject.transform.localScale, bounceSize, ref velo, 0.1f);
                    // SmoothDamp only approaches the target, so a tolerance ends the phase.
                    if (System.Math.Abs(gameObject.transform.localScale.x - bounceSize.x) < 0.01f)
                    {
                        caseNo = 20;
                    }
                    break;
                case 20:
                    bounceZaehler += Time.deltaTime;
                    if (bounceZaehler > bounceTime)
                    {
                        bounceZaehler = 0f;
                        caseNo = 30;
                    }
                    break;
                case 30:
                    if (BaumWert > 0) {
                        karton = Instantiate(PizzaKarton, transform.position, Quaternion.identity);
                        karton.GetComponent<Rigidbody>().velocity = new Vector3(0, 5, -2);
                        karton.GetComponent<Rigidbody>().AddTorque(new Vector3(-18, 1, 1));
                        Sound.soundCollection.playSound(1);
                    }
                    else {
                        Sound.soundCollection.playSound(4);
                    }   
                    caseNo = 40;          
                    break;
                case 40:
                    gameObject.transform.localScale = Vector3.SmoothDamp(gameObject.transform.localScale, defaultSize, ref velo, 0.1f);
                    if (System.Math.Abs(gameObject.transform.localScale.x - defaultSize.x) < 0.01f)
                    {
                        caseNo = 50;
                    }
                    break;
                case 50:
                    gameObject.GetComponent<MeshCollider>().enabled = true;
                    caseNo = 0;
                    bounce = false;
                    break;
            }
        }
    }
}
