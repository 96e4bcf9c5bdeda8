/*
 * Handlers for the main screen buttons. Each one opens, toggles or switches to its menu or scene,
 * plays a click sound and sends an analytics event. Per-button counters, reset in Start, limit
 * each analytics event to the first two presses during this component's lifetime. The shelf and
 * level buttons pass their target to the menu and raise MenuManager's update flag.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.Analytics;
using UnityEngine.SceneManagement;

public class ButtonMenu : MonoBehaviour
{

    /// <summary>
    /// Press counters; each one counts up to at most 2.
    /// </summary>
    private int shopPressed;
    private int boostShopPressed;
    private int boostPressed;
    private int optionsPressed;
    private int bakeryPressed;
    private int levelPressed;
    private int shelfPressed;

    void Start()
    {
        shopPressed=0;
        boostShopPressed=0;
        boostPressed=0;
        optionsPressed=0;
        bakeryPressed=0;
        levelPressed=0;
        shelfPressed=0;
    }


    public void OnShopPressed()
    {
        ShopMenu.Toggle();
        Debug.Log(shopPressed);
        // Sends ShopPressed for the first two presses only.
        if (shopPressed < 2)
        {
            AnalyticsEvent.Custom("ShopPressed");
            Debug.Log("ShopPressed");
            shopPressed++;
        }
      else  if (shopPressed > 2)
        {
            AnalyticsEvent.Custom("Shoppressed"+shopPressed);
        }
        Sound.soundCollection.playSound(5);

    }

    public void OnBoostShopPressed()
    {
        BoostShopMenu.Toggle();

        if (boostShopPressed < 2)
        {
            AnalyticsEvent.Custom("BoostShopPressed");
            Debug.Log("BoostShopPressed");
            boostShopPressed++;
        }
       
        Sound.soundCollection.playSound(5);
    }

    public void OnBoostPressed()
    {
        BoostMenu.Toggle();
        if (boostPressed < 2)
        {
            AnalyticsEvent.Custom("BoostMenuPressed");
            Debug.Log("BoostMenuPressed");
            boostPressed++;
        }
        
        Sound.soundCollection.playSound(5);
    }

    public void OnOptionsPressed()
    {
        OptionsMenu.Toggle();

        // Toggle may have closed the menu, so the controls are refreshed only while an instance
        // exists.
        if (OptionsMenu.Instance != null)
        {
            OptionsMenu.RefreshControls();
        }

        if (optionsPressed < 2)
        {
            AnalyticsEvent.Custom("OptionsPressed");
            Debug.Log("OptionsPressed");
            optionsPressed++;
        }
        
        Sound.soundCollection.playSound(5);
    }

    public void OnBakeryPressed()
    {
		GameControl.control.saveCurrentTime ();
		GameControl.control.nextScene = 0;
        // Unity completes LoadScene in the next frame, so the analytics and sound calls below
        // still run.
        SceneManager.LoadScene(1);
        if (bakeryPressed < 2)
        {
            AnalyticsEvent.Custom("BakeryPressed");
            Debug.Log("BakeryPressed");
            bakeryPressed++;
        }
       
        Sound.soundCollection.playSound(5);
    }

    public void OnLevelPressed(GameObject station)
    {
        MenuManager.updateLevelMenu = true;
        // Shows the level menu only if it is not already open; otherwise only the update flag
        // above is set.
        if (LevelMenu.Instance == null || !LevelMenu.Instance.isActiveAndEnabled)
        {
            LevelMenu.Show(station);
        }
        if (levelPressed < 2)
        {
            AnalyticsEvent.Custom("LevelPressed");
            Debug.Log("LevelPressed");
            levelPressed++;
        }
       
        Sound.soundCollection.playSound(5);
    }

    public void OnXPressed()
    {
		MenuManager.CloseUpdate ();
        MenuManager.Instance.CloseMenu();
        Sound.soundCollection.playSound(4);
    }
    public void OnShelfPressed(int silonumber)
    {
        if (shelfPressed < 2)
        {
            AnalyticsEvent.Custom("ShelfPressed");
            Debug.Log("ShelfPressed");
            shelfPressed++;
        }
       
        Sound.soundCollection.playSound(5);
        // Shelves respond only for silo numbers below the count of open silos; for example, with 3
        // open silos, numbers 0 to 2 work.
        if (GameControl.control.getCurrentSceneVars().SilosOpen > silonumber)
        {
            if (ShelfMenu.Instance == null || !ShelfMenu.Instance.isActiveAndEnabled)
            {
                // The silo number is set before Show and UpdateMenu so that the menu fills for the
                // chosen shelf.
                ShelfMenu.SetSiloNumber(silonumber);
                ShelfMenu.Show();
                MenuManager.updateShelfMenu = true;
                ShelfMenu.UpdateMenu();
            }
            else if (ShelfMenu.Instance != null || !ShelfMenu.Instance.isActiveAndEnabled)
            {
                // With the menu already open, only the silo and the update flag change, so the
                // open menu switches shelf without reopening.
                ShelfMenu.SetSiloNumber(silonumber);
                MenuManager.updateShelfMenu = true;
            }
        }
    }
}
