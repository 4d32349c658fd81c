/*
 * Runs the level-complete screen. Every enable slides its buttons in with staggered iTween
 * animations. Only the first enable scores the run: it picks one to three stars from the collected
 * coins, advances GameManager.selectedlevel and marks that level unlocked in the PlayerPrefs lock
 * string. It also adds ten coins per pickup to GameManager.SavedCoins and shows, then zeroes, the
 * distance. Replay depends on that earlier increment to step back to the level just played.
 */
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Level-complete panel. The first time it is enabled in a level it awards this run's coins, shows
/// stars and distance, advances GameManager.selectedlevel and unlocks that next level.
/// </summary>
public class Complete : MonoBehaviour
{
    public Text _displaycoins;
    public Text DispLevelCoins;
    public Text DispDistance;

    [Header("Anim Props")]
    public GameObject home;
    public GameObject moregamesbtn;
    public GameObject coinstextgroup;
    public GameObject distancetextgroup;
    public GameObject nxt;
    public GameObject sharebtn;
    public GameObject doublecoinsbtn;
    public GameObject unlocklevelsbtn;
    public GameObject coins;
    public GameObject star1, star2, star3;

    public static Complete ins;
    public InitTweens _initween;


    /// <summary>
    /// Coins awarded on the first show, kept so the rewarded video can add the same amount again.
    /// </summary>
    private int thislevelCoins ;
    // Set on the first show, so showing the panel again (back from the shop) awards nothing more.
    bool completeplayonce = false;
    /// <summary>
    /// Coin total per level, indexed by selectedlevel - 1, so it covers levels 1 to 15; starsCheck
    /// divides these totals to get its star thresholds.
    /// </summary>
    int[] totalcoins = new int[15] { 7, 18, 29, 25, 40, 32, 54, 36, 54, 26, 32, 54, 36, 26, 30 };


    void Start()
    {
        ins = this;
    }



    /// <summary>
    /// Uses integer division: more than half the total gives 3 stars, more than a third gives 2,
    /// anything else 1. For level 1 (total 7) the cut-offs are 3 and 2, so 4+ coins give 3 stars,
    /// exactly 3 give 2, and 2 or fewer give 1. selectedlevel outside 1 to 15 makes the index
    /// throw.
    /// </summary>
    int starsCheck(int collectedCoins)
    {
        if (collectedCoins > totalcoins[GameManager.selectedlevel - 1]/2)
        {
            return 3;
        }
        else if (collectedCoins > totalcoins[GameManager.selectedlevel - 1] / 3)
        {
            return 2;
        }
        else
        {
            return 1;
        }
    }




