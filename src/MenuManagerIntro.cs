/*
 * Menu host for the intro scene. Awake publishes the instance through the static Instance and
 * shows the main menu. OpenMenu, ToggleMenu and CloseMenu keep at most one menu active. Static
 * flags set elsewhere make Update refresh the level, shelf and boost menus' buttons at intervals,
 * and CloseUpdate clears all three flags.
 */
using System.Collections.Generic;
using System.Reflection;
using UnityEngine;

public class MenuManagerIntro : MonoBehaviour
{
    public ShopMenu ShopMenuPrefab;
    public BoostShopMenu BoostShopMenuPrefab;
    public BoostMenu BoostMenuPrefab;
    public MainMenu MainMenuPrefab;
    public OptionsMenu OptionsMenuPrefab;
    /// <summary>
    /// Typed LevelMenuIntro, so GetPrefab&lt;LevelMenuIntro&gt; finds this field.
    /// </summary>
    public LevelMenuIntro LevelMenuPrefab;
    public ShelfMenu ShelfMenuPrefab;
    public AwayCashMenu AwayCashMenuPrefab;


    public static MenuManagerIntro Instance { get; set; }

    public static bool updateLevelMenu, updateShelfMenu, updateBoostMenu;
    public static bool openAwayMenu = true;
    static int framesplit= 0;
    private Menu activeMenu;
    Stack<Menu> menuStack = new Stack<Menu>();

    void Awake()
    {
        Instance = this;
        SimpleMenu<MainMenu>.Show();
    }
    
    void OnDestroy()
    {
        Instance = null;
    }

	public void CreateInstance<T>() where T : Menu
	{
		var prefab = GetPrefab<T>();
		Instantiate(prefab, transform);
	}

	void Update()
    {
        // Six frames raise the static counter from 0 to 6; the seventh frame refreshes and resets
        // it, so refreshes run every seventh frame.
        if (framesplit > 5)
        {
            if (updateLevelMenu)
            {
                LevelMenuIntro.UpdateButtons();
            }
            if (updateShelfMenu)
            {
                ShelfMenu.UpdateButtons();
            }
            if (updateBoostMenu)
            {
                BoostMenu.UpdateVideoButton();
            }
            framesplit = 0;
        }
        else
        {
            framesplit++;
        }
    }

    public void ToggleMenu(Menu instance)
    {
        // Toggling the active menu closes it; any other menu replaces it.
        if (instance != activeMenu)
            OpenMenu(instance);
        else
            CloseMenu();

    }

    public void OpenMenu(Menu instance)
    {
        CloseMenu();

        instance.gameObject.SetActive(true);
        activeMenu = instance;
    }


    public static void CloseUpdate()
    {
        updateBoostMenu = false;
        updateLevelMenu = false;
        updateShelfMenu = false;
    }
    
    /// <summary>
    /// Reflects over the public instance fields declared on this class and returns the first
    /// non-null value that casts to T. If none matches, it throws MissingReferenceException.
    /// </summary>
    private T GetPrefab<T>() where T : Menu
    {
        FieldInfo[] fields = GetType().GetFields(BindingFlags.Public | BindingFlags.Instance | BindingFlags.DeclaredOnly);

        foreach (var field in fields)
        {
            var prefab = field.GetValue(this) as T;
            if (prefab != null)
                return prefab;
        }

        throw new MissingReferenceException("Prefab not found for type " + typeof(T));
    }

    public void CloseMenu()
    {
        CloseMenu(activeMenu);
    }

    public void CloseMenu(Menu menu)
    {
        // Any non-null menu passed in is hidden and activeMenu is cleared, whichever menu that
        // was.
        if (menu != null)
        {
            menu.gameObject.SetActive(false);
            activeMenu = null;
        }
    }
}
