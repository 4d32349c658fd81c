/*
 * Drives the menu through typed button commands and checks panels, saved preferences, audio volume
 * and plugin output printed to the captured console. Each test starts from the fresh first launch
 * built by the Play constructor, so nothing carries over between tests, and timed panel switches
 * advance only through wait commands.
 */
using System;
using System.IO;
using UnityEngine;
using Xunit;

public class MenuTests : Play
{
    [Fact]
    public void Job1_FirstLaunchWritesDefaultsOnceAndEachMenuShowAppliesMuteAndCoins()
    {
        // The first launch has written these defaults before any command runs, and volume 1
        // follows from MuteSounds being false.
        Assert.Equal("100000000000000", PlayerPrefs.GetString("BMXRACERLEVELLOCKS"));
        Assert.Equal("false", PlayerPrefs.GetString("MuteSounds"));
        Assert.Equal("false", PlayerPrefs.GetString("freeResumesPurchased"));
        Assert.True(PlayerPrefs.HasKey("BMX_RACERCOINS"));
        Assert.Equal(1, AudioListener.volume);

        // The next menu show reads these changes back: the lock string must stay as written, so
        // defaults are written only once, while the mute flag and coin count are applied again.
        PlayerPrefs.SetString("BMXRACERLEVELLOCKS", "110000000000000");
        PlayerPrefs.SetString("MuteSounds", "true");
        GameManager.SavedCoins = 50;
        Do("Menu OnSettingClick", "Setting OnHomeClick");
        Assert.Equal("[Menu] Menu", Panels());
        Assert.Equal("110000000000000", PlayerPrefs.GetString("BMXRACERLEVELLOCKS"));
        Assert.Equal(0, AudioListener.volume);
        Assert.Equal("50", Text("coinstext"));
    }

    [Fact]
    public void Job2_OnePanelAtATimeAndTheShopReturnsToThePageThatOpenedIt()
    {
        Assert.Equal("[Menu] Menu", Panels());
        // The panel switch is delayed: after 0.4 seconds the menu is still shown, and it changes
        // only once a further 0.1 second has passed.
        Do("Menu OnPlayClick", "wait 0.4");
        Assert.Equal("[Menu] Menu", Panels());
        Do("wait 0.1");
        Assert.Equal("[Menu] LevelSelection", Panels());
        // The shop returns to whichever page opened it, which is level selection here and the menu
        // further below.
        Do("LevelSelection OnCoinsClick");
        Assert.Equal("[Menu] Shop", Panels());
        Do("Shop OnBackClick");
        Assert.Equal("[Menu] LevelSelection", Panels());
        Do("LevelSelection OnBackClick", "Menu OnSettingClick");
        Assert.Equal("[Menu] Setting", Panels());
        Do("Setting OnBackClick", "Menu OnShopClick", "Shop OnBackClick");
        Assert.Equal("[Menu] Menu", Panels());
    }

    [Fact]
    public void Job3_SoundOffAndOnIsSavedAppliedAndShownAgainAfterALoad()
    {
        Do("Menu OnSettingClick");
        Assert.NotNull(Find("OffBtn"));
        Assert.Null(Find("OnBtn"));
        Do("Setting Off_Click", "Setting OnBackClick");
        // Mute is saved as text and applied as volume 0, and the music line is printed as muted
        // once the setting panel is left.
        Assert.Equal(("true", 0f), (PlayerPrefs.GetString("MuteSounds"), AudioListener.volume));
        Assert.EndsWith("Audio: music (muted)" + Environment.NewLine, Output);
        Do("Menu OnSettingClick", "Setting OnHomeClick", "Menu OnSettingClick");
        Assert.NotNull(Find("OnBtn"));
        Assert.Null(Find("OffBtn"));
        Do("Setting On_Click");
        Assert.Equal(("false", 1f), (PlayerPrefs.GetString("MuteSounds"), AudioListener.volume));
        Assert.NotNull(Find("OffBtn"));
        Do("Setting OnBackClick");
        Assert.EndsWith("Audio: music" + Environment.NewLine, Output);
    }

