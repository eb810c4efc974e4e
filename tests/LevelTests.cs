// The level, its passengers and its traffic, played through the example.
using System;
using System.Globalization;
using System.Linq;
using Heyzap;
using UnityEngine;
using UnityEngine.Advertisements;
using Xunit;

/// <summary>
/// Plays single levels end to end. Each test builds a Game, optionally seeded with saved
/// PlayerPrefs, drives it with semicolon-separated scripts of click, drive, wait and show commands,
/// and searches the text each Play returns. Prepared scripts such as ToLevel1, ToLevel(n), Chain1,
/// Chain02 and Chain2 go ahead of a test's own commands, so later steps start from a level already
/// reached or passengers already delivered. Successive Play calls on one Game continue the same
/// run, which is why the assertions are split by phase. An empty Errors string is required wherever
/// a test demands a quiet run.
/// </summary>
public class LevelTests
{
    [Fact]
    public void TimerAndScoreShowAndALevelLeftAloneFailsWithOneInterstitial()
    {
        using Game game = new Game(("money", 2500));
        // The timer reads 119 at the start and 19 after 100 seconds of waiting, so it counts down
        // one per second. The saved money of 2500 is shown as the score.
        string start = game.Play(Game.ToLevel1, "show Timer; show Score; wait 100; show Timer; show failPanel");
        Assert.Contains("Text: text=  119", start);
        Assert.Contains("Text: text=  2500", start);
        Assert.Contains("Text: text=  19", start);
        Assert.Contains("failPanel: active False", start);

        // Twenty more seconds bring the countdown to zero. The fail panel opens, the map hides,
        // and exactly one interstitial appears across all networks, from Heyzap, beside the two
        // fail banners.
        string failed = game.Play("wait 20; show failPanel; show map");
        Assert.Contains("failPanel: active True", failed);
        Assert.Contains("map: active False", failed);
        Assert.Equal(1, Game.Count(failed, "interstitial shown"));
        Assert.Contains("Heyzap: interstitial shown", failed);
        Assert.Contains("Admob: banner failleft shown", failed);
        Assert.Contains("Admob: native banner faillarger shown", failed);
        Assert.Equal("", game.Errors);
    }

    [Fact]
    public void OneInterstitialFallsBackFromHeyzapToUnityAdsToStartApp()
    {
        using Game game = new Game();
        game.Play(Game.ToLevel1);
        // The Heyzap interstitial is shown by hand before the level fails, and an empty Play
        // follows. The fail at 120 seconds is then expected to take its single interstitial from
        // Unity Ads.
        HZInterstitialAd.Show();
        game.Play();
        string failed = game.Play("wait 120");
        Assert.Equal(1, Game.Count(failed, "interstitial shown"));
        Assert.Contains("Unity Ads: interstitial shown", failed);

        game.Play("click Onreplay");
        // With both Heyzap and Unity Ads shown ahead, the replayed level's completion is expected
        // to draw its one interstitial from StartApp.
        HZInterstitialAd.Show();
        Advertisement.Show();
        game.Play();
        string completed = game.Play(Game.Chain1, "wait 3");
        Assert.Equal(1, Game.Count(completed, "interstitial shown"));
        Assert.Contains("StartApp: interstitial shown", completed);
    }

    [Fact]
    public void PauseSlowsTheTimerToACrawlAndResumeRestoresIt()
    {
        using Game game = new Game();
        // At time scale 0.0001, 100 seconds of waiting add only 0.01 seconds of game time. The
        // timer stays at 118, where the one second before the pause left it, the level's audio
        // stops and the pause banner shows.
        string paused = game.Play(Game.ToLevel1, "wait 1; click OnPause; wait 100; show; show Timer; show pausePanel; show map; show level_manager");
        Assert.Contains("time scale 0.0001", paused);
        Assert.Contains("Text: text=  118", paused);
        Assert.Contains("pausePanel: active True", paused);
        Assert.Contains("map: active False", paused);
        Assert.Contains("AudioSource: clip=null, isPlaying=False", paused);
        Assert.Contains("Admob: native banner pauselarger shown", paused);

        // Resume restores time scale 1, restarts the audio, shows the map again and removes the
        // pause banner. One more second takes the timer from 118 to 117.
        string resumed = game.Play("click OnResume; show; show pausePanel; show map; show level_manager; wait 1; show Timer");
        Assert.Contains("time scale 1", resumed);
        Assert.Contains("pausePanel: active False", resumed);
        Assert.Contains("map: active True", resumed);
        Assert.Contains("AudioSource: clip=null, isPlaying=True", resumed);
        Assert.Contains("Admob: native banner pauselarger removed", resumed);
        Assert.Contains("Text: text=  117", resumed);
    }

