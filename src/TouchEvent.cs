/*
 * Turns touches into OnTouchDown messages. Each frame, every touch not over a UI element is
 * raycast from this camera against touchInputMask, and on the touch's first frame the hit object
 * receives the world hit point. Objects without a receiver ignore the message.
 */
using UnityEngine.EventSystems;
using UnityEngine;
using UnityEngine.UI;

public class TouchEvent : MonoBehaviour {
    public LayerMask touchInputMask;
    Camera cam;
    RaycastHit hit;
    Ray ray;

    // Use this for initialization
    void Start () {

        cam = GetComponent<Camera>();

    }
	
	// Update is called once per frame
	void Update () {       

        foreach (Touch touch in Input.touches)
        {
            if (EventSystem.current.IsPointerOverGameObject(touch.fingerId) == false)
            {
                ray = cam.ScreenPointToRay(touch.position);
                if (Physics.Raycast(ray, out hit, Mathf.Infinity, touchInputMask))
                {
                    GameObject recipient = hit.transform.gameObject;
                    if (touch.phase == TouchPhase.Began)
                    {

                        
                        recipient.SendMessage("OnTouchDown", hit.point, SendMessageOptions.DontRequireReceiver);

                       
                        
                    }
                }
            }           
        }
    }
}
