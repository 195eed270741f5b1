/*
 * Builds small menu and HUD scenes from bare GameObjects with the base Make and MakePlayer
 * helpers, attaches the components under test, drives frames with Engine.Step or Engine.Run, and
 * checks active flags, button state, sprites, colors, PlayerPrefs, Analytics events and opened
 * URLs. Level, Pages, LoadingScreen and Warnings assemble fixtures that several tests share, and
 * Swipe feeds a touch gesture through Input.touches. Saved values, the persistent data object and
 * the PING_HOST variable are all set before the first step.
 */
using System;
using System.Threading;
using UnityEngine;
using UnityEngine.Analytics;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using Xunit;

public class ScreenTests : SceneTest
{
    /// <summary>
    /// Builds one level button in the "sea" world, with lock, text and bonus icons as children.
    /// first marks the opening level, which the marketing test expects to be interactable with no
    /// saved progress.
    /// </summary>
    static UnlockLvl Level(int number, bool first = false)
    {
        GameObject button = Make("Level" + number);
        button.AddComponent<Button>();
        UnlockLvl level = button.AddComponent<UnlockLvl>();
        level.lockIcon = Make("Lock", button.transform);
        level.levelText = Make("Text", button.transform);
        level.bonusCompleteIcon = Make("Bonus", button.transform);
        level.levelNumber = number;
        level.worldName = "sea";
        level.firstLvl = first;
        return level;
    }

    [Fact]
    public void SavedBonusLevelsAndPremiumShow()
    {
        Make("PersistentUserData").AddComponent<PersistentDataControl>();
        UnlockBonus bonus = Make("Bonus2").AddComponent<UnlockBonus>();
        bonus.level = 2;
        bonus.bonusAchieved = Make("Achieved");
        bonus.bonusNotAchieved = Make("NotAchieved");
        UnlockLvl third = Level(3);
        UnlockLvl fourth = Level(4);
        Image badge = Make("Badge").AddComponent<Image>();
        switchToPremium premium = badge.gameObject.AddComponent<switchToPremium>();
        premium.premiumImg = new Sprite();
        // Bonus 2 is recorded, the "sea" world is saved at 3 and premium is on, all before the
        // single step that follows.
        BonusScoreController.BonusAchieved(2);
        PlayerPrefs.SetInt("sea", 3);
        PlayerPrefs.SetInt("premium", 1);
        // The asserts expect level 3 open with its text shown and level 4 locked with its lock
        // icon shown. So a saved world value of 3 opens levels up to and including 3.
        Engine.Step();

        Assert.True(bonus.bonusAchieved.activeSelf);
        Assert.False(bonus.bonusNotAchieved.activeSelf);
        Assert.True(third.GetComponent<Button>().interactable);
        Assert.True(third.levelText.activeSelf);
        Assert.False(fourth.GetComponent<Button>().interactable);
        Assert.True(fourth.lockIcon.activeSelf);
        Assert.Same(premium.premiumImg, badge.sprite);
    }

    [Fact]
    public void TheMarketingVersionHidesLevelsAndFriendsAndTheFirstLevelIsOpen()
    {
        // The marketing flag is set on the persistent data at creation, before any step runs.
        Make("PersistentUserData").AddComponent<PersistentDataControl>().marketingVersionON = true;
        GameObject selector = Make("Levels");
        // Eleven pages are made, and the asserts expect page index 2 to stay active while indexes
        // 3 and 10 are hidden.
        for (int i = 0; i < 11; i++) Make("Page" + i, selector.transform);
        selector.AddComponent<MarketingVersionLevelSelector>();
        GameObject friends = Make("Friends");
        friends.AddComponent<MarketingVersionSeaFriends>();
        GameObject friendsButton = Make("FriendsButton");
        friendsButton.AddComponent<MarketingVersionSeaFriendsBtn>();
        UnlockLvl first = Level(1, true);
        Image badge = Make("Badge").AddComponent<Image>();
        badge.gameObject.AddComponent<switchToPremium>().premiumImg = new Sprite();
        Engine.Step();

        Assert.True(selector.transform.GetChild(2).gameObject.activeSelf);
        Assert.False(selector.transform.GetChild(3).gameObject.activeSelf);
        Assert.False(selector.transform.GetChild(10).gameObject.activeSelf);
        Assert.False(friends.activeSelf);
        Assert.False(friendsButton.activeSelf);
        Assert.True(first.GetComponent<Button>().interactable);
        // Even with premiumImg set, the badge gets no sprite in the marketing version.
        Assert.Null(badge.sprite);
    }