    void OnEnable()
    {
        _initween.SetTweenPosi();
        // MoveFrom starts each object at the given offset and animates it back to its current
        // local position; the rising delays stagger the entries.
        iTween.MoveFrom(coins, iTween.Hash("x", 1000, "time", 0.2f, "easeType", iTween.EaseType.easeOutSine, "islocal", true));
        iTween.MoveFrom(home, iTween.Hash("y", -1000, "time", 0.4f, "delay", 0.4f, "easeType", iTween.EaseType.easeOutSine, "islocal", true));
        iTween.MoveFrom(moregamesbtn, iTween.Hash("y", -1000, "time", 0.4f, "delay", 0.5f, "easeType", iTween.EaseType.easeOutSine, "islocal", true));
        iTween.MoveFrom(distancetextgroup, iTween.Hash("y", -1000, "time", 0.4f, "delay", 0.6f, "easeType", iTween.EaseType.easeOutSine, "islocal", true));
        iTween.MoveFrom(coinstextgroup, iTween.Hash("y", -1000, "time", 0.4f, "delay", 0.7f, "easeType", iTween.EaseType.easeOutSine, "islocal", true));
        iTween.MoveFrom(nxt, iTween.Hash("y", -1000, "time", 0.4f, "delay", 0.1f, "easeType", iTween.EaseType.easeOutSine, "islocal", true));
        iTween.MoveFrom(sharebtn, iTween.Hash("y", -1000, "time", 0.4f, "delay", 0.8f, "easeType", iTween.EaseType.easeOutSine, "islocal", true));
        iTween.MoveFrom(doublecoinsbtn, iTween.Hash("y", -1000, "time", 0.4f, "delay", 0.9f, "easeType", iTween.EaseType.easeOutSine, "islocal", true));

        // Fifteen '1' characters means every level is marked unlocked, so the unlock-all offer is
        // hidden instead of animated.
        if (PlayerPrefs.GetString("BMXRACERLEVELLOCKS") == "111111111111111")
        {
            unlocklevelsbtn.SetActive(false);
        }
        else
        {
            iTween.MoveFrom(unlocklevelsbtn, iTween.Hash("y", -1000, "time", 0.4f, "delay", 1.1f, "easeType", iTween.EaseType.easeOutSine, "islocal", true));
        }

        if (completeplayonce)
        {
            return;
        }
        completeplayonce = true;
        // Stars 2 and 3 are shown first; the star count below hides those not earned.
        star2.SetActive(true);
        star3.SetActive(true);
        // Stars are counted before selectedlevel is advanced below, so they are measured against
        // the level just played.
        if (starsCheck(Coincollect.coinscollected) == 3)
        {
            iTween.MoveFrom(star1, iTween.Hash("x", 1000, "time", 0.6f, "delay", 1.2f, "easeType", iTween.EaseType.easeOutSine, "islocal", true));
            iTween.MoveFrom(star2, iTween.Hash("x", 1000, "time", 0.6f, "delay", 1.3f, "easeType", iTween.EaseType.easeOutSine, "islocal", true));
            iTween.MoveFrom(star3, iTween.Hash("x", 1000, "time", 0.6f, "delay", 1.4f, "easeType", iTween.EaseType.easeOutSine, "islocal", true));

        }
        else if (starsCheck(Coincollect.coinscollected) == 2)
        {
            iTween.MoveFrom(star1, iTween.Hash("x", 1000, "time", 0.6f, "delay", 1.2f, "easeType", iTween.EaseType.easeOutSine, "islocal", true));
            iTween.MoveFrom(star2, iTween.Hash("x", 1000, "time", 0.6f, "delay", 1.3f, "easeType", iTween.EaseType.easeOutSine, "islocal", true));
            star3.SetActive(false);
        }
        else
        {
            iTween.MoveFrom(star1, iTween.Hash("x", 1000, "time", 0.6f, "delay", 1.2f, "easeType", iTween.EaseType.easeOutSine, "islocal", true));
            star2.SetActive(false);
            star3.SetActive(false);
        }


        if (RPlayer.Instance)
        {
            RPlayer.Instance.PlayClip3();
        }

        GooglePlayManager.checkAchievementUnlock(GameManager.selectedlevel);

        // Levels 1 to 14 advance. For example, finishing level 4 sets selectedlevel to 5 and
        // writes '1' at position 5 of the lock string. Level 15 has no next level, so Next is
        // hidden, which OnReplayClick checks later.
        if (GameManager.selectedlevel < 15)
        {
            GameManager.selectedlevel++;
            SetUnlockLevel(GameManager.selectedlevel);
        }
        else
        {
            nxt.SetActive(false);
        }
	 // ShowAd reads selectedlevel after the increment, so for levels 1 to 14 its selectedlevel - 1
	 // is the finished level.
	 Invoke ("ShowAd", GirlGameConfigs.LCDelayPre);

        thislevelCoins = 0;
        // Ten coins per pickup: 7 pickups give 70. That amount is added to the persisted total
        // before the total is shown and sent to the leaderboard.
        thislevelCoins = Coincollect.coinscollected * 10;
        DispLevelCoins.text = (Coincollect.coinscollected * 10).ToString();
        GameManager.SavedCoins += Coincollect.coinscollected * 10;
        _displaycoins.text = GameManager.SavedCoins.ToString();
        GooglePlayManager.submitScoreToLeaderBoard(GameManager.SavedCoins);
        // The raw distance is divided by 4 and rounded to two decimals, so 1001 shows as 250.25.
        // Both counters are then zeroed for the next run.
        DispDistance.text = System.Math.Round(Speedfind.kkdist / 4f, 2).ToString();
        Speedfind.obj.distance = 0f;
        Speedfind.kkdist = 0d;
    }
    public void moregamesclick()
    {

        if (NewUI.Instance)
        {
            NewUI.Instance.MoreGames();
        }

    }

