/*
 * Coordinates the intro's truck queue: five wait slots with fixed x positions are reserved and
 * freed by IntroTruckBulk children, and slot 0 is the loading spot. Two one-shot flags link it to
 * the loading truck. addPack sets a pending pack only while a truck is in load position with fewer
 * than 10 packs, and load consumes it. startTruck arms start, which then fires once. While slot 4
 * is free, a new truck spawns about every five seconds.
 */
using UnityEngine;

public class IntroTruckOrder : MonoBehaviour
{
    int amount;
    public bool[] waitpositions;
    public GameObject Truck;
    private float[] waitpositionsValue;
    /// <summary>
    /// Starts above 5, so the first Update spawns a truck at once.
    /// </summary>
    float counter = 10;
    bool truckReady = false;
    bool pack = false;

    bool SomeOneInLoadPosition = false;
    private int GeladeneAnzahlInActuellemTruck = 0;

    void Start()
    {
        waitpositions = new bool[5];
        waitpositionsValue = new float[] { -1, -4, -7, -10, -13 };
        GameObject newTruck = Instantiate(Truck, new Vector3(-1.2f, 0, -0.282f), Quaternion.Euler(-90, 90, 0), transform);
        newTruck.transform.localPosition = new Vector3(-1.2f, 0, -0.282f);
    }

    // Update is called once per frame
    void Update()
    {
        if (!waitpositions[4])
        {
            if (counter <= 5)
            {
                counter += Time.deltaTime;
            }else
            {
                counter = 0;
                GameObject newTruck = Instantiate(Truck, new Vector3(-20, 0, -0.282f), Quaternion.Euler(-90,90,0), transform);
                newTruck.transform.localPosition = new Vector3(-15, 0, -0.282f);
            }
        }
    }
    
    public int gethighestUnused()
    {
        int i = 4;
        // Scans down from slot 4 past free slots; the increment then points just above the highest
        // occupied slot, or at 0 when all are free.
        for (; i >= 0 && !waitpositions[i]; i--) ;
        i++;
        return i;
    }

    /// <summary>
    /// Returns false if the slot is already taken; i must be 0 to 4.
    /// </summary>
    public bool reserveUnused(int i)
    {
        if (!waitpositions[i])
        {
            waitpositions[i] = true;
            return true;

        }
        return false;
    }

    public bool freePosition(int i)
    {
        // An index past the end, such as slot+1 from slot 4, just returns false.
        if (i < waitpositions.Length && waitpositions[i])
        {
            waitpositions[i] = false;
            return true;

        }
        return false;

    }

    public float getPositionValue(int i)
    {
        return waitpositionsValue[i];
    }

    public void startTruck()
    {
        truckReady = true;
    }

    public bool start()
    {
        if (truckReady)
        {
            truckReady = false;
            return true;
        }
        return false;
    }

    public bool addPack()
    {   
        if(SomeOneInLoadPosition && stillSpaceInTruck()) {
            pack = true;
            return true;
        }
        return false;
    }

    public bool load()
    {
        if (pack)
        {
            pack = false;
            return true;
        }
        return false;
    }

    public void setInLoadPosition(bool b, int i)
    {
        SomeOneInLoadPosition = b;
        GeladeneAnzahlInActuellemTruck = i;
        // A count of 10 or more arms the start flag.
        if (!stillSpaceInTruck())
        {
            startTruck();
        }
    }


    private bool stillSpaceInTruck()
    {
        if (GeladeneAnzahlInActuellemTruck < 10)
        {
            return true;
        }
        else
        {
            return false;
        }
    }

}
