/*
 * Exercises the touch and camera scripts and two screens by feeding PlayerLoop frames with made-up
 * Touch values and reading back transforms, camera sizes, texts and scene state. The first tests
 * cover tapping through TouchEvent, drag and pinch in CameraDragZoom, the bakery and drag cameras,
 * the flight to the sign and a ride along a rail. The last two check the loading screen's save,
 * text and timed scene load, and the top cash bar with the message bubble and its sounds.
 */
using System.IO;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using Xunit;

public class ScreenTests
{
    // Stands for the parent of a tappable object (a shelf or truck) and counts its ChildTapped calls.
    class TapParent : MonoBehaviour
    {
        public int taps;

        void ChildTapped() { taps++; }
    }

    [Fact]
    public void TouchReachesObjectAndCameraPansAndZooms()
    {
        Game.NewWorld();
        Game.Launch();
        GameObject floor = new GameObject("floor") { tag = "environement_floor" };
        floor.transform.localScale = new Vector3(40f, 1f, 40f);
        floor.transform.position = new Vector3(-16f, 0f, 0f); // right edge at x = 4
        GameObject camObj = new GameObject("Main Camera") { tag = "MainCamera" };
        // The camera looks straight down from y = 10.
        camObj.transform.position = new Vector3(0f, 10f, 0f);
        camObj.transform.rotation = Quaternion.Euler(90f, 0f, 0f);
        Camera cam = camObj.AddComponent<Camera>();
        // Only layer 8 is tapped: the roof on the Default layer, nearer the camera, is passed by.
        camObj.AddComponent<TouchEvent>().touchInputMask = 1 << 8;
        camObj.AddComponent<CameraDragZoom>();
        TapParent shelf = new GameObject("shelf").AddComponent<TapParent>();
        GameObject bun = Game.Child(shelf.gameObject, "bun");
        bun.AddComponent<BoxCollider>();
        bun.layer = 8;
        GameObject roof = new GameObject("roof");
        roof.transform.position = new Vector3(0f, 5f, 0f);
        roof.AddComponent<BoxCollider>();
        bun.AddComponent<TapOnScript>();
        // A frame lets the scripts start before the first touch.
        PlayerLoop.Frame(0.02f);

        // A tap at the screen centre reaches the shelf once and squashes the bun to 0.9, which
        // springs back to 1 within 0.1 s.
        PlayerLoop.Frame(0.02f, new Touch { position = new Vector2(540f, 960f), phase = TouchPhase.Began });
        Assert.Equal(1, shelf.taps);
        Assert.Equal(0.9f, bun.transform.localScale.x, 4);
        Game.Run(0.1f);
        Assert.Equal(1f, bun.transform.localScale.x, 4);

        PlayerLoop.Frame(0.02f, new Touch { position = new Vector2(440f, 960f), phase = TouchPhase.Moved });
        // A 100 px drag pans by 10 × 100 / 1080 ≈ 0.926 units, and the height stays 10.
        float panned = 10f * 100f / 1080f;
        Assert.Equal(panned, camObj.transform.position.x, 3);
        Assert.Equal(10f, camObj.transform.position.y, 3);
        // The view's right edge is now past the floor's: a further drag right is dropped.
        PlayerLoop.Frame(0.02f, new Touch { position = new Vector2(340f, 960f), phase = TouchPhase.Moved });
        Assert.Equal(panned, camObj.transform.position.x, 3);

        Touch a = new Touch { position = new Vector2(440f, 900f), phase = TouchPhase.Moved };
        Touch b = new Touch { position = new Vector2(440f, 1000f), phase = TouchPhase.Moved, fingerId = 1 };
        // The first two-finger frame sets the pinch's starting spread of 100 px.
        PlayerLoop.Frame(0.02f, a, b);
        b.position = new Vector2(440f, 1050f);
        PlayerLoop.Frame(0.02f, a, b);
        // Widening to 150 px shrinks the view from 5 to 4.5; widening to 500 px reaches 4.
        Assert.Equal(4.5f, cam.orthographicSize, 4);
        b.position = new Vector2(440f, 1400f);
        PlayerLoop.Frame(0.02f, a, b);
        Assert.Equal(4f, cam.orthographicSize, 4);

        // The first finger moves during the pinch, then the second lifts: the first pans on from
        // where it now is, with no jump for the way it went.
        Game.Run(1f); // the roll-out from the edge ends
        // The first finger moves 200 px while both are down.
        a.position = new Vector2(640f, 900f);
        PlayerLoop.Frame(0.02f, a, b);
        float x = camObj.transform.position.x;
        PlayerLoop.Frame(0.02f, a);
        // Lifting the second finger leaves the camera where it is.
        Assert.Equal(x, camObj.transform.position.x, 3);
        a.position = new Vector2(740f, 900f);
        PlayerLoop.Frame(0.02f, a);
        // The next 100 px move right pans back by one step, x − 0.926.
        Assert.Equal(x - panned, camObj.transform.position.x, 3);
    }

