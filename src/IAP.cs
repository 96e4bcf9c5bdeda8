/*
 * Receives purchase callbacks and credits the bought product. The only known id, supercash.100,
 * adds 100 super cash; any other id is only logged.
 */
using UnityEngine;
using UnityEngine.Analytics;
using UnityEngine.Purchasing;

public class IAP : MonoBehaviour {
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}

    public void PurchaseFailed()
    {

    }
    public void PurchaseSucceeded(Product product)
    {
        // A null product is ignored.
        if (product != null)
        {
            switch (product.definition.id)
            {
                case "supercash.100":
                    Debug.Log("You Got Money!");
                    GameControl.control.incSuperCash(100);
                    break;
                default:
                    Debug.Log(string.Format("Unrecognized productId \"{0}\"", product.definition.id));
                    break;
            }
        }
    }
}
