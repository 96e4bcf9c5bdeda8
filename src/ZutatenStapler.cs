using UnityEngine;
using System.Collections.Generic;

public class ZutatenStapler : MonoBehaviour {

	List<GameObject> PathObj;
	int currentPath;

	Transform targetPathNode;
	int pathNodeIndex;
	public float speed;
	Transform Textfeld;

	ShelfMath PartLoad;
	BigNumber LoadTotal = new BigNumber();
	float IntegrationsZeit = 5f;
	float zeitzaehler;
	Vector3 velo = Vector3.zero;
	TextBoxManager tbm;
	// Use this for initialization
	void Start () {
		Textfeld = transform.Find("Text");	
		velo.Set(0,0,3);
	}

	void setPath(List<GameObject> o){
		PathObj = o;
#if (UNITY_EDITOR)
        Debug.Log("last Pathpoint: "+PathObj[0].transform.GetChild(PathObj[0].transform.childCount-1).position);
#endif
        targetPathNode = PathObj[0].transform.GetChild(0);		
	}
	
	// Update is called once per frame
	void Update () {
		zeitzaehler += Time.deltaTime;


		Vector3 diff = targetPathNode.position - transform.position;
		float movementDiff = speed*Time.deltaTime;

		Textfeld.rotation = Quaternion.Euler (SolidLevelInfo.info.Textausrichtung);
		if (diff.magnitude <= movementDiff) {
            // The unit has reached the target pathnode
            
            targetPathNode = null;
            if (pathNodeIndex == 1)
            {
                gameObject.GetComponent<MeshRenderer>().enabled = true;
                foreach(Transform child in transform)
                    child.gameObject.SetActive(true);
            }
            
			if (pathNodeIndex < PathObj[currentPath].transform.childCount) {
                // There's a next pathnode. Go there
				GetNextPathNode ();
                if (pathNodeIndex >= PathObj[currentPath].transform.childCount)
                {
                    gameObject.GetComponent<MeshRenderer>().enabled = false;
                    foreach (Transform child in transform)
                        child.gameObject.SetActive(false);
                }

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
        targetPathNode = PathObj[currentPath].transform.GetChild(pathNodeIndex);
        

		pathNodeIndex++;
		
	}

	void ReachedGoal (){
        if (PathObj.Count-1 > currentPath) {
			pathNodeIndex = 0;
			transform.GetChild(currentPath).GetComponent<MeshRenderer>().enabled = true;
			LoadTotal += PartLoad.getdurchsaetze()[GameControl.control.getCurrentSceneVars().SilosOpen-currentPath-1]*IntegrationsZeit;
			Textfeld.GetComponent<TextMesh>().text = LoadTotal+"";

			currentPath++;
			targetPathNode = PathObj[currentPath].transform.GetChild(0);
		}
        else{
            GameControl.control.SceneVars[GameControl.control.lastopend].VorratFabrik2 += LoadTotal;
			tbm.updateAllTextBox();
			Destroy(gameObject);
        }
	}

	void setSpeed(float s){
		speed = s;
	}


	void setLoad(ShelfMath s){
		PartLoad = s;
	}

	void setIntroValue(){
		IntegrationsZeit = 1.02f/((float)PartLoad.getdurchsaetze() [GameControl.control.getCurrentSceneVars().SilosOpen-currentPath-1].getCoef());
	}

	void setIntegrationsZeit(float i){
		IntegrationsZeit = i;
	}

	void setTbm(TextBoxManager t){
		tbm = t;
	}


}