    [Fact]
    public void BakeryCameraPinchZoomsAndTheDragCameraRisesIntoItsRange()
    {
        Game.NewWorld();
        Camera bakery = new GameObject("Bakery Camera").AddComponent<Camera>();
        bakery.gameObject.AddComponent<bakery_CameraDrag>();
        Touch a = new Touch { position = new Vector2(440f, 900f), phase = TouchPhase.Moved };
        Touch b = new Touch { position = new Vector2(440f, 1000f), phase = TouchPhase.Moved, fingerId = 1 };
        PlayerLoop.Frame(0.02f, a, b);
        b.position = new Vector2(440f, 1010f);
        PlayerLoop.Frame(0.02f, a, b);
        Assert.Equal(4.5f, bakery.orthographicSize, 4); // 5 - 10 x 0.05

        // Below y = 10 PinchZoom lifts the camera to 10, from where a drag up takes it higher.
        Camera drag = new GameObject("Drag Camera").AddComponent<Camera>();
        drag.transform.position = new Vector3(0f, 9f, 0f);
        drag.gameObject.AddComponent<PinchZoom>();
        PlayerLoop.Frame(0.02f);
        Touch up = new Touch { deltaPosition = new Vector2(0f, -2f), phase = TouchPhase.Moved };
        // 100 frames of a 2 px downward delta lift the camera into 10.5 to 13.
        for (int i = 0; i < 100; i++) PlayerLoop.Frame(0.02f, up);
        Assert.InRange(drag.transform.position.y, 10.5f, 13f);
    }

    [Fact]
    public void CameraFliesToTheSignAndBackAndRidesATwoNodeRail()
    {
        Game.NewWorld();
        new GameObject("floor") { tag = "environement_floor" }.transform.localScale = new Vector3(40f, 1f, 40f);
        GameObject camObj = new GameObject("Main Camera") { tag = "MainCamera" };
        camObj.transform.position = new Vector3(0f, 10f, -10f);
        camObj.transform.rotation = Quaternion.Euler(60f, 0f, 0f);
        camObj.AddComponent<Camera>();
        CameraDragZoom dragZoom = camObj.AddComponent<CameraDragZoom>();
        PanInOnSign sign = camObj.AddComponent<PanInOnSign>();
        // A first frame lets the camera scripts start.
        PlayerLoop.Frame(0.05f);

        // The yaw turns at most 2 degrees a second, so the flight ends long after the height arrives.
        sign.PanIn();
        Game.Run(40f, 0.05f);
        Vector3 turned = camObj.transform.rotation.eulerAngles;
        // After 40 s the camera pitches to 25°, yaws to 52.6° and sinks to y = 2.54.
        Assert.Equal((25f, 52.6f), ((float)System.Math.Round(turned.x, 2), (float)System.Math.Round(turned.y, 2)));
        Assert.Equal(2.54f, camObj.transform.position.y, 3);
        // Panning out restores the 60° pitch and turns CameraDragZoom back on.
        sign.PanOut();
        Game.Run(40f, 0.05f);
        Assert.Equal(60f, camObj.transform.rotation.eulerAngles.x, 2);
        Assert.True(dragZoom.enabled);

        GameObject rail = new GameObject("rail");
        Game.Child(rail, "0");
        // A rail of two nodes, at x = 0 and x = 10.
        Game.Child(rail, "1").transform.position = new Vector3(10f, 0f, 0f);
        rail.AddComponent<railScript>();
        MoveCameraOnPath ride = camObj.AddComponent<MoveCameraOnPath>();
        ride.rail = rail.GetComponent<railScript>();
        Game.Run(1f, 0.05f);
        Assert.Equal(3.76f, camObj.transform.position.x, 1); // Catmull-Rom at 0.4 of the one segment
    }

