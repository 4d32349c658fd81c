/*
 * Sets up Google Play Games sign-in at startup and offers static calls to show achievements and
 * leaderboards, report per-level achievements and submit scores. Awake stores the instance in mee,
 * which checkAchievementUnlock reads, and Start fills the static achievement id table, so both
 * must run before achievements are checked. The show methods sign in first when needed and open
 * the UI only on success; the reporting methods skip the call when not signed in and only show a
 * tester toast.
 */
using System;
using UnityEngine;
using GooglePlayGames;
using GooglePlayGames.BasicApi;
using UnityEngine.SocialPlatforms;
public class GooglePlayManager : MonoBehaviour
{
	public static GooglePlayManager mee;
	/// <summary>
	/// Levels that unlock an achievement; a level's position here picks the id at the same position
	/// in allAchievements, so both arrays must stay aligned.
	/// </summary>
	public   int [] unlockAchievementsInThisLevel=new int[10];
	public static  string [] allAchievements = new string[10];
    void Awake()
    {
        mee = this;

    }

    void Start()
    {

        PlayGamesClientConfiguration config = new PlayGamesClientConfiguration.Builder()
       .Build();
        // The platform must be initialized with the config before Activate makes it Social.Active,
        // which the cast on the next line and in signOut relies on.
        PlayGamesPlatform.InitializeInstance(config);
        PlayGamesPlatform.DebugLogEnabled = true;
        // Activate the Google Play Games platform
        PlayGamesPlatform.Activate();
         ((PlayGamesPlatform)Social.Active).SetDefaultLeaderboardForUI("YOUR_LEADERBOARD_ID");
        // The sign-in result is only logged; later calls check Social.localUser.authenticated
        // themselves.
        Social.localUser.Authenticate((bool success) =>
        {
          Debug.Log("Google Play Success="+success);
        });
        allAchievements[0] = "YOUR_ACHIEVEMENT_ID_0";
        allAchievements[1] = "YOUR_ACHIEVEMENT_ID_1";
        allAchievements[2] = "YOUR_ACHIEVEMENT_ID_2";
        allAchievements[3] = "YOUR_ACHIEVEMENT_ID_3";
        allAchievements[4] = "YOUR_ACHIEVEMENT_ID_4";
        allAchievements[5] = "YOUR_ACHIEVEMENT_ID_5";
        allAchievements[6] = "YOUR_ACHIEVEMENT_ID_6";
        allAchievements[7] = "YOUR_ACHIEVEMENT_ID_7";
        allAchievements[8] = "YOUR_ACHIEVEMENT_ID_8";
        allAchievements[9] = "YOUR_ACHIEVEMENT_ID_9";

    }
    
    public static void showAchievements()
    {
        if (Social.localUser.authenticated)
        {
            Debug.Log("Opening ShowAchievementsUI");
            Social.ShowAchievementsUI();

        }
        else
        {
            // Not signed in yet: try signing in, and open the achievements UI from the callback
            // only if that succeeds.
            Social.localUser.Authenticate((bool success) =>
            {
                Debug.Log("Google Play Success=" + success);
                if (success)
                {
                    Debug.Log("Opening ShowAchievementsUI");
                    Social.ShowAchievementsUI();

                }
            });

        }

        }
    public static void showLeaderBoard()
    {
        if (Social.localUser.authenticated)
        {
            Debug.Log("Opening ShowLeaderboardUI");
                Social.ShowLeaderboardUI();
        }
        else
        {

            Social.localUser.Authenticate((bool success) =>
            {
                Debug.Log("Google Play Success=" + success);
                if (success)
                {
                    Debug.Log("Opening ShowLeaderboardUI");
                    Social.ShowLeaderboardUI();
                }
            });
        }
    }
    public static void checkAchievementUnlock(int currentLevel)
    {
        try
        {
           // First position of currentLevel in the level list, or -1 when this level unlocks
           // nothing; for example, a level stored at position 2 reports allAchievements[2] at 100
           // percent.
           int tempvalue= Array.IndexOf(mee.unlockAchievementsInThisLevel,currentLevel);
         if (tempvalue!=-1)
            {
            if (Social.localUser.authenticated)
            {
                Social.ReportProgress(allAchievements[tempvalue], 100.0f, (bool success) =>
                            {
                                if (GirlGameConfigs.isTester)
                                {
                                    GirlGameConfigs.jarToast("Acheivement Unlocked=" + success + " id=" + allAchievements[tempvalue]);
                                }
                            });
            }
            else
                {
                    if (GirlGameConfigs.isTester)
                    {
                        GirlGameConfigs.jarToast("Google Play Not signed in Ach=" + tempvalue);
                    }
                }
            }
        }
        catch (Exception er)
        {
            // Any failure, such as mee not yet set by Awake, is only logged.
            Debug.LogError("Acheivement error" + er.Message);
        }
    }


    public static void submitScoreToLeaderBoard(int scoree)
    {
        if (Social.localUser.authenticated)
        {

            // The callback result is not checked; the tester toast appears whenever the callback
            // runs.
            Social.ReportScore(scoree, "YOUR_LEADERBOARD_ID", (bool success) =>
            {
                if (GirlGameConfigs.isTester)
                {
                    GirlGameConfigs.jarToast("Google Play Leader Score submitted=" + scoree);
                }
            });
            ;
        }
        else
        {
            if (GirlGameConfigs.isTester)
            {
                GirlGameConfigs.jarToast("Google Play Not signed in Ach=" + scoree);
            }
        }
    }

    public static void signOut()
    {
        ((PlayGamesPlatform)Social.Active).SignOut();


    }
    static Action<bool> loginToGooglePlay;
    static Action<bool> achievementsToGooglePlay;
    static Action<bool> leaderboardsToGooglePlay;
}
