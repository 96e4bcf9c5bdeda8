/*
 * Flings each object off at a random velocity, then eases it to a fixed point.
 */
using UnityEngine;

public class coin : MonoBehaviour
{
    private Vector3 velo;
    void Start()
    {
        velo = new Vector3((Random.value - 0.5f) * 1000f, (Random.value - 0.5f) * 1000f, 0f);
    }

    // Update is called once per frame
    void Update()
    {
        // SmoothDamp rewrites velo each frame and caps the speed at 300.
        transform.position = Vector3.SmoothDamp(transform.position, new Vector3(140f, 430f, 0f), ref velo, 0.4f, 300f);
    }
}
