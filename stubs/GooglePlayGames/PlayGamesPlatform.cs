// Stand-in for the Play Games plugin's sign-in and leaderboards. No server: the local user signs in
// when asked, each leaderboard keeps the best score reported to it while signed in, and scores load
// by the next frame, as an answer over the network would.
using System;
using System.Collections;
using System.Collections.Generic;
using GooglePlayGames.BasicApi;
using UnityEngine;
using UnityEngine.SocialPlatforms;

namespace GooglePlayGames
{
    public class PlayGamesPlatform : ISocialPlatform
    {
        static PlayGamesPlatform instance;
        readonly LocalUser user = new LocalUser();
        readonly Dictionary<string, long> best = new Dictionary<string, long>();

        public static PlayGamesPlatform Instance => instance ??= new PlayGamesPlatform();
        public static bool DebugLogEnabled { get; set; }
        public ILocalUser localUser => user;

        /// <summary>A fresh start of the app: the next Instance has no signed-in user and no scores.</summary>
        internal static void SignOutAll() => instance = null;

        /// <summary>Makes this platform Social.Active.</summary>
        public static PlayGamesPlatform Activate()
        {
            Social.Active = Instance;
            return Instance;
        }

        /// <summary>Keeps the best score per leaderboard and answers true when signed in, else false.</summary>
        public void ReportScore(long score, string board, Action<bool> callback)
        {
            if (user.authenticated && score > Best(board))
                best[board] = score;
            callback(user.authenticated);
        }

        public ILeaderboard CreateLeaderboard() => new PlayGamesLeaderboard(this);

        public void ShowLeaderboardUI(string board) => Console.WriteLine($"leaderboard {board}: best {Best(board)}");

        long Best(string board) => best.TryGetValue(board, out long score) ? score : 0;

        class LocalUser : ILocalUser
        {
            public string id => authenticated ? "local" : "";
            public bool authenticated { get; private set; }

            public void Authenticate(Action<bool> callback)
            {
                authenticated = true;
                callback(true);
            }
        }

        class PlayGamesLeaderboard : ILeaderboard
        {
            readonly PlayGamesPlatform platform;
            public PlayGamesLeaderboard(PlayGamesPlatform platform) { this.platform = platform; }
            public string id { get; set; }
            public IScore localUserScore { get; private set; }
            public void SetUserFilter(string[] userIDs) { }

            /// <summary>On the next frame: fills localUserScore with the best score reported under this id; true when signed in.</summary>
            public void LoadScores(Action<bool> callback) => Host.StartCoroutine(Answer(callback));

            IEnumerator Answer(Action<bool> callback)
            {
                yield return null;
                if (platform.user.authenticated)
                    localUserScore = new PlayGamesScore(platform.Best(id));
                callback(platform.user.authenticated);
            }
        }
    }
}

namespace GooglePlayGames.BasicApi
{
    public class PlayGamesScore : UnityEngine.SocialPlatforms.IScore
    {
        public PlayGamesScore(long value) { this.value = value; }
        public long value { get; }
    }
}
