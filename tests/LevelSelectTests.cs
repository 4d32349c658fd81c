/*
 * Checks the level selection screen: icons and lock overlays follow the BMXRACERLEVELLOCKS string
 * (one character per level, fifteen in all), the level strip scrolls to a page chosen by how many
 * levels are unlocked, and watching videos counts a level's stored number down until it unlocks.
 * Each test sets or reads PlayerPrefs, opens the screen through Do steps, then checks the icons,
 * their child objects and the stored strings.
 */
using UnityEngine;
using Xunit;

public class LevelSelectTests : Play
{
    [Fact]
    public void Job4_IconsFollowTheLockStringAndAnIconOpensTheBikeScreenForThatLevel()
    {
        // Five leading '1's unlock levels 1 to 5. Level 5 is clickable with its lock hidden, while
        // level 6 is the reverse.
        PlayerPrefs.SetString("BMXRACERLEVELLOCKS", "111110000000000");
        Do("Menu OnPlayClick", "wait 0.5");
        Assert.True(Interactable("Level5"));
        Assert.False(Find("Level5").transform.FindChild("lock").gameObject.activeSelf);
        Assert.False(Interactable("Level6"));
        Assert.True(Find("Level6").transform.FindChild("lock").gameObject.activeSelf);
        // With five levels unlocked the strip sits at x = -990. The theory below checks 1, 9 and
        // 13 unlocked against 0, -1980 and -2740.
        Assert.Equal(-990, Find("LRoot").transform.localPosition.x);
        Do("LevelSelection OnIconClick 5");
        // Clicking icon 5 stores 5 as selectedlevel and swaps the Menu's panel for the bike
        // screen.
        Assert.Equal((5, "[Menu] Upgrade"), (GameManager.selectedlevel, Panels()));
    }

    [Theory]
    [InlineData("100000000000000", 0)]
    [InlineData("111111111000000", -1980)]
    [InlineData("111111111111100", -2740)]
    public void LevelStripScrollsToThePageOfTheUnlockedCount(string locks, float x)
    {
        PlayerPrefs.SetString("BMXRACERLEVELLOCKS", locks);
        Do("Menu OnPlayClick", "wait 0.5");
        Assert.Equal(x, Find("LRoot").transform.localPosition.x);
    }

    static string Videos(int level)
    {
        // Reads the count text inside a level's video button, on the first child of its first
        // child.
        return Child("vid" + level, 0, 0).GetComponent<UnityEngine.UI.Text>().text;
    }

    [Fact]
    public void Job5_EachWatchedVideoTakesOneFromTheLevelsCountAndZeroUnlocksIt()
    {
        Do("Menu OnPlayClick", "wait 0.5");
        // Level 2 starts at 2 videos to go and level 3 at 3. Each click on level 2 lowers only its
        // own count.
        Assert.Equal(("2", "3"), (Videos(2), Videos(3)));
        Do("LevelSelection OnVidClick 2");
        Assert.Equal("1", Videos(2));
        Assert.False(Interactable("Level2"));
        Do("LevelSelection OnVidClick 2");
        Assert.Equal(("0", "3"), (Videos(2), Videos(3)));
        Assert.True(Interactable("Level2"));
        // Reaching 0 unlocks level 2, so the second character of the lock string turns to '1'.
        Assert.Equal("110000000000000", PlayerPrefs.GetString("BMXRACERLEVELLOCKS"));
    }

    [Fact]
    public void VideoCountsStopAtZeroAndAnUnknownCountUnlocksTheLevel()
    {
        // The stored VideosUnlocks string is set directly, and the assertions read its results:
        // level 3 ends up unlocked and shows -1, and clicking level 2 leaves its count at 0 and
        // its first two characters as "ba".
        PlayerPrefs.SetString("VideosUnlocks", "bazdefghijklmnopqrstuvvvvv");
        Do("Menu OnPlayClick", "wait 0.5");
        Assert.Equal("111000000000000", PlayerPrefs.GetString("BMXRACERLEVELLOCKS"));
        Assert.Equal("-1", Videos(3));
        Do("LevelSelection OnVidClick 2");
        Assert.Equal("0", Videos(2));
        Assert.Equal("ba", PlayerPrefs.GetString("VideosUnlocks").Substring(0, 2));
    }
}
