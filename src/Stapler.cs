/*
 * Moves an object along the child nodes of a path object at the speed set by its GSScript and
 * shows its load on a text mesh. Midway it hands the load to the parent script and hides its
 * cargo, and after the last node it destroys itself. InstancePath and setGeladen must run before
 * Update, because Update uses the path target and the text field.
 */
using UnityEngine;

public class Stapler : MonoBehaviour {

    GameObject pathGO;
    Transform targetPathNode;
    int pathNodeIndex;
    public float speed =5f;
    GSScript parentScript;
    float zeitzaehler;
    Transform Textfeld;
    BigNumber geladen;
 
    Vector3 velo = Vector3.zero;

    // Use this for initialization
    void Start () {
        velo.Set(0f,0f,3f);
    }

    void InstancePath(GameObject o) //instanziiert den durschnittlichen Weg und gibt ihn dem Strichmännchen
    {
        pathGO = o;
        targetPathNode = pathGO.transform.GetChild(0);
    }

    void Update () {

        zeitzaehler += Time.deltaTime;
       // When a GSScript is set, its speedAll overrides speed every frame.
       if (parentScript!=null) { speed = parentScript.speedAll; }

        Vector3 dir = targetPathNode.position - transform.position;// hier werden die einzelnen Checkpunkte abgearbeitet
        float geschwindigkeitZeitProFrame = speed * Time.deltaTime;

        Textfeld.rotation = Quaternion.Euler(SolidLevelInfo.info.Textausrichtung);

        if (dir.magnitude <= geschwindigkeitZeitProFrame)       //am nächstnen Checkpunkt
        {

            targetPathNode = null;

            // Targeting child k sets the index to k+1, and child 0 is targeted twice at the start.
            // So index 9 means child 8 has just been reached, and the load is delivered there
            // once.
            if (pathNodeIndex == 9)
            {               

                transform.GetChild(0).gameObject.SetActive(false);
                parentScript.StaplerinFabrik(geladen);
                Textfeld.GetComponent<TextMesh>().gameObject.SetActive(false);
            }
            if (pathNodeIndex == 15) {            
            }

            if (pathNodeIndex < pathGO.transform.childCount)
            {
                GetNextPathNode();      
            }
            else
            {         
                ReachedGoal();
            }

        }

        // Translate along the 'dir' direction
        transform.Translate(dir.normalized * geschwindigkeitZeitProFrame, Space.World);

        Quaternion qTo = Quaternion.LookRotation(dir);

        transform.rotation = Quaternion.Lerp(transform.rotation, qTo, Time.deltaTime * speed);

    }


    void GetNextPathNode()
    {
        targetPathNode = pathGO.transform.GetChild(pathNodeIndex);
        pathNodeIndex++;
    }

    void ReachedGoal()
    {
        Destroy(gameObject);
    }
    
   void SetSpeed(GSScript s)
    {
        parentScript = s;
    }

  public void setGeladen(BigNumber ladung)
    {
        geladen = ladung;
        Textfeld = transform.Find("Text");
        Textfeld.GetComponent<TextMesh>().text = ladung.ToString();
    }

}
