using UnityEngine;

/// <summary>
/// Base for tappable objects. A tap shrinks the object to 90% for 0.05 s and notifies the parent
/// via ChildTapped.
/// </summary>
public class TapOnScript : MonoBehaviour
{

    //klickbare Objekte brauchen nun ein Code-Pendant sonst können diese nicht animiert werden
    //innerhalb der aktualisieren() werden diese Dinge dann gehandelt
    float bounceTime;
    protected bool bounce = false;

    Vector3 bounceSize;
    Vector3 defaultSize;
	protected GameObject parentObj; 

    // Use this for initialization
    void Start()
    {

        init();
    }

    protected void init()
    {

        defaultSize = transform.localScale;
        bounceSize = transform.localScale * 0.9f;
        // Needs a parent, or this throws.
        parentObj = transform.parent.gameObject;

    }

    // Update is called once per frame
    void Update()
    {

        aktualisieren();

    }
    /// <summary>
    ///  Es handelt sich um eine Simulierung der Eingabe: SCALE AND FADE
    ///  Die besagte Animation ist eine Besonderheit in Unity.
    ///  Jedoch finden und aktualisieren sich die erstellten Skripte in einer anderen Reihenfolge.
    ///  Doch Unity bietet nur eine Hauptlösung für SCALE AND FADE.
    ///  Daher wurde die Programmierung umgeschrieben..
    /// </summary>
    protected void aktualisieren()
    {
        //skaliert die Größe der GameObects die diese Skript benutzen.
        if (bounce)
        {
            gameObject.transform.localScale = bounceSize;

            if (bounceTime >= 0.05f)
            {
                bounceTime = 0f;
                bounce = false;
                gameObject.transform.localScale = defaultSize;
            }
            else
            {
                bounceTime += Time.deltaTime;
            }
        }
    }
    /// <summary>
    /// Alle Objekten mit diesem Skript werden beim Click die Parent Objekt übergeben zur auswertung.
    /// </summary>
    protected void OnTouchDown()
    {
        bounce = true;
        parentObj.SendMessage("ChildTapped", SendMessageOptions.DontRequireReceiver);


    }
}
