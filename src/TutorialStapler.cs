using UnityEngine;
using UnityEngine.SceneManagement;

/// <summary>
/// Tutorial forklift that follows the child nodes of pathGO. InstancePath and setGeladen must both
/// be called before the first Update, which reads targetPathNode and Textfeld.
/// </summary>
public class TutorialStapler : MonoBehaviour {

	GameObject pathGO;

    Transform targetPathNode;
	int pathNodeIndex;
    public float speed = 5;
	GSScript parentScript;
	Vector3 velo = Vector3.zero;

	float zeitzaehler;

    Transform Textfeld;

	int side;

	int geladen;
	// Use this for initialization
	void Start () {

		velo.Set(0,0,3);
		
	}

    public void InstancePath(GameObject o)
    {
        pathGO = o;
        targetPathNode = pathGO.transform.GetChild(0);
    }
	
	// Update is called once per frame
	void Update () {
		
		zeitzaehler += Time.deltaTime;
		if (parentScript != null) {
			speed = parentScript.speedAll;
		}

		



        Vector3 diff = targetPathNode.position - transform.position;
        float movementDiff = speed*Time.deltaTime;

        Textfeld.rotation = Quaternion.Euler (SolidLevelInfo.info.Textausrichtung);

        if( diff.magnitude <= movementDiff) {
            // The unit has reached the target pathnode
            targetPathNode = null;
			// Fires on arrival at child 8, because child 0 is targeted twice. It hides the load
			// and text and reports the side to introSkript. The path therefore needs at least nine
			// nodes.
			if (pathNodeIndex == 9) {
				transform.GetChild(0).gameObject.SetActive(false);
				Textfeld.GetComponent<TextMesh>().gameObject.SetActive(false);
				Camera.main.GetComponent<introSkript>().FabReached(side);

			}
            if (pathNodeIndex < pathGO.transform.childCount) {
                // There's a next pathnode. Go there
                GetNextPathNode();
            }
            else
            {
                // We've run out of pathnodes . Reached final goal. Stop moving
                ReachedGoal();
            }
			
        }

        // Move a step towards the next pathnode 
        transform.Translate(diff.normalized*movementDiff,Space.World);

        Quaternion rot = Quaternion.LookRotation(diff);
        transform.rotation = Quaternion.Lerp(transform.rotation, rot, Time.deltaTime * speed);
    }

    void GetNextPathNode ()
    {
        // Get next path node from path manager      
        targetPathNode = pathGO.transform.GetChild(pathNodeIndex);

		pathNodeIndex++;
        
    }

    void ReachedGoal ()
    {
		Destroy (gameObject);
    }

    public void setSide(int i)
    {
        side = i;
    }

	public void setGeladen(int i){
		geladen = i;
		// Looked up here rather than in Start, so this call must come before Update.
		Textfeld = transform.Find("Text");
		Textfeld.GetComponent<TextMesh>().text = i+"";
	}
}
