/*
 * Shows and drives a level-up panel for one station. Show pulls the station's ProzessGlied through
 * its UISchnittstellePG component into a static field that every other method reads. UpdateMenu
 * writes that object's figures and icon into fixed child slots of the panel. UpdateButtons enables
 * upgrading only when it is affordable and not at the limit, and the upgrade handler raises the
 * level and then refreshes both.
 */
using UnityEngine;
using UnityEngine.UI;

public class LevelMenu : SimpleMenu<LevelMenu> 
{
    /// <summary>
    /// Shared by all static and instance methods. It holds the station from the latest Show call,
    /// so it stays null until Show has run once.
    /// </summary>
    private static ProzessGlied myProzessGlied;

    public void OnExitPressed()
    {
        Hide();
    }

    public override void OnBackPressed()
    {
        Hide();
    } 

    public static void Show(GameObject station)
    {
        Open();
        // Must be stored before UpdateMenu runs, because UpdateMenu reads it for every text it
        // writes.
        myProzessGlied = station.GetComponent<UISchnittstellePG>().getData();
        UpdateMenu();
    }

    public void OnUpdateButtonPressed(GameObject upgradeButton){
        // The button's interactable state, set by UpdateButtons, decides the branch. When the
        // button is not interactable, a checkCostLevel result of -1 leads to the max-level message
        // and any other value leads to the no-cash message.
        if (upgradeButton.GetComponent<Button>().IsInteractable()) {
            myProzessGlied.incLevel ();
            UpdateMenu ();
            UpdateButtons ();
            Sound.soundCollection.playSound (5);
        } 
        else if(myProzessGlied.checkCostLevel() != -1)
        {
            GameControl.control.MessageNoCash();
        }
        else
        {
            GameControl.control.MessageCustom(LanguageManager.lang.messagebox_level_max,false);
        }
    } 
	
    private static void UpdateMenu()
    {
		// Child paths are fixed to the panel layout. Under child 0, slot 4 holds the level label
		// and slot 5 the Durchsatz title and value. Slot 6 is the upgrade button with its cost
		// text, and slot 3 holds three alternative icons.
		Menu<LevelMenu>.Instance.gameObject.transform.GetChild(0).GetChild(5).GetChild(1).GetComponent<Text>().text= LanguageManager.lang.durchsatz;
		Menu<LevelMenu>.Instance.gameObject.transform.GetChild(0).GetChild(4).GetChild(1).GetComponent<Text>().text= LanguageManager.lang.level + " " + myProzessGlied.getLevel();
		//durchsatz 
		Menu<LevelMenu>.Instance.gameObject.transform.GetChild(0).GetChild(5).GetChild(2).GetComponent<Text>().text= "" + myProzessGlied.getDurchsatz() + " " + LanguageManager.lang.items;
		Menu<LevelMenu>.Instance.gameObject.transform.GetChild(0).GetChild(6).GetChild(0).GetComponent<Text >().text = ""+myProzessGlied.getKostenNextLevel();

        // Shows at most one of the three children of slot 3. IDs 10 and 40 show the first, 20 the
        // second and 30 the third, while any other ID hides all three.
        switch (myProzessGlied.ID)
        {
            case 10: case 40: 
                Menu<LevelMenu>.Instance.gameObject.transform.GetChild(0).GetChild(3).GetChild(0).gameObject.SetActive(true);
                Menu<LevelMenu>.Instance.gameObject.transform.GetChild(0).GetChild(3).GetChild(1).gameObject.SetActive(false);
                Menu<LevelMenu>.Instance.gameObject.transform.GetChild(0).GetChild(3).GetChild(2).gameObject.SetActive(false);
            break; 
            case 20: 
                Menu<LevelMenu>.Instance.gameObject.transform.GetChild(0).GetChild(3).GetChild(0).gameObject.SetActive(false);
                Menu<LevelMenu>.Instance.gameObject.transform.GetChild(0).GetChild(3).GetChild(1).gameObject.SetActive(true);
                Menu<LevelMenu>.Instance.gameObject.transform.GetChild(0).GetChild(3).GetChild(2).gameObject.SetActive(false);
            break; 
            case 30: 
                Menu<LevelMenu>.Instance.gameObject.transform.GetChild(0).GetChild(3).GetChild(0).gameObject.SetActive(false);
                Menu<LevelMenu>.Instance.gameObject.transform.GetChild(0).GetChild(3).GetChild(1).gameObject.SetActive(false);
                Menu<LevelMenu>.Instance.gameObject.transform.GetChild(0).GetChild(3).GetChild(2).gameObject.SetActive(true);
            break;
            default: 
                Menu<LevelMenu>.Instance.gameObject.transform.GetChild(0).GetChild(3).GetChild(0).gameObject.SetActive(false);
                Menu<LevelMenu>.Instance.gameObject.transform.GetChild(0).GetChild(3).GetChild(1).gameObject.SetActive(false);
                Menu<LevelMenu>.Instance.gameObject.transform.GetChild(0).GetChild(3).GetChild(2).gameObject.SetActive(false);
            break;
        } 
    } 

    public static void UpdateButtons()
    {
		// The button is disabled with red cost text when the cost exceeds the total assets or
		// checkCostLevel returns -1. For example, cost 500 against 300 disables it, while cost 300
		// against 300 enables it because the comparison is strict.
		if (myProzessGlied.getKostenNextLevel() > GameControl.control.getGesamtVermoegen() || myProzessGlied.checkCostLevel() == -1) 
		{
			Menu<LevelMenu>.Instance.gameObject.transform.GetChild(0).GetChild(6).GetComponent<Button>().interactable = false;
			Menu<LevelMenu>.Instance.gameObject.transform.GetChild(0).GetChild(6).GetChild(0).GetComponent<Text>().color = Color.red;
		}
		else 
		{
			Menu<LevelMenu>.Instance.gameObject.transform.GetChild(0).GetChild(6).GetComponent<Button>().interactable = true;
			Menu<LevelMenu>.Instance.gameObject.transform.GetChild(0).GetChild(6).GetChild(0).GetComponent<Text>().color = Color.black;
        }
    }
}
