// Stand-in for Unity's social API: Social forwards to the active platform, which the Play Games
// stand-in becomes when it is activated.
using System;

namespace UnityEngine.SocialPlatforms
{
    public interface ILocalUser
    {
        string id { get; }
        bool authenticated { get; }
        void Authenticate(Action<bool> callback);
    }

    public interface IScore
    {
        long value { get; }
    }

    public interface ILeaderboard
    {
        string id { get; set; }
        IScore localUserScore { get; }
        void SetUserFilter(string[] userIDs);
        void LoadScores(Action<bool> callback);
    }

    public interface ISocialPlatform
    {
        ILocalUser localUser { get; }
        void ReportScore(long score, string board, Action<bool> callback);
        ILeaderboard CreateLeaderboard();
    }
}

namespace UnityEngine
{
    using UnityEngine.SocialPlatforms;

    public static class Social
    {
        /// <summary>
        /// Null until it is assigned, so localUser and ReportScore throw before then. Unity starts
        /// with a default platform.
        /// </summary>
        public static ISocialPlatform Active { get; set; }
        public static ILocalUser localUser => Active.localUser;
        public static void ReportScore(long score, string board, Action<bool> callback) => Active.ReportScore(score, board, callback);
    }
}
