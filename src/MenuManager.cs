using UnityEngine;
using System.Reflection;
using System.Collections.Generic;

/// <summary>
/// Keeps at most one menu active and exposes itself through the static Instance, which is set in
/// Awake and cleared in OnDestroy.
/// </summary>
public class MenuManager : MonoBehaviour
{
    public ShopMenu ShopMenuPrefab;
    public BoostShopMenu BoostShopMenuPrefab;
    public BoostMenu BoostMenuPrefab;
    public MainMenu MainMenuPrefab;
    public OptionsMenu OptionsMenuPrefab;
    public LevelMenu LevelMenuPrefab;
    public ShelfMenu ShelfMenuPrefab;
    public AwayCashMenu AwayCashMenuPrefab;

    /// <summary>
    /// Set in Awake, which also opens MainMenu right away, so the MainMenu prefab must be assigned
    /// before the scene loads.
    /// </summary>
    public static MenuManager Instance { get; set; }

    public static bool updateLevelMenu, updateShelfMenu, updateBoostMenu;
    /// <summary>
    /// Cleared while a rewarded video plays and set again when it returns.
    /// </summary>
    public static bool openAwayMenu = true;
    static int framesplit= 0;
    private Menu activeMenu;
    /// <summary>
    /// This stack is never pushed or read; only activeMenu is tracked, so a single menu is shown at
    /// a time.
    /// </summary>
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

    /// <summary>
    /// Instantiates the menu with type T.
    /// </summary>
	public void CreateInstance<T>() where T : Menu
	{
		var prefab = GetPrefab<T>();
		Instantiate(prefab, transform);
	}
    
	void Update()
	{
		// framesplit is static and counts 0..5, so the button refresh runs on every seventh frame
		// and then restarts the count.
		if (framesplit > 5)
		{
            if (updateLevelMenu)
            {
                LevelMenu.UpdateButtons();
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
        }else
        {
            framesplit++;
        }
	}

    /// <summary>
    /// Opening the menu that is already active closes it instead.
    /// </summary>
    public void ToggleMenu(Menu instance)
    {
        if (instance != activeMenu)
            OpenMenu(instance);
        else
            CloseMenu();

    }

    /// <summary>
    /// Only one menu is active at a time: the previous one is deactivated before the new one is
    /// shown.
    /// </summary>
    public void OpenMenu(Menu instance)
    {
        // Closing first keeps at most one menu active at a time.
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
    /// Returns the first public field declared on this class whose value is a T. Field order
    /// decides the winner if two fields hold compatible types. Unassigned fields are skipped, and
    /// if none match it throws MissingReferenceException.
    /// NOTE - This method uses reflection, so don't use this often. Just do some caching if you really need it.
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

    /// <summary>
    /// activeMenu is cleared whenever any non-null menu is closed, whether or not it is the active
    /// one.
    /// </summary>
    public void CloseMenu(Menu menu)
    {
        if (menu != null)
        {
            menu.gameObject.SetActive(false);
            activeMenu = null;
        }
    }
}
