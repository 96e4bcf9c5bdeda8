using UnityEngine;

public class minipreview : MonoBehaviour
{
    private float phi;
    private float speed=1;

    // Start is called before the first frame update
    void Start()
    {

    }
    
    // Update is called once per frame
    void Update()
    {
        // phi wraps at 2π; at speed 1 one full turn takes about 6.28 s.
        phi += Time.deltaTime * speed;
        if (phi >= Mathf.PI * 2)
            phi -= Mathf.PI * 2;

        transform.rotation = Quaternion.Euler(-90, phi / Mathf.PI / 2 * 360, 0);
    }
}
