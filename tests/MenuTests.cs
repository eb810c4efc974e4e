// The main menu and the level selection, played through the example.
using admob;
using UnityEngine;
using Xunit;

/// <summary>
/// Plays the main menu and the level selection through Game scripts, checking which panels, audio
/// sources, banners and scenes each click leaves active. Saved choices are checked both through
/// PlayerPrefs and through static flags on mainmenuScript. Some tests seed prefs in the Game
/// constructor, and one sets a pref between Play calls, so that a reopened screen reads it.
/// </summary>
public class MenuTests
{
    [Fact]
    public void SoundOffAndOnAreSavedAndFollowedByTheMenuAndTheLevelSelection()
    {
        using Game game = new Game();
        // SoundOff saves 1 under sound and disables the audio sources of both the menu and the
        // level selection while they keep playing. SoundOn saves 0 and enables the menu music
        // again.
        string off = game.Play("click SoundOff; show mainmenu; show soundoff; click OnPlay; show levelselection");
        Assert.Equal(1, PlayerPrefs.GetInt("sound"));
        Assert.Contains("soundoff: active False", off);
        Assert.Contains("AudioSource: clip=main, isPlaying=True, enabled=False", off);
        Assert.Contains("AudioSource: clip=null, isPlaying=True, enabled=False", off);

        string on = game.Play("click OnBack; click SoundOn; show mainmenu; show soundoff");
        Assert.Equal(0, PlayerPrefs.GetInt("sound"));
        Assert.Contains("soundoff: active True", on);
        Assert.Contains("AudioSource: clip=main, isPlaying=True, enabled=True", on);
    }

    [Fact]
    public void SteeringModeChosenInTheMenuSetsTheCarControllerInALevel()
    {
        using Game game = new Game();
        // The steering mode chosen in the menu reaches the level. Tilt turns on the accelerometer,
        // and Steering, chosen later, turns on the steering wheel after the five-second loading.
        Assert.Contains("scene Level1, time scale 1, steering wheel False, accelerometer True", game.Play("click Tilt", Game.ToLevel1, "show"));
        Assert.Contains("steering wheel True, accelerometer False", game.Play("click OnHome; click Steering; click OnPlay; click LoadLevel 1; wait 5; show"));
    }

    [Fact]
    public void SteeringModesClearEachOther()
    {
        using Game game = new Game();
        // Choosing Steering after Arrows moves the highlighted marker from arrows to steering and
        // clears the static arrowson flag.
        string steering = game.Play("click Arrows; click Steering; show selectedArrow; show arrow; show selectedSteering");
        Assert.Contains("selectedArrow: active False", steering);
        Assert.Contains("arrow: active True", steering);
        Assert.Contains("selectedSteering: active True", steering);
        Assert.False(mainmenuScript.arrowson);

        string tilt = game.Play("click Tilt; show selectedSteering; show selectedTilt");
        Assert.Contains("selectedSteering: active False", tilt);
        Assert.Contains("selectedTilt: active True", tilt);
        // Clicking the selected tilt marker deselects it, leaving none of the three mode flags
        // set.
        Assert.Contains("selectedTilt: active False", game.Play("click SelectedTilt; show selectedTilt"));
        Assert.False(mainmenuScript.tilton || mainmenuScript.steeringon || mainmenuScript.arrowson);
    }

    [Fact]
    public void SettingsHideTheMainPanelAndBackShowsItWithTheirBanners()
    {
        using Game game = new Game();
        // Settings hides the main panel, plays the settings animation and removes the main native
        // banner. Back reverses this and shows the settings banner.
        string settings = game.Play("click OnSettings; show MainPanel; show SettingsPanel");
        Assert.Contains("MainPanel: active False", settings);
        Assert.Contains("Animator: state=settings", settings);
        Assert.Contains("Admob: native banner main removed", settings);

        string back = game.Play("click OnBack; show MainPanel; show SettingsPanel");
        Assert.Contains("MainPanel: active True", back);
        Assert.Contains("Animator: state=idle", back);
        Assert.Contains("Admob: native banner setting shown", back);
    }

