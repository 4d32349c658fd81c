// Stand-in for the Google Play Games service: sign-in always succeeds, achievements and scores
// are recorded in memory, and the two Show...UI calls print what was recorded.
using System;
using System.Collections.Generic;
using GooglePlayGames.BasicApi;
using UnityEngine;
using UnityEngine.SocialPlatforms;

namespace GooglePlayGames
{
    public class PlayGamesPlatform : ISocialPlatform
    {
        static PlayGamesPlatform instance;
        /// <summary>
        /// DebugLogEnabled changes nothing in this stub, whereas in the real plugin it turns on
        /// logging.
        /// </summary>
        public static bool DebugLogEnabled;

        readonly PlayGamesUser user = new PlayGamesUser();
        readonly Dictionary<string, double> achievements = new Dictionary<string, double>();
        readonly Dictionary<string, long> scores = new Dictionary<string, long>();
        string defaultBoard;

        /// <summary>
        /// The configuration is ignored here, unlike the real plugin, which keeps it for the client
        /// it builds.
        /// </summary>
        public static void InitializeInstance(PlayGamesClientConfiguration configuration)
        {
            instance = new PlayGamesPlatform();
        }

        public static PlayGamesPlatform Activate()
        {
            if (instance == null)
                instance = new PlayGamesPlatform();
            Social.Active = instance;
            return instance;
        }

        public ILocalUser localUser { get { return user; } }

        public void SetDefaultLeaderboardForUI(string board)
        {
            defaultBoard = board;
        }

        public void SignOut()
        {
            user.authenticated = false;
            Console.WriteLine("Play Games: signed out");
        }

        public void ReportProgress(string achievementID, double progress, Action<bool> callback)
        {
            achievements[achievementID] = progress;
            callback(true);
        }

        public void ReportScore(long score, string board, Action<bool> callback)
        {
            scores[board] = score;
            callback(true);
        }

        public void ShowAchievementsUI()
        {
            Console.WriteLine("Play Games achievements:" + (achievements.Count == 0 ? " none" : string.Empty));
            foreach (KeyValuePair<string, double> a in achievements)
                Console.WriteLine("  " + a.Key + " " + a.Value + "%");
        }

        public void ShowLeaderboardUI()
        {
            Console.WriteLine("Play Games leaderboard " + defaultBoard + ": "
                + (scores.TryGetValue(defaultBoard, out long score) ? score.ToString() : "no score"));
        }

        class PlayGamesUser : ILocalUser
        {
            public bool authenticated { get; set; }

            public void Authenticate(Action<bool> callback)
            {
                authenticated = true;
                callback(true);
            }
        }
    }
}

namespace GooglePlayGames.BasicApi
{
    public class PlayGamesClientConfiguration
    {
        public class Builder
        {
            public PlayGamesClientConfiguration Build()
            {
                return new PlayGamesClientConfiguration();
            }
        }
    }
}
