/*
 * Drives the boost video menu, the boost shop and the bonus gift objects through one GameControl
 * made by Game.Launch, building each menu prefab by hand as a tree of numbered children. The tests
 * press the bottom bar or call handlers, advance frames with PlayerLoop and read results back from
 * GameControl's cash, super cash and boost fields and from the menus' Text components. RunUntil
 * and Pays loop frames until a condition holds, and Pays also checks the floating text a paid box
 * leaves behind.
 */
using System;
using UnityEngine;
using UnityEngine.Advertisements;
using UnityEngine.UI;
using Xunit;

/// <summary>
/// The boost video, the boost shop and the bonus gifts, through the game's own scripts.
/// </summary>
public class BoostTests
{
    // n children, which the scripts reach by index.
    static GameObject[] Kids(GameObject parent, int n)
    {
        var kids = new GameObject[n];
        // Each child is named after its index and added in order, so GetChild(i) finds child i.
        for (int i = 0; i < n; i++) kids[i] = Game.Child(parent, "" + i);
        return kids;
    }

    static void RunUntil(Func<bool> done)
    {
        // At most 5000 frames of 0.02 s, 100 s of game time; the final assert turns a condition
        // that never comes true into a failure instead of an endless loop.
        for (int i = 0; i < 5000 && !done(); i++) PlayerLoop.Frame(0.02f);
        Assert.True(done());
    }

    [Fact]
    public void BoostVideoPaysWhenFinishedThenWaits()
    {
        Game.NewWorld();
        GameControl gc = Game.Launch();
        gc.SceneVars[0].idleCash = new BigNumber(10, 0);
        Game.MessageBox();
        Game.Menus((m, holder) =>
        {
            GameObject prefab = Game.Prefab(holder, "BoostMenu");
            // The prefab's child 0 holds five slots; slot 2 is the video button with five labels
            // and slot 4 the text that shows the wait.
            GameObject[] panel = Kids(Kids(prefab, 1)[0], 5);
            foreach (GameObject text in Kids(panel[2], 5)) text.AddComponent<Text>();
            panel[2].AddComponent<UnityAdsButton>();
            panel[4].AddComponent<Text>();
            m.BoostMenuPrefab = prefab.AddComponent<BoostMenu>();
        });
        ButtonMenu bar = new GameObject("ButtonMenu").AddComponent<ButtonMenu>();

        bar.OnBoostPressed();
        Transform video = BoostMenu.Instance.transform.GetChild(0).GetChild(2);
        Assert.Equal("4600", video.GetChild(0).GetComponent<Text>().text); // 10 x 2 x 230
        Assert.Equal("2x", video.GetChild(1).GetComponent<Text>().text);
        // The menu needs some frames before the video button turns interactable.
        Game.Run(0.2f);
        Button button = video.GetComponent<Button>();
        Assert.True(button.interactable);

        // A skipped video pays nothing and leaves the menu open; only the next, finished one pays
        // the 4600 and closes it.
        Advertisement.nextResult = ShowResult.Skipped;
        button.onClick.Invoke();
        // The frame after the click lets the result come back before anything is read.
        PlayerLoop.Frame(0.02f);
        Advertisement.nextResult = ShowResult.Finished;
        Assert.Equal("0", gc.getGesamtVermoegen().ToString());
        Assert.True(BoostMenu.Instance.isActiveAndEnabled);
        button.onClick.Invoke();
        PlayerLoop.Frame(0.02f);
        Assert.Equal("4600", gc.getGesamtVermoegen().ToString());
        Assert.False(BoostMenu.Instance.isActiveAndEnabled);

        bar.OnBoostPressed();
        Game.Run(0.2f);
        // Once paid, the button stays off and the wait text counts down from just under five
        // minutes, 0.2 s having passed.
        Assert.False(button.interactable);
        Assert.StartsWith("4m 59s", BoostMenu.Instance.transform.GetChild(0).GetChild(4).GetComponent<Text>().text);
    }

