using UnityEngine;
using Xunit;

public class MenuTests : Play
{
    [Fact]
    public void Job2_OnePanelAtATimeAndTheShopReturnsToThePageThatOpenedIt()
    {
        Assert.Equal("[Menu] Menu", Panels());
        Do("Menu OnPlayClick", "wait 0.4");
        Assert.Equal("[Menu] Menu", Panels());
        Do("wait 0.1");
        Assert.Equal("[Menu] LevelSelection", Panels());
        Do("LevelSelection OnCoinsClick");
        Assert.Equal("[Menu] Shop", Panels());
        Do("Shop OnBackClick");
        Assert.Equal("[Menu] LevelSelection", Panels());
        Do("LevelSelection OnBackClick", "Menu OnSettingClick");
        Assert.Equal("[Menu] Setting", Panels());
        Do("Setting OnBackClick", "Menu OnShopClick", "Shop OnBackClick");
        Assert.Equal("[Menu] Menu", Panels());
    }
}
