using System.Collections.Generic;
using System.Reflection;
using UnityEngine;

public class MenuManager : MonoBehaviour
{
    /// <summary>
    /// Cleared while a rewarded video plays and set again when it returns.
    /// </summary>
    public static bool openAwayMenu = true;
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
    public static bool updateLevelMenu;
    public static bool updateShelfMenu;
    public static bool updateBoostMenu;
    /// <summary>
    /// Shared counter so the button refreshes run once every seven frames: values 0 to 5 count up,
    /// and 6 runs the refresh and resets.
    /// </summary>
    static int framesplit;


    Menu activeMenu;
    /// <summary>
    /// This stack is never pushed or read; only activeMenu is tracked, so a single menu is shown at
    /// a time.
    /// </summary>
    Stack<Menu> menuStack = new Stack<Menu>();

    private void Awake()
    {
        Instance = this;

        SimpleMenu<MainMenu>.Show();
    }

    private void OnDestroy()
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
        if (framesplit > 5)
        {
            if (updateLevelMenu) LevelMenu.UpdateButtons();
            if (updateShelfMenu) ShelfMenu.UpdateButtons();
            if (updateBoostMenu) BoostMenu.UpdateVideoButton();

            framesplit = 0;
        }
        else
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
        {
            OpenMenu(instance);
        }
        else
        {
            CloseMenu();
        }
    }

    /// <summary>
    /// Only one menu is active at a time: the previous one is deactivated before the new one is
    /// shown.
    /// </summary>
    public void OpenMenu(Menu instance)
    {
        // De-activate top menu
        CloseMenu();

        // Set new Top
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
    /// NOTE - This method uses reflection, so don't use this often. Just do some caching if you really need it.
    /// Returns prefab with type T.
    /// </summary>
    T GetPrefab<T>() where T : Menu
    {
        // Only public instance fields declared on MenuManager are searched, and the first whose
        // value casts to T wins, so each menu type needs its own prefab field.
        var fields = this.GetType().GetFields(BindingFlags.DeclaredOnly | BindingFlags.Instance | BindingFlags.Public);

        foreach (var fieldInfo in fields)
        {
            var field = fieldInfo.GetValue(this) as T;
            if (field != null) return field;
        }

        // Reached when no prefab field holds a T, for example when that field is left unassigned.
        throw new MissingReferenceException("Prefab not found for type " + typeof(T));
    }



    public void CloseMenu()
    {
        CloseMenu(activeMenu);
    }

    public void CloseMenu(Menu menu)
    {
        if (menu == null)
        {
            return;
        }



        // Disable top menu
        menu.gameObject.SetActive(false);
        // Clears activeMenu even when the menu closed was not the active one.
        activeMenu = null;


    }
}
