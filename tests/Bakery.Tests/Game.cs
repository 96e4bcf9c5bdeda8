using System;
using System.IO;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// What the tests share: an empty world on a fresh save folder, and the launch scene's persistent
/// objects made the way the start makes them.
/// </summary>
public static class Game
{
    /// <summary>
    /// Empties the stand-in's world and the game's singletons, and points the save folder at a new
    /// temporary one, which it returns.
    /// </summary>
    public static string NewWorld()
    {
        PlayerLoop.Reset();
        GameControl.control = null;
        SolidLevelInfo.info = null;
        LanguageManager.lang = null;
        Sound.soundCollection = null;
        MenuManager.CloseUpdate();
        Assets.SimpleAndroidNotifications.NotificationManager.CancelAll();
        string folder = Path.Combine(Path.GetTempPath(), "bakery-tests", Guid.NewGuid().ToString("N"));
        Directory.CreateDirectory(folder);
        Environment.SetEnvironmentVariable("PERSISTENT_DATA_PATH", folder);
        return folder;
    }

    /// <summary>
    /// Makes the launch scene's persistent objects as the start does and runs one frame.
    /// </summary>
    public static GameControl Launch()
    {
        Program.LaunchScene();
        PlayerLoop.Frame(0.02f);
        return GameControl.control;
    }

    /// <summary>
    /// Runs frames of the given length for the given game time in seconds.
    /// </summary>
    public static void Run(float seconds, float deltaTime = 0.02f)
    {
        for (float t = 0; t < seconds; t += deltaTime)
        {
            PlayerLoop.Frame(deltaTime);
        }
    }

    /// <summary>
    /// A child object under the parent, as a scene or prefab would hold it.
    /// </summary>
    public static GameObject Child(GameObject parent, string name)
    {
        GameObject child = new GameObject(name);
        child.transform.SetParent(parent.transform);
        return child;
    }

    /// <summary>
    /// The message bubble GameControl finds by tag: Panel (child 0, an Image) holding the Text
    /// (child 0) and the Cash and SuperCash icons, hidden. Returns the Text.
    /// </summary>
    public static Text MessageBox()
    {
        GameObject box = new GameObject("TextMessage") { tag = "TextMessage" };
        GameObject panel = Child(box, "Panel");
        panel.AddComponent<RectTransform>();
        panel.AddComponent<Image>();
        Text text = Child(panel, "Text").AddComponent<Text>();
        Child(panel, "Cash").SetActive(false);
        Child(panel, "SuperCash").SetActive(false);
        box.AddComponent<TextMessage>();
        return text;
    }

    /// <summary>
    /// A MenuManager as a scene holds it, with its MainMenu prefab and the prefabs that add sets,
    /// kept under an inactive holder so that only their copies wake. Returns the manager's object.
    /// </summary>
    public static GameObject Menus(Action<MenuManager, GameObject> add)
    {
        var holder = new GameObject("prefabs");
        holder.SetActive(false);
        GameObject menus = new GameObject("Menus");
        menus.SetActive(false);
        MenuManager manager = menus.AddComponent<MenuManager>();
        manager.MainMenuPrefab = Prefab(holder, "MainMenu").AddComponent<MainMenu>();
        add(manager, holder);
        menus.SetActive(true);
        return menus;
    }

    /// <summary>
    /// A menu prefab's object under the holder, with the RectTransform that Menu&lt;T&gt; reorders.
    /// </summary>
    public static GameObject Prefab(GameObject holder, string name)
    {
        GameObject prefab = Child(holder, name);
        prefab.AddComponent<RectTransform>();
        return prefab;
    }
}
