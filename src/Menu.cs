using System;
using UnityEngine;

/// <summary>
/// All menus should extend from this class. Also, there should only be one script extending
/// from Menu per GameObject.
/// </summary>
public abstract class Menu : MonoBehaviour
{
    /// <summary>
    /// Flag kept per menu; the menu manager shown here does not read it.
    /// </summary>
    public bool MainMenu;

    /// <summary>
    /// Each menu should have unique functionality.
    /// </summary>
    public abstract void OnBackPressed();


    /// <summary>
    /// Checked by no code shown here; closing only deactivates the menu's GameObject.
    /// </summary>
    [Tooltip("Destroy the Game Object when menu is closed (reduces memory usage)")]
    public bool DestroyWhenClosed = true;

    [Tooltip("Disable menus that are under this one in the stack")]
    public bool DisableMenusUnderneath = true;
}
