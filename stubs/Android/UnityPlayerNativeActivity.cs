// Stand-in for the game services (Play Games and GameCircle: sign-in and a game's server, not
// rebuilt), reached through the game's Java class com.belvazo.belvazo.UnityPlayerNativeActivity.
// It signs the user in with a local id and keeps the game's achievements (achievements.txt, the
// server's list) and leaderboard scores in one JSON file under persistentDataPath, read at sign-in;
// replies go by UnitySendMessage to the receiver that the game names, method CallbackRecieved.
// Only a test's own call makes the sign-in fail, as it does offline.
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text.Json;
using System.Text.Json.Nodes;
using com.unity3d.player;
using UnityEngine;

namespace com.belvazo.belvazo
{
    public class UnityPlayerNativeActivity
    {
        public const string LocalUserId = "local-player";
        /// <summary>The achievements unlocked on this server, as read at sign-in from the account's file.</summary>
        public static readonly HashSet<string> Unlocked = new HashSet<string>();
        public static readonly Dictionary<string, long> Scores = new Dictionary<string, long>();
        public static bool SignInFails;

        static void Reply(string receiver, string message) { UnityPlayer.UnitySendMessage(receiver, "CallbackRecieved", message); }

        static void Load()
        {
            Unlocked.Clear();
            Scores.Clear();
            string stored = RecordFile.Read("gameservices");
            if (stored == "") return;
            JsonNode account = JsonNode.Parse(stored);
            Unlocked.UnionWith(account["Unlocked"].Deserialize<string[]>());
            foreach (var board in account["Scores"].Deserialize<Dictionary<string, long>>()) Scores[board.Key] = board.Value;
        }

        static void Save() { RecordFile.Write("gameservices", JsonSerializer.Serialize(new { Unlocked, Scores })); }

        public static void LoginToGMS(string receiver)
        {
            Load();
            if (SignInFails)
            {
                Debug.Log("[stand-in] game services sign-in failed");
                Reply(receiver, "{\"IsSuccess\":false,\"AppID\":\"\"}");
                return;
            }
            Debug.Log("[stand-in] game services sign-in: " + LocalUserId);
            Reply(receiver, "{\"IsSuccess\":true,\"AppID\":\"" + LocalUserId + "\"}");
        }

        public static void initAmazonGameCircle() { }

        public static void LoadAchievementsList(string receiver)
        {
            string list = Path.Combine(Path.GetDirectoryName(typeof(UnityPlayerNativeActivity).Assembly.Location), "achievements.txt");
            foreach (string id in File.ReadAllLines(list).Where(l => l.Trim() != ""))
            {
                bool unlocked = Unlocked.Contains(id);
                Reply(receiver, "{\"isUnlocked\":" + (unlocked ? "true" : "false") + ",\"achievementID\":\"" + id + "\",\"progress\":" + (unlocked ? 100 : 0) + "}");
            }
        }

        public static void UnlockAchievement(string achievementId)
        {
            Unlocked.Add(achievementId);
            Save();
            Debug.Log("[stand-in] achievement unlocked: " + achievementId);
        }

        public static void SendLeaderboardsScore(long score, string leaderboardId)
        {
            Scores[leaderboardId] = score;
            Save();
            Debug.Log("[stand-in] score reported: " + score + " to " + leaderboardId);
        }

        public static void LoadLeaderboardScores(string leaderboardId, string receiver)
        {
            long score;
            Reply(receiver, (Scores.TryGetValue(leaderboardId, out score) ? score : 0).ToString());
        }

        public static void ShowLeaderboardTable(int index)
        {
            Debug.Log("[stand-in] leaderboards shown");
            foreach (var board in Scores) Debug.Log("[stand-in] leaderboard " + board.Key + ": " + board.Value);
        }

        public static void ShowAchievementsTable(int index)
        {
            Debug.Log("[stand-in] achievements shown");
            foreach (string id in Unlocked) Debug.Log("[stand-in] achievement " + id + ": unlocked");
        }
    }
}
