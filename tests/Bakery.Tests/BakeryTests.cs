/*
 * Builds a minimal bakery scene from bare GameObjects, named and nested the way the game's scripts
 * look them up, and drives it frame by frame through PlayerLoop to test three flows. The Bakery
 * and ZutatenSilo builders put prefab templates under an inactive "prefabs" holder and wire
 * trucks, forklifts, silos and the conveyer to the stations that use them. Each test first calls
 * Game.NewWorld and Game.Launch, then sets GameControl.lastopend to pick the scene's SceneData.
 * Results are read back through GameControl, the stations' ProzessGlied and the TextMesh counters
 * that Shown finds.
 */
using UnityEngine;
using UnityEngine.UI;
using Xunit;

/// <summary>
/// The bakery's production line, a station upgrade and a silo build, through the game's own
/// scripts.
/// </summary>
public class BakeryTests
{
    /// <summary>
    /// Returns the child rather than the new component, so callers can nest further parts under it;
    /// the component is only added, never configured here.
    /// </summary>
    static GameObject Part<T>(GameObject parent, string name) where T : Component
    {
        GameObject child = Game.Child(parent, name);
        child.AddComponent<T>();
        return child;
    }

    // A stock counter: a TextMesh, whose MeshRenderer's width TextBoxManager reads to size the font.
    static void Counter(GameObject parent, string name) => Part<TextMesh>(parent, name);

    /// <summary>
    /// Applies one Find per name, starting from t, and reads the TextMesh text of the last object;
    /// a name that is not found leaves t null and the next access throws.
    /// </summary>
    static string Shown(Transform t, params string[] path)
    {
        foreach (string name in path) t = t.Find(name);
        return t.GetComponent<TextMesh>().text;
    }

    // The silo row ZutatenVerwaltung looks up: Silo0..4, the forklift path An1 -> Z10 and its forklift.
    static GameObject ZutatenSilo(GameObject holder)
    {
        GameObject row = new GameObject("ZutatenSilo");
        // Each silo gets its cost label, padlock, particles and level arrow before Zutatensilo is
        // added, so those children already exist when the component is attached.
        for (int i = 0; i < 5; i++)
        {
            GameObject silo = Part<MeshRenderer>(row, "Silo" + i);
            Part<TextMesh>(silo, "Kosten");
            Game.Child(silo, "padlock");
            Part<ParticleSystem>(silo, "anim");
            Part<PfeilAnimation>(silo, "ZS_LevelPfeil");
            silo.AddComponent<Zutatensilo>();
        }
        // The two ends of the forklift path each get a single child named "0".
        Game.Child(Game.Child(row, "An1"), "0");
        Game.Child(Game.Child(row, "Z10"), "0");
        // The forklift sits under the inactive holder, so it acts as a template, and
        // ZutatenVerwaltung receives it through its stapler field.
        GameObject stapler = Part<MeshRenderer>(holder, "ZutatenStapler");
        Part<MeshRenderer>(stapler, "Kiste");
        Part<TextMesh>(stapler, "Text");
        stapler.AddComponent<ZutatenStapler>();
        row.AddComponent<ZutatenVerwaltung>().stapler = stapler;
        return row;
    }

    // A truck ramp: child 0 is the tappable ramp with its level (and on the pickup side its stock) field.
    static void Ramp(GameObject line, string name, float x, GameObject truck)
    {
        GameObject station = Game.Child(line, name);
        // Only x differs between ramps: the delivery ramp is built at -20 and the pickup ramp at
        // 14.
        station.transform.position = new Vector3(x, 0f, 0f);
        GameObject ramp = Part<TapOnScript>(station, "Rampe");
        Part<TextMesh>(ramp, "LevelRampe");
        Part<MeshRenderer>(station, "rot");
        Part<ParticleSystem>(station, "sternSprueh");
        station.AddComponent<UISchnittstellePG>();
        TruckVerwaltung trucks = station.AddComponent<TruckVerwaltung>();
        trucks.truck = truck;
        // Only the ramp named "Abfuhr" is marked as the pickup side, and only that ramp gets a
        // stock counter.
        trucks.Abfuhr = name == "Abfuhr";
        if (trucks.Abfuhr) Counter(ramp, "WertAufRampe");
    }

