/*
 * Checks GameControl's start and save cycle on disk: what a first start seeds, which quit, pause
 * and focus events write a save, how a broken or missing main or per-bakery file falls back to the
 * temp copy, what happens when both copies are broken, and which reminder notifications a save
 * schedules. Each relaunch wipes the game's singletons but keeps the save folder, so a later run
 * loads only what the earlier run wrote.
 */
using System.IO;
using Assets.SimpleAndroidNotifications;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class LaunchAndSaveTests
{
    /// <summary>
    /// Ends this run of the game and starts a fresh one on the same save folder, with what the
    /// scene holds made first.
    /// </summary>
    static GameControl Relaunch(System.Action scene = null)
    {
        // NewWorld points the save path at a new folder, so the old path is read first and put
        // back after.
        string folder = Application.persistentDataPath;
        Game.NewWorld();
        System.Environment.SetEnvironmentVariable("PERSISTENT_DATA_PATH", folder);
        // The scene's objects are made before Launch so GameControl finds them as it starts.
        scene?.Invoke();
        return Game.Launch();
    }

    [Fact]
    public void FirstStartSeedsTwoBakeriesAndQuitPauseAndFocusLossSave()
    {
        Game.NewWorld();
        GameControl game = Game.Launch();

        Assert.Equal(2, game.LevelsAvaillable);
        Assert.False(game.SceneVars[0].locked);
        Assert.True(game.SceneVars[1].locked);
        // The locked second bakery's price is the shelf base cost for (0, 1, 1).
        Assert.Equal(game.shelfmath.berechneShelfBasisKosten(0, 1, 1).ToString(), game.SceneVars[1].cost.ToString());

        game.incVermoegen(new BigNumber(500, 0));
        // Quitting, pausing and losing focus each save: the next relaunch sees the 500 cash, the 7
        // super cash and the third level in turn.
        PlayerLoop.Quit();
        game = Relaunch();
        Assert.Equal("500", game.getGesamtVermoegen().ToString());
        Assert.Equal(2, game.SceneVars.Count);

        game.incSuperCash(7);
        PlayerLoop.Pause(true);
        game = Relaunch();
        Assert.Equal(7, game.getSuperCash());

        game.LevelsAvaillable++;
        game.SceneVars.Add(new GameControl.SceneData());
        PlayerLoop.Focus(false);
        Assert.Equal(3, Relaunch().LevelsAvaillable);
    }

    [Fact]
    public void AFirstSessionWithNoIdleCashKeepsSaving()
    {
        Game.NewWorld();
        GameControl game = Game.Launch();

        game.incVermoegen(new BigNumber(300, 0));
        PlayerLoop.Pause(true);
        // The pause save and a wait over two seconds come before more cash is earned and focus is
        // lost.
        System.Threading.Thread.Sleep(2100);
        game.incVermoegen(new BigNumber(200, 0));
        PlayerLoop.Focus(false);

        // Reminder 2 is pending and the relaunch loads all 500, so the save on focus loss, after
        // the one on pause, still wrote the later cash.
        Assert.True(NotificationManager.Pending.ContainsKey(2));
        Assert.Equal("500", Relaunch().getGesamtVermoegen().ToString());
    }

    [Fact]
    public void ABrokenBakeryFileLoadsEveryBakeryFromTempOnce()
    {
        string folder = Game.NewWorld();
        GameControl game = Game.Launch();
        game.SceneVars[0].SilosOpen = 3;
        game.publicSave();
        string cost = game.SceneVars[1].cost.ToString();

        // Only the second bakery's file is broken, yet every bakery comes from the temp copies:
        // bakery 0 keeps its 3 silos and no error is flagged.
        File.WriteAllText(folder + "/playerInfo1.dat", "broken");
        game = Relaunch();

        Assert.Equal(0, game.errornotice);
        Assert.Equal(game.LevelsAvaillable, game.SceneVars.Count);
        Assert.Equal((false, 3), (game.SceneVars[0].locked, game.SceneVars[0].SilosOpen));
        Assert.Equal((true, 1, cost), (game.SceneVars[1].locked, game.SceneVars[1].SilosOpen, game.SceneVars[1].cost.ToString()));

        // A bakery file that is missing, not broken, falls back the same way.
        File.Delete(folder + "/playerInfo1.dat");
        game = Relaunch();
        Assert.Equal((0, game.LevelsAvaillable), (game.errornotice, game.SceneVars.Count));
        Assert.Equal(cost, game.SceneVars[1].cost.ToString());
    }

    [Fact]
    public void BrokenSavesFallBackToTempThenShowTheErrorAndStopSaving()
    {
        string folder = Game.NewWorld();
        GameControl game = Game.Launch();
        game.SceneVars[0].idleCash = new BigNumber(1, 0);
        game.incVermoegen(new BigNumber(300, 0));
        game.publicSave();

        // A broken main file falls back to temp with no error; the next save rewrites the main
        // file, so a broken temp alone still loads 300.
        File.WriteAllText(folder + "/playerInfo.dat", "broken");
        game = Relaunch();
        Assert.Equal(0, game.errornotice);
        Assert.Equal("300", game.getGesamtVermoegen().ToString());
        game.publicSave();
        File.WriteAllText(folder + "/playerInfo.temp", "broken");
        Assert.Equal("300", Relaunch().getGesamtVermoegen().ToString());

        // With both copies broken, errornotice becomes 1, the game starts from defaults with 2
        // levels and the Error panel shows the message.
        File.WriteAllText(folder + "/playerInfo.dat", "broken");
        File.WriteAllText(folder + "/playerInfo.temp", "broken");
        GameObject panel = null;
        Text message = null;
        game = Relaunch(() =>
        {
            GameObject error = new GameObject("Error");
            panel = Game.Child(error, "Panel");
            message = Game.Child(panel, "Text").AddComponent<Text>();
            panel.SetActive(false);
            error.AddComponent<Error>();
        });

        Assert.Equal(1, game.errornotice);
        Assert.Equal(2, game.LevelsAvaillable);
        Assert.True(panel.activeSelf);
        Assert.EndsWith(game.getErrorString(), message.text);
        PlayerLoop.Quit();
        // Saving has stopped: quitting leaves the broken main file as it was.
        Assert.Equal("broken", File.ReadAllText(folder + "/playerInfo.dat"));
    }

    [Fact]
    public void AFailedTempPassLogsTheErrorAndLeavesTheMainSaveAlone()
    {
        string folder = Game.NewWorld();
        GameControl game = Game.Launch();
        game.SceneVars[0].idleCash = new BigNumber(1, 0);
        // A folder where a temp file goes makes the temp write fail.
        Directory.CreateDirectory(folder + "/playerInfo1.temp");

        game.publicSave();

        // The failure is logged as error #23 and the main save file is never written.
        Assert.Contains("for saveroutine in temp error #23", File.ReadAllText(folder + "/errorlog.txt"));
        Assert.False(File.Exists(folder + "/playerInfo.dat"));
    }

    [Fact]
    public void ASaveSchedulesRemindersAndAStartCancelsThem()
    {
        Game.NewWorld();
        // A reminder left pending from before is cancelled by the start.
        NotificationManager.SendCustom(new NotificationParams { Id = 9 });
        GameControl game = Game.Launch();
        Assert.Empty(NotificationManager.Pending);

        game.SceneVars[0].idleCash = new BigNumber(1, 7);
        game.publicSave();

        // With idle cash 1e7, reminder 2 fires after 12 h and reminder 4 after 10 s per unit of
        // idle cash the second bakery's cost takes, so a cost of 30e7 gives 300 s.
        Assert.Equal(System.TimeSpan.FromHours(12), NotificationManager.Pending[2].Value.Delay);
        int steps = (game.SceneVars[1].cost / new BigNumber(1, 7)).ToInt32();
        Assert.True(steps > 0);
        Assert.Equal(System.TimeSpan.FromSeconds(steps * 10), NotificationManager.Pending[4].Value.Delay);
        Assert.Equal(LanguageManager.lang.notification_pastry_title, NotificationManager.Pending[4].Value.Title);

        NotificationManager.CancelAll();
        // Once cash covers the bakery's cost, reminder 4 is no longer scheduled while reminder 2
        // still is.
        game.incVermoegen(game.SceneVars[1].cost * 2);
        game.NotificationsPrepare();
        Assert.True(NotificationManager.Pending.ContainsKey(2));
        Assert.False(NotificationManager.Pending.ContainsKey(4));
    }
}
