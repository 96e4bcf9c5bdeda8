/*
 * Plays the two first-run tutorials end to end through frames of the test player loop, with each
 * scene built by hand from named and tagged game objects. The helpers make tagged children, box
 * colliders placed in a row ahead of the camera, counter TextMeshes, labels and buttons. Tap
 * projects a target through the main camera to a screen point and sends one began touch there. The
 * z1 test steps the intro from its start through the padlock, the first upgrade and three
 * automations bought with the cash the trucks earn, until scene index 2 loads. The bakery test
 * goes from the welcome, through the shelf purchase and two free level-ups, to normal play with
 * the regular scripts running.
 */
using System;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using Xunit;

/// <summary>
/// The first-run tutorials of scene z1 and of the bakery, through the game's own scripts.
/// </summary>
public class TutorialTests
{
    // A child found by its tag.
    static GameObject Tagged(GameObject parent, string name, string tag)
    {
        GameObject g = Game.Child(parent, name);
        g.tag = tag;
        return g;
    }

    // A tappable child: a box collider on the ground, in slot k of a row far ahead of the camera at cam.
    static GameObject Tappable(GameObject parent, string name, Vector3 cam, int k)
    {
        GameObject g = Game.Child(parent, name);
        // Slot k sits 5k to the side of the camera's x, on the ground and 100 ahead of it. Each k
        // is used once per test, so the 2-unit boxes, 5 apart, never overlap.
        g.transform.position = new Vector3(cam.x + 5f * k, 0f, cam.z + 100f);
        g.transform.localScale = new Vector3(2f, 2f, 2f);
        g.AddComponent<BoxCollider>();
        return g;
    }

    // A counter text that TextBoxManager measures.
    static void Counter(GameObject parent, string name)
    {
        GameObject g = Game.Child(parent, name);
        g.AddComponent<TextMesh>();
    }

    static Text Label(GameObject parent, string name) => Game.Child(parent, name).AddComponent<Text>();

    // A button with its text as child 0.
    static Button Button(GameObject parent, string name)
    {
        GameObject g = Game.Child(parent, name);
        Label(g, "Text");
        return g.AddComponent<Button>();
    }

    // A tap on the target where the main camera (unturned, looking along z) sees it.
    static void Tap(GameObject target)
    {
        // The offset is projected by perspective. x and y are divided by depth and by tan 30°
        // (half a 60° vertical view), and x is also divided by the 0.5625 width-to-height ratio.
        // The results are then mapped from -1..1 onto 0..1080 and 0..1920. For the padlock in slot
        // 0, d = (0, -36.46, 100), which gives x = 540 and y = (1 - 0.3646 / 0.5774) × 960 ≈ 354.
        Vector3 d = target.transform.position - Camera.main.transform.position;
        float tan = (float)Math.Tan(Math.PI / 6);
        var p = new Vector2((d.x / d.z / tan / 0.5625f + 1f) * 540f, (d.y / d.z / tan + 1f) * 960f);
        // Only the began phase is sent, in a single 0.05 s frame.
        PlayerLoop.Frame(0.05f, new Touch { position = p, phase = TouchPhase.Began });
    }

