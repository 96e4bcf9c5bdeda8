/*
 * Shows a short message bubble that rises and fades, for missing cash, gained cash or super cash,
 * or custom text, and plays a matching sound. startTheBubble resets position, alpha and the
 * laufwert driver, and Update derives motion and fade from laufwert until it passes 99. Start must
 * run first, because it resolves the panel, text and icon objects.
 */
using UnityEngine;
using UnityEngine.UI;

public class TextMessage : MonoBehaviour {

    GameObject panel;
    GameObject cashObj;
    GameObject supercashObj;
    Color color;
    Text text;
    AudioSource audioMoney;
    AudioSource noMoney;

    float velo;
    float laufwert;
    bool move;
    bool fading;
   
    // Use this for initialization
    void Start () {
        panel = transform.GetChild(0).gameObject;
        color = panel.transform.GetComponent<Image>().color;
        text = panel.transform.GetChild(0).GetComponent<Text>();
        cashObj = transform.Find("Panel").Find("Cash").gameObject;
        supercashObj = transform.Find("Panel").Find("SuperCash").gameObject;
        panel.SetActive(false);

    }
	
	// Update is called once per frame
	void Update () {

        // laufwert first climbs by elapsed time to just above 1, about one second, then SmoothDamp
        // drives it toward 100 with smooth time 0.5. Past 99 the bubble is hidden, and since
        // laufwert stays there, it is hidden again each frame until the next start.
        if(laufwert > 99f) 
        {
            stopTheBubble();
        }
        else if(laufwert > 1f)
        {
            laufwert = Mathf.SmoothDamp(laufwert, 100f, ref velo, 0.5f);
        }
        else if(laufwert < 2f)
        {
            laufwert += Time.deltaTime;
        }

        if (move)
        {
            panel.GetComponent<RectTransform>().anchoredPosition = new Vector2(0f, -300 + 3 * laufwert);
        }

        if (fading)
        {
            // Alpha falls linearly from 200/255 at laufwert 0 to 2/255 at 99, while move lifts the
            // panel from y = −300 to about −3.
            color.a = (- laufwert*2 + 200) / 255;
            panel.transform.GetComponent<Image>().color = color;
            text.color = new Color(1,1,1,color.a);
        }
    }

    public void noCash()
    {
        text.text = LanguageManager.lang.noCash;
        startTheBubble();
        Sound.soundCollection.playSound(4);

    }

    public void noSuperCash()
    {
        text.text = LanguageManager.lang.noSuperCash;
        startTheBubble();
        Sound.soundCollection.playSound(4);
    }

    public void GainedMoney(BigNumber b)
    {
        text.text = "+ " +  b;
        cashObj.SetActive(true);
        move = true;
        startTheBubble();
        Sound.soundCollection.playSound(0);
    }

    public void GainedSuperCash(int i)
    {
        text.text = "+ " + i;
        supercashObj.SetActive(true);
        move = true;
        startTheBubble();
        Sound.soundCollection.playSound(0);
    }

    public void custom(string s, bool b)
    {
        text.text = s;
        move = b;
        startTheBubble();
    }

    private void startTheBubble()                      
    {
        panel.SetActive(true);
        panel.GetComponent<RectTransform>().anchoredPosition = new Vector2(0,-300);
        color.a = 200f / 255f;
        panel.transform.GetComponent<Image>().color = color;
        velo = 0f;
        laufwert = 0f;
        fading = true;
    }

    private void stopTheBubble()
    {
        panel.SetActive(false);
        cashObj.SetActive(false);
        supercashObj.SetActive(false);
    }

}