    // The bakery scene's production line for the scene GameControl.lastopend, as MaterialFluss and its
    // stations look it up. The help panel and the silo row are made first so they have started when
    // MaterialFluss hands them the TextBoxManager.
    static GameObject Bakery()
    {
        var holder = new GameObject("prefabs");
        // Components on an inactive object do not run, so templates placed under the holder stay
        // idle.
        holder.SetActive(false);
        GameObject help = new GameObject("DynamischeHilfe") { tag = "DynHilfe" };
        GameObject canvas = Game.Child(help, "Canvas");
        Part<Text>(canvas, "Text");
        foreach (string name in new[] { "Image", "Image2", "hand" }) Game.Child(canvas, name);
        help.AddComponent<DynamischeHilfe>();
        GameObject row = ZutatenSilo(holder);
        GameObject scene = new GameObject("Bakery");
        Game.Child(Game.Child(scene, "environment"), "streetTop");
        GameObject line = Game.Child(scene, "MaterialFluss");
        // The silo row is built on its own and then reparented under MaterialFluss.
        row.transform.SetParent(line.transform);

        // The money display is handed to the truck template through VerdientesGeld.
        GameObject money = Part<TextMesh>(holder, "Geld");
        Game.Child(money, "Cash");
        Game.Child(money, "SuperCash");
        money.AddComponent<TextAnimation>();
        GameObject truck = Game.Child(holder, "Truck");
        Game.Child(truck, "Kiste");
        Part<TextMesh>(truck, "Text");
        truck.AddComponent<truck>().VerdientesGeld = money;
        Ramp(line, "Anlieferung1", -20f, truck);
        Ramp(line, "Abfuhr", 14f, truck);

        GameObject forklifts = Game.Child(line, "GabelstaplerStrecke1");
        GameObject path = Game.Child(forklifts, "Pfad");
        // Nine forklift path points, named 0 to 8.
        for (int i = 0; i < 9; i++) Game.Child(path, "" + i);
        Game.Child(forklifts, "Silo");
        Part<ParticleSystem>(forklifts, "sternSprueh");
        Counter(forklifts, "AnzahlInSilo");
        Part<TextMesh>(forklifts, "LevelGS1");
        forklifts.AddComponent<UISchnittstellePG>();
        GameObject stapler = Game.Child(holder, "Stapler");
        Game.Child(stapler, "Kiste");
        Part<TextMesh>(stapler, "Text");
        stapler.AddComponent<Stapler>();
        forklifts.AddComponent<GSScript>().Stapler = stapler;
        // The second forklift line gets only its counter and no script.
        Game.Child(Game.Child(line, "GabelstaplerStrecke2"), "AnzahlInSilo");

        GameObject production = Game.Child(line, "Produktion");
        GameObject factory = Part<MeshRenderer>(production, "Fabrik2");
        // Adds one inactive product child per index from 0 to lastopend inclusive; with lastopend
        // 1 that gives Produkt0 and Produkt1. The loop reads GameControl.control, so Launch must
        // run before Bakery.
        for (int i = 0; i <= GameControl.control.lastopend; i++) Game.Child(factory, "Produkt" + i).SetActive(false);
        Counter(factory, "AnzahlRoh1");
        Counter(factory, "AnzahlRoh2");
        Part<TextMesh>(factory, "LevelFabrik");
        foreach (string name in new[] { "Rauch", "RauchWild", "sternSprueh" }) Part<ParticleSystem>(production, name);
        production.AddComponent<UISchnittstellePG>();
        GameObject box = Part<TextMesh>(holder, "Box");
        Part<TextMesh>(box, "Text");
        box.AddComponent<conveyerBox>();
        production.AddComponent<conveyer>().box = box;

        GameObject arrows = Game.Child(line, "LevelVerwalter");
        foreach (string name in new[] { "Anlieferung_LevelPfeil", "Abfuhr_LevelPfeil", "Fab_LevelPfeil", "GSS1_LevelPfeil" })
            Part<MeshRenderer>(arrows, name).AddComponent<PfeilAnimation>();
        // MaterialFluss is added last, after every station, arrow and template it looks up is in
        // place.
        line.AddComponent<MaterialFluss>();
        return line;
    }

