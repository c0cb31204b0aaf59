// Stand-in for UnityEngine.SocialPlatforms (Social, ISocialPlatform and the profile, achievement and
// score interfaces, as the game's files call them) and UnityEngine.SocialPlatforms.Impl (LocalUser,
// UserProfile). Social forwards to Social.Active, the platform that the game sets.
using System;

namespace UnityEngine.SocialPlatforms
{
    public enum UserState { Online, OnlineAndAway, OnlineAndBusy, Offline, Playing }

    public interface IUserProfile
    {
        string id { get; }
    }

    public interface ILocalUser : IUserProfile
    {
        void Authenticate(Action<bool> callback);
    }

    public interface IAchievement
    {
        string id { get; set; }
        double percentCompleted { get; set; }
    }

    public interface IAchievementDescription { }

    public interface IScore
    {
        string userID { get; }
        long value { get; }
    }

    public interface ILeaderboard { }

    public interface ISocialPlatform
    {
        ILocalUser localUser { get; }
        void Authenticate(ILocalUser user, Action<bool> callback);
        void LoadFriends(ILocalUser user, Action<bool> callback);
        IAchievement CreateAchievement();
        void LoadAchievements(Action<IAchievement[]> callback);
        void ReportProgress(string achievementID, double progress, Action<bool> callback);
        void LoadScores(string leaderboardID, Action<IScore[]> callback);
        void ReportScore(long score, string board, Action<bool> callback);
        void ShowAchievementsUI();
        void ShowLeaderboardUI();
    }
}

namespace UnityEngine.SocialPlatforms.Impl
{
    public class UserProfile : IUserProfile
    {
        string _id = "0";
        public string id { get { return _id; } }
        public void SetUserID(string id) { _id = id; }
    }

    public class LocalUser : UserProfile, ILocalUser
    {
        public void Authenticate(Action<bool> callback) { Social.Active.Authenticate(this, callback); }
    }
}

namespace UnityEngine
{
    using UnityEngine.SocialPlatforms;

    public static class Social
    {
        /// <summary>
        /// Active here is a plain property that stays null until the game sets it, so every Social
        /// call before then throws NullReferenceException; Unity's Social.Active instead falls back
        /// to a default platform when none is set.
        /// </summary>
        public static ISocialPlatform Active { get; set; }
        public static ILocalUser localUser { get { return Active.localUser; } }
        public static void LoadAchievements(Action<IAchievement[]> callback) { Active.LoadAchievements(callback); }
        public static void ReportProgress(string achievementID, double progress, Action<bool> callback) { Active.ReportProgress(achievementID, progress, callback); }
        public static void LoadScores(string leaderboardID, Action<IScore[]> callback) { Active.LoadScores(leaderboardID, callback); }
        public static void ReportScore(long score, string board, Action<bool> callback) { Active.ReportScore(score, board, callback); }
        public static void ShowAchievementsUI() { Active.ShowAchievementsUI(); }
        public static void ShowLeaderboardUI() { Active.ShowLeaderboardUI(); }
    }
}

namespace UnityEngine.UI { static class Namespace { } }
