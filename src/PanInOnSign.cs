/*
 * Flies the main camera to a fixed view of the sign and back. PanIn saves the camera's position,
 * rotation and orthographic size before aiming at the sign; PanOut aims back at the saved values.
 * While panning, Update eases position, each angle and zoom toward the target and advances status
 * on arrival; drag-zoom stays off from PanIn until the return lands.
 */
using UnityEngine;

public class PanInOnSign : MonoBehaviour
{


    /// <summary>
    /// 0 idle, 1 flying in, 2 parked at the sign, 3 flying back; PanIn acts only at 0 and PanOut
    /// only at 2, so calls made mid-flight are ignored.
    /// </summary>
    int status = 0;
    bool panning = false;

    Vector3 targetTransl;
    Vector3 velo = Vector3.zero;
    Vector3 velor = Vector3.zero;
    Vector3 lastPosTransl;
    Vector3 signPosTransl;

    Vector3 targetRot;
    Vector3 lastPosRot;
    Vector3 signPosRot;
    Vector3 currentRot;


    float velox;
    float veloy;
    float veloz;
    float velozoom;

    float targetzoom;
    float lastZoom;


    Camera cam;

    void Start()
    {
        cam = Camera.main;
        signPosTransl = new Vector3(9.5f, 2.54f, -2.69f);
        signPosRot = new Vector3(25f, 52.6f, 0f);
    }

    void Update()
    {
        if (panning)
        {
            cam.transform.position = Vector3.SmoothDamp(transform.position, targetTransl, ref velo, 0.5f, 50f);
            currentRot.x = Mathf.SmoothDampAngle(currentRot.x, targetRot.x, ref velox, 0.5f, 10f);
            // Yaw is capped at 2 degrees per second against 10 for pitch, so a 20-degree turn
            // needs at least 10 seconds whatever the position does.
            currentRot.y = Mathf.SmoothDampAngle(currentRot.y, targetRot.y, ref veloy, 0.5f, 2f);
            currentRot.z = Mathf.SmoothDampAngle(currentRot.z, targetRot.z, ref veloz, 0.5f, 5f);
            cam.orthographicSize = Mathf.SmoothDampAngle(cam.orthographicSize, targetzoom, ref velozoom, 0.5f, 5f);
            cam.transform.rotation = Quaternion.Euler(currentRot);

            // Arrival is judged by height, to within 0.001 units, and by pitch and yaw, to within
            // 0.001 degrees, as the turn can take longer than the flight.
            if (Mathf.Abs(cam.transform.position.y - targetTransl.y) < 0.001 && Mathf.Abs(Mathf.DeltaAngle(currentRot.x, targetRot.x)) < 0.001 && Mathf.Abs(Mathf.DeltaAngle(currentRot.y, targetRot.y)) < 0.001)
            {
                panning = false;
                if (status == 3)
                {
                    status = 0;
                    GetComponent<CameraDragZoom>().enabled = true;
                }
                if (status == 1)
                {
                    status = 2;
                }

            }
        }

    }

    public void PanIn()
    {
        if (status == 0)
        {
            lastPosTransl = cam.transform.position;
            lastPosRot = cam.transform.rotation.eulerAngles;
            lastZoom = cam.orthographicSize;
            targetzoom = 3.16f;
            targetTransl = signPosTransl;
            targetRot = signPosRot;
            // Seeds the damped angles from the camera so the turn starts where the camera is, not
            // where the last pan left them.
            currentRot = cam.transform.rotation.eulerAngles;
            GetComponent<CameraDragZoom>().enabled = false;
            panning = true;
            status = 1;
        }

    }

    public void PanOut()
    {
        if (status == 2)
        {
            targetTransl = lastPosTransl;
            targetRot = lastPosRot;
            targetzoom = lastZoom;
            status = 3;
            panning = true;

        }
    }

}
