/*
 * Exercises the shop and purchase callbacks through the billing plugin, whose paid state
 * PayForTest switches for each test. Unpaid requests save nothing, paid ones write the unlock
 * preferences and refresh the open screen, and video callbacks add coins.
 */
using UnityEngine;
using Xunit;

public class ShopTests : Play
{
    [Fact]
    public void Job8_ShopShowsPricesAsksTheUnpaidPluginGreysOwnedProductsAndPaysTheDoubleCoinsVideo()
    {
        Do("Menu OnShopClick");
        // With nothing owned, every price label reads BUY, and the plugin, still unpaid, declines
        // both purchases, leaving their preferences empty.
        Assert.Equal(new[] { "BUY", "BUY", "BUY", "BUY" }, new[] { Text("txt1"), Text("txt2"), Text("txt3"), Text("txt4") });
        Do("Shop OnUnlockBikesClick", "Shop OnNoAdsClick");
        Assert.Contains("Billing: unlockbikes not bought (unpaid)", Output);
        Assert.Equal(("", ""), (PlayerPrefs.GetString("BMXBIKEUNLOCKERSKEY"), PlayerPrefs.GetString("NoAdsDone")));
        Assert.True(Interactable("icn1"));
        // The double coins video leaves 400 coins.
        Do("Shop OnDoubleCoinsClick");
        Assert.Equal(400, GameManager.SavedCoins);

        // Owned items are read from preferences when the shop reopens, so setting them directly
        // greys all four icons and hides the checked child objects.
        PlayerPrefs.SetString("NoAdsDone", "true");
        PlayerPrefs.SetString("BMXBIKEUNLOCKERSKEY", "11111");
        PlayerPrefs.SetString("BMXRACERLEVELLOCKS", "111111111111111");
        Do("Shop OnBackClick", "Menu OnShopClick");
        Assert.Equal(new[] { false, false, false, false }, new[] { Interactable("icn1"), Interactable("icn2"), Interactable("icn3"), Interactable("icn4") });
        Assert.Equal(new[] { false, false, false, false }, new[] { Child("icn1", 1).activeSelf, Child("icn2", 1).activeSelf, Child("icn3", 2).activeSelf, Child("icn4", 2).activeSelf });
    }

    [Fact]
    public void Job9_PurchasesGrantTheirItemsAndRefreshTheOpenScreen()
    {
        GirlGameConfigs.PayForTest(true);
        // A paid plugin unlocks all levels at once. The bike lock on the upgrade screen is then
        // refreshed without leaving that screen, and buying bikes also sets the no ads flag.
        Do("Menu OnPlayClick", "wait 0.5", "LevelSelection UnlockALlLevelsClick");
        Assert.True(Interactable("Level15"));
        Do("LevelSelection OnIconClick 15", "Upgrade OnNextBikeClick");
        Assert.True(Child("locker2", 0).activeSelf);
        Do("Upgrade UnlockAllBikes");
        Assert.False(Child("locker2", 0).activeSelf);
        Assert.Equal(("11111", "true"), (PlayerPrefs.GetString("BMXBIKEUNLOCKERSKEY"), PlayerPrefs.GetString("NoAdsDone")));
    }

    [Theory]
    [InlineData("noads", "", "100000000000000", "false")]
    [InlineData("unlockbikes", "11111", "100000000000000", "false")]
    [InlineData("unlocklevels", "", "111111111111111", "false")]
    [InlineData("unlockbikesnlevels", "11111", "111111111111111", "false")]
    [InlineData("freeresumes", "", "100000000000000", "true")]
    [InlineData("discount", "11111", "111111111111111", "false")]
    public void EachProductIdGrantsItsOwnItemsAndRemovesAds(string productId, string bikes, string levels, string resumes)
    {
        // Calls the success callback directly. Every product removes ads, and discount grants both
        // bikes and levels.
        GirlGameConfigs.mee.GetComponent<CallBAcksVideoInapps>().InappSuccessCallBacks(new Prime31.GooglePurchase { productId = productId });
        Assert.Equal("true", PlayerPrefs.GetString("NoAdsDone"));
        Assert.Equal((bikes, levels, resumes), (PlayerPrefs.GetString("BMXBIKEUNLOCKERSKEY"), PlayerPrefs.GetString("BMXRACERLEVELLOCKS"), PlayerPrefs.GetString("freeResumesPurchased")));
    }

    [Fact]
    public void Job10_CoinsVideoPaysTheRewardDoublePaysTwiceAndAnUnwatchedVideoPaysNothing()
    {
        Do("Menu OnPlayClick", "wait 0.5", "LevelSelection openvideo");
        Assert.Equal((200, "200", "[Menu] LevelSelection WatchVideoPop"), (GameManager.SavedCoins, Text("_displaycoins"), Panels()));
        Do("WatchVideoPop CloseMe");
        // Choosing the double reward before the callback adds 400 to the 200 already paid, while a
        // false argument, for an unwatched video, adds nothing and leaves the popup closed.
        GirlGameConfigs.currentRewardDetrails = GTARewardType.videoRewardCoinsDouble;
        Do("GirlGameConfigs VideoWatchedCallBacks");
        Assert.Equal(600, GameManager.SavedCoins);
        Do("GirlGameConfigs VideoWatchedCallBacks false");
        Assert.Equal((600, "[Menu] LevelSelection"), (GameManager.SavedCoins, Panels()));
    }
}