    [Fact]
    public void SceneZ1TutorialRunsFromItsStartToScene2()
    {
        Game.NewWorld();
        Game.Launch();
        var cam = new Vector3(-42.83f, 36.46f, -41.04f); // where the tutorial puts the camera
        GameObject holder = new GameObject("prefabs");
        // Children of an inactive object don't run Awake or Start, so these templates stay idle;
        // the intro script gets them only as references.
        holder.SetActive(false);
        GameObject box = Game.Child(holder, "Box");
        Game.Child(box, "Text").AddComponent<TextMesh>();
        box.AddComponent<tutorialBox>();
        GameObject stapler = Game.Child(holder, "Stapler");
        Game.Child(stapler, "Ladung");
        Game.Child(stapler, "Text").AddComponent<TextMesh>();
        stapler.AddComponent<TutorialStapler>();
        GameObject truck = Game.Child(holder, "Truck");
        truck.AddComponent<MeshRenderer>();
        // The bulk truck template carries twelve Paket children, like the street truck built
        // below.
        for (int i = 0; i < 12; i++) Game.Child(truck, "Paket" + i);
        Game.Child(truck, "Text").AddComponent<TextMesh>();
        truck.AddComponent<IntroTruckBulk>();

        GameObject z1 = new GameObject("z1");
        Tagged(z1, "WertAufRampe", "tutorial_Value_Abfuhr").AddComponent<TextMesh>();
        Tagged(z1, "Abfuhr", "tutorial_Object_Abfuhr").AddComponent<IntroTruckOrder>().Truck = truck;
        GameObject introTruck = Tagged(Game.Child(z1, "Strasse"), "Truck", "tutorial_Object_Truck");
        for (int i = 0; i < 12; i++) Game.Child(introTruck, "Paket" + i);
        Game.Child(introTruck, "Text").AddComponent<TextMesh>();
        GameObject hands = Tagged(z1, "Hand", "tutorial_Object_Hand");
        foreach (string h in new[] { "handTruck", "handSilo1", "handSilo2", "handFab", "handButton", "handAbfuhr" })
            Game.Child(hands, h);
        // The tappable objects are the factory, the two silos, the four signs, the padlock and the
        // lever, at slots -4, -2, -3, 1–4, 0 and 5.
        GameObject fabrik = Tappable(Tagged(z1, "Fab", "tutorial_Object_Fab"), "Fabrik2", cam, -4);
        Game.Child(fabrik, "AnzahlRoh1").AddComponent<TextMesh>();
        Game.Child(fabrik, "AnzahlRoh2").AddComponent<TextMesh>();
        Tagged(z1, "Baustelle_Fab", "tutorial_Object_Const_Fab");
        Tagged(z1, "Baustelle_Silo2", "tutorial_Object_Const_Silo2");
        GameObject site1 = Tagged(z1, "Baustelle_Silo1", "tutorial_Object_Const_Silo1");
        for (int i = 0; i < 7; i++) Game.Child(site1, "Teil" + i);
        GameObject silo = Tappable(Tagged(z1, "Silo1", "tutorial_Object_Silo1"), "Silo", cam, -2);
        GameObject silo0 = Tappable(Tagged(z1, "Silo2", "tutorial_Object_Silo2"), "Silo0", cam, -3);
        GameObject buy = Tagged(z1, "Buy", "Buy");
        // Sign i belongs to stations[i]. Its Preis label is made first, so it is the sign's child
        // 0, which is the child checked for SOLD later.
        string[] stations = { "Abfuhr", "Fab", "Silo1", "Silo2" };
        for (int i = 0; i < 4; i++)
        {
            GameObject sign = Tappable(buy, "Schild_Update_" + stations[i], cam, 1 + i);
            GameObject label = Game.Child(sign, "Preis");
            label.AddComponent<TextMesh>();
            Game.Child(label, "Icon");
            Game.Child(sign, "Pfeil");
        }
        GameObject canvas = Tagged(z1, "Canvas", "tutorial_Canvas");
        // The loop below parses this cash text to decide whether the next automation can be
        // bought.
        Text cash = Game.Child(Game.Child(Game.Child(Game.Child(Game.Child(canvas, "Cash_Menu"), "Panel"), "Cash"), "Icon"), "Text").AddComponent<Text>();
        Game.Child(canvas, "Toggle_Shelf");
        Button build = Game.Child(canvas, "Toggle_Build").AddComponent<Button>();
        build.gameObject.AddComponent<Image>();
        Text text = Game.Child(canvas, "TutorialText").AddComponent<Text>();
        GameObject padlock = Tappable(z1, "padlock", cam, 0);
        padlock.tag = "tutorial_Object_padlock";
        Tagged(z1, "Rauch", "tutorial_Object_Rauch_Buttons").AddComponent<ParticleSystem>();
        GameObject switcher = Game.Child(z1, "Umschalter");
        GameObject lever = Tappable(switcher, "Hebel", cam, 5);
        lever.AddComponent<TapOnScript>();
        Game.Child(switcher, "Sockel");
        switcher.AddComponent<Umschalter>();
        GameObject camera = new GameObject("Main Camera") { tag = "MainCamera" };
        camera.AddComponent<Camera>();
        introSkript intro = camera.AddComponent<introSkript>();
        intro.touchInputMask = 1; // the Default layer, which everything here is on
        intro.Box = box;
        intro.Stapler = stapler;
        intro.VerdientesGeld = Game.Child(holder, "VerdientesGeld");
        intro.toggle_build_mode = build;
        // The forklifts' paths start where they are made, nine nodes each.
        intro.path1 = Game.Child(z1, "path1");
        intro.path2 = Game.Child(z1, "path2");
        for (int i = 0; i < 9; i++)
        {
            // All nine nodes of a path share one position: (-4.197, 0, 4.5) for path1 and (9.17,
            // 0, 3) for path2.
            Game.Child(intro.path1, "" + i).transform.position = new Vector3(-4.197f, 0f, 4.5f);
            Game.Child(intro.path2, "" + i).transform.position = new Vector3(9.17f, 0f, 3f);
        }

        PlayerLoop.Frame(0.05f);
        // One frame puts the intro at step 110.
        Assert.Equal(110, intro.introstep);
        Game.Run(2.1f, 0.05f); // silo 1 is built; with the 20 it starts with, the padlock comes next
        Assert.Equal(LanguageManager.lang.tutorial_buy_lock, text.text);
        Tap(padlock);
        // The padlock takes the starting 20, leaving 0.
        Assert.Equal("0", cash.text);
        Game.Run(2.1f, 0.05f);
        Assert.True(build.gameObject.activeSelf);
        // Build mode goes on, the shipping sign is bought and build mode goes off; only after this
        // sequence does the test expect step 120.
        build.onClick.Invoke();
        PlayerLoop.Frame(0.05f);
        Tap(buy.transform.Find("Schild_Update_Abfuhr").gameObject);
        build.onClick.Invoke();
        PlayerLoop.Frame(0.05f);
        Assert.Equal(120, intro.introstep);
        Assert.Equal("SOLD", buy.transform.Find("Schild_Update_Abfuhr").GetChild(0).GetComponent<TextMesh>().text);

        // The ramp now sells by itself; the player makes boxes and ingredients and, once the trucks
        // have paid enough, automates the factory (20), silo 1 (30) and silo 2 (50) with the switch.
        GameObject[] makers = { fabrik, silo0, silo };
        // price[b] is what stations[1 + b] costs: Fab 20, Silo1 30, Silo2 50.
        int[] price = { 20, 30, 50 };
        int bought = 0;
        // The 5000-pass cap makes a stuck tutorial end with bought below 3 and fail the assertion
        // instead of hanging.
        for (int f = 0; f < 5000 && bought < 3; f++)
        {
            if (int.Parse(cash.text) < price[bought])
            {
                // While cash is short, one maker is tapped per pass, cycling through the factory,
                // Silo0 and Silo by f % 3. Each tap is a 0.05 s frame, which also gives the trucks
                // time to pay.
                Tap(makers[f % 3]);
                continue;
            }
            // Each purchase is a lever tap, a tap on the sign for stations[1 + bought], then
            // another lever tap.
            Tap(lever);
            Tap(buy.transform.Find("Schild_Update_" + stations[1 + bought]).gameObject);
            Tap(lever);
            bought++;
        }
        Assert.Equal(3, bought);
        // Straight after the last purchase no scene is loaded yet (index -1); one more frame loads
        // scene 2.
        Assert.Equal(-1, SceneManager.loadedSceneIndex);
        PlayerLoop.Frame(0.05f);
        Assert.Equal(2, SceneManager.loadedSceneIndex);
    }