    [Fact]
    public void LinksOpenTheirAddressesAndRemoveTheBanners()
    {
        using Game game = new Game();
        // The first, empty Play opens the menu with its banner, so each link click has a banner to
        // remove. The first click removes the main banner, and each click after a Back removes the
        // settings banner.
        game.Play();
        string rate = game.Play("click OnRateUs");
        Assert.Contains("open https://play.google.com/store/apps/details?id=com.example.taxi.driving.game", rate);
        Assert.Contains("Admob: native banner main removed", rate);
        string more = game.Play("click OnBack; click OnMoreGames");
        Assert.Contains("open https://play.google.com/store/apps/developer?id=Example%20Studio&hl=en", more);
        Assert.Contains("Admob: native banner setting removed", more);
        string privacy = game.Play("click OnBack; click OnPrivacyPolicy");
        Assert.Contains("open https://studio.example/p/privacy-policy.html", privacy);
        Assert.Contains("Admob: native banner setting removed", privacy);
    }

    [Fact]
    public void TheMenuShowsItsAdsAndPlayOpensTheLevelSelection()
    {
        using Game game = new Game();
        // Opening the menu shows a StartApp splash and the main banner, and leaves an Admob
        // interstitial ready.
        string menu = game.Play();
        Assert.Contains("StartApp: splash shown", menu);
        Assert.Contains("Admob: native banner main shown", menu);
        Assert.True(Admob.Instance().isInterstitialReady());

        string play = game.Play("click OnPlay; show");
        Assert.Contains("Admob: native banner main removed", play);
        Assert.Contains("scene levelselection", play);
    }

    [Fact]
    public void LocksFollowTheSavedProgressAndThePurchaseHidesTheUnlockButton()
    {
        using Game game = new Game(("lvl1", 1), ("lvl3", 3), ("lvl4", 5));
        // lvl1 set to 1 opens lock2 and lvl3 set to 3 opens lock4. lvl4 set to 5 leaves lock5
        // closed, and the unset lvl2 leaves lock3 closed, so here a lock opens only when the
        // previous level's key holds its own number.
        string locks = game.Play("click OnPlay; show lock2; show lock3; show lock4; show lock5; show unlocklevels");
        Assert.Contains("lock2: active False", locks);
        Assert.Contains("lock3: active True", locks);
        Assert.Contains("lock4: active False", locks);
        Assert.Contains("lock5: active True", locks);
        Assert.Contains("unlocklevels: active True", locks);

        // Setting UNLOCKLEVELS directly and reopening the selection hides the unlock button, but
        // it does not open lock3.
        PlayerPrefs.SetInt("UNLOCKLEVELS", 1);
        string bought = game.Play("click OnBack; click OnPlay; show unlocklevels; show lock3");
        Assert.Contains("unlocklevels: active False", bought);
        Assert.Contains("lock3: active True", bought);
    }

    [Fact]
    public void ChoosingALevelShowsTheLoadingScreenAndOpensItFiveSecondsLater()
    {
        using Game game = new Game();
        Assert.Contains("scene mainmenu", game.Play("click OnPlay; click OnBack; show"));

        // LoadLevel 4 saves 4 under levelselected and shows the loading animation with one
        // interstitial and two banners. The selection scene is still open at 4.9 seconds; by 5
        // seconds Level4 is open and the left banner is removed.
        string loading = game.Play("click OnPlay; click LoadLevel 4; show Panel; show fill; wait 4.9; show");
        Assert.Equal(4, PlayerPrefs.GetInt("levelselected"));
        Assert.Contains("Panel: active False", loading);
        Assert.Contains("Animator: state=, enabled=True", loading);
        Assert.Equal(1, Game.Count(loading, "interstitial shown"));
        Assert.Contains("Admob: native banner loadingright shown", loading);
        Assert.Contains("Admob: banner loadingleftbanner shown", loading);
        Assert.Contains("scene levelselection", loading);

        string level = game.Play("wait 0.1; show");
        Assert.Contains("Admob: banner loadingleftbanner removed", level);
        Assert.Contains("scene Level4", level);
        Assert.Equal("", game.Errors);
    }

    [Fact]
    public void BoughtAdsUnlockShowsNoAdAnywhere()
    {
        using Game game = new Game(("ADSUNLOCK", 1));
        // With ADSUNLOCK set to 1, one run through settings, pause, a completion, home and a
        // failure logs no ad shown at all. Progress is still saved under lvl1.
        string played = game.Play("click OnSettings; click OnBack", Game.ToLevel1, "click OnPause; click OnResume", Game.Chain1,
            "wait 3; click OnHome", Game.ToLevel(2), "wait 120; show failPanel; click OnHome");
        Assert.Contains("failPanel: active True", played);
        Assert.DoesNotContain("shown", played);
        Assert.Equal(1, PlayerPrefs.GetInt("lvl1"));
    }
}
