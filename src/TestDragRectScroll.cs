/*
 * Moves this object so that a scroll value pair maps to a world position: the value is scaled by
 * 36 units per scroll unit and offset by a correction taken from the start position.
 */
using UnityEngine;

public class TestDragRectScroll : MonoBehaviour {

    float f;
    Vector2 korrektur;
    int unitsPerScroll = 36;

    // Use this for initialization
    void Start () 
    {
        korrektur.x = Mathf.Abs(transform.position.x) + 0.5f*unitsPerScroll;
        korrektur.y = transform.position.y - 0.5f*unitsPerScroll;
    }
	
	// Update is called once per frame
	void Update()
    {
       
    }

    public void Value(Vector2 v)
    {
    }

    public void OnValueChanged(Vector2 v)
    {
        // With v = (0, 0) the object sits at x = −korrektur.x and y = korrektur.y.
        transform.position = new Vector3(v.x*unitsPerScroll - korrektur.x,v.y*unitsPerScroll + korrektur.y, transform.position.z);
    }


}