    [Fact]
    public void BakeryTutorialRunsFromItsWelcomeToNormalPlay()
    {
        Game.NewWorld();
        GameControl game = Game.Launch();
        var cam = new Vector3(-38.7f, 35.7f, -39.2f); // where the tutorial puts the camera
        GameObject holder = new GameObject("prefabs");
        // The menus, their entry templates and the forklift sit under an inactive holder, so none
        // of their scripts start on their own.
        holder.SetActive(false);
        GameObject mainMenu = Game.Child(holder, "MainMenu");
        mainMenu.AddComponent<RectTransform>();
        GameObject levelMenu = Game.Child(holder, "LevelMenu");
        levelMenu.AddComponent<RectTransform>();
        GameObject panel = Game.Child(levelMenu, "Panel");
        for (int i = 0; i < 3; i++) Game.Child(panel, "Deko" + i);
        GameObject icons = Game.Child(panel, "Icons");
        for (int i = 0; i < 3; i++) Game.Child(icons, "Icon" + i);
        foreach (string n in new[] { "Level", "Durchsatz" })
        {
            GameObject row = Game.Child(panel, n);
            Game.Child(row, "Icon");
            Label(row, "Name");
            Label(row, "Wert");
        }
        // Button_Update is the seventh child made under the panel (after three Deko, Icons, Level
        // and Durchsatz), which makes it child 6, the one the level-up step passes back.
        Button(panel, "Button_Update");
        GameObject shelfMenu = Game.Child(holder, "ShelfMenu");
        shelfMenu.AddComponent<RectTransform>();
        GameObject entries = Game.Child(Game.Child(Game.Child(shelfMenu, "Panel"), "Panel_background"), "Panel_texture");
        GameObject shelfEntry = Game.Child(entries, "Shelf_Prefab");
        foreach (string t in new[] { "Text_Name", "Text_Level", "Text_Durchsatz", "Text_Durchsatz_Delta" }) Label(shelfEntry, t);
        Button(shelfEntry, "Button_Level");
        GameObject buyEntry = Game.Child(entries, "Level_Prefab");
        Label(buyEntry, "Text_Durchsatz");
        Button(buyEntry, "Button_Cash");
        Button(buyEntry, "Button_SuperCash");
        // Both entry templates start inactive.
        shelfEntry.SetActive(false);
        buyEntry.SetActive(false);
        GameObject stapler = Game.Child(holder, "Stapler");
        stapler.AddComponent<MeshRenderer>();
        Game.Child(stapler, "Ladung").AddComponent<MeshRenderer>();
        Game.Child(stapler, "Text").AddComponent<TextMesh>();
        stapler.AddComponent<ZutatenStapler>();

        GameObject help = new GameObject("DynHilfe") { tag = "DynHilfe" };
        GameObject helpCanvas = Game.Child(help, "Canvas");
        Label(helpCanvas, "Text");
        foreach (string n in new[] { "Image", "Image2", "hand" }) Game.Child(helpCanvas, n);
        help.AddComponent<DynamischeHilfe>();
        GameObject camera = new GameObject("Main Camera") { tag = "MainCamera" };
        camera.AddComponent<Camera>();
        TouchEvent touch = camera.AddComponent<TouchEvent>();
        touch.touchInputMask = 1; // the Default layer, which everything here is on
        // Both touch scripts read the Default layer. The end of the test expects TouchEvent to be
        // enabled and TouchEventIntro disabled.
        TouchEventIntro touchIntro = camera.AddComponent<TouchEventIntro>();
        touchIntro.touchInputMask = 1;
        GameObject world = new GameObject("Bakery");
        foreach (string n in new[] { "Plane2", "Bonus" }) Game.Child(world, n);
        Game.Child(Game.Child(world, "environment"), "trees");
        GameObject menuCanvas = Game.Child(Game.Child(world, "Menu"), "Canvas");
        ButtonMenu buttons = menuCanvas.AddComponent<ButtonMenu>();
        GameObject bottom = Game.Child(menuCanvas, "BottomMenu");
        Text bottomText = Label(bottom, "Text");
        GameObject bottomButtons = Game.Child(bottom, "Buttons");
        // Made before the factory, so their scripts start before its MaterialFluss, as the scripts need:
        // MaterialFluss reads the levels the tutorial resets, and hands ZutatenVerwaltung the counters
        // it can only use once it has started (and the help panel above its first figures).
        GameObject silos = new GameObject("ZutatenSilo");
        GameObject intro = new GameObject("Intro") { tag = "intro" };
        Game.Child(intro, "hand");
        Game.Child(intro, "handSwipe");
        GameObject introCanvas = Game.Child(intro, "Canvas");
        foreach (string n in new[] { "Hand_LevelMenu", "Hand_CloseMenu", "Hand_ShelfMenu" }) Game.Child(introCanvas, n);
        Text welcome = Label(Game.Child(introCanvas, "welcomeIntro"), "Text");
        introTake4 tutorial = intro.AddComponent<introTake4>();
        GameObject factory = Game.Child(world, "Fabrik");
        // Moving these under the factory afterwards keeps their early creation order while still
        // placing them in the factory's hierarchy.
        intro.transform.SetParent(factory.transform);
        silos.transform.SetParent(factory.transform);

        Game.Child(Game.Child(Game.Child(factory, "Anlieferung1"), "Rampe"), "LevelRampe").AddComponent<TextMesh>();
        GameObject shipping = Game.Child(factory, "Abfuhr");
        GameObject ramp = Game.Child(shipping, "Rampe");
        Counter(ramp, "WertAufRampe");
        Game.Child(ramp, "LevelRampe").AddComponent<TextMesh>();
        Game.Child(shipping, "rot").AddComponent<MeshRenderer>();
        Game.Child(shipping, "sternSprueh").AddComponent<ParticleSystem>();
        // Shipping, production and the silos each carry an introDummy. The test expects each one
        // to be removed once that station is bought or levelled up in the tutorial.
        shipping.AddComponent<introDummy>();
        TruckVerwaltung trucks = shipping.AddComponent<TruckVerwaltung>();
        // The truck template is an empty child of the inactive holder; once play is normal, copies
        // of it are looked for under shipping.
        trucks.truck = Game.Child(holder, "Truck");
        trucks.Abfuhr = true;
        shipping.AddComponent<UISchnittstellePG>();
        GameObject forklifts = Game.Child(factory, "GabelstaplerStrecke1");
        Counter(forklifts, "AnzahlInSilo");
        Game.Child(forklifts, "LevelGS1").AddComponent<TextMesh>();
        Counter(Game.Child(factory, "GabelstaplerStrecke2"), "AnzahlInSilo");
        GameObject production = Game.Child(factory, "Produktion");
        GameObject fabrik = Game.Child(production, "Fabrik2");
        fabrik.AddComponent<MeshRenderer>();
        Game.Child(fabrik, "Brownies");
        Counter(fabrik, "AnzahlRoh1");
        Counter(fabrik, "AnzahlRoh2");
        Game.Child(fabrik, "LevelFabrik").AddComponent<TextMesh>();
        foreach (string n in new[] { "Rauch", "RauchWild", "sternSprueh" }) Game.Child(production, n).AddComponent<ParticleSystem>();
        production.AddComponent<introDummy>();
        conveyer line = production.AddComponent<conveyer>();
        production.AddComponent<UISchnittstellePG>();
        GameObject zsArrow = null;
        for (int i = 0; i < 5; i++)
        {
            GameObject silo = Game.Child(silos, "Silo" + i);
            silo.AddComponent<MeshRenderer>();
            Game.Child(silo, "Kosten").AddComponent<TextMesh>();
            Game.Child(silo, "padlock");
            // Only silo 0's arrow is tappable, in slot -2; the other four are plain children.
            GameObject arrow = i == 0 ? zsArrow = Tappable(silo, "ZS_LevelPfeil", cam, -2) : Game.Child(silo, "ZS_LevelPfeil");
            arrow.AddComponent<MeshRenderer>();
            // The silo arrows get Anwedungsgebiet 1; the LevelVerwalter arrows below keep the
            // default.
            arrow.AddComponent<PfeilAnimation>().Anwedungsgebiet = 1;
            silo.AddComponent<Zutatensilo>();
        }
        // The forklifts' way from the silo to the factory.
        foreach (string n in new[] { "An1", "Z10" })
            Game.Child(Game.Child(silos, n), "0").transform.position = new Vector3(n == "An1" ? -20f : -40f, 0f, 0f);
        silos.AddComponent<introDummy>();
        ZutatenVerwaltung supply = silos.AddComponent<ZutatenVerwaltung>();
        supply.stapler = stapler;
        GameObject arrows = Game.Child(factory, "LevelVerwalter");
        GameObject fabArrow = Tappable(arrows, "Fab_LevelPfeil", cam, 0);
        GameObject shippingArrow = Tappable(arrows, "Abfuhr_LevelPfeil", cam, 2);
        Game.Child(arrows, "Anlieferung_LevelPfeil");
        Game.Child(arrows, "GSS1_LevelPfeil");
        // All four LevelVerwalter arrows, tappable or not, get a renderer and a PfeilAnimation.
        foreach (Transform arrow in arrows.transform)
        {
            arrow.gameObject.AddComponent<MeshRenderer>();
            arrow.gameObject.AddComponent<PfeilAnimation>();
        }
        factory.AddComponent<MaterialFluss>();
        GameObject managerObject = new GameObject("MenuManager");
        // Awake on an inactive object waits until it is activated, so MenuManager only starts once
        // its three prefab fields are set.
        managerObject.SetActive(false);
        MenuManager manager = managerObject.AddComponent<MenuManager>();
        manager.MainMenuPrefab = mainMenu.AddComponent<MainMenu>();
        manager.LevelMenuPrefab = levelMenu.AddComponent<LevelMenu>();
        manager.ShelfMenuPrefab = shelfMenu.AddComponent<ShelfMenu>();
        managerObject.SetActive(true);

        PlayerLoop.Frame(0.02f);
        Assert.Equal(LanguageManager.lang.intro_start, welcome.text);
        Assert.Equal(LanguageManager.lang.intro_text, bottomText.text);
        Assert.False(bottomButtons.activeSelf);
        // Until OK is pressed, the conveyor, the trucks and the ingredient supply all stay
        // disabled.
        Assert.False(line.enabled || trucks.enabled || supply.enabled);
        tutorial.OKpressed();
        Game.Run(0.1f);
        Assert.False(welcome.transform.parent.gameObject.activeSelf);

        // The silo's arrow: the scene's event trigger opens the shelf menu, and TouchEventIntro tells
        // the tutorial; the first shelf, priced down to 0.05, is bought from the 0.1 it gave.
        buttons.OnShelfPressed(0);
        Tap(zsArrow);
        Game.Run(0.1f);
        // The test expects the opened shelf menu to hold a Shelf_Buy entry under Panel_texture,
        // and presses that entry's cash button.
        ShelfMenu.Instance.transform.Find("Panel").Find("Panel_background").Find("Panel_texture").Find("Shelf_Buy").Find("Button_Cash").GetComponent<Button>().onClick.Invoke();
        Game.Run(0.1f);
        // A shelf level of 1 for slot 0 shows the first shelf was bought, and the purchase both
        // enables the supply and removes the silos' dummy.
        Assert.Equal(1, game.SceneVars[0].shelfLevelInfo[0]);
        Assert.True(supply.enabled);
        Assert.Null(silos.GetComponent<introDummy>());
        buttons.OnXPressed();
        Game.Run(0.1f);

        // The factory's and then the shipping's arrow: each level menu levels its station up for free.
        foreach (GameObject station in new[] { production, shipping })
        {
            buttons.OnLevelPressed(station);
            Tap(station == production ? fabArrow : shippingArrow);
            Game.Run(0.1f);
            // The update button is child 6 of the menu's Panel (child 0), as the layout built
            // above gives.
            LevelMenu.Instance.OnUpdateButtonPressed(LevelMenu.Instance.transform.GetChild(0).GetChild(6).gameObject);
            Game.Run(0.1f);
            Assert.Null(station.GetComponent<introDummy>());
            buttons.OnXPressed();
            Game.Run(0.1f);
        }
        Assert.True(line.enabled && trucks.enabled);
        Assert.Equal(1, game.SceneVars[0].levelProd);
        Assert.Equal(1, game.SceneVars[0].levelAb);

        Assert.False(game.init);
        // init is expected to stay false until about six more seconds of play have passed after
        // the last level-up.
        Game.Run(6.1f);
        Assert.True(game.init);
        Assert.True(touch.enabled && !touchIntro.enabled && help.activeSelf && bottomButtons.activeSelf);
        Assert.True(game.getGesamtVermoegen() > new BigNumber(50, 0)); // the finishing bonus
        // The normal scripts run: the silo sends forklifts and the shipping sends trucks.
        Assert.NotNull(silos.transform.Find("Stapler(Clone)"));
        // Instantiate names copies "(Clone)", so finding these shows the silo and shipping have
        // spawned from the stapler and truck templates.
        Assert.NotNull(shipping.transform.Find("Truck(Clone)"));

        // disableDummyScript stops the dummy itself, and the intro scene's manager ends its own refreshes.
        introDummy spare = new GameObject("Spare").AddComponent<introDummy>();
        spare.disableDummyScript();
        Assert.False(spare.enabled);
        // MenuManagerIntro.updateLevelMenu is a static flag, so it is set directly and CloseUpdate
        // is expected to clear it.
        MenuManagerIntro.updateLevelMenu = true;
        MenuManagerIntro.CloseUpdate();
        Assert.False(MenuManagerIntro.updateLevelMenu);
    }
}
