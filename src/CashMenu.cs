/*
 * Top bar showing idle cash, total cash and super cash, refreshed from GameControl every frame;
 * tapping a value shows a localized explanation message.
 */
using UnityEngine;
using UnityEngine.UI;

public class CashMenu : MonoBehaviour {

    private Text idleCashText;
    private Text cashText;
    private Text superCashText;

    // Use this for initialization
    void Start () {
        // The text references are cached once so Update does not walk the hierarchy every frame;
        // the three values sit under panel children 0, 1 and 2.
        idleCashText = transform.GetChild(0).GetChild(0).GetChild(0).GetChild(0).GetComponent<Text>();
        cashText = transform.GetChild(0).GetChild(1).GetChild(0).GetChild(0).GetComponent<Text>();
        superCashText = transform.GetChild(0).GetChild(2).GetChild(0).GetChild(0).GetComponent<Text>();
    }

    // Update is called once per frame
    void Update()
    {
        idleCashText.text = GameControl.control.getIdleCash().ToString();
        // Concatenating with "" turns the value into its string form.
        cashText.text = "" + GameControl.control.getGesamtVermoegen();
        superCashText.text = "" + GameControl.control.getSuperCash();
    }

    public void OnIdleCashClicked()
    {
        GameControl.control.MessageCustom(LanguageManager.lang.clicked_idlecash, false);
    }

    public void OnCashClicked()
    {
        GameControl.control.MessageCustom(LanguageManager.lang.clicked_cash, false);
    }

    public void OnSuperCashClicked()
    {
        GameControl.control.MessageCustom(LanguageManager.lang.clicked_supercash, false);
    }
}
