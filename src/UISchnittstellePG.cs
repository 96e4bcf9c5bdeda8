using UnityEngine;

/// <summary>
/// Holds the ProzessGlied for this object, so other code can read it through getData.
/// </summary>
public class UISchnittstellePG : MonoBehaviour {
    private ProzessGlied PG;
	// Use this for initialization
	void Start () {
	    
	}
	
	// Update is called once per frame
	void Update () {
	    
	}
    public void setVisuData(ProzessGlied p)
    {
        PG = p;
    }
    public ProzessGlied getData()
    {
        return PG;
    }
}