    [Fact]
    public void LoadingScreenSavesShowsLoadingAndLoadsAfterFiveSeconds()
    {
        string folder = Game.NewWorld();
        GameControl control = Game.Launch();
        // The save files Launch wrote are removed so the file check sees the screen's own save.
        foreach (string f in Directory.GetFiles(folder)) File.Delete(f);
        control.SceneVars[0].idleCash = new BigNumber(5, 0);
        control.nextScene = 0;
        // The flag is set so the screen's first frame can be seen to clear it.
        control.cashCollected = true;
        GameObject holder = new GameObject("prefabs");
        holder.SetActive(false);
        GameObject donut = Game.Child(holder, "donut");
        donut.AddComponent<DonutMain>();
        GameObject screen = new GameObject("Loading");
        screen.AddComponent<WaitAnimation>();
        Text label = Game.Child(screen, "Text").AddComponent<Text>();
        label.gameObject.AddComponent<WaitScreenLanguage>();
        // The donut prefab sits in an inactive holder; the screen works from copies of it.
        screen.AddComponent<splashScreen>().donut = donut;

        PlayerLoop.Frame(0.02f);
        // The first frame clears cashCollected, saves playerInfo.dat and sets the label to the
        // loading text.
        Assert.False(control.cashCollected);
        Assert.True(File.Exists(Path.Combine(folder, "playerInfo.dat")));
        Assert.Equal(LanguageManager.lang.loading, label.text);
        Game.Run(1.1f);
        // After 1.1 s there are 2 DonutMain objects.
        Assert.Equal(2, Object.FindObjectsOfType<DonutMain>().Length);
        Game.Run(3.8f);
        // At 4.9 s no scene is loaded yet; 0.2 s later scene 0, the nextScene, is loaded, the
        // screen is destroyed and the same GameControl is still in place.
        Assert.Equal(-1, SceneManager.loadedSceneIndex);
        Game.Run(0.2f);
        Assert.Equal(0, SceneManager.loadedSceneIndex);
        Assert.True(screen == null);
        Assert.True(GameControl.control == control);
    }

    [Fact]
    public void TopBarShowsCashAndBubblesShowPlayAndFade()
    {
        Game.NewWorld();
        GameControl control = Game.Launch();
        control.incSuperCash(7);
        control.SceneVars[0].idleCash = new BigNumber(5, 0);
        control.incVermoegen(new BigNumber(30, 0));
        GameObject bar = new GameObject("CashMenu");
        Text[] texts = new Text[3];
        GameObject counters = Game.Child(bar, "Counters");
        // Counters 0, 1 and 2 show idle cash, total cash and super cash.
        for (int i = 0; i < 3; i++)
            texts[i] = Game.Child(Game.Child(Game.Child(counters, "Counter" + i), "Icon"), "Text").AddComponent<Text>();
        CashMenu menu = bar.AddComponent<CashMenu>();
        Text bubble = Game.MessageBox();
        GameObject panel = bubble.transform.parent.gameObject;
        GameObject cash = panel.transform.Find("Cash").gameObject;
        AudioSource effects = Sound.soundCollection.GetComponents<AudioSource>()[1];
        PlayerLoop.Frame(0.02f);

        Assert.Equal(new BigNumber(5, 0).ToString(), texts[0].text);
        Assert.Equal(new BigNumber(30, 0).ToString(), texts[1].text);
        Assert.Equal("7", texts[2].text);
        Assert.False(panel.activeSelf);

        // Tapping a counter shows its own bubble text without a sound.
        menu.OnCashClicked();
        Assert.True(panel.activeSelf);
        Assert.Equal(LanguageManager.lang.clicked_cash, bubble.text);
        Assert.Equal(0, effects.playCount);
        menu.OnSuperCashClicked();
        Assert.Equal(LanguageManager.lang.clicked_supercash, bubble.text);

        control.MessageNoCash();
        Assert.Equal(LanguageManager.lang.noCash, bubble.text);
        control.MessageNoSuperCash();
        Assert.Equal(LanguageManager.lang.noSuperCash, bubble.text);
        // The no-cash and no-super-cash messages each play one sound.
        Assert.Equal(2, effects.playCount);
        control.MessageCashGained(new BigNumber(25, 0));
        Assert.Equal("+ " + new BigNumber(25, 0), bubble.text);
        // A cash gain shows "+ " and the amount with the cash icon, and plays a third sound.
        Assert.True(cash.activeSelf);
        Assert.Equal(3, effects.playCount);
        Game.Run(1f);
        Assert.True(panel.activeSelf);
        Game.Run(5f);
        // The bubble still shows after 1 s and is hidden, with its icon, by 6 s.
        Assert.False(panel.activeSelf);
        Assert.False(cash.activeSelf);
    }
}