    /// <summary>
    /// Fetches a station's ProzessGlied through its UISchnittstellePG.
    /// </summary>
    static ProzessGlied Data(GameObject line, string station) =>
        line.transform.Find(station).GetComponent<UISchnittstellePG>().getData();

    [Fact]
    public void ProductionLineCarriesStockFromDeliveryToSaleAndATapMakesAStationHot()
    {
        Game.NewWorld();
        GameControl gc = Game.Launch();
        // lastopend is set before Bakery so the product children and the scene data both use index
        // 1.
        gc.lastopend = 1;
        GameControl.SceneData sv = gc.SceneVars[1];
        GameObject line = Bakery();
        // One frame lets the components start before throughput and idle cash are read.
        PlayerLoop.Frame(0.1f);
        // The silo row's total throughput is below every station's, so it is the idle cash.
        Assert.Equal(gc.shelfmath.getDurchsatzTotal().ToString(), gc.getIdleCash().ToString());
        Assert.True(Data(line, "Produktion").getDurchsatz() > gc.getIdleCash());

        // Delivery -> silo -> forklift -> factory -> conveyer -> ramp -> pickup truck -> money.
        BigNumber taken = new BigNumber();
        // At most 1500 frames of 0.1 s, which is 150 s of game time, stopping as soon as any money
        // exists.
        for (int f = 0; f < 1500 && !gc.getGesamtVermoegen().largerThanZero(); f++)
        {
            // A fresh BigNumber is built from the coefficient and exponent, so it keeps the value
            // from before the frame.
            BigNumber stockBefore = new BigNumber(sv.VorratRampe.getCoef(), sv.VorratRampe.getExp());
            PlayerLoop.Frame(0.1f);
            // Only drops in ramp stock are summed, which is what the pickup truck took; increases
            // from the conveyer are ignored.
            if (stockBefore > sv.VorratRampe) taken += stockBefore - sv.VorratRampe;
        }
        Assert.True(taken.largerThanZero());
        // Earnings must equal the amount taken times the pickup's product value; for example, 3
        // items at a value of 2 must give exactly 6.
        Assert.Equal((taken * Data(line, "Abfuhr").ProduktWert).ToString(), gc.getGesamtVermoegen().ToString());
        Assert.Equal("" + sv.VorratSilo1, Shown(line.transform, "GabelstaplerStrecke1", "AnzahlInSilo"));
        Assert.Equal("" + sv.VorratFabrik1, Shown(line.transform, "Produktion", "Fabrik2", "AnzahlRoh1"));
        Assert.Equal("" + sv.VorratFabrik2, Shown(line.transform, "Produktion", "Fabrik2", "AnzahlRoh2"));
        Assert.Equal("" + sv.VorratRampe, Shown(line.transform.Find("Abfuhr").GetChild(0), "WertAufRampe"));

        ProzessGlied delivery = Data(line, "Anlieferung1");
        Assert.False(delivery.getishot());
        // The tap reaches the ramp child through SendMessage, and the following frame lets it take
        // effect.
        line.transform.Find("Anlieferung1").GetChild(0).SendMessage("OnTouchDown");
        PlayerLoop.Frame(0.1f);
        Assert.True(delivery.getishot());
    }

