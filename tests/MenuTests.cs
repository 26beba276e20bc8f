/*
 * Each test drives one menu or shell script through the Kit helpers and the Host frame loop, then
 * checks what shows: active flags, sprites, coins, printed links and analytics lines. Almost every
 * test first calls Host.Clear or Kit.Level, because the engine state is static and would otherwise
 * carry over from the test before. The platform test sets the platform back at its end for the
 * same reason.
 */
using UnityEngine;
using UnityEngine.UI;
using Xunit;
using static Kit;

// Jobs 1-10: the menu and the shell around the levels.
public class MenuTests
{
    [Fact]
    public void MainMenuLoadsTheLevelsAndTogglesTheSelectionPanel()
    {
        Startup menu = null;
        // Each level is registered as a builder, and nothing runs until a level is loaded. The
        // menu variable is filled only when LoadLevel(0) runs the first builder.
        Host.Level(0, () => { menu = New<Startup>(); menu.levelSelection = Go(); });
        Host.Level(1, () => Go("Survival"));
        Host.Level(2, () => Go("Story"));
        Host.Clear();
        // After the first frame the selection panel is already hidden, so Startup hides it when it
        // starts.
        Application.LoadLevel(0);
        Host.Frame();
        Assert.False(menu.levelSelection.activeSelf);
        menu.ShowLevelSelectionPanel();
        Assert.True(menu.levelSelection.activeSelf);
        menu.HideLevelSelectionPanel();
        Assert.False(menu.levelSelection.activeSelf);
        // LaunchGame loads the survival level, which replaces the menu scene. The old Startup then
        // compares equal to null, as a destroyed engine object does.
        menu.LaunchGame();
        Assert.NotNull(GameObject.FindGameObjectWithTag("Survival"));
        Assert.True(menu == null);
        New<Startup>().LaunchLevel2();
        Assert.NotNull(GameObject.FindGameObjectWithTag("Story"));
        // MainMenu loads level 0 again, and its builder makes a new Startup with its panel set.
        New<Startup>().MainMenu();
        Assert.NotNull(UnityEngine.Object.FindObjectOfType<Startup>().levelSelection);
    }

    [Fact]
    public void CreditsToggle()
    {
        Host.Clear();
        var credits = New<Credits>();
        credits.creditsWindow = Go();
        // Both asserts together show that Toggle flips the window's active state each call,
        // starting from active.
        credits.Toggle();
        Assert.False(credits.creditsWindow.activeSelf);
        credits.Toggle();
        Assert.True(credits.creditsWindow.activeSelf);
    }

    [Fact]
    public void PauseStopsAndResumesTheGame()
    {
        var settings = Level();
        // Pause sits on an Image so it can swap that button's sprite between the pause and play
        // icons.
        var pause = New<Image>().gameObject.Add<Pause>();
        pause.imageForPause = new Sprite();
        pause.imageForPlay = new Sprite();
        pause.pauseMenu = Go();
        pause.iconsToDisableWhenPaused = new[] { settings.perkIcon };
        pause.textToDisableWhenPaused = new[] { settings.message };
        var zombie = Zombie(10);
        // The zombie chases the hero at the origin. While paused it must not move in a second of
        // frames, so z stays at 10. After resuming it moves below 10.
        zombie.gameObject.Add<FindPlayer>().target = Hero.transform;
        pause.TogglePause();
        Host.Run(1);
        Assert.Equal(10, zombie.transform.position.z);
        // Pausing sets the flag, pauses the audio listener and shows the menu, and resuming undoes
        // all three.
        Assert.True(settings.isGamePaused && AudioListener.pause && pause.pauseMenu.activeSelf);
        Assert.Same(pause.imageForPlay, pause.GetComponent<Image>().sprite);
        Assert.False(settings.perkIcon.enabled || settings.message.enabled);
        pause.TogglePause();
        Host.Run(1);
        Assert.True(zombie.transform.position.z < 10);
        Assert.False(settings.isGamePaused || AudioListener.pause || pause.pauseMenu.activeSelf);
        Assert.Same(pause.imageForPause, pause.GetComponent<Image>().sprite);
        Assert.True(settings.perkIcon.enabled && settings.message.enabled);
    }

    [Fact]
    public void ShareOpensTheSharePages()
    {
        Host.Clear();
        var share = New<Share>();
        // OpenURL only prints the address here, so Printed captures the share link.
        Assert.Contains("open https://www.facebook.com/dialog/feed?app_id=", Printed(share.OnFacebook));
        Assert.Contains("open http://twitter.com/share?text=", Printed(share.OnTwitter));
    }

    [Fact]
    public void RatePromptFollowsThePlaysAndTheChoice()
    {
        Host.Clear();
        // Each call is one play: a fresh RateApp, the play count raised, then a frame in which the
        // prompt may show. The count carries over between calls.
        RateApp Play()
        {
            var rate = New<RateApp>();
            rate.uiCanvas = Go();
            rate.IncreaseTimesPlayed();
            Host.Frame();
            return rate;
        }
        // The trace: no prompt on plays one and two, a prompt on three. RemindMeLater hides it and
        // the prompt returns on play six. NoThanks stops it on the plays after that.
        Assert.False(Play().uiCanvas.activeSelf);
        Assert.False(Play().uiCanvas.activeSelf);
        var third = Play();
        Assert.True(third.uiCanvas.activeSelf);
        third.RemindMeLater();
        Assert.False(third.uiCanvas.activeSelf);
        Assert.False(Play().uiCanvas.activeSelf);
        Assert.False(Play().uiCanvas.activeSelf);
        var sixth = Play();
        Assert.True(sixth.uiCanvas.activeSelf);
        sixth.NoThanks();
        Assert.False(Play().uiCanvas.activeSelf);
        // Resetting RatingStatus to 0 undoes the NoThanks choice, so Sure can still be tried. Sure
        // prints an address, and after it no prompt shows.
        PlayerPrefs.SetInt("RatingStatus", 0);
        var rated = Play();
        Assert.Contains("open ", Printed(rated.Sure));
        Assert.False(Play().uiCanvas.activeSelf);
    }

