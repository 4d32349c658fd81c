/*
 * Checks a level while it is being ridden: the HUD's speed and distance, coin pickup, checkpoints
 * and where a reload starts, the Complete page's stars, coins and unlocks, the Fail page's resume
 * countdown and paid resume, health, pause, moving obstacles, the hint image, effects that clean
 * up after themselves, music, and the inspector helper. Each test starts a level with Ride, drives
 * it with Do steps and timed waits, then checks the panels, named objects, HUD text, PlayerPrefs,
 * statics such as Speedfind.kkdist and Coincollect.coinscollected, and the logged Output.
 */
using System;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class LevelTests : Play
{
    /// <summary>The number in the HUD's "Distance :N km".</summary>
    static double HudDistance()
    {
        // Takes the part after ':' and cuts it at the first space, so "Distance :2.5 km" gives
        // 2.5.
        return double.Parse(Text("DistanceDisp").Split(':')[1].Split(' ')[0]);
    }

    [Fact]
    public void Job15_HudShowsSpeedAndGrowingDistanceWhileTheBikeMoves()
    {
        Ride(2);
        Do("wait 1");
        Assert.Equal("Speed  :  36  km/h", Text("DispSpeed"));
        double first = HudDistance();
        Do("wait 1");
        // Each further second at this speed adds close to 2.5 to the shown distance.
        Assert.InRange(HudDistance() - first, 2.4, 2.6);
        Do("UIManager ShowFailmanager", "Fail OnReplayClick", "LevelSelection OnIconClick 2", "Upgrade UsingBike 1", "wait 0.1");
        // Going back through Fail, the level icon and the bike picker restarts the distance near
        // 0.
        Assert.InRange(HudDistance(), 0, 0.5);
    }

    [Fact]
    public void Job16_TheRiderCollectsEachCoinOnceWithItsSoundAndALoadStartsFromZero()
    {
        Ride(2);
        // Only char_anim collects a coin, not collider_03. The second char_anim trigger does not
        // count again, so the total stays 1, the coin is gone and its sound has played once.
        Do("Coin1 OnTriggerEnter collider_03", "Coin1 OnTriggerEnter char_anim", "Coin1 OnTriggerEnter char_anim");
        Assert.Equal(1, Coincollect.coinscollected);
        Assert.Null(Find("Coin1"));
        Assert.Equal(1, Count("Audio: ParallelClip5"));
        Do("PauseButton OnMouseDown", "Pause OnReplayClick");
        // Replaying from Pause sets the static coin count back to 0.
        Assert.Equal(0, Coincollect.coinscollected);
    }

    static float BikeX()
    {
        return Find("rigid_bike").transform.position.x;
    }

    [Fact]
    public void Job17_APassedCheckpointIsWhereTheLevelReloadsAndReplayStartsFromTheSpawn()
    {
        Ride(2);
        Do("CheckPoint1 OnTriggerEnter char_anim");
        // Passing the checkpoint moves its child 0,1 to y = 5. Child 0 stays active for 3 s and is
        // hidden at 3.0 s, not at 2.9 s.
        Assert.Equal(5, Child("CheckPoint1", 0, 1).transform.position.y);
        Do("wait 2.9");
        Assert.True(Child("CheckPoint1", 0).activeSelf);
        Do("wait 0.1");
        Assert.False(Child("CheckPoint1", 0).activeSelf);
        Do("UIManager ShowFailmanager", "Fail resumeGameDone");
        // Resuming from Fail puts the bike back at the passed checkpoint, near x = 100. Replay
        // instead starts from the spawn, near x = 0.
        Assert.InRange(BikeX(), 100, 101);
        Do("PauseButton OnMouseDown", "Pause OnReplayClick");
        Assert.InRange(BikeX(), 0, 1);
    }

    [Fact]
    public void HomeAndALevelPickDropTheSavedCheckpoint()
    {
        Ride(2);
        // Going Home drops the saved checkpoint, so the next ride starts at the spawn. The same is
        // true of Fail, Replay and a new level pick.
        Do("CheckPoint2 OnTriggerEnter char_anim", "PauseButton OnMouseDown", "Pause OnHomeClick");
        Ride(2);
        Assert.InRange(BikeX(), 0, 1);
        Do("CheckPoint2 OnTriggerEnter char_anim", "UIManager ShowFailmanager", "Fail OnReplayClick", "LevelSelection OnIconClick 2", "Upgrade UsingBike 1");
        Assert.InRange(BikeX(), 0, 1);
    }

    [Fact]
    public void Job18_CompleteAwardsStarsAndCoinsUnlocksTheNextLevelAndDoublesOnce()
    {
        Ride(2);
        for (int i = 1; i <= 7; i++)
            Do("Coin" + i + " OnTriggerEnter char_anim");
        // The second Finish trigger must not pay out twice: seven coins at 10 each still show 70.
        Do("wait 1", "Finish OnTriggerEnter char_anim", "Finish OnTriggerEnter char_anim");
        Assert.Equal("[Level 2] Complete", Panels());
        Assert.Equal((true, false), (Find("star2") != null, Find("star3") != null));
        Assert.Equal(("70", "70"), (Text("DispLevelCoins"), Text("_displaycoins")));
        Assert.InRange(double.Parse(Text("DispDistance")), 2.5, 3);
        // Finishing level 2 sets the third character, for level 3, and leaves the second as it
        // was.
        Assert.Equal("101000000000000", PlayerPrefs.GetString("BMXRACERLEVELLOCKS"));
        Do("Complete DoubleMyCoinsForThisLevel");
        // Doubling lifts the saved 70 to 140. The later shop round trips neither double again nor
        // leave the Complete page.
        Assert.Equal((140, "140"), (GameManager.SavedCoins, Text("_displaycoins")));
        Do("Complete OnCoinsClick", "Shop OnBackClick", "Complete OnCoinsClick", "Shop OnBackClick");
        Assert.Equal(("[Level 2] Complete", 140), (Panels(), GameManager.SavedCoins));
        Assert.Equal("101000000000000", PlayerPrefs.GetString("BMXRACERLEVELLOCKS"));
        Do("Complete OnNextClick");
        Assert.Equal("[Menu] LevelSelection", Panels());
    }

    [Theory]
    [InlineData(6, 1)]
    [InlineData(7, 2)]
    [InlineData(10, 3)]
    public void StarsFollowTheLevelsCoinTotal(int coins, int stars)
    {
        Ride(2);
        for (int i = 1; i <= coins; i++)
            Do("Coin" + i + " OnTriggerEnter char_anim");
        Do("Finish OnTriggerEnter char_anim");
        Assert.Equal(stars, Array.FindAll(new[] { "star1", "star2", "star3" }, star => Find(star) != null).Length);
    }

    [Theory]
    [InlineData(14, true)]
    [InlineData(15, false)]
    public void ReplayReloadsTheLevelJustPlayedAndLevel15HasNoNext(int level, bool next)
    {
        Ride(level);
        Do("Finish OnTriggerEnter char_anim");
        // Level 15 is the last one, so its Complete page has no next button; level 14 has one.
        Assert.Equal(next, Find("nxt") != null);
        Do("Complete OnCoinsClick", "Shop OnBackClick", "Complete OnReplayClick");
        Assert.Equal("[Level " + level + "] ingameUI", Panels());
    }

    [Fact]
    public void Job19_AfterACheckpointTheResumePageCountsDown20SecondsThenTheFailPageShowsTheRun()
    {
        Ride(2);
        Do("Coin1 OnTriggerEnter char_anim", "CheckPoint1 OnTriggerEnter char_anim");
        Find("rigid_bike").GetComponent<Rigidbody>().velocity = new Vector3();
        Do("UIManager ShowFailmanager");
        // With a checkpoint passed, Fail opens on the resume page with its free-resume button
        // rather than the fail page.
        Assert.Equal((true, false), (Find("instantpage") != null, Find("failpage") != null));
        Assert.NotNull(Find("FreeResumesBtn"));
        Do("wait 1");
        // The countdown starts at 20 and shows 19 after 1 s.
        Assert.Equal("19", Text("_closetimer"));
        GameObject panel = Find("Fail");
        // Hiding and showing the panel must not restart the countdown: 2 more seconds read 17.
        panel.SetActive(false);
        panel.SetActive(true);
        Do("wait 2");
        Assert.Equal("17", Text("_closetimer"));
        // After 17 more seconds the countdown has run out and the fail page shows, with the
        // falldown reason. The single coin is worth 10.
        Do("wait 17");
        Assert.Equal((false, true, true), (Find("instantpage") != null, Find("failpage") != null, Find("falldown") != null));
        Assert.Equal(("10", "10"), (Text("DispLevelCoins"), Text("_displaycoins")));
        // The distance shown is kkdist / 4, rounded to two places; for example, a kkdist of 10
        // shows "2.5".
        Assert.Equal(Math.Round(Speedfind.kkdist / 4f, 2).ToString(), Text("DispDistance"));
        Do("Fail OnReplayClick");
        Assert.Equal("[Menu] LevelSelection", Panels());
    }

    [Fact]
    public void ResumeByVideoOrByBoughtResumesReloadsAtTheCheckpoint()
    {
        Ride(2);
        Do("CheckPoint1 OnTriggerEnter char_anim", "UIManager ShowFailmanager", "Fail FreeResumes");
        // With no bought resumes, FreeResumes offers no ResumeNow. Once paid it does, and the
        // watch-video button is hidden.
        Assert.Null(Find("ResumeNow"));
        GirlGameConfigs.PayForTest(true);
        Do("Fail FreeResumes");
        Assert.Equal((true, false), (Find("ResumeNow") != null, Find("watchVideoBtn") != null));
        double ridden = Speedfind.kkdist;
        Do("Fail ResumeOnVideoInsClick", "wait 0.1");
        Assert.Equal("[Level 2] ingameUI", Panels());
        Assert.InRange(BikeX(), 100, 103);
        // Resuming keeps counting distance from the earlier run instead of resetting it.
        Assert.True(ridden > 0 && Speedfind.kkdist > ridden);
    }

    [Fact]
    public void Job20_HealthFillsTheBarOutOf200AndAtZeroTheNoEnergyFailShowsOnce()
    {
        Ride(2);
        Do("UIManager HealthShow 50", "UIManager Healtheffect");
        // Health is out of 200, so 50 fills a quarter of the bar.
        Assert.Equal(0.25f, Find("healthbar").GetComponent<Image>().fillAmount);
        Assert.Equal("[Level 2] ingameUI", Panels());
        // A second zero must not open Fail again: the "fail in looooop" log appears only once, and
        // the no-energy reason shows instead of falldown.
        Do("UIManager HealthShow 0", "UIManager HealthShow 0");
        Assert.Equal("[Level 2] Fail", Panels());
        Assert.Equal((true, false, true), (Find("noenergy") != null, Find("falldown") != null, Find("failpage") != null));
        Assert.Equal(1, Count("fail in looooop"));
    }

    [Fact]
    public void Job21_PauseStopsTimeAndOffersShopContinueAndHome()
    {
        Ride(2);
        Do("PauseButton OnMouseDown");
        // Pausing sets timeScale to 0, so a 1 s wait and the shop and settings round trips add no
        // distance.
        Assert.Equal(("[Level 2] Pause", 0f), (Panels(), Time.timeScale));
        double distance = Speedfind.kkdist;
        Do("wait 1", "Pause OnearnbtnClick", "Shop OnBackClick", "Pause OnnoadsClick", "Pause OnsettingsbtnClick", "Setting OnBackClick");
        Assert.Equal(("[Level 2] Pause", distance), (Panels(), Speedfind.kkdist));
        Assert.Contains("Billing: noads not bought (unpaid)", Output);
        Do("Pause OnContinueClick", "wait 1");
        Assert.Equal(("[Level 2] ingameUI", 1f), (Panels(), Time.timeScale));
        Assert.True(Speedfind.kkdist > distance);
        Do("PauseButton OnMouseDown", "Pause OnHomeClick");
        // Going Home from Pause sets timeScale back to 1 on the main menu.
        Assert.Equal(("[Menu] Menu", 1f), (Panels(), Time.timeScale));
    }

    [Fact]
    public void NoPauseWhileTheFailPanelShows()
    {
        Ride(2);
        Do("UIManager ShowFailmanager", "UIManager OnPauseBtnClick");
        // Pause is ignored while Fail shows, and time keeps running.
        Assert.Equal(("[Level 2] Fail", 1f), (Panels(), Time.timeScale));
    }

    [Fact]
    public void Job22_ObstaclesBreakSwingAndFly()
    {
        Ride(2);
        // The crane's child starts tilted to -5 degrees around z.
        Assert.Equal(-5, Child("Crane", 0).transform.localEulerAngles.z);
        Do("BreakTrigger OnTriggerEnter char_anim");
        // Breaking gives the pieces a mass of 2 and removes the rope. A piece is below y = -100 at
        // 6.9 s and destroyed by 7.0 s.
        Assert.Equal(2, Find("Piece1").GetComponent<Rigidbody>().mass);
        Assert.Null(Find("Rope"));
        Do("wait 6.9");
        Assert.True(Find("Piece3").transform.position.y < -100);
        Do("wait 0.1");
        Assert.Null(Find("Piece3"));
        // The plane is near y = 20 after 2.48 s and has reached x = 100 three seconds later.
        Do("PlaneController OnTriggerEnter collider_03", "wait 2.48");
        Assert.InRange(Find("Plane").transform.position.y, 19.9f, 20.1f);
        Do("wait 3");
        Assert.Equal(100, Find("Plane").transform.position.x);
    }

    [Fact]
    public void Job23_TheHintShowsOncePerInstallFromTwoToSixSeconds()
    {
        Ride(2);
        Do("wait 1.9");
        // The hint appears at 2 s with alpha 1, has faded to 0 by 5 s and is removed by 6 s.
        Assert.Null(Find("Imagee"));
        Do("wait 0.1");
        Assert.Equal(1f, Find("Imagee").GetComponent<Image>().color.a);
        Do("wait 3");
        Assert.Equal(0f, Find("Imagee").GetComponent<Image>().color.a);
        Do("wait 1");
        Assert.Null(Find("Imagee"));
        // The hint shows once per install, so a replay does not bring it back.
        Do("PauseButton OnMouseDown", "Pause OnReplayClick", "wait 3");
        Assert.Null(Find("Imagee"));
    }

    [Theory]
    [InlineData(false)]
    [InlineData(true)]
    public void Job25_EffectsGoOnceTheirParticlesAreDone(bool onlyDeactivate)
    {
        Ride(2);
        GameObject effect = Find("Particles");
        effect.GetComponent<CFX_AutoDestructShuriken>().OnlyDeactivate = onlyDeactivate;
        Do("wait 1.5");
        // The effect's particles finish between 1.5 s and 2 s. After that, Find no longer returns
        // it either way.
        Assert.NotNull(Find("Particles"));
        Do("wait 0.5");
        Assert.Null(Find("Particles"));
        // With OnlyDeactivate the object is only switched off, so it still tests true. Otherwise
        // it is destroyed and tests false.
        Assert.Equal(onlyDeactivate, (bool)effect);
    }

    [Fact]
    public void Job26_EachScreenPlaysItsMusicAndRaceMusicLoopsByItsOwnFlag()
    {
        // First launch: Menu.OnEnable mutes before Menu.Start writes "sound on".
        Assert.Contains("Audio: music (muted)\n", Output);
        Ride(2);
        Assert.Contains("Audio: levelselectionmusic\n", Output);
        // The race tune starts only after a second in the level, and loops by its own flag.
        Assert.Contains("Audio: ParallelClip1", Output);
        Do("wait 1");
        Assert.Contains("Audio: playbg2music (loop)", Output);
        Do("UIManager ShowFailmanager");
        Assert.Contains("Audio: ParallelClip2", Output);
    }

    [Fact]
    public void Job28_InspectorHelpUnlocksEditing()
    {
        Ride(2);
        Do("Particles Unlock");
        // Unlock clears the helper's Locked flag, which opens its settings to editing.
        Assert.False(Find("Particles").GetComponent<CFX_InspectorHelp>().Locked);
    }
}