    [Fact]
    public void StationUpgradeTakesTheCostOrTellsOfNoCashOrTheMaxLevel()
    {
        Game.NewWorld();
        GameControl gc = Game.Launch();
        gc.lastopend = 1;
        gc.SceneVars[1].levelProd = 1000; // beyond the line's max level
        GameObject line = Bakery();
        Text message = Game.MessageBox();
        // The level menu's panel has seven slots with three Text children each; slot 6 also gets
        // the Button that serves as the upgrade button.
        GameObject menus = Game.Menus((m, holder) =>
        {
            GameObject levelMenu = Game.Prefab(holder, "LevelMenu");
            GameObject panel = Game.Child(levelMenu, "Panel");
            for (int i = 0; i < 7; i++)
            {
                GameObject slot = Game.Child(panel, "" + i);
                for (int j = 0; j < 3; j++) Game.Child(slot, "" + j).AddComponent<Text>();
            }
            panel.transform.GetChild(6).gameObject.AddComponent<Button>();
            m.LevelMenuPrefab = levelMenu.AddComponent<LevelMenu>();
            Game.Child(m.gameObject, "BottomMenu").AddComponent<ButtonMenu>();
        });
        ButtonMenu buttons = menus.transform.Find("BottomMenu").GetComponent<ButtonMenu>();
        PlayerLoop.Frame(0.02f);

        GameObject ramp = line.transform.Find("Abfuhr").gameObject;
        ProzessGlied station = Data(line, "Abfuhr");
        buttons.OnLevelPressed(ramp);
        // Child indices used below: slot 4 child 1 shows the level, slot 5 child 2 the throughput,
        // and slot 6 child 0 the upgrade cost.
        Transform shown = LevelMenu.Instance.transform.GetChild(0);
        Text level = shown.GetChild(4).GetChild(1).GetComponent<Text>();
        GameObject upgrade = shown.GetChild(6).gameObject;
        Assert.Equal(LanguageManager.lang.level + " 1", level.text);
        Assert.Equal(station.getDurchsatz() + " " + LanguageManager.lang.items, shown.GetChild(5).GetChild(2).GetComponent<Text>().text);
        Assert.Equal(station.getKostenNextLevel().ToString(), shown.GetChild(6).GetChild(0).GetComponent<Text>().text);

        Game.Run(0.2f); // MenuManager refreshes the button every seventh frame
        // No money has been added yet, so the upgrade is refused and the level stays at 1.
        LevelMenu.Instance.OnUpdateButtonPressed(upgrade);
        Assert.Equal(LanguageManager.lang.noCash, message.text);
        Assert.Equal(1, station.getLevel());

        gc.incVermoegen(new BigNumber(1, 10));
        // The expected balance is computed before the upgrade so it can be compared afterwards.
        BigNumber left = gc.getGesamtVermoegen() - station.getKostenNextLevel();
        float runTime = station.getLaufzeit();
        Game.Run(0.2f);
        LevelMenu.Instance.OnUpdateButtonPressed(upgrade);
        Assert.Equal(2, station.getLevel());
        Assert.True(station.getLaufzeit() < runTime); // a faster station takes less time
        // The pickup ramp's level is stored in the scene data as levelAb.
        Assert.Equal(2, gc.SceneVars[1].levelAb);
        Assert.Equal(left.ToString(), gc.getGesamtVermoegen().ToString());
        Assert.Equal(LanguageManager.lang.level + " 2", level.text);
        Assert.Equal(LanguageManager.lang.level + " 2", Shown(ramp.transform.GetChild(0), "LevelRampe"));

        // Closing the menu and opening Produktion, which starts at level 1000, makes the same
        // button report the maximum level and leaves the level unchanged.
        buttons.OnXPressed();
        buttons.OnLevelPressed(line.transform.Find("Produktion").gameObject);
        Game.Run(0.2f);
        LevelMenu.Instance.OnUpdateButtonPressed(upgrade);
        Assert.Equal(LanguageManager.lang.messagebox_level_max, message.text);
        Assert.Equal(1000, Data(line, "Produktion").getLevel());
    }

