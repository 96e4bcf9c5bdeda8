/*
 * Builds the options, shelf and shop menu prefabs under Game.Menus, opens them through ButtonMenu
 * or MainMenu and drives their handlers directly, checking the effect on GameControl,
 * LanguageManager, Sound and the menus' own Texts and Toggles. The options test quits and
 * relaunches on the same save folder to see that language and mute settings come back. The shop
 * test also feeds IAP purchase results and compares what IAP writes to the console.
 */
using System;
using System.IO;
using UnityEngine;
using UnityEngine.Purchasing;
using UnityEngine.UI;
using Xunit;

/// <summary>
/// The options, shelf and shop menus, opened the way the bottom bar opens them.
/// </summary>
public class MenuTests
{
    // A child with a component, and a text as its child at the given index.
    static GameObject WithText<T>(GameObject parent, string name, int index = 0) where T : Component
    {
        GameObject child = Game.Child(parent, name);
        child.AddComponent<T>();
        // Numbered filler children come first so the Text lands at that child index; index 1 puts
        // it at GetChild(1), where the test reads the toggle labels.
        for (int i = 0; i < index; i++) Game.Child(child, "" + i);
        Game.Child(child, "Text").AddComponent<Text>();
        return child;
    }

    static void OptionsScene()
    {
        Game.Menus((m, holder) =>
        {
            GameObject menu = Game.Prefab(holder, "OptionsMenu");
            GameObject panel = Game.Child(menu, "Panel");
            WithText<Toggle>(panel, "ToggleMusic", 1);
            WithText<Toggle>(panel, "ToggleSound", 1);
            WithText<Dropdown>(panel, "Dropdown");
            m.OptionsMenuPrefab = menu.AddComponent<OptionsMenu>();
        });
        // The bottom bar opens the options menu, which sets OptionsMenu.Instance.
        new GameObject("BottomMenu").AddComponent<ButtonMenu>().OnOptionsPressed();
    }

    [Fact]
    public void OptionsSetTheLanguageAndMuteAndBothAreSaved()
    {
        string folder = Game.NewWorld();
        GameControl gc = Game.Launch();
        gc.SceneVars[0].idleCash = new BigNumber(1, 7);
        OptionsScene();
        Transform panel = OptionsMenu.Instance.transform.GetChild(0);
        AudioSource[] sources = Sound.soundCollection.GetComponents<AudioSource>();

        OptionsMenu.Instance.SetLanguage(1);
        // Language 7 is ignored: the language stays 1, whose music label reads "Musik".
        OptionsMenu.Instance.SetLanguage(7);
        Assert.Equal(1, gc.getLanguage());
        Assert.Equal("Musik", panel.Find("ToggleMusic").GetChild(1).GetComponent<Text>().text);
        Assert.Equal(LanguageManager.lang.options_sound, panel.Find("ToggleSound").GetChild(1).GetComponent<Text>().text);
        OptionsMenu.Instance.OnToggleMusic();
        OptionsMenu.Instance.OnToggleSound();
        // With both muted, music source 0 is muted and a sound effect no longer adds to source 1's
        // play count.
        int played = sources[1].playCount;
        Sound.soundCollection.playSound(5);
        Assert.True(sources[0].mute);
        Assert.Equal(played, sources[1].playCount);
        PlayerLoop.Quit();

        Game.NewWorld();
        // The same folder is restored so the saved options are loaded.
        Environment.SetEnvironmentVariable("PERSISTENT_DATA_PATH", folder);
        gc = Game.Launch();
        OptionsScene();
        panel = OptionsMenu.Instance.transform.GetChild(0);
        sources = Sound.soundCollection.GetComponents<AudioSource>();
        Assert.Equal(("Musik", 1), (LanguageManager.lang.options_music, panel.Find("Dropdown").GetComponent<Dropdown>().value));
        Assert.True(sources[0].mute && gc.isMutedSounds);
        // Both toggles come up off, matching the saved mute state.
        Assert.False(panel.Find("ToggleMusic").GetComponent<Toggle>().isOn || panel.Find("ToggleSound").GetComponent<Toggle>().isOn);
        OptionsMenu.Instance.OnToggleMusic();
        OptionsMenu.Instance.OnToggleSound();
        played = sources[1].playCount;
        Sound.soundCollection.playSound(5);
        // Toggling again unmutes music and sound, and the effect plays once.
        Assert.False(sources[0].mute || gc.isMutedMusic || gc.isMutedSounds);
        Assert.Equal(played + 1, sources[1].playCount);
    }