    /// <summary>
    /// Began and Ended are each followed by a step, so the swipe component sees them on separate
    /// frames. The 20-unit vertical drift is small against the horizontal move. The touches are
    /// cleared afterwards so later frames see no finger.
    /// </summary>
    static void Swipe(float from, float to)
    {
        Input.touches = new[] { new Touch { position = new Vector2(from, 500), phase = TouchPhase.Began } };
        Engine.Step();
        Input.touches = new[] { new Touch { position = new Vector2(to, 520), phase = TouchPhase.Ended } };
        Engine.Step();
        Input.touches = new Touch[0];
    }

    static GameObject Pages()
    {
        GameObject pages = Make("Levels");
        // Only page 0 starts active. The swipe component needs at least 100 units of horizontal
        // travel.
        for (int i = 0; i < 3; i++) Make("Page" + i, pages.transform).SetActive(i == 0);
        pages.AddComponent<LevelLoader>();
        pages.AddComponent<swipe>().minSwipeDistX = 100;
        return pages;
    }

    [Fact]
    public void SwipingTurnsThePages()
    {
        GameObject pages = Pages();
        // 100 to 400 is 300 units, well over the minimum, and moves from page 0 to page 1. The
        // reverse swipe brings page 0 back.
        Swipe(100, 400);
        Assert.False(pages.transform.GetChild(0).gameObject.activeSelf);
        Assert.True(pages.transform.GetChild(1).gameObject.activeSelf);
        Swipe(400, 100);
        Assert.True(pages.transform.GetChild(0).gameObject.activeSelf);
        Assert.False(pages.transform.GetChild(1).gameObject.activeSelf);
    }

    [Fact]
    public void AShortSwipeOrOnePastTheEndTurnsNothing()
    {
        GameObject pages = Pages();
        // 100 to 150 is only 50 units, under the 100 minimum, so page 0 stays. 400 back to 100
        // from page 0 would go before the first page, and it also leaves page 0 shown.
        Swipe(100, 150);
        Swipe(400, 100);
        Assert.True(pages.transform.GetChild(0).gameObject.activeSelf);
        Assert.False(pages.transform.GetChild(1).gameObject.activeSelf);
    }

    [Fact]
    public void CalibrationTurnsThePhoneStepByStepThenOffersTheRetry()
    {
        Make("Phone").AddComponent<PhoneCalibrationController>();
        GameObject steps = Make("Steps");
        for (int i = 1; i <= 3; i++) Make("Step" + i, steps.transform);
        steps.AddComponent<stepCounter>();
        GameObject screen = Make("CalibrationScreen");
        Make("Title", screen.transform);
        GameObject retry = Make("Retry", screen.transform);
        retry.SetActive(false);
        screen.AddComponent<calibrationScreen>();
        Make("Lanverex").AddComponent<initLanverex>();

        // The Run calls add up: after 1 s only Step1 is on, after 3 s Step2 is on, and after 5.5 s
        // Step3 is on with Step1 off and no retry yet. At 15.5 s the Retry child shows.
        Engine.Run(1);
        Assert.True(steps.transform.GetChild(0).gameObject.activeSelf);
        Assert.False(steps.transform.GetChild(1).gameObject.activeSelf);
        Engine.Run(2);
        Assert.True(steps.transform.GetChild(1).gameObject.activeSelf);
        Engine.Run(2.5f);
        Assert.True(steps.transform.GetChild(2).gameObject.activeSelf);
        Assert.False(steps.transform.GetChild(0).gameObject.activeSelf);
        Assert.False(retry.activeSelf);
        Engine.Run(10);
        Assert.True(retry.activeSelf);
    }

