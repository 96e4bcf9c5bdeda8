using UnityEngine;

public class CoinStorm : MonoBehaviour
{
    private int state = 0;
    private int counter = 8;
    private float timer = 0;
    public GameObject prototype;
    // Start is called before the first frame update
    void Start()
    {

    }

    // Update is called once per frame
    void Update()
    {
        switch (state)
        {
            case 0:
                // The first coin appears after 0.05 seconds, and resetting to zero drops any
                // overshoot.
                if (timer >= 0.05f)
                {
                    Instantiate(prototype, transform);
                    timer = 0f;
                    counter--;
                }
                timer += Time.deltaTime;
                if (counter <= 0)
                {
                    // State 1 has no case, so spawning stops after eight coins.
                    state = 1;
                }
                break;
        }
    }
}
