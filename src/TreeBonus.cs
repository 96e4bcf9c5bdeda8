/*
 * Holds a gift chance in percent that falls by WahrscheinlichkeitsStrafe after a successful roll
 * and slowly recovers. Each child tap plays a sound, rolls against the chance and sends
 * setBaumWert 5 or -1.
 */
using UnityEngine;

public class TreeBonus : MonoBehaviour {
    public float GeschenkWahrscheinlichkeit = 100;
    private float WahrscheinlichkeitsStrafe = 20f;
    private float WahrscheinlichkeitsWartezeit = 3.0f;
	// Use this for initialization
	void Start () {
	   
	}
	
	// Update is called once per frame
	void Update () {
        // While the chance is below 100 it gains 1 each time more than 10 seconds add up; the
        // timer starts at 3, so the first gain comes after about 7 seconds.
        if (GeschenkWahrscheinlichkeit < 100)
        {
            WahrscheinlichkeitsWartezeit += Time.deltaTime;
            if (WahrscheinlichkeitsWartezeit > 10)
            {
                WahrscheinlichkeitsWartezeit = 0;
                GeschenkWahrscheinlichkeit++;
            }
        }
	}
    private void ChildTapped(GameObject g)
    {
        Sound.soundCollection.playSound(3);
        if (Random.value * 100 < GeschenkWahrscheinlichkeit)
        {
            if (GeschenkWahrscheinlichkeit - WahrscheinlichkeitsStrafe > 0)
            {
                GeschenkWahrscheinlichkeit -= WahrscheinlichkeitsStrafe;
                g.SendMessage("setBaumWert", 5, SendMessageOptions.DontRequireReceiver);
            }
     
        }
        else
        {
            g.SendMessage("setBaumWert", -1, SendMessageOptions.DontRequireReceiver);
        }
    }
    }