    [Fact]
    public void ReplayReloadsTheLevelHomeOpensTheMenuWithOneInterstitialAndNextTheSelection()
    {
        using Game game = new Game();
        // Replay from the pause panel after 10 seconds reloads Level2 at normal time, with the
        // timer back at 119 and the pause banner removed.
        string replay = game.Play(Game.ToLevel(2), "wait 10; click OnPause; click Onreplay; show; show Timer");
        Assert.Contains("scene Level2, time scale 1", replay);
        Assert.Contains("Text: text=  119", replay);
        Assert.Contains("Admob: native banner pauselarger removed", replay);

        string home = game.Play("click OnHome; show");
        Assert.Contains("scene mainmenu", home);
        // Going home from a level shows exactly one Admob interstitial as the main menu opens.
        Assert.Equal(1, Game.Count(home, "Admob: interstitial shown"));

        // Next, clicked in a freshly reached Level1, opens the level selection.
        Assert.Contains("scene levelselection", game.Play(Game.ToLevel1, "click OnNext; show"));
    }

    [Fact]
    public void PickupHoldsTheTaxiWhileThePassengerWalksInAndIsGone()
    {
        using Game game = new Game();
        // Reaching the pickup freezes the taxi body and plays the door and hood camera animations.
        // It also switches to first-person view, activates the drop point, hides the pickup icon
        // and disables the passenger's animator.
        string pickup = game.Play(Game.ToLevel1, "drive PickUp1; wait 0.1; show taxi; show taxi_door; show Hood Camera(Clone); show RCC_Camera; show DropPoint1; show PickUp1; show Passenger1");
        Assert.Contains("constraints=FreezeAll", pickup);
        Assert.Contains("Animator: state=new_Taxi_door", pickup);
        Assert.Contains("Animator: state=hoodcamera", pickup);
        Assert.Contains("view=FPS", pickup);
        Assert.Contains("DropPoint1: active True", pickup);
        Assert.Contains("iconShown=False", pickup);
        Assert.Contains("Animator: state=, enabled=False", pickup);
        // While the taxi is frozen, a drive command is refused rather than moving it.
        Assert.Contains("the taxi is held", game.Play("drive DropPoint1"));

        // About 1.1 seconds after the pickup the passenger is removed. By 3.6 seconds the taxi is
        // free, the door and hood animations are idle and the view is third person again.
        Assert.Contains("no Passenger1", game.Play("wait 1; show Passenger1"));
        string later = game.Play("wait 2.5; show taxi; show taxi_door; show Hood Camera(Clone); show RCC_Camera");
        Assert.Contains("constraints=None", later);
        Assert.Contains("Animator: state=idle", later);
        Assert.Contains("Animator: state=hoodidle", later);
        Assert.Contains("view=TPS", later);
        Assert.Equal("", game.Errors);
    }

    [Fact]
    public void DropOffHoldsTheTaxiUntilTheArrivedPassengerReachesHisDestination()
    {
        using Game game = new Game();
        // In Level3, the first passenger is gone 3.6 seconds after the pickup. Arriving at the
        // drop point freezes the taxi, opens the door, hides the drop icon, activates the next
        // pickup and its passenger, and blocks the drive toward it.
        string drop = game.Play(Game.ToLevel(3), "drive PickUp1; wait 3.6; show Passenger1; drive DropPoint1; wait 0.1; show taxi; show taxi_door; show DropPoint1; show PickUp02; show Passenger02; drive PickUp02");
        Assert.Contains("no Passenger1", drop);
        Assert.Contains("constraints=FreezeAll", drop);
        Assert.Contains("Animator: state=new_Taxi_door", drop);
        Assert.Contains("iconShown=False", drop);
        Assert.Contains("PickUp02: active True", drop);
        Assert.Contains("Passenger02: active True", drop);
        Assert.Contains("the taxi is held", drop);

        // Two seconds after the drop the arrived passenger's mesh is visible, but the taxi is
        // still held.
        string shown = game.Play("wait 2; show ArrivedMan; drive PickUp02");
        Assert.Contains("SkinnedMeshRenderer: enabled=True", shown);
        Assert.Contains("the taxi is held", shown);

        string arrived = game.Play("wait 2.1; show ArrivedMan; show taxi; show RCC_Camera");
        // About four seconds after the drop the arrived passenger stands near x 20 facing +z with
        // his animation off, and the taxi is free in third-person view. The z coordinate is
        // matched only up to its first digit.
        Assert.Contains("ArrivedMan: active True, position (20.00, 0.00, -4.", arrived);
        Assert.Contains("facing (0.00, 0.00, 1.00)", arrived);
        Assert.Contains("Animation: enabled=False", arrived);
        Assert.Contains("constraints=None", arrived);
        Assert.Contains("view=TPS", arrived);
        Assert.Equal("", game.Errors);
    }