    /// <summary>
    /// The selection starts hidden, and the loading object carries both the slider and the manager
    /// that swaps the two.
    /// </summary>
    static (GameObject selection, Slider slider) LoadingScreen()
    {
        GameObject selection = Make("Selection");
        selection.SetActive(false);
        GameObject loading = Make("Loading");
        Slider slider = loading.AddComponent<Slider>();
        GameLoadingScreenManager manager = loading.AddComponent<GameLoadingScreenManager>();
        manager.selectionContainer = selection;
        manager.loadingSlider = slider;
        return (selection, slider);
    }

    [Fact]
    public void TheLoadingScreenShowsOnceAndTheDataOutlivesTheScene()
    {
        PersistentDataControl data = Make("PersistentUserData").AddComponent<PersistentDataControl>();
        var (selection, slider) = LoadingScreen();
        // At 3 s the slider is past 0.4 while the selection is still hidden. By 7.1 s the
        // selection shows and the loading object is off.
        Engine.Run(3);
        Assert.True(slider.value > 0.4f);
        Assert.False(selection.activeSelf);
        Engine.Run(4.1f);
        Assert.True(selection.activeSelf);
        Assert.False(slider.gameObject.activeSelf);

        // After the Menu reload a second PersistentDataControl is added. One step later the first
        // still exists, the copy is destroyed, and the static persistentData still points at the
        // first. The new loading screen is skipped straight to the selection.
        SceneManager.LoadScene("Menu");
        GameObject copy = Make("PersistentUserData");
        copy.AddComponent<PersistentDataControl>();
        (selection, slider) = LoadingScreen();
        Engine.Step();
        Assert.True(data);
        Assert.False(copy);
        Assert.Same(data, PersistentDataControl.persistentData);
        Assert.True(selection.activeSelf);
        Assert.False(slider.gameObject.activeSelf);

        // The player is stepped once in place and then moved to x 12. Pausing records a
        // SessionPauseDistance event whose distanceTravelled is 12.
        GameObject player = MakePlayer();
        Engine.Step();
        player.transform.position = new Vector3(12, 0, 0);
        Engine.Step();
        Engine.Pause(true);
        Assert.Equal("SessionPauseDistance", Analytics.events[0].name);
        Assert.Equal(12f, Analytics.events[0].data["distanceTravelled"]);
    }

    static SettingsWarningManager Warnings(string pingHost)
    {
        // PING_HOST is set before the manager is added. The tests pass a loopback address for
        // answered pings and an .invalid host for pings that go unanswered.
        Environment.SetEnvironmentVariable("PING_HOST", pingHost);
        SettingsWarningManager manager = Make("Settings").AddComponent<SettingsWarningManager>();
        manager.gpsWarning = Make("GpsWarning");
        manager.internetWarning = Make("InternetWarning");
        return manager;
    }

    [Fact]
    public void WarningsFollowTheGpsAndTheAnsweredPings()
    {
        SettingsWarningManager manager = Warnings("127.0.0.1");
        // The scene's warning hides itself and the manager shows it again.
        GameObject gps = manager.gpsWarning;
        gps.AddComponent<gpsWarning>();
        // The echo comes back in real time, so the frames leave it time to.
        for (int i = 0; i < 160; i++)
        {
            Engine.Step();
            Thread.Sleep(2);
        }
        Assert.False(manager.internetWarning.activeSelf);
        Assert.False(manager.gpsWarning.activeSelf);
        Assert.False(gps.activeSelf);
        // With location turned off by the user, the GPS warning shows again within 1.1 s.
        Input.location.isEnabledByUser = false;
        Engine.Run(1.1f);
        Assert.True(manager.gpsWarning.activeSelf);
    }

    [Fact]
    public void UnansweredPingsForThreeRoundsShowTheInternetWarning()
    {
        SettingsWarningManager manager = Warnings("no-such-host.invalid");
        manager.internetWarning.SetActive(false);
        // The internet warning must stay hidden through 8.9 s and show by 9.1 s.
        Engine.Run(8.9f);
        Assert.False(manager.internetWarning.activeSelf);
        Engine.Run(0.2f);
        Assert.True(manager.internetWarning.activeSelf);
        // The variable is cleared so that later tests do not inherit the unreachable host.
        Environment.SetEnvironmentVariable("PING_HOST", null);
    }