    [Fact]
    public void BoostShopSellsCashBoostsAndTheAwayBonus()
    {
        Game.NewWorld();
        GameControl gc = Game.Launch();
        gc.SceneVars[0].idleCash = new BigNumber(10, 0);
        gc.incSuperCash(910);
        Game.MessageBox();
        Game.Menus((m, holder) =>
        {
            GameObject prefab = Game.Prefab(holder, "BoostShopMenu");
            // Rows 1 to 6 each get a label group at child 2 and a buy button at child 3; row 0 is
            // left bare.
            GameObject[] rows = Kids(Kids(prefab, 1)[0], 7);
            for (int i = 1; i < 7; i++)
            {
                GameObject[] row = Kids(rows[i], 4);
                foreach (GameObject label in Kids(row[2], 4)) label.AddComponent<Text>();
                row[3].AddComponent<Button>();
            }
            m.BoostShopMenuPrefab = prefab.AddComponent<BoostShopMenu>();
        });
        new GameObject("ButtonMenu").AddComponent<ButtonMenu>().OnBoostShopPressed();
        PlayerLoop.Frame(0.02f);
        Transform panel = BoostShopMenu.Instance.transform.GetChild(0);
        Func<string> buyable = () => string.Concat(Array.ConvertAll(new[] { 1, 2, 3, 4, 5, 6 },
            i => panel.GetChild(i).GetChild(3).GetComponent<Button>().interactable ? "1" : "0"));
        Func<int, int, string> text = (row, i) => panel.GetChild(row).GetChild(2).GetChild(i).GetComponent<Text>().text;
        // With idle cash 10 the first three packs show 210, 495e2 and 774e4, and the away bonus
        // row shows its factor 2x.
        Assert.Equal(("210", "495e2", "774e4", "2x"), (text(1, 1), text(2, 1), text(3, 1), text(6, 1)));
        // With 910 super cash, only the third row is unaffordable.
        Assert.Equal("110111", buyable());

        // Each button hands its index: the 4 hour boost costs 100, as the second cash pack does.
        BoostShopMenu.Instance.OnButtonClick(0);
        // Button index i acts on row i + 1, so index 0 is the first cash pack, paying 210.
        Assert.Equal("210", gc.getGesamtVermoegen().ToString());
        BoostShopMenu.Instance.OnButtonClick(3);
        // Super cash goes 910 − 10 − 100 = 800 over the first pack and the 4 hour boost; the boost
        // leaves cash untouched.
        Assert.Equal((2, TimeSpan.FromHours(4), 800, "210"), (gc.idleBoostFaktor, gc.idleBoostLaufzeit, gc.getSuperCash(), gc.getGesamtVermoegen().ToString()));
        BoostShopMenu.Instance.OnButtonClick(4);
        // The 8 hour boost sets factor 4 and 8 hours rather than adding to the running 2 and 4
        // hours.
        Assert.Equal((4, TimeSpan.FromHours(8), true), (gc.idleBoostFaktor, gc.idleBoostLaufzeit, gc.isactiveIdleBoost()));
        gc.incVermoegen(new BigNumber(1, 0));
        // With factor 4 active, a gain of 1 adds 4: 210 becomes 214.
        Assert.Equal("214", gc.getGesamtVermoegen().ToString());
        BoostShopMenu.Instance.OnButtonClick(5);
        Assert.Equal(2.1f, gc.getAwayBonusFactor(), 5);
        Assert.Equal("2.1x", text(6, 1));
        // The boost and the away bonus use up the last 800 super cash, leaving every button
        // unaffordable.
        Assert.Equal((0, "000000"), (gc.getSuperCash(), buyable()));
    }

    // Runs until the named box has paid; checks that its text shows what was gained and tells whether it
    // was super cash.
    static bool Pays(GameControl gc, string box, string cashSuffix)
    {
        // Cash and super cash are read before the box pays so the gain can be worked out after.
        BigNumber cash = gc.getGesamtVermoegen();
        int superCash = gc.getSuperCash();
        RunUntil(() => GameObject.Find(box) == null);
        TextAnimation[] texts = UnityEngine.Object.FindObjectsOfType<TextAnimation>();
        // The last TextAnimation found is taken as the one this box left.
        Transform text = texts[texts.Length - 1].transform;
        int gained = gc.getSuperCash() - superCash;
        Assert.Equal(gained > 0, text.Find("SuperCash").gameObject.activeSelf);
        // A super cash payout is expected to lie between 2 and 4.
        if (gained > 0) Assert.InRange(gained, 2, 4);
        // Super cash shows as the bare count; cash shows the difference in total plus the suffix,
        // such as " x2" for the roller's box.
        Assert.Equal(gained > 0 ? "" + gained : (gc.getGesamtVermoegen() - cash) + cashSuffix, text.GetComponent<TextMesh>().text);
        return gained > 0;
    }

