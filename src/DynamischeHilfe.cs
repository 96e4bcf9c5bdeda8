/*
 * Drives a help canvas in two ways. While total wealth is above the cost of the newest available
 * scene and that scene is still locked, Update shows a bobbing hand. passDic takes a map of values
 * by id, reports the smallest as idle cash, and shows arrow help naming that id as the bottleneck
 * when the mean is more than ten times the smallest. displayOtherInformation and noDisplay show or
 * hide the same panel with any text. Start must run before Update or passDic, because both use the
 * objects it looks up.
 */
using System.Collections.Generic;
using UnityEngine;

public class DynamischeHilfe : MonoBehaviour {
    // Use this for initialization
    private void Start() {
        helpText = transform.Find("Canvas").Find("Text").gameObject.GetComponent<UnityEngine.UI.Text>();
        helpTextObject = transform.Find("Canvas").Find("Text").gameObject;
        Bild1 = transform.Find("Canvas").Find("Image").gameObject;
        Bild2 = transform.Find("Canvas").Find("Image2").gameObject;
        Canvas = transform.Find("Canvas").gameObject;
        helpTextObject.SetActive(false);
        Bild1.SetActive(false);
        Bild2.SetActive(false);
        Canvas.SetActive(false);

        hand = transform.Find("Canvas").Find("hand").gameObject;

        hand.SetActive(false);
        if(GameControl.control.LevelsAvaillable > 2) {
            firstTimeMain = true;
        }
    }

    private GameObject Bild1;
    private GameObject Bild2;
    private GameObject helpTextObject;
    private GameObject hand;
    private GameObject Canvas;
    private UnityEngine.UI.Text helpText;

    private bool firstTimeMain;

    // Update is called once per frame
    private void Update() {
        // LevelsAvaillable - 1 picks the newest available scene, so with 3 levels this checks
        // SceneVars[2]; a LevelsAvaillable of 0 would index -1. Wealth must be strictly greater
        // than the cost.
        if(GameControl.control.getGesamtVermoegen() > GameControl.control.SceneVars[GameControl.control.LevelsAvaillable - 1].cost
          && GameControl.control.SceneVars[GameControl.control.LevelsAvaillable - 1].locked) {
            if(!hand.activeSelf) {
                hand.SetActive(true);
            }
            // phi advances by speed radians per second and wraps into [0, 2π); at speed 2, one
            // cycle takes about 3.14 seconds.
            phi += speed * Time.deltaTime;
            if(phi >= Mathf.PI * 2) {
                phi -= Mathf.PI * 2;
            }
            // The 3·sin(phi) step is added to the current y every frame, not to a fixed base, so y
            // follows the running sum and swings up and down over each cycle; z is forced to 0.
            hand.transform.localPosition = new Vector3(hand.transform.localPosition.x, hand.transform.localPosition.y + 3 * Mathf.Sin(phi), 0);
            // The else branch hides only the hand; the canvas stays on until Helfen or noDisplay
            // turns it off.
            Canvas.SetActive(true);
        } else {
            if(hand.activeSelf == true) {
                hand.SetActive(false);
            }
        }
    }

    private float phi;
    private float speed = 2f;

    private Dictionary<int, BigNumber> dic;

    private BigNumber LastLow = new BigNumber();
    private BigNumber LastHigh = new BigNumber();
    private int LowID;
    private int HighID;

    /// <summary>
    /// The map is held by reference and evaluated at once, so the help state only changes when this
    /// is called again.
    /// </summary>
    public void passDic(Dictionary<int, BigNumber> d) {
        dic = d;
        calcSmallest();
    }

    private void calcSmallest() {
        // An entry replaces the running minimum only if strictly smaller, so on ties LowID is the
        // first such key in iteration order; on an empty map LowID keeps its old value.
        BigNumber tmpSmallest = new BigNumber(1d, 999999);
        foreach(KeyValuePair<int, BigNumber> entry in dic) {
            if(entry.Value < tmpSmallest) {
                tmpSmallest = entry.Value;
                LowID = entry.Key;
            }
        }
        GameControl.control.setIdleCash(tmpSmallest.getCoef(), tmpSmallest.getExp());
        calcDiffFromMean(tmpSmallest);
    }

    private void calcDifferenz(BigNumber lowest) {
        BigNumber tmpHighest = new BigNumber();
        foreach(KeyValuePair<int, BigNumber> entry in dic) {
            if(entry.Value > tmpHighest) {
                tmpHighest = entry.Value;
                HighID = entry.Key;
            }
        }
        if(tmpHighest > lowest * 100) {
            if(lowest > LastLow && tmpHighest > LastHigh) {
            }
        } else {
        }
        LastLow = lowest;
        LastHigh = tmpHighest;
    }

    private void calcDiffFromMean(BigNumber lowest) {
        BigNumber sum = new BigNumber();
        foreach(KeyValuePair<int, BigNumber> entry in dic) {
            sum += entry.Value;
        }
        // Values 2, 4 and 90 give a mean of 32, over 10 × 2 = 20, so help shows.
        BigNumber mean = sum * (1d / dic.Count);
        // Strictly greater: a mean of exactly ten times the smallest keeps help hidden.
        if(mean > lowest * 10)
            Helfen(true);
        else {
            Helfen(false);
        }
    }

    /// <summary>
    /// All four help objects follow b together; showing reports LowID as the bottleneck, hiding
    /// resets it to 0.
    /// </summary>
    private void Helfen(bool b) {
        Canvas.SetActive(b);
        helpTextObject.SetActive(b);
        Bild1.SetActive(b);
        Bild2.SetActive(b);
        if(b) {
            GameControl.control.setBottleNeck(LowID);
            helpText.text = LanguageManager.lang.dynHelp_arrow;
        } else {
            GameControl.control.setBottleNeck(0);
        }
    }

    /// <summary>
    /// Sets the bottleneck to nothing and leaves the hand alone; the text stays until Helfen or
    /// noDisplay changes the panel.
    /// </summary>
    public void displayOtherInformation(string s) {
        Canvas.SetActive(true);
        helpTextObject.SetActive(true);
        Bild1.SetActive(true);
        Bild2.SetActive(true);

        helpText.text = s;
    }

    public void noDisplay() {
        helpTextObject.SetActive(false);
        Bild1.SetActive(false);
        Bild2.SetActive(false);
        Canvas.SetActive(false);
    }
}
