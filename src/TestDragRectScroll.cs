using UnityEngine;

/// <summary>
/// Maps a scroll value 0..1 to a world position with 36 units per full scroll, offset by the start
/// position.
/// </summary>
public class TestDragRectScroll : MonoBehaviour {

    float f;
    Vector2 korrektur;
    int multi = 36;

    // Use this for initialization
    void Start () 
    {
        korrektur.x = Mathf.Abs(transform.position.x) + 0.5f*multi;
        korrektur.y = transform.position.y - 0.5f*multi;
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
        Vector3 newpos = new Vector3(v.x*multi - korrektur.x,v.y*multi + korrektur.y, transform.position.z);
        transform.position = newpos;
    }


}