    [Fact]
    public void BonusGiftsDropPayAndShowTheirValue()
    {
        Game.NewWorld();
        GameControl gc = Game.Launch();
        gc.SceneVars[0].idleCash = new BigNumber(1, 0);
        var holder = new GameObject("prefabs");
        // The inactive holder keeps these prefabs asleep, so only the copies the scripts make run.
        holder.SetActive(false);
        GameObject value = Game.Child(holder, "VerdientesGeld");
        value.AddComponent<TextMesh>();
        value.AddComponent<TextAnimation>();
        Game.Child(value, "Cash");
        Game.Child(value, "SuperCash");
        GameObject gift = Game.Child(holder, "Geschenk_mitDeckel");
        gift.AddComponent<Rigidbody>();
        gift.AddComponent<BonusBox>().VerdientesGeld = value;
        GameObject roller = Game.Child(holder, "PizzaRoller");
        roller.AddComponent<PizzaRoller>();
        Game.Child(roller, "Roller");
        GameObject box = Game.Child(roller, "Karton");
        box.AddComponent<Rigidbody>().useGravity = false;
        box.AddComponent<TapOnScript>();
        box.AddComponent<BonusBox>().VerdientesGeld = value;
        GameObject coin = Game.Child(holder, "coin");
        coin.AddComponent<coin>();

        TreeBonus tree = new GameObject("Baum").AddComponent<TreeBonus>();
        GameObject crown = Game.Child(tree.gameObject, "Krone");
        crown.AddComponent<MeshCollider>();
        crown.AddComponent<TapOnTree>().PizzaKarton = gift;
        // One frame lets the tree and tap scripts start before the crown is touched.
        PlayerLoop.Frame(0.02f);
        crown.SendMessage("OnTouchDown", Vector3.zero);
        RunUntil(() => GameObject.Find("Geschenk_mitDeckel(Clone)") != null);
        // After a drop the tree's gift chance reads 80.
        Assert.Equal(80, tree.GeschenkWahrscheinlichkeit);
        bool superCash = Pays(gc, "Geschenk_mitDeckel(Clone)", ""), cash = !superCash;
        // With the chance at zero, a further tap drops nothing within 6 s.
        tree.GeschenkWahrscheinlichkeit = 0;
        crown.SendMessage("OnTouchDown", Vector3.zero);
        Game.Run(6f);
        Assert.Null(GameObject.Find("Geschenk_mitDeckel(Clone)"));
        // Up to 200 hand-made gifts are opened until both a super cash and a cash payout have been
        // seen, since a single gift may give either.
        for (int i = 0; i < 200 && !(superCash && cash); i++)
        {
            UnityEngine.Object.Instantiate(gift, Vector3.zero, Quaternion.identity);
            if (Pays(gc, "Geschenk_mitDeckel(Clone)", "")) superCash = true;
            else cash = true;
        }
        Assert.True(superCash && cash);

        CreateRoller creator = new GameObject("Strasse").AddComponent<CreateRoller>();
        creator.Roller = roller;
        Transform street = creator.transform;
        // CreateRoller puts the roller it spawns under the street, so the child count tracks it.
        RunUntil(() => street.childCount == 1);
        Game.Run(1f);
        Transform rolling = street.GetChild(0);
        // After 1 s the roller's first child is near x = −19, and the box, child 1, sits at the
        // same x.
        Assert.InRange(rolling.GetChild(0).position.x, -19.5f, -18.5f);
        Assert.Equal(rolling.GetChild(0).position.x, rolling.GetChild(1).position.x, 3);
        rolling.GetChild(1).gameObject.SendMessage("OnTouchDown", Vector3.zero);
        Pays(gc, "Karton", " x2");
        // The street empties once the roller is gone.
        RunUntil(() => street.childCount == 0);

        CoinStorm storm = new GameObject("CoinStorm").AddComponent<CoinStorm>();
        storm.prototype = coin;
        Game.Run(5f);
        // After 5 s the storm holds 8 coins, each within 1 unit of (140, 430, 0).
        Assert.Equal(8, storm.transform.childCount);
        foreach (Transform c in storm.transform) Assert.True((c.position - new Vector3(140f, 430f, 0f)).magnitude < 1f);
    }
}
