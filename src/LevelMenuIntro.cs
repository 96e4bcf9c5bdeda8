/*
 * Upgrade panel for one station in the intro. Show opens the menu and stores the station's
 * ProzessGlied in a static field that every other method reads, so Show must run before
 * UpdateMenu, UpdateButtons or a button press. UpdateMenu fills in level, throughput and
 * next-level cost and picks an icon by station ID. UpdateButtons disables the upgrade button when
 * the cost exceeds total assets or no further level exists. MenuManagerIntro calls UpdateButtons
 * repeatedly while its level-menu flag is set.
 */
using UnityEngine.UI;
using UnityEngine;
using UnityEngine.SceneManagement;

public class LevelMenuIntro : SimpleMenu<LevelMenu>
{
    /// <summary>
    /// Shared by all calls; holds the station most recently passed to Show.
    /// </summary>
    static ProzessGlied myProzessGlied;
    
    public void OnExitPressed()
    {
        Hide();
    }

    public override void OnBackPressed()
    {
        Hide();
    }
   
    static public void Show(GameObject station)
    {
        Open();
        myProzessGlied = station.GetComponent<UISchnittstellePG>().getData();
        UpdateMenu();
    }

    public void OnUpdateButtonPressed(GameObject upgradeButton)
    {
        // When the button is not interactable, a press only explains why. A result of -1 from
        // checkCostLevel means the maximum level; anything else means there is not enough money.
        if (!upgradeButton.GetComponent<Button>().IsInteractable())
        {
            if (myProzessGlied.checkCostLevel() != -1)
            {
                GameControl.control.MessageNoCash();
            }
            else
            {
                GameControl.control.MessageCustom(LanguageManager.lang.messagebox_level_max, false);
            }
            
        }else { 
        // Refreshes both the texts and the button state after upgrading, since the new cost may
        // now exceed the remaining money.
        myProzessGlied.incLevel();
        UpdateMenu();
        UpdateButtons();
        Sound.soundCollection.playSound(5);
        }
    }

    static void UpdateMenu()
    {
        // Fixed child path under the panel root: 3 is the icon group, 4 the level, 5 the
        // throughput and 6 the upgrade button with its cost text. Reordering the prefab breaks
        // these lookups.
        Instance.gameObject.transform.GetChild(0).GetChild(5).GetChild(1).GetComponent<Text>().text = LanguageManager.lang.durchsatz;
        Instance.gameObject.transform.GetChild(0).GetChild(4).GetChild(1).GetComponent<Text>().text = LanguageManager.lang.level+" " + myProzessGlied.getLevel();
        Instance.gameObject.transform.GetChild(0).GetChild(5).GetChild(2).GetComponent<Text>().text = ""+myProzessGlied.getDurchsatz() + " "+LanguageManager.lang.items;
        Instance.gameObject.transform.GetChild(0).GetChild(6).GetChild(0).GetComponent<Text>().text = "" + myProzessGlied.getKostenNextLevel();

        // IDs 10 and 40 share icon 0, 20 shows icon 1 and 30 shows icon 2; any other ID hides all
        // three.
        switch (myProzessGlied.ID)
        {
            case 10:
            case 40:
                Instance.gameObject.transform.GetChild(0).GetChild(3).GetChild(0).gameObject.SetActive(true);
                Instance.gameObject.transform.GetChild(0).GetChild(3).GetChild(1).gameObject.SetActive(false);
                Instance.gameObject.transform.GetChild(0).GetChild(3).GetChild(2).gameObject.SetActive(false);
                break;
            case 20:
                Instance.gameObject.transform.GetChild(0).GetChild(3).GetChild(0).gameObject.SetActive(false);
                Instance.gameObject.transform.GetChild(0).GetChild(3).GetChild(1).gameObject.SetActive(true);
                Instance.gameObject.transform.GetChild(0).GetChild(3).GetChild(2).gameObject.SetActive(false);
                break;
            case 30:
                Instance.gameObject.transform.GetChild(0).GetChild(3).GetChild(0).gameObject.SetActive(false);
                Instance.gameObject.transform.GetChild(0).GetChild(3).GetChild(1).gameObject.SetActive(false);
                Instance.gameObject.transform.GetChild(0).GetChild(3).GetChild(2).gameObject.SetActive(true);
                break;

            default:
                Instance.gameObject.transform.GetChild(0).GetChild(3).GetChild(0).gameObject.SetActive(false);
                Instance.gameObject.transform.GetChild(0).GetChild(3).GetChild(1).gameObject.SetActive(false);
                Instance.gameObject.transform.GetChild(0).GetChild(3).GetChild(2).gameObject.SetActive(false);
                break;
        }
    }

    public static void UpdateButtons()
    {
        // Red cost text and a disabled button mark an upgrade that is unaffordable or already at
        // the maximum level.
        if (myProzessGlied.getKostenNextLevel() > GameControl.control.getGesamtVermoegen() || myProzessGlied.checkCostLevel() == -1)
        {
            Instance.gameObject.transform.GetChild(0).GetChild(6).GetComponent<Button>().interactable = false;
            Instance.gameObject.transform.GetChild(0).GetChild(6).GetChild(0).GetComponent<Text>().color = Color.red;
        }
        else
        {
            Instance.gameObject.transform.GetChild(0).GetChild(6).GetComponent<Button>().interactable = true;
            Instance.gameObject.transform.GetChild(0).GetChild(6).GetChild(0).GetComponent<Text>().color = Color.black;
        }
    }
}
