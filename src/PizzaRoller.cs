/*
 * Drives a roller and the carton riding on it, the first and second child, rightward along x, then
 * destroys the whole object past x = 40. ChildTapped, effective only once, lets the carton fall
 * free with gravity and a push and speeds the roller from 3 to 5 units per second.
 */
using UnityEngine;

public class PizzaRoller : MonoBehaviour
{

    GameObject Roller;
    GameObject Karton;
    public GameObject PizzaKarton;
    GameObject Instance;
    Vector3 offset;
    bool tapped = false;

    float speed = 3f;

    // Use this for initialization
    void Start()
    {

        Roller = transform.GetChild(0).gameObject;
        Karton = transform.GetChild(1).gameObject;

        // The carton keeps this offset from the roller until tapped, even after the roller is
        // moved to its start point.
        offset = Roller.transform.position - Karton.transform.position;

        Roller.transform.position = new Vector3(-22, 0, -10);
        Karton.transform.position = Roller.transform.position - offset;



    }

    // Update is called once per frame
    void Update()
    {

        Roller.transform.position = new Vector3(Roller.transform.position.x + (speed * Time.deltaTime), Roller.transform.position.y, Roller.transform.position.z);

        if (!tapped)
        {
            Karton.transform.position = Roller.transform.position - offset;
        }

        // From x = -22 at 3 units per second, an untapped roller reaches 40 after about 20.7
        // seconds.
        if (Roller.transform.position.x > 40)
        {
            Destroy(gameObject);
        }
    }

    void ChildTapped()
    {

        Debug.Log("TappedRoller");
        if (tapped == false)
        {
            Karton.GetComponent<Rigidbody>().useGravity = true;
            Karton.GetComponent<Rigidbody>().velocity = new Vector3(5, 0.5f, 0.5f);
            tapped = true;
            speed = 5;
            Sound.soundCollection.playSound(2);
        }

    }


}
