/*
 * Moves this object along rail's curved path, one segment per 2.5 seconds, taking position and
 * rotation from the rail each frame, while easing the main camera's orthographic size toward 3.16;
 * nothing runs until rail is set.
 */
using UnityEngine;

public class MoveCameraOnPath : MonoBehaviour
{
    public railScript rail = null;
    int currentSeg = 0;
    float transition = 0;
    bool isCompleted = false;
    float velozoom;

    public void startMotion()
    {
        isCompleted = false;
    }

    void Update()
    {
        if (!rail)
        {
            return;
        }
        if (!isCompleted)
        {
            Play();
        }



    }

    void Play()
    {
        Camera.main.orthographicSize = Mathf.SmoothDampAngle(Camera.main.orthographicSize, 3.16f, ref velozoom, 0.5f, 5f);
        transition += Time.deltaTime / 2.5f;
        // On passing 1 the progress restarts at 0 on the next segment, so any overshoot within a
        // frame is dropped.
        if (transition > 1)
        {
            transition = 0;
            currentSeg++;
        }
        else if (transition < 0)
        {
            transition = 1;
            currentSeg--;
        }



        transform.position = rail.CatmullPosition(currentSeg, transition);
        transform.rotation = rail.Orientation(currentSeg, transition);

    }




}
