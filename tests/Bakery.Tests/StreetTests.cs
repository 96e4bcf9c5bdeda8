/*
 * Drives the bakery's shop street and the away-cash menu through frames of the test player loop,
 * and builds each scene by hand from bare game objects. Street puts together the camera, the three
 * products with their numbered slots, the unlock popup objects and the hint hand. Tap sends a
 * began touch and an ended touch in two consecutive frames at a product's screen position. The
 * first test covers the tutorial redirect on first start, unlocking a product, the popup's super
 * cash reward, the no-cash message and opening a product. The second covers the away menu: it
 * stays shut after a short absence, shows earnings after a long one, collects them and pays the
 * video bonus.
 */
using System;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using Xunit;

/// <summary>
/// The shop street and the away cash menu, through the game's own scripts.
/// </summary>
public class StreetTests
{
    // The street scene: camera, three products (six slots each) side by side in front of the zoomed-in
    // camera, the unlock popup, the message bubble and the hint hand.
    static GameObject Street()
    {
        GameObject cam = new GameObject("Main Camera") { tag = "MainCamera" };
        cam.transform.position = new Vector3(-1.21f, 1.56f, -3f);
        cam.AddComponent<Camera>();
        cam.AddComponent<TouchEventStreet>().touchInputMask = 1; // the Default layer, which everything here is on
        GameObject street = new GameObject("ShopStreet") { tag = "ShopStreet_bakery" };
        string[] names = { "brownie", "cookie", "pancake" };
        for (int i = 0; i < names.Length; i++)
        {
            GameObject product = Game.Child(street, names[i]);
            // Products sit 0.5 apart along x at z = 1: brownie at -1.71, cookie at -1.21 (straight
            // ahead of the camera's x) and pancake at -0.71.
            product.transform.position = new Vector3(-1.71f + 0.5f * i, 1.56f, 1f);
            product.transform.localScale = new Vector3(0.4f, 0.4f, 0.4f);
            product.AddComponent<BoxCollider>();
            // Slots are named by their index; only slots 2 and 5 get a TextMesh and only slot 3 a
            // ParticleSystem.
            for (int c = 0; c < 6; c++)
            {
                GameObject slot = Game.Child(product, "" + c);
                if (c == 2 || c == 5) slot.AddComponent<TextMesh>();
                if (c == 3) slot.AddComponent<ParticleSystem>();
            }
        }
        GameObject nga = new GameObject("NGA") { tag = "NGA" };
        GameObject canvas = Game.Child(nga, "Canvas");
        // Adding a RectTransform replaces each child's Transform; Panel then also gets an Image
        // and TextBaker a Text.
        foreach (string name in new[] { "Panel", "Gebaeck1", "Sprechblase", "Baker", "Schein", "Nummer", "TextBaker" })
            Game.Child(canvas, name).AddComponent<RectTransform>();
        canvas.transform.Find("Panel").gameObject.AddComponent<Image>();
        canvas.transform.Find("TextBaker").gameObject.AddComponent<Text>();
        nga.AddComponent<GebaeckAnimation>();
        GameObject hand = new GameObject("Hand");
        hand.AddComponent<HandShopStreet>();
        // Only the hand is returned, because the first test follows its position and then its
        // destruction.
        return hand;
    }

    // A short tap on product i (screen x of the products seen from the zoomed-in camera).
    static void Tap(int i)
    {
        // Screen x is 540 + 361 × (i - 1), which gives 179, 540 and 901 for i = 0, 1 and 2; the
        // middle product lands at the centre and y stays at 960.
        var p = new Vector2(540f + 361f * (i - 1), 960f);
        // Began and Ended come in two separate 0.02 s frames, so the press lasts 0.04 s.
        PlayerLoop.Frame(0.02f, new Touch { position = p, phase = TouchPhase.Began });
        PlayerLoop.Frame(0.02f, new Touch { position = p, phase = TouchPhase.Ended });
    }