    [Fact]
    public void SecondPassengerIsPickedUpDroppedAndWalksToHisDestination()
    {
        using Game game = new Game();
        // After Chain1 delivers the first passenger, the second uses a different door animation,
        // activates his own drop point and is gone 1.6 seconds after the pickup.
        string pickup = game.Play(Game.ToLevel(3), Game.Chain1, "drive PickUp02; wait 0.1; show taxi_door; show DropPoint02; show PickUp02; wait 1.5; show Passenger02");
        Assert.Contains("Animator: state=porche_door", pickup);
        Assert.Contains("DropPoint02: active True", pickup);
        Assert.Contains("iconShown=False", pickup);
        Assert.Contains("no Passenger02", pickup);

        // Dropping the second passenger freezes the taxi and activates the third pickup and its
        // passenger.
        string drop = game.Play("wait 2; drive DropPoint02; wait 0.1; show taxi; show PickUp2; show Passenger2; show DropPoint02");
        Assert.Contains("constraints=FreezeAll", drop);
        Assert.Contains("PickUp2: active True", drop);
        Assert.Contains("Passenger2: active True", drop);
        Assert.Contains("iconShown=False", drop);

        // About 4.1 seconds later ArrivedMan02 has reached x 40 facing +z. The static flag on
        // nextManScript, read straight from the class, records that he has turned.
        string arrived = game.Play("wait 4.1; show ArrivedMan02; show taxi; show RCC_Camera");
        Assert.Contains("ArrivedMan02: active True, position (40.00, 0.00, -4.02), facing (0.00, 0.00, 1.00)", arrived);
        Assert.True(nextManScript.ArrivedManface02);
        Assert.Contains("Animation: enabled=False", arrived);
        Assert.Contains("constraints=None", arrived);
        Assert.Contains("view=TPS", arrived);
        Assert.Equal("", game.Errors);
    }

    [Fact]
    public void ThirdPassengerIsPickedUpDroppedAndEndsTheLevel()
    {
        using Game game = new Game();
        // After Chain1 and Chain02, the third pickup freezes the taxi and shows its drop point.
        // The passenger is gone by 1.6 seconds and the taxi is free by 3.6.
        string pickup = game.Play(Game.ToLevel(3), Game.Chain1, Game.Chain02, "drive PickUp2; wait 0.1; show taxi; show DropPoint2; wait 1.5; show Passenger2; wait 2; show taxi");
        Assert.Contains("constraints=FreezeAll", pickup);
        Assert.Contains("DropPoint2: active True", pickup);
        Assert.Contains("no Passenger2", pickup);
        Assert.Contains("constraints=None", pickup);

        // At the last drop the arrived passenger appears within 2.1 seconds while the taxi is
        // frozen, and 1.5 seconds later the taxi is free.
        string drop = game.Play("drive DropPoint2; wait 2.1; show ArrivedMan2; show taxi; wait 1.5; show taxi");
        Assert.Contains("SkinnedMeshRenderer: enabled=True", drop);
        Assert.Contains("constraints=FreezeAll", drop);
        Assert.Contains("constraints=None", drop);

        // 3.6 seconds later the complete panel is up. Starting from no saved money, level 3 pays
        // 3000 and stores 3 under lvl3.
        string complete = game.Play("wait 3.6; show completePanel; show ArrivedMan2; show RCC_Camera");
        Assert.Contains("completePanel: active True", complete);
        Assert.Contains("Animation: enabled=False", complete);
        Assert.Contains("view=TPS", complete);
        Assert.Equal(3000, PlayerPrefs.GetInt("money"));
        Assert.Equal(3, PlayerPrefs.GetInt("lvl3"));
        Assert.Equal("", game.Errors);
    }

