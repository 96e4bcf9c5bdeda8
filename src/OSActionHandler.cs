/*
 * Calls systemWakeUp once at start and again each time the application regains focus; losing focus
 * triggers nothing.
 */
using UnityEngine;

public class OSActionHandler : MonoBehaviour {

    int goDownTime;
    int awayTime;
    int lastTimeHere;

	void Start () {
        systemWakeUp();
	}

    void OnApplicationFocus(bool hasFocus)
    {



        if (!hasFocus)
        {
            
        }

       

        if (hasFocus)
        {
            
            systemWakeUp();
        }
    }

    void systemWakeUp()
    {
         
    }
}