    [Fact]
    public void SiloIsBoughtAndBuiltShortenedByVideoFinishedBySuperCashOrByTime()
    {
        Game.NewWorld();
        GameControl gc = Game.Launch();
        // Adds a product, then selects scene index 2.
        gc.addNewProduct();
        gc.lastopend = 2; // three silo slots
        GameControl.SceneData sv = gc.SceneVars[2];
        Text message = Game.MessageBox();
        // A camera tagged MainCamera is what Unity's Camera.main returns.
        new GameObject("Main Camera") { tag = "MainCamera" }.AddComponent<Camera>();
        var holder = new GameObject("prefabs");
        holder.SetActive(false);
        GameObject wand = Part<TextMesh>(holder, "Plakatwand");
        Part<TextMesh>(wand, "prozent");
        Part<MeshRenderer>(wand, "ladebalken");
        Part<TextMesh>(Part<MeshRenderer>(wand, "buttonVideo"), "TextVideo");
        Part<TextMesh>(Game.Child(wand, "buttonSuperCash"), "TextSuperCash");
        Part<Camera>(wand, "Camera");
        wand.AddComponent<WarteWand>();
        GameObject positions = new GameObject("positions");
        for (int i = 0; i < 3; i++) Game.Child(positions, "" + i);
        GameObject row = ZutatenSilo(holder);
        Zutatensilo Silo(int i) => row.transform.Find("Silo" + i).GetComponent<Zutatensilo>();
        // Only silos 1 and 2 get the billboard template and positions; silo 0 gets neither.
        for (int i = 1; i < 3; i++)
        {
            Silo(i).positions = positions;
            Silo(i).Plakatwand = wand;
        }
        PlayerLoop.Frame(0.02f);

        // Without money the purchase is refused, and SiloUnderConstruction keeps -1, meaning no
        // silo is being built.
        Silo(1).OnTouchDown();
        Assert.Equal(LanguageManager.lang.noCash, message.text);
        Assert.Equal(-1, sv.SiloUnderConstruction);

        gc.incVermoegen(new BigNumber(1, 40));
        // The price comes from SiloPrice for scene 2, silo 1.
        BigNumber left = gc.getGesamtVermoegen() - SolidLevelInfo.info.SiloPrice[2][1];
        Silo(1).OnTouchDown();
        Assert.Equal(left.ToString(), gc.getGesamtVermoegen().ToString());
        Assert.Equal(1, sv.SiloUnderConstruction);
        // Unity names an instantiated copy with a "(Clone)" suffix, which is how the billboard
        // under the silo is found.
        WarteWand billboard = Silo(1).transform.Find("Plakatwand(Clone)").GetComponent<WarteWand>();
        PlayerLoop.Frame(0.02f);
        Assert.StartsWith("1h 59min ", Shown(billboard.transform, "prozent")); // warteZeiten[1]: 2 h

        billboard.watchVideo(); // the first tap only turns to the billboard's camera
        billboard.watchVideo();
        Game.Run(0.04f);
        Assert.True(MenuManager.openAwayMenu);
        Assert.StartsWith("1h 29min ", Shown(billboard.transform, "prozent")); // warteZeitenErlass[1]: 30 min

        // Without SuperCash the first call leaves construction running; with 300 added, the second
        // call leaves 30, so 270 was spent.
        billboard.investSuperCash(); // 0.05 per second left: 270
        Assert.Equal(1, sv.SiloUnderConstruction);
        gc.incSuperCash(300);
        billboard.investSuperCash();
        Assert.Equal(30, gc.getSuperCash());
        Assert.Equal(2, sv.SilosOpen);
        Assert.Equal(-1, sv.SiloUnderConstruction);
        // Unity's overloaded equality treats a destroyed object as null, which shows the billboard
        // was removed.
        Assert.True(billboard == null);

        Silo(2).OnTouchDown();
        Assert.Equal(2, sv.SiloUnderConstruction);
        // Moving the start back by the full waiting time makes it elapse, so the next frame
        // finishes the build and removes the billboard.
        sv.StartOfConstruction -= SolidLevelInfo.info.warteZeiten[2];
        PlayerLoop.Frame(0.02f);
        Assert.Equal(3, sv.SilosOpen);
        Assert.Equal(-1, sv.SiloUnderConstruction);
        Assert.Null(Silo(2).transform.Find("Plakatwand(Clone)"));
    }
}