    [Fact]
    public void CompletingALevelPaysUnlocksTheNextAndShowsThePanelThreeSecondsLater()
    {
        using Game game = new Game(("money", 500));
        // Finishing Level1 from 500 money leaves 1500, so it pays 1000, and stores 1 under lvl1 at
        // once. The timer reads 112 both before and after two more seconds, so it stops on
        // completion. The achievement progress is logged as not reported.
        string arrived = game.Play(Game.ToLevel1, Game.Chain1, "show taxi; show Timer; wait 2; show Timer; show completePanel");
        Assert.Contains("constraints=None", arrived);
        Assert.Contains("Social: progress 100 on YOUR_ACHIEVEMENT_ID_LEVEL_1 not reported", arrived);
        Assert.Contains("completePanel: active False", arrived);
        Assert.Equal(2, Game.Count(arrived, "Text: text=  112"));
        Assert.Equal(1500, PlayerPrefs.GetInt("money"));
        Assert.Equal(1, PlayerPrefs.GetInt("lvl1"));

        // The complete panel, its banner and the single interstitial arrive only once the third
        // second after arrival has passed.
        string complete = game.Play("wait 1; show completePanel; show map");
        Assert.Contains("completePanel: active True", complete);
        Assert.Contains("map: active False", complete);
        Assert.Equal(1, Game.Count(complete, "interstitial shown"));
        Assert.Contains("Admob: native banner complarger shown", complete);

        // Next opens the level selection with level 2 unlocked.
        Assert.Contains("lock2: active False", game.Play("click OnNext; show lock2"));
        Assert.Equal("", game.Errors);
    }

    [Fact]
    public void LevelsFromSixPayOneLevelMore()
    {
        using Game game = new Game();
        // Levels 1 and 3 pay 1000 per level number, while level 6 is expected to pay 7000, the
        // amount for one level more.
        game.Play(Game.ToLevel(6), Game.Chain1, Game.Chain02, Game.Chain2, "wait 3");
        Assert.Equal(7000, PlayerPrefs.GetInt("money"));
        Assert.Equal(6, PlayerPrefs.GetInt("lvl6"));
    }

    [Fact]
    public void TrafficDrivesItsWaypointsToTheLastAndBack()
    {
        using Game game = new Game();
        // The traffic car is sampled every four seconds starting at the second one. Each sample is
        // read back as the sign of its facing x and its x position rounded to the nearest ten.
        string route = game.Play(Game.ToLevel1, "wait 2; show traffic_car; wait 4; show traffic_car; wait 4; show traffic_car; wait 4; show traffic_car; wait 4; show traffic_car");
        string[] seen = route.Split('\n').Where(l => l.StartsWith("traffic_car")).ToArray();
        // The car faces +x while going from about 10 to 30 and turns to -x at the last waypoint.
        // It then drives back to 10 and turns forward again.
        Assert.Equal(new[] { "(1.00", "(1.00", "(-1.00", "(-1.00", "(1.00" }, seen.Select(l => l.Split("facing ")[1].Split(',')[0]));
        Assert.Equal(new[] { 10, 30, 30, 10, 10 }, seen.Select(l => (int)Math.Round(float.Parse(l.Split("position (")[1].Split(',')[0], CultureInfo.InvariantCulture) / 10) * 10));

        // A longer path turns back at its last point too.
        game.Play("click Onreplay");
        // A waypoint at x 60 is added after the replay by replacing the waypoints array with a
        // longer copy. After 16 seconds the car is near x 39.7 and heading back in -x.
        GameObject fourth = new GameObject("waypoint4");
        fourth.transform.position = new Vector3(60, 0, 20);
        waypoint traffic = GameObject.Find("traffic_car").GetComponent<waypoint>();
        traffic.waypoints = traffic.waypoints.Append(fourth).ToArray();
        string back = game.Play("wait 16; show traffic_car");
        Assert.Contains("traffic_car: active True, position (39.70, 0.00, 20.00), facing (-1.00", back);
    }
}
