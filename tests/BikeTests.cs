/*
 * Checks the bike screen reached from a level icon: moving through five bikes, buying them with
 * saved coins, unlocking them by video or by share, and riding the chosen one, plus the help page
 * on a first level-one ride and the bike's tint. Each test hands Do a list of object-and-method
 * steps and waits, then checks the shown panels, PlayerPrefs keys and object states. Locker folds
 * a bike's two overlay children into one word, so a bad overlay state shows up in the failure
 * message.
 */
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class BikeTests : Play
{
    /// <summary>"locked" or "unlocked" where exactly one of the locker's overlays shows.</summary>
    static string Locker(int bike)
    {
        // Child 0 of a locker is read as the locked overlay and child 1 as the unlocked one; when
        // both show or neither does, the result is "both or neither", so the assertion fails with
        // that text.
        bool locked = Child("locker" + bike, 0).activeSelf, unlocked = Child("locker" + bike, 1).activeSelf;
        return locked == unlocked ? "both or neither" : locked ? "locked" : "unlocked";
    }

    [Fact]
    public void Job6_BrowseBuyShareAndVideoUnlockBikesThenRideTheChosenOne()
    {
        // Bike 2 costs 500, so 600 coins buy it and leave the 100 checked after the purchase.
        GameManager.SavedCoins = 600;
        Do("Menu OnPlayClick", "wait 0.5", "LevelSelection OnIconClick 2");
        Assert.Equal("unlocked", Locker(1));
        // The browser opens on bike 1, the first one, so its prev button is disabled; stepping
        // back then forward lands on bike 2.
        Assert.False(Interactable("prev"));
        Do("Upgrade OnPrevBikeClick", "Upgrade OnNextBikeClick");
        Assert.NotNull(Find("bike2"));
        Assert.Equal("locked", Locker(2));
        Do("Upgrade OnBuyClick 2");
        // The unlock string has one character per bike, with '1' for unlocked: after buying, bikes
        // 1 and 2 read "11000".
        Assert.Equal((100, "11000"), (GameManager.SavedCoins, PlayerPrefs.GetString("BMXBIKEUNLOCKERSKEY")));
        Assert.Equal("unlocked", Locker(2));
        Do("Upgrade OnNextBikeClick", "Upgrade WatchVideoUnlock 3");
        Assert.Equal("unlocked", Locker(3));
        // The shared bike unlocks only after 3 seconds: at 2.9 s it is still locked, and 0.1 s
        // later it is not.
        Do("Upgrade OnNextBikeClick", "Upgrade ShareFourthBike", "wait 2.9");
        Assert.Equal("locked", Locker(4));
        Do("wait 0.1");
        Assert.Equal("unlocked", Locker(4));
        Do("Upgrade OnNextBikeClick");
        // Bike 5 is the last one, so its next button is disabled.
        Assert.False(Interactable("nxt"));
        Assert.Equal("11110", PlayerPrefs.GetString("BMXBIKEUNLOCKERSKEY"));
        Do("Upgrade UsingBike 3");
        // Icon 2 chose the level before the bike was picked, so riding bike 3 opens level 2 with
        // selectedbike set to 3.
        Assert.Equal(("[Level 2] ingameUI", 3), (Panels(), GameManager.selectedbike));
    }

    [Theory]
    [InlineData(2, 500)]
    [InlineData(3, 1500)]
    [InlineData(4, 2000)]
    [InlineData(5, 3000)]
    public void BikePricesAreChargedOnlyWhenTheCoinsReach(int bike, int price)
    {
        // One coin short, the purchase is refused: coins stay the same and the key is never
        // written, so the default "10000" passed to GetString comes back.
        GameManager.SavedCoins = price - 1;
        Do("Menu OnPlayClick", "wait 0.5", "LevelSelection OnIconClick 2", "Upgrade OnBuyClick " + bike);
        Assert.Equal((price - 1, "10000"), (GameManager.SavedCoins, PlayerPrefs.GetString("BMXBIKEUNLOCKERSKEY", "10000")));
        GameManager.SavedCoins = price;
        Do("Upgrade OnBuyClick " + bike);
        Assert.Equal(0, GameManager.SavedCoins);
        // Bike n is the character at index n - 1; for bike 5 that is index 4.
        Assert.Equal('1', PlayerPrefs.GetString("BMXBIKEUNLOCKERSKEY")[bike - 1]);
    }

    [Fact]
    public void Job7_FirstLevelOneRideShowsHelpWhichFadesOutThenLaterRidesGoThroughLoading()
    {
        Do("Menu OnPlayClick", "wait 0.5", "LevelSelection OnIconClick 1", "Upgrade UsingBike 1");
        // With no bmxracerhelpkey saved, the first level-one ride shows Help instead of going
        // straight into the level.
        Assert.Equal("[Help]", Panels());
        Image help = Find("helpimg").GetComponent<Image>();
        Do("wait 2.5");
        // At 2.5 s the help image is partway through its fade, with alpha between 0.3 and 0.7. By
        // 3.3 s it has reached 0 and the level is running.
        Assert.InRange(help.color.a, 0.3f, 0.7f);
        Do("wait 0.8");
        Assert.Equal("[Level 1] ingameUI", Panels());
        Assert.InRange(help.color.a, -0.01f, 0.01f);
        Assert.True(PlayerPrefs.HasKey("bmxracerhelpkey"));
        // Now that the help key is saved, the same level-one pick goes to the Loading panel, which
        // gives way to the level within 1 s.
        Do("PauseButton OnMouseDown", "Pause OnHomeClick", "Menu OnPlayClick", "wait 0.5", "LevelSelection OnIconClick 1", "Upgrade UsingBike 1");
        Assert.Equal("[Menu] Loading", Panels());
        Do("wait 1");
        Assert.Equal("[Level 1] ingameUI", Panels());
    }

    [Fact]
    public void Job24_TheBikeIsTintedByTheChosenBikeOrByCurrentColor()
    {
        Do("Menu OnPlayClick", "wait 0.5", "LevelSelection OnIconClick 2", "Upgrade UsingBike 3");
        UpgradeColors colors = Find("rigid_bike").GetComponent<UpgradeColors>();
        // Riding bike 3 tints the bike's material with col3. Setting currentcolor to 5 and running
        // Start again switches the tint to col5.
        Assert.Equal(colors.col3, colors.mat.color);
        colors.currentcolor = 5;
        Do("rigid_bike Start");
        Assert.Equal(colors.col5, colors.mat.color);
    }
}