    [Fact]
    public void ShopStreetUnlocksOpensAndHints()
    {
        Game.NewWorld();
        GameControl gc = Game.Launch();
        // With init still false, the test expects one frame to load the tutorial scene z1 instead
        // of staying on the street.
        Street();
        PlayerLoop.Frame(0.02f);
        Assert.Equal("z1", SceneManager.loadedSceneName); // first start: tutorial

        gc.init = true;
        // With init set, a fresh street is built; its hand is the one the rest of the test
        // follows.
        GameObject hand = Street();
        Text message = Game.MessageBox();
        Game.Run(3f); // zooms into the bakery
        Assert.Equal(new Vector3(-1.88f, 1.314f, 0.717f), hand.transform.position);

        BigNumber cost = gc.SceneVars[1].cost;
        // Twice the cost of product 1 is granted, so exactly one cost should remain after the
        // unlock, and that is compared as a string below.
        gc.incVermoegen(cost * 2);
        // Super cash is read before the unlock so that the popup's reward of 100 can be checked as
        // a difference.
        int superCash = gc.getSuperCash();
        PlayerLoop.Frame(0.02f);
        Assert.Equal(new Vector3(-0.652f, 1.204f, 0.717f), hand.transform.position);
        Tap(1);
        Assert.False(gc.SceneVars[1].locked);
        Assert.Equal(cost.ToString(), gc.getGesamtVermoegen().ToString());
        Assert.Equal(3, gc.LevelsAvaillable);
        Assert.True(gc.SceneVars[2].locked);
        Game.Run(15f, 0.1f); // the popup runs and closes
        Assert.Equal(superCash + 100, gc.getSuperCash());

        // The single remaining cost is not enough for product 2, so the tap leaves it locked and
        // only sets the no-cash message.
        Tap(2);
        Assert.True(gc.SceneVars[2].locked);
        Assert.Equal(LanguageManager.lang.noCash, message.text);

        gc.SceneVars[1].idleCash = new BigNumber(1, 0);
        PlayerLoop.Frame(0.02f);
        // Unity's overloaded == makes a destroyed object compare equal to null, so this checks
        // that one frame with idle cash on product 1 destroyed the hand.
        Assert.True(hand == null);
        Tap(1);
        Assert.Equal((1, 2, 1), (gc.lastopend, gc.nextScene, SceneManager.loadedSceneIndex));
    }

    [Fact]
    public void AwayCashOpensCollectsAndPaysTheVideoBonus()
    {
        Game.NewWorld();
        GameControl gc = Game.Launch();
        gc.init = true;
        // Scene 0 earns 5 idle cash per 10 s, which is how 600 s away yields the 300 checked
        // below.
        gc.SceneVars[0].idleCash = new BigNumber(5, 0);
        gc.SceneVars[0].lastTimeHere = DateTime.UtcNow.AddSeconds(-10);
        Game.MessageBox();
        GameObject cam = new GameObject("Main Camera") { tag = "MainCamera" };
        cam.AddComponent<Camera>();
        // The raycaster is kept so the test can check that the shown menu disables it and that it
        // is enabled again after the bonus.
        PhysicsRaycaster raycaster = cam.AddComponent<PhysicsRaycaster>();

        Game.Menus((m, holder) =>
        {
            GameObject away = Game.Prefab(holder, "AwayCashMenu");
            GameObject panel = Game.Child(away, "Panel");
            // Nine panel slots: 0–2 are bare, 3–6 each hold five Text children, and 7–8 hold one
            // Text each; slot 6 also gets the video button.
            for (int i = 0; i < 9; i++)
            {
                GameObject slot = Game.Child(panel, "" + i);
                if (i >= 7) slot.AddComponent<Text>();
                else if (i >= 3) for (int j = 0; j < 5; j++) Game.Child(slot, "" + j).AddComponent<Text>();
            }
            panel.transform.GetChild(6).gameObject.AddComponent<UnityAdsButton>();
            m.AwayCashMenuPrefab = away.AddComponent<AwayCashMenu>();
            GameObject bottom = Game.Child(m.gameObject, "BottomMenu");
            Game.Child(bottom, "Bar");
            GameObject buttons = Game.Child(bottom, "Buttons");
            for (int i = 0; i < 5; i++) Game.Child(buttons, "" + i).AddComponent<Button>();
        });
        new GameObject("Handler").AddComponent<AwayCashMenu_Handler>();
        PlayerLoop.Frame(0.02f);
        Assert.Null(AwayCashMenu.Instance); // under 30 s away

        // Moving the last visit back 600 s and refocusing the app is what opens the menu.
        gc.SceneVars[0].lastTimeHere = DateTime.UtcNow.AddSeconds(-600);
        PlayerLoop.Focus(true);
        Transform shown = AwayCashMenu.Instance.transform.GetChild(0);
        Assert.StartsWith("300", shown.GetChild(3).GetChild(1).GetComponent<Text>().text); // 600 s / 10 x 5
        // Time away is shown as days, hours and minutes, so 600 s reads 0d 0h 10m.
        Assert.StartsWith("0d 0h 10m ", shown.GetChild(4).GetChild(1).GetComponent<Text>().text);
        Assert.False(raycaster.enabled);
        // Collecting adds the 300 to an empty balance and hides the menu.
        AwayCashMenu.Instance.OnCollectButtonPressed();
        Assert.Equal("300", gc.getGesamtVermoegen().ToString());
        Assert.False(AwayCashMenu.Instance.isActiveAndEnabled);

        PlayerLoop.Focus(true);
        PlayerLoop.Frame(0.02f);
        shown.GetChild(6).GetComponent<Button>().onClick.Invoke(); // video watched: 300 x 2 more
        PlayerLoop.Frame(0.02f);
        // The 300 collected plus the 600 from the video gives 900.
        Assert.Equal("900", gc.getGesamtVermoegen().ToString());
        Assert.True(raycaster.enabled);
    }
}
