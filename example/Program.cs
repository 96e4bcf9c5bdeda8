using System;
using System.IO;
using UnityEngine;

/// <summary>
/// The start: plays the Unity player's part for the launch scene on the engine stand-in. It makes
/// the persistent objects that scene holds, runs some frames, prints the state and quits, which
/// saves. PERSISTENT_DATA_PATH picks the save folder; a second run loads what the first saved.
/// </summary>
public static class Program
{
    public static void Main()
    {
        bool saved = File.Exists(Application.persistentDataPath + "/playerInfo.dat");

        LaunchScene();
        for (int i = 0; i < 27; i++)
        {
            PlayerLoop.Frame(1f / 27f);
        }

        GameControl game = GameControl.control;
        Console.WriteLine("save found at start: " + (saved ? "yes" : "no"));
        Console.WriteLine("money: " + game.getGesamtVermoegen());
        Console.WriteLine("super cash: " + game.getSuperCash());
        Console.WriteLine("bakeries available: " + game.LevelsAvaillable);
        Console.WriteLine("language: " + game.getLanguage() + " (" + LanguageManager.lang.options_language + ")");
        Console.WriteLine("player stamp (set at the first start, then loaded): " + game.TimeStamp);
        Console.WriteLine("save folder: " + Application.persistentDataPath);

        PlayerLoop.Quit();
    }

    /// <summary>
    /// The persistent objects of the launch scene, in the scene's order: GameControl loads the save
    /// in its Awake, which LanguageManager reads, and Sound's two sources play music and effects.
    /// </summary>
    public static void LaunchScene()
    {
        new GameObject("SolidLevelInfo").AddComponent<SolidLevelInfo>();
        new GameObject("GameControl").AddComponent<GameControl>();
        new GameObject("LanguageManager").AddComponent<LanguageManager>();
        GameObject sound = new GameObject("Sound");
        sound.AddComponent<AudioSource>();
        sound.AddComponent<AudioSource>();
        sound.AddComponent<Sound>();
    }
}
