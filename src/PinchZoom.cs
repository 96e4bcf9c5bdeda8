/*
 * Pans and zooms the camera on this object by touch. One finger damps the camera toward a point
 * offset against the finger's movement, after pulling its current position into bounds; two
 * fingers change orthographic size, or field of view when perspective, by how much the finger gap
 * shrank since the last frame.
 */
using UnityEngine;

public class PinchZoom : MonoBehaviour
{
    private Camera cam;
   
	public float perspectiveZoomSpeed = 0.5f;      
	public float orthoZoomSpeed = 0.5f;

    Vector3 velo = Vector3.zero;
    Vector3 target = new Vector3();

    void Start()
    {
        cam = GetComponent<Camera>();
        target = cam.transform.position;
    }

    void Update()
    {
        if (Input.touchCount == 1)
        {
            Touch touchZero = Input.GetTouch(0);

            // deltaPosition is in screen pixels and is subtracted unscaled, so a 10-pixel swipe
            // right moves the target 10 world units left.
            target.Set(cam.transform.position.x - touchZero.deltaPosition.x, cam.transform.position.y - touchZero.deltaPosition.y, cam.transform.position.z);

            // Keeps x within [-2, 13]. A y below 10 is set to 10 and above 13 to 12.
            if (cam.transform.position.x > 13)
            {
                cam.transform.position = new Vector3(13, cam.transform.position.y, cam.transform.position.z);
            }
            else
            if (cam.transform.position.x < -2)
            {
                cam.transform.position = new Vector3(-2, cam.transform.position.y, cam.transform.position.z);
            }

            if (cam.transform.position.y < 10)
            {
                cam.transform.position = new Vector3(cam.transform.position.x, 10, cam.transform.position.z);
            }
            else
            if (cam.transform.position.y > 13)
            {
                cam.transform.position = new Vector3(cam.transform.position.x, 12, cam.transform.position.z);
            }

            // Runs only on one-finger frames, so the glide halts when the finger lifts.
            cam.transform.position = Vector3.SmoothDamp(transform.position, target, ref velo, 1f);

            Debug.Log((cam.transform.position.x)+"-"+ (cam.transform.position.y));
        }


        if (Input.touchCount == 2)
        {
            Touch touchZero = Input.GetTouch(0);
            Touch touchOne = Input.GetTouch(1);

            Vector2 touchZeroPrevPos = touchZero.position - touchZero.deltaPosition;
            Vector2 touchOnePrevPos = touchOne.position - touchOne.deltaPosition;

            float prevTouchDeltaMag = (touchZeroPrevPos - touchOnePrevPos).magnitude;
            float touchDeltaMag = (touchZero.position - touchOne.position).magnitude;

            // Positive when the fingers moved together, which grows the size or field of view and
            // so zooms out; e.g. 300 pixels apart last frame and 290 now gives 10.
            float deltaMagnitudeDiff = prevTouchDeltaMag - touchDeltaMag;

            
            if (cam.orthographic)
            {
                // The 3 and 7 limits are checked before the step, so one frame can pass them (at
                // the default speed of 0.5, size 6 with a diff of 10 becomes 11); the else
                // branches reset an out-of-range size to 3 or 7 on a frame whose step is not
                // allowed.
                if ((deltaMagnitudeDiff < 0 && cam.orthographicSize > 3) ||
                    (deltaMagnitudeDiff > 0 && cam.orthographicSize < 7))
                {
                    cam.orthographicSize += deltaMagnitudeDiff * orthoZoomSpeed;
                }
                else if (cam.orthographicSize < 3)
                {
                    cam.orthographicSize = 3;
                }
                else if (cam.orthographicSize > 7)
                {
                    cam.orthographicSize = 7;
                }
                cam.orthographicSize = Mathf.Max(cam.orthographicSize, 0.1f);
            }
            else
            {
                cam.fieldOfView += deltaMagnitudeDiff * perspectiveZoomSpeed;

                cam.fieldOfView = Mathf.Clamp(cam.fieldOfView, 0.1f, 179.9f);
            }
            
        }
    }
}