    [Fact]
    public void HudEffectsAndButtons()
    {
        Image flash = Make("Flash").AddComponent<Image>();
        flashEffect effect = flash.gameObject.AddComponent<flashEffect>();
        GameObject pulse = new GameObject("Pulse", typeof(RectTransform));
        pulse.AddComponent<pulseAnimation>();
        GameObject goOn = Make("Continue");
        ContinueToPlay continueToPlay = goOn.AddComponent<ContinueToPlay>();
        GameObject hidden = Make("Hint");
        hidden.AddComponent<hideOnStart>();
        GameObject win = Make("WinScreen");
        win.AddComponent<winScreen>();
        // Adding winScreen hides its object at once and makes it the object that
        // UImanager.getWinScreen returns.
        Assert.False(win.activeSelf);
        Assert.Same(win, UImanager.getWinScreen());
        Engine.Step();

        effect.runEffect();
        // 0.04 s into the effect, alpha reads 0.5 to three places. A further 0.3 s brings it back
        // to zero, and by then the pulse has grown past 1.05 and the hint is hidden.
        Engine.Run(0.04f);
        Assert.Equal(0.5f, flash.color.a, 3);
        Engine.Run(0.3f);
        Assert.Equal(0, flash.color.a);
        Assert.True(pulse.GetComponent<RectTransform>().localScale.x > 1.05f);
        Assert.False(hidden.activeSelf);
        continueToPlay.continuePlaying();
        Engine.Step();
        Assert.False(goOn.activeSelf);

        // While paused, a full second leaves the flash at zero and Time.deltaTime at 0. unPause
        // sets timeScale back to 1.
        pauseGame pause = Make("Pause").AddComponent<pauseGame>();
        pause.pause();
        Engine.Run(1);
        Assert.Equal(0, flash.color.a);
        Assert.Equal(0, Time.deltaTime);
        pause.unPause();
        Assert.Equal(1, Time.timeScale);

        Make("Help").AddComponent<openHelp>().OpenHelp();
        Assert.Equal("http://www.game-studio.example/#!how-to-play/py37i", Application.openedURLs[0]);

        // The flash is turned off and on 0.04 s into a second effect. After 0.3 s alpha still
        // reads 0.5 rather than fading to zero as it did in the first run.
        effect.runEffect();
        Engine.Run(0.04f);
        flash.gameObject.SetActive(false);
        flash.gameObject.SetActive(true);
        Engine.Run(0.3f);
        Assert.Equal(0.5f, flash.color.a, 3);
    }

    [Fact]
    public void TheNewFriendSpinsForFourSeconds()
    {
        GameObject tools = Make("NewFriendTools");
        tools.SetActive(false);
        GameObject model = Make("PufferfishFriend");
        NewFriendAnimation spin = model.AddComponent<NewFriendAnimation>();
        GameObject shower = Make("NewFriend");
        shower.SetActive(false);
        activateFriendAnimation show = shower.AddComponent<activateFriendAnimation>();
        show.newFriendAnimationTools = tools;
        show.newFriendModel = model;
        // With PufferfishFriend saved as 1, the friends screen shows the model after one step.
        PlayerPrefs.SetInt("PufferfishFriend", 1);
        Make("FriendsScreen").AddComponent<UnlockSeaFriends>().seaFriend = model;
        Engine.Step();
        Assert.True(model.activeSelf);

        // Turning the shower on shows the tools at once. After 2.1 s the model has turned at least
        // 360 degrees with the tools still shown, and after 4.1 s both tools and shower are off.
        shower.SetActive(true);
        Assert.True(tools.activeSelf);
        Engine.Run(2.1f);
        Assert.True(spin.currentRotationDegs >= 360);
        Assert.True(tools.activeSelf);
        Engine.Run(2);
        Assert.False(tools.activeSelf);
        Assert.False(shower.activeSelf);
    }
}
