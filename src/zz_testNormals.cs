using UnityEngine;

public class zz_testNormals : MonoBehaviour {

	// Use this for initialization
	void Start () {
		// Recomputes the normals of this object's mesh once at start.
		Mesh m = GetComponent<MeshFilter>().mesh;
		m.RecalculateNormals();
	}
	
	// Update is called once per frame
	void Update () {
		
	}
}
