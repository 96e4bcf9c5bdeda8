/*
 * Gives each concrete menu type T its own static Instance, which Awake sets and OnDestroy clears,
 * plus static helpers that send open, toggle and close requests for that one instance through
 * MenuManager. Open and OpenClose create the menu first when Instance is null; Close only logs an
 * error in that case.
 */
using UnityEngine;

/// <summary>
/// All menus should extend from this class. Also, there should only be one script extending
/// from Menu per GameObject.
/// </summary>
public abstract class Menu<T> : Menu where T : Menu<T>
{
    public static T Instance { get; protected set; }

    

    virtual protected void Awake()
    {
        Instance = (T)this;
    }

    virtual protected void OnDestroy()
    {
        Instance = null;
    }

    protected static void OpenClose()
    {
        if (Instance == null)
        {
            // The lines after this dereference Instance; within this class only Awake assigns it.
            MenuManager.Instance.CreateInstance<T>();
        }
        MenuManager.Instance.ToggleMenu(Instance);
        Instance.gameObject.GetComponent<RectTransform>().SetSiblingIndex(0);

    }

    protected static void Open()
    {
        if (Instance == null)
        {
            MenuManager.Instance.CreateInstance<T>();
        }
        MenuManager.Instance.OpenMenu(Instance);
        Instance.gameObject.GetComponent<RectTransform>().SetSiblingIndex(0);
    }

    protected static void Close()
    {
        if (Instance == null)
        {
            Debug.LogErrorFormat("Trying to close menu {0} but Instance is null", typeof(T));
            return;
        }
        MenuManager.Instance.CloseMenu(Instance);

    }
    public override void OnBackPressed()
    {
        Close();
    }
}
