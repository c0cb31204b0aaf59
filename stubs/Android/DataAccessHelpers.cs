// Stand-ins for the game's Java data access helpers (com.belvazo.belvazo.*DataAccessHelper), which
// keep the game's records for it on the device. Here each kind of record is a JSON file under
// Application.persistentDataPath.
using System.IO;
using System.Linq;
using System.Text.Json.Nodes;
using UnityEngine;

namespace com.belvazo.belvazo
{
    static class RecordFile
    {
        static string PathOf(string name) { return Path.Combine(Application.persistentDataPath, name + ".json"); }

        public static string Read(string name)
        {
            return File.Exists(PathOf(name)) ? File.ReadAllText(PathOf(name)) : "";
        }

        public static void Write(string name, string json)
        {
            Directory.CreateDirectory(Application.persistentDataPath);
            File.WriteAllText(PathOf(name), json);
        }

        /// <summary>Adds the record to the stored list, replacing the one with the same key.</summary>
        public static void Put(string name, string key, string recordJson)
        {
            JsonNode record = JsonNode.Parse(recordJson);
            string stored = Read(name);
            var list = stored == "" ? new JsonArray() : JsonNode.Parse(stored).AsArray();
            foreach (var old in list.Where(r => (string)r[key] == (string)record[key]).ToList()) list.Remove(old);
            list.Add(record);
            Write(name, list.ToJsonString());
        }
    }

    public class GameSettingsDataAccessHelper
    {
        const string DefaultSettings = "{\"generalSettings\":{\"musicVolume\":1.0,\"sfxVolume\":1.0,\"gameHintsShowMode\":1,\"isGameHintsShown\":false},"
            + "\"avatarSettings\":{\"height\":6.0,\"skinColor\":0.5,\"gender\":1},"
            + "\"myTeamSettings\":{\"skinColor\":0.5,\"jerseyColor\":0.5,\"shortsColor\":0.5},"
            + "\"opponentTeamSettings\":{\"skinColor\":0.5,\"jerseyColor\":0.5,\"shortsColor\":0.5},\"court\":1}";

        public string getGameSettingsFromDb()
        {
            string stored = RecordFile.Read("gamesettings");
            return stored == "" ? DefaultSettings : stored;
        }

        public void saveGameSettingsToDb(string json) { RecordFile.Write("gamesettings", json); }
    }

    public class PlayerPositionPurchaseStatusDataAccessHelper
    {
        public string getPlayerPositionPurchaseStatus() { return RecordFile.Read("playerpositionpurchasestatus"); }
        public void savePlayerPositionPurchaseStatus(string json) { RecordFile.Write("playerpositionpurchasestatus", json); }
    }

    public class ScoreDataAccessHelper
    {
        public string getScoreData() { return RecordFile.Read("scoredata"); }
        public void saveScoreData(string json) { RecordFile.Write("scoredata", json); }
    }

    public class InAppPaymentStatusDataAccessHelper
    {
        public string getInAppPaymentStatus() { return RecordFile.Read("inapppaymentstatus"); }
        public void saveInAppPaymentStatus(string json) { RecordFile.Put("inapppaymentstatus", "productIdentifier", json); }
    }

    public class InAppTransactionDataAccessHelper
    {
        public string getAllInAppTransactions() { return RecordFile.Read("inapptransactions"); }
        public void saveInAppTransaction(string json) { RecordFile.Put("inapptransactions", "orderIdentifier", json); }

        public bool transactionExistsInDb(string orderIdentifier)
        {
            string stored = RecordFile.Read("inapptransactions");
            return stored != "" && JsonNode.Parse(stored).AsArray().Any(r => (string)r["orderIdentifier"] == orderIdentifier);
        }
    }
}
