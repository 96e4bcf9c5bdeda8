/*
 * Floats a text label two units upward, turned to the shared text rotation, then destroys it;
 * SetWert chooses which currency icon and number it shows.
 */
using UnityEngine;

public class TextAnimation : MonoBehaviour {

    Vector3 zielPosition;
    float timer;

    Vector3 velo = Vector3.zero;

    // Use this for initialization
    void Start () {
        zielPosition.Set( transform.position.x, transform.position.y + 2f, transform.position.z );

        transform.rotation = Quaternion.Euler(SolidLevelInfo.info.Textausrichtung);

    }
	
	// Update is called once per frame
	void Update () {

        // Once within 0.01 of the target, it waits about half a second before destroying itself.
        // Until then SmoothDamp moves it with smooth time 0.3 and a maximum speed of 4.
        if ((transform.position - zielPosition).magnitude < 0.01)
        {
            if (timer > 0.5f)
            {
                Destroy(gameObject);
            }
            else
            {
                timer += Time.deltaTime;
            }
        }
        else
        {
            transform.position = Vector3.SmoothDamp(transform.position, zielPosition, ref velo, 0.3f, 4);
        }
    }

    void SetWert(GameControl.BonusReturn v)
    {
        // When whatBonus is true, the super cash value and icon are shown. Otherwise cash is
        // shown, with " x2" appended when isBonus is true.
        if (v.whatBonus())
        {
            transform.Find("Cash").gameObject.SetActive(false);
            transform.Find("SuperCash").gameObject.SetActive(true);
            GetComponent<TextMesh>().text = v.getBonusSC().ToString();
        }
        else
        {
            if (v.isBonus())
            {
                transform.Find("Cash").gameObject.SetActive(true);
                transform.Find("SuperCash").gameObject.SetActive(false);
                GetComponent<TextMesh>().text = v.getBonusC() + " x2";
            }
            else
            {
                transform.Find("Cash").gameObject.SetActive(true);
                transform.Find("SuperCash").gameObject.SetActive(false);
                GetComponent<TextMesh>().text = v.getBonusC().ToString();
            }
        }
    }

    void SetWert (BigNumber v)
    {

        transform.Find("Cash").gameObject.SetActive(true);
        transform.Find("SuperCash").gameObject.SetActive(false);
        GetComponent<TextMesh>().text = v.ToString();
    }

}