    public void updateCoinsNew()
    {
        _displaycoins.text = GameManager.SavedCoins.ToString();
    }
    void ShowAd()
    {
        if (GirlGameConfigs.mee)
        {
            GirlGameConfigs.mee.showRotationAds(GameManager.selectedlevel - 1, AdsPageType.lc,false);
        }
    }
    public void OnReplayClick()
    {
        CheckPointController.Reset();
        // At level 15 OnEnable hid Next and did not advance selectedlevel.
        if (nxt.activeSelf)
            GameManager.selectedlevel--;

        // After finishing level 4, selectedlevel is 5 and Next is visible, so it is stepped back
        // and "Level 4" is reloaded.
        Application.LoadLevel("Level " + GameManager.selectedlevel);
    }

    public void OnHomeClick()
    {
        Application.LoadLevel("Menu");
    }

    public void OnNextClick()
    {
        MoveToLevels();
    }

    public void MoveToLevels()
    {
        UIManager.Externalload = UIManager.DefaultPage.showLevels;
        Application.LoadLevel("Menu");
    }

    /// <summary>
    /// Rebuilds the lock string one character at a time, writing '1' at index lno - 1. For example,
    /// "110000000000000" with lno 3 becomes "111000000000000". An lno outside 1 to the string
    /// length leaves the string unchanged.
    /// </summary>
    public void SetUnlockLevel(int lno)
    {
        string locks = PlayerPrefs.GetString("BMXRACERLEVELLOCKS");
        string updated = string.Empty;

        for (int i = 0; i < locks.Length; i++)
        {
            if (lno == (i + 1))
            {
                updated += "1";
            }
            else
            {
                updated += locks[i];
            }
        }

        locks = updated;
        PlayerPrefs.SetString("BMXRACERLEVELLOCKS", locks);
    }

    #region  Google play Stuff Here

    /// <summary>
    /// After a completed video this adds thislevelCoins once more on top of the amount OnEnable
    /// already added, so a 70-coin level ends at 140.
    /// </summary>
    public void DoubleMyCoinsForThisLevel()
    {
        GirlGameConfigs.mee.showAnyRewardedVideoHere((isVideoComplete) => 
            {
                // Only a finished video adds coins, and a zero amount skips the toast.
                if (isVideoComplete)
                {
                    print("watched Video reward here double now..." + thislevelCoins);
                    GameManager.SavedCoins += thislevelCoins;

                    if (Updatecoins.obj)
                    {
                        Updatecoins.obj.updateandDispalyCoins();
                    }
                    if (thislevelCoins > 0)
                    {
                        GirlGameConfigs.jarToast("Coins Added");
                    }

                }
                else
                {
                    print("Not Watched Video No Reward....." + 1000);
                }
            }
            );
    }
    #endregion
    /// <summary>
    /// Returning from the shop re-enables this panel, so the entry tweens replay while scoring is
    /// skipped.
    /// </summary>
    public void OnCoinsClick()
    {
        gameObject.SetActive(false);
        UIManager.Instance.ShowShop();
        UIManager.Instance.PrevPage = gameObject;
    }
    public void OnShareClick()
    {
        GirlGameConfigs.mee.shareFB(string.Empty);
    }


    public void OnunlockalllevelsClick()
    {

        if (GirlGameConfigs.mee)
        {
            GirlGameConfigs.mee.BUY(2, false);
        }
    }
}
