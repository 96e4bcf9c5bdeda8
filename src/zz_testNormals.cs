using UnityEngine;

public class zz_testNormals : MonoBehaviour {

	// Use this for initialization
	void Start () {
		// Recomputes the normals of this object's mesh once at start.
		GetComponent<MeshFilter>().mesh.RecalculateNormals();
	}
	
	// Update is called once per frame
	void Update () {
		
	}
}