    [Fact]
    public void Job11_PromoCodesGiveCoinsOnceUnlockLevelsOrAreRefused()
    {
        // Each PromoClick consumes one line of this input in order: the first grants coins, the
        // repeat is refused as already used, the third unlocks every level and the last is
        // invalid.
        Console.SetIn(new StringReader("yes\nyes\n Levels\nnope\n"));
        Do("Menu OnSettingClick", "Setting PromoClick", "Setting PromoClick");
        Assert.Equal(1000, GameManager.SavedCoins);
        Assert.Contains("Toast: Promo Code already used..!", Output);
        Do("Setting PromoClick");
        Assert.Equal("111111111111111", PlayerPrefs.GetString("BMXRACERLEVELLOCKS"));
        Do("Setting PromoClick");
        Assert.Contains("Toast: Promo Code Invalid..!", Output);
        Assert.Equal(1000, GameManager.SavedCoins);
    }

    [Fact]
    public void Job12_CompletedLevelReportsAchievementAndScoreShownFromTheMenuAndSignOutSignsInAgain()
    {
        Assert.Contains("Google Play Success=True", Output);
        Ride(2);
        // Finishing level 2 with one coin taken is followed by the achievement at 100% and a
        // leaderboard score of 10.
        Do("Coin1 OnTriggerEnter char_anim", "Finish OnTriggerEnter char_anim", "Complete OnHomeClick");
        Do("Menu Achivementsclick", "Menu LeaderBoardclick");
        Assert.Contains("  YOUR_ACHIEVEMENT_ID_1 100%", Output);
        Assert.Contains("Play Games leaderboard YOUR_LEADERBOARD_ID: 10", Output);
        // Sign-in succeeds at launch, and after sign-out, opening achievements signs in again,
        // which is why both the success line and the achievements line appear twice.
        Do("Menu OnSettingClick", "Setting OnSignoutClick");
        Assert.Contains("Play Games: signed out", Output);
        Do("Setting OnBackClick", "Menu Achivementsclick");
        Assert.Equal(2, Count("Google Play Success=True"));
        Assert.Equal(2, Count("Play Games achievements:"));
    }

    [Fact]
    public void Job13_RateShareMoreGamesAndGiftAreHandedToThePlugin()
    {
        Do("Menu Rateusclick", "Menu openGift", "Menu OnSettingClick", "Setting OnMoregamesbtnClick", "Setting OnSharebtnClick");
        Assert.Contains("Open URL: market://details?id=this.game", Output);
        Assert.Contains("Gift: cross-promotion panel shown", Output);
        Assert.Contains("Open URL: market://search?q=pub:studio", Output);
        Assert.Contains("Share: ", Output);
    }

    [Fact]
    public void Job14_EachPageShowsItsAdUntilNoAdsIsBought()
    {
        Assert.Contains("showRotationAds_Start=menu", Output);
        Do("Menu OnPlayClick", "wait 0.5");
        Assert.Equal(AdsPageType.upgradeOrLevelSelection, GirlGameConfigs.currentPageType);
        Assert.Contains("showRotationAds_Start=upgradeOrLevelSelection", Output);
        // Once the plugin is paid, buying no ads stops further ads: the count stays fixed across
        // page changes, though the page type still switches back to menu.
        GirlGameConfigs.PayForTest(true);
        Do("LevelSelection OnCoinsClick", "Shop OnNoAdsClick");
        int ads = Count("showRotationAds_Start");
        Do("Shop OnBackClick", "LevelSelection OnBackClick");
        Assert.Equal(ads, Count("showRotationAds_Start"));
        Assert.Equal(AdsPageType.menu, GirlGameConfigs.currentPageType);
    }

    [Fact]
    public void Job27_PluginAudioAndPlayGamesObjectsSurviveSceneLoads()
    {
        GameObject[] kept = { Find("GirlGameConfigs"), Find("RPlayer"), Find("GooglePlayManager"), Find("NewUI") };
        UIManager menuUI = UIManager.Instance;
        Ride(2);
        Assert.Equal("[Level 2] ingameUI", Panels());
        // Unity's overloaded bool test is false for the destroyed menu UIManager, while the four
        // kept objects are the very same instances after the load.
        Assert.False(menuUI);
        Assert.Equal(kept, new[] { Find("GirlGameConfigs"), Find("RPlayer"), Find("GooglePlayManager"), Find("NewUI") });
    }
}