    [Fact]
    public void LeaderboardSignsInAndGetsTheScoreOnceAtGameOver()
    {
        var settings = Level();
        var zombie = Zombie(5);
        Host.Frame();
        // The zombie's death gives the score of one. Zero health on the hero then ends the game
        // during the next second of frames.
        zombie.healthPoints = 0;
        Host.Frame();
        Hero.currentHealth = 0;
        var printed = Printed(() => Host.Run(1));
        Assert.True(Social.localUser.authenticated);
        // Splitting on the board's line leaves one piece per report after the first. Single
        // therefore proves the score went in once over all those frames, not once per frame.
        Assert.Single(printed.Split("leaderboard topPwners: ")[1..]);
        Assert.Contains("leaderboard topPwners: 1", printed);
        Assert.Contains("analytics scoreAtDeath: score=1", printed);
        Assert.True(settings.gameOverScreen.activeSelf);
    }

    [Fact]
    public void AnalyticsGetTheGameEvents()
    {
        var settings = Level();
        settings.coins = 100;
        Arms(Gun("pistol"), Gun("m16"));
        New<UnityAnalyticsIntegration>();
        var shop = New<GunShopController>();
        shop.purchaseButton = Button();
        var slots = New<RewardShopController>();
        slots.purchaseButton = Button();
        New<PerkController>().perks = new() { New<Perk>() };
        var paint = New<PainballMode>();
        paint.purchaseButton = Button();
        var printed = Printed(() =>
        {
            // The first frame starts the scripts, so the started event is printed before the
            // purchase, wave and paint events.
            Host.Frame();
            shop.BuyGun("m16");
            settings.InitializeNextWave();
            slots.BuyRandomPerk();
            paint.TurnOnThePaint();
        });
        Assert.Contains("analytics started: ", printed);
        Assert.Contains("analytics purchasedGun: name=m16", printed);
        Assert.Contains("analytics currentWave: wave=1", printed);
        Assert.Contains("analytics playedSlotMachine: item=", printed);
        Assert.Contains("analytics enabledPaintballMode: paintballs=on", printed);
    }

    [Fact]
    public void RewardedAdPaysAndWaitsOutItsCooldown()
    {
        var settings = Level();
        var ad = New<Advertise>();
        ad.buttonCanvas = New<Canvas>();
        // A finished ad pays 50 coins and hides its button.
        ad.Show();
        Assert.Equal(50, settings.coins);
        Assert.False(ad.buttonCanvas.gameObject.activeSelf);
        // After 170 seconds the ad is still cooling down and a second Show pays nothing. Ten more
        // seconds, 180 in all, bring the button back, and the next Show pays again.
        Host.Run(170, 1);
        ad.Show();
        Assert.Equal(50, settings.coins);
        Host.Run(10, 1);
        Assert.True(ad.buttonCanvas.gameObject.activeSelf);
        ad.Show();
        Assert.Equal(100, settings.coins);
        Host.Run(180, 1);
        // A skipped ad pays nothing. The result is set back to Finished so that later ads finish.
        Host.AdResult = UnityEngine.Advertisements.ShowResult.Skipped;
        ad.Show();
        Host.AdResult = UnityEngine.Advertisements.ShowResult.Finished;
        Assert.Equal(100, settings.coins);
    }

    [Fact]
    public void FpsCounterShowsTheFrameRate()
    {
        Host.Clear();
        // The counter writes its reading, with two decimals, into the Text on its own object.
        var label = New<Text>();
        label.gameObject.Add<FPS>();
        Host.Run(0.6f);
        Assert.Equal("50.00 FPS", label.text);
    }

    [Fact]
    public void DesktopHidesWhatIsMarkedForItAndTheVirtualControls()
    {
        HideForPlatform desktop = null, mobile = null, onAndroid = null;
        CanvasGroup stick = null;
        Host.Level(3, () =>
        {
            desktop = New<HideForPlatform>();
            desktop.HideForDesktop = true;
            mobile = New<HideForPlatform>();
            mobile.HideForMobile = true;
            onAndroid = New<HideForPlatform>();
            onAndroid.HideForAndroid = true;
            stick = New<CanvasGroup>();
            New<HideVirtualControllers>().itemsToFade = new[] { stick };
        });
        // The same level is loaded once per platform. On desktop the desktop-marked object is
        // hidden, the other two stay, and the stick is faded to alpha 0 and moved to x = -1000. On
        // Android each of these is the other way round.
        foreach (bool android in new[] { false, true })
        {
            Host.Platform = android ? RuntimePlatform.Android : RuntimePlatform.LinuxPlayer;
            Application.LoadLevel(3);
            Host.Frame();
            Assert.Equal(android, desktop.gameObject.activeSelf);
            Assert.Equal(!android, mobile.gameObject.activeSelf);
            Assert.Equal(!android, onAndroid.gameObject.activeSelf);
            Assert.Equal(android ? 1 : 0, stick.alpha);
            Assert.Equal(android ? 0 : -1000, stick.transform.position.x);
        }
        // The platform is static engine state, so it is set back to desktop for the tests that
        // follow.
        Host.Platform = RuntimePlatform.LinuxPlayer;
    }
}