    [Fact]
    public void ShelfMenuBuysShelvesWithCashOrSuperCashAndLevelsThem()
    {
        Game.NewWorld();
        GameControl gc = Game.Launch();
        gc.SceneVars[0].idleCash = new BigNumber(1, 0);
        Text message = Game.MessageBox();
        Game.Menus((m, holder) =>
        {
            GameObject menu = Game.Prefab(holder, "ShelfMenu");
            GameObject entries = Game.Child(Game.Child(Game.Child(menu, "Panel"), "Panel_background"), "Panel_texture");
            GameObject shelf = Game.Child(entries, "Shelf_Prefab");
            foreach (string name in new[] { "Text_Name", "Text_Level", "Text_Durchsatz", "Text_Durchsatz_Delta" })
                Game.Child(shelf, name).AddComponent<Text>();
            WithText<Button>(shelf, "Button_Level");
            GameObject buy = Game.Child(entries, "Level_Prefab");
            Game.Child(buy, "Text_Durchsatz").AddComponent<Text>();
            WithText<Button>(buy, "Button_Cash");
            WithText<Button>(buy, "Button_SuperCash");
            shelf.SetActive(false);
            buy.SetActive(false);
            m.ShelfMenuPrefab = menu.AddComponent<ShelfMenu>();
        });
        ButtonMenu bar = new GameObject("BottomMenu").AddComponent<ButtonMenu>();
        // A frame lets the bar and menu scripts start.
        PlayerLoop.Frame(0.02f);

        // Bakery 1 is still locked, so pressing its shelf opens no menu.
        bar.OnShelfPressed(1);
        Assert.Null(ShelfMenu.Instance);

        gc.incVermoegen(new BigNumber(3000, 0));
        bar.OnShelfPressed(0);
        Transform entries = ShelfMenu.Instance.transform.Find("Panel").Find("Panel_background").Find("Panel_texture");
        BigNumber cost = gc.shelfmath.calcCostShelf(0);
        // Buying with cash takes calcCostShelf(0) from the 3000 and raises the shelf count from 1
        // to 2, showing a second shelf row.
        entries.Find("Shelf_Buy").Find("Button_Cash").GetComponent<Button>().onClick.Invoke();
        Assert.Equal((new BigNumber(3000, 0) - cost).ToString(), gc.getGesamtVermoegen().ToString());
        Assert.Equal(2, gc.SceneVars[0].shelfLevelInfo[0]);
        Assert.True(entries.Find("Shelf_1").gameObject.activeSelf);

        // Levelling shelf 0 raises its level to 2, and its label reads the level word plus " 2".
        entries.Find("Shelf_0").Find("Button_Level").GetComponent<Button>().onClick.Invoke();
        Assert.Equal(2, gc.SceneVars[0].LevelPerShelf[0, 0]);
        Assert.Equal(LanguageManager.lang.level + " 2", entries.Find("Shelf_0").Find("Text_Level").GetComponent<Text>().text);

        string money = gc.getGesamtVermoegen().ToString();
        PlayerLoop.Frame(0.02f);
        // The next shelf costs more than is left: the no-cash message shows and neither cash nor
        // shelf count changes.
        entries.Find("Shelf_Buy").Find("Button_Cash").GetComponent<Button>().onClick.Invoke();
        Assert.Equal(LanguageManager.lang.noCash, message.text);
        Assert.Equal((money, 2), (gc.getGesamtVermoegen().ToString(), gc.SceneVars[0].shelfLevelInfo[0]));

        Text superCashPrice = entries.Find("Shelf_Buy").Find("Button_SuperCash").GetChild(0).GetComponent<Text>();
        string before = superCashPrice.text;
        gc.incVermoegen(new BigNumber(10000, 0));
        gc.incSuperCash(1000);
        // After more cash and super cash, the super cash price refreshes within 0.2 s of frames.
        Game.Run(0.2f);
        int price = int.Parse(superCashPrice.text);
        Assert.NotEqual(before, superCashPrice.text);
        entries.Find("Shelf_Buy").Find("Button_SuperCash").GetComponent<Button>().onClick.Invoke();
        // Paying in super cash takes exactly the shown price and brings the shelf count to 3.
        Assert.Equal((1000 - price, 3), (gc.getSuperCash(), gc.SceneVars[0].shelfLevelInfo[0]));
    }

    [Fact]
    public void ShopOpensClosesAndPaysTheSuperCashPack()
    {
        Game.NewWorld();
        GameControl gc = Game.Launch();
        Game.Menus((m, holder) => m.ShopMenuPrefab = Game.Prefab(holder, "ShopMenu").AddComponent<ShopMenu>());
        ButtonMenu bar = new GameObject("BottomMenu").AddComponent<ButtonMenu>();

        // The bar's shop button toggles the menu; the main menu's button opens it and back closes
        // it.
        bar.OnShopPressed();
        Assert.True(ShopMenu.Instance.isActiveAndEnabled);
        bar.OnShopPressed();
        Assert.False(ShopMenu.Instance.isActiveAndEnabled);
        MainMenu.Instance.OnShopPressed();
        Assert.True(ShopMenu.Instance.isActiveAndEnabled);
        ShopMenu.Instance.OnBackPressed();
        Assert.False(ShopMenu.Instance.isActiveAndEnabled);

        IAP iap = new GameObject("IAP").AddComponent<IAP>();
        TextWriter console = Console.Out;
        var log = new StringWriter();
        // Console output is captured to check IAP's messages, and restored in finally so later
        // tests write to the real console.
        Console.SetOut(log);
        try
        {
            gc.incSuperCash(35);
            // The "supercash.100" product adds 100: 35 becomes 135.
            iap.PurchaseSucceeded(new Product("supercash.100"));
            Assert.Equal(135, gc.getSuperCash());
            iap.PurchaseSucceeded(new Product("coins.5"));
            // An unknown product only logs its id, and a null product changes nothing.
            iap.PurchaseSucceeded(null);
            Assert.Equal(135, gc.getSuperCash());
        }
        finally
        {
            Console.SetOut(console);
        }
        Assert.Equal("You Got Money!\nUnrecognized productId \"coins.5\"\n", log.ToString().Replace("\r", ""));
    }
}
