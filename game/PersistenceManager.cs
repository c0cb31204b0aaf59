/*
 * Loads and saves game settings, a player-position purchase status, a score, in-app payment
 * statuses and in-app transactions by calling Java helper classes through Unity's
 * AndroidJavaObject. Each getter creates a helper, calls a method that returns a JSON string,
 * deserializes it with LitJson into a VS-prefixed mirror type, then copies the fields into the
 * game's own model type. Each saver goes the other way: it copies the model into a mirror,
 * serializes it to JSON and passes that string to the helper's save method. No state is kept
 * between calls, since every method builds a new helper object.
 */
using System.Text;
using LitJson;
using UnityEngine;

public class PersistenceManager
{
    public PersistenceManager()
    {
    }

    /// <summary>
    /// Builds a string whose length is the builder's Capacity: a space, a null character, then
    /// asterisks for the remaining Capacity minus two slots. With a capacity of 8 the result is a
    /// space, a null and six asterisks.
    /// </summary>
    private static string GetStringBuffer(int bufferSize)
    {
        StringBuilder stringBuilder = new StringBuilder(" ", bufferSize);
        stringBuilder.Append('\0');
        stringBuilder.Append('*', stringBuilder.Capacity - 2);
        return stringBuilder.ToString();
    }

    /// <summary>
    /// Reads the whole settings object in one call and rebuilds each of its four settings groups
    /// plus the court value.
    /// </summary>
    public static GameSettings GetGameSettings()
    {
        AndroidJavaObject dataAccessHelper = new AndroidJavaObject("com.belvazo.belvazo.GameSettingsDataAccessHelper", new object[0]);
        string gameSettingsString = dataAccessHelper.Call<string>("getGameSettingsFromDb", new object[0]);
        // LitJson matches JSON keys to the mirror type's field names, so the keys read here are
        // the ones SaveGameSettings writes from the same type.
        VSGameSettings vsGameSettings = JsonMapper.ToObject<VSGameSettings>(gameSettingsString);
        
        GameSettings gameSettings = new GameSettings();
        gameSettings.GeneralSettings = new GeneralSettings();
        // The mirror's numeric fields are read with explicit float casts and written from floats
        // without one, so they are stored as a wider type and narrowed here.
        gameSettings.GeneralSettings.MusicVolume = (float)vsGameSettings.generalSettings.musicVolume;
        gameSettings.GeneralSettings.SfxVolume = (float)vsGameSettings.generalSettings.sfxVolume;
        // Enums are stored as plain integers; the cast does not check the value, so an integer
        // with no matching GameHintsShowMode member still becomes a value of that type.
        gameSettings.GeneralSettings.GameHintsShowMode = (GameHintsShowMode)vsGameSettings.generalSettings.gameHintsShowMode;
        gameSettings.GeneralSettings.IsGameHintsShown = vsGameSettings.generalSettings.isGameHintsShown;

        gameSettings.AvatarSettings = new AvatarSettings();
        gameSettings.AvatarSettings.Height = (float)vsGameSettings.avatarSettings.height;
        gameSettings.AvatarSettings.SkinColor = (float)vsGameSettings.avatarSettings.skinColor;
        gameSettings.AvatarSettings.Gender = (Gender)vsGameSettings.avatarSettings.gender;
        
        gameSettings.MyTeamSettings = new TeamSettings();
        gameSettings.MyTeamSettings.SkinColor = (float)vsGameSettings.myTeamSettings.skinColor;
        gameSettings.MyTeamSettings.JerseyColor = (float)vsGameSettings.myTeamSettings.jerseyColor;
        gameSettings.MyTeamSettings.ShortsColor = (float)vsGameSettings.myTeamSettings.shortsColor;

        gameSettings.OpponentTeamSettings = new TeamSettings();
        gameSettings.OpponentTeamSettings.SkinColor = (float)vsGameSettings.opponentTeamSettings.skinColor;
        gameSettings.OpponentTeamSettings.JerseyColor = (float)vsGameSettings.opponentTeamSettings.jerseyColor;
        gameSettings.OpponentTeamSettings.ShortsColor = (float)vsGameSettings.opponentTeamSettings.shortsColor;

        // Court is stored as an integer and cast back to CourtSettings with no range check.
        gameSettings.Court = (CourtSettings)vsGameSettings.court;

        return gameSettings;
    }
    
    /// <summary>
    /// Writes every field of the settings object, so each nested group of gameSettings must be
    /// non-null or the property access throws.
    /// </summary>
    public static void SaveGameSettings(GameSettings gameSettings)
    {
        VSGameSettings vsGameSettings = new VSGameSettings();
        vsGameSettings.generalSettings = new VSGeneralSettings();
        vsGameSettings.generalSettings.musicVolume = gameSettings.GeneralSettings.MusicVolume;
        vsGameSettings.generalSettings.sfxVolume = gameSettings.GeneralSettings.SfxVolume;
        // Enums are written as their integer values, so renumbering or reordering enum members
        // changes the meaning of data already saved.
        vsGameSettings.generalSettings.gameHintsShowMode = (int)gameSettings.GeneralSettings.GameHintsShowMode;
        vsGameSettings.generalSettings.isGameHintsShown = gameSettings.GeneralSettings.IsGameHintsShown;

        vsGameSettings.avatarSettings = new VSAvatarSettings();
        vsGameSettings.avatarSettings.height = gameSettings.AvatarSettings.Height;
        vsGameSettings.avatarSettings.skinColor = gameSettings.AvatarSettings.SkinColor;
        vsGameSettings.avatarSettings.gender = (int)gameSettings.AvatarSettings.Gender;
        
        vsGameSettings.myTeamSettings = new VSTeamSettings();
        vsGameSettings.myTeamSettings.skinColor = gameSettings.MyTeamSettings.SkinColor;
        vsGameSettings.myTeamSettings.jerseyColor = gameSettings.MyTeamSettings.JerseyColor;
        vsGameSettings.myTeamSettings.shortsColor = gameSettings.MyTeamSettings.ShortsColor;

        vsGameSettings.opponentTeamSettings = new VSTeamSettings();
        vsGameSettings.opponentTeamSettings.skinColor = gameSettings.OpponentTeamSettings.SkinColor;
        vsGameSettings.opponentTeamSettings.jerseyColor = gameSettings.OpponentTeamSettings.JerseyColor;
        vsGameSettings.opponentTeamSettings.shortsColor = gameSettings.OpponentTeamSettings.ShortsColor;

        vsGameSettings.court = (int)gameSettings.Court;

        // The JSON produced here is the string that GetGameSettings later hands back to
        // JsonMapper.
        string gameSettingsJsonString = JsonMapper.ToJson(vsGameSettings);

        AndroidJavaObject dataAccessHelper = new AndroidJavaObject("com.belvazo.belvazo.GameSettingsDataAccessHelper", new object[0]);
        dataAccessHelper.Call("saveGameSettingsToDb", new object[] { gameSettingsJsonString });
    }
    
    /// <summary>
    /// Returns null when the helper returns null or an empty string, meaning no status has been
    /// stored; callers must handle that null.
    /// </summary>
    public static PlayerPositionPurchaseStatus GetPlayerPositionPurchaseStatus()
    {
        PlayerPositionPurchaseStatus playerPositionPurchaseStatus = null;

        AndroidJavaObject dataAccessHelper = new AndroidJavaObject("com.belvazo.belvazo.PlayerPositionPurchaseStatusDataAccessHelper", new object[0]);
        string playerPositionPurchaseStatusString = dataAccessHelper.Call<string>("getPlayerPositionPurchaseStatus", new object[0]);

        if (!string.IsNullOrEmpty(playerPositionPurchaseStatusString))
        {
            VSPlayerPositionPurchaseStatus vsPlayerPositionPurchaseStatus = (VSPlayerPositionPurchaseStatus)JsonMapper.ToObject<VSPlayerPositionPurchaseStatus>(playerPositionPurchaseStatusString);
            playerPositionPurchaseStatus = new PlayerPositionPurchaseStatus();
            playerPositionPurchaseStatus.PlayerPosition = vsPlayerPositionPurchaseStatus.playerPosition;
            playerPositionPurchaseStatus.IsPurchased = vsPlayerPositionPurchaseStatus.isPurchased;
        }

        return playerPositionPurchaseStatus;
    }

    /// <summary>
    /// Stores one position and its purchased flag as a single JSON object.
    /// </summary>
    public static void SavePlayerPositionPurchaseStatus(PlayerPositionPurchaseStatus playerPositionPurchaseStatus)
    {
        VSPlayerPositionPurchaseStatus vsPlayerPositionPurchaseStatus = new VSPlayerPositionPurchaseStatus();
        vsPlayerPositionPurchaseStatus.playerPosition = playerPositionPurchaseStatus.PlayerPosition;
        vsPlayerPositionPurchaseStatus.isPurchased = playerPositionPurchaseStatus.IsPurchased;

        string playerPositionPurchaseStatusJsonString = JsonMapper.ToJson(vsPlayerPositionPurchaseStatus);

        AndroidJavaObject dataAccessHelper = new AndroidJavaObject("com.belvazo.belvazo.PlayerPositionPurchaseStatusDataAccessHelper", new object[0]);
        dataAccessHelper.Call("savePlayerPositionPurchaseStatus", new object[] { playerPositionPurchaseStatusJsonString });
    }

    /// <summary>
    /// Returns 0 when nothing is stored, so a missing record cannot be told apart from a saved
    /// score of 0.
    /// </summary>
    public static int GetScoreData()
    {
        int score = 0;

        AndroidJavaObject dataAccessHelper = new AndroidJavaObject("com.belvazo.belvazo.ScoreDataAccessHelper", new object[0]);
        string scoreDataString = dataAccessHelper.Call<string>("getScoreData", new object[0]);

        if (!string.IsNullOrEmpty(scoreDataString))
        {
            VSScoreData vsScoreData = JsonMapper.ToObject<VSScoreData>(scoreDataString);
            // Only the double-or-nothing mode score is read from the stored object.
            score = vsScoreData.doubleOrNothingModeScore;
        }

        return score;
    }

    /// <summary>
    /// The stored object carries just this one score field.
    /// </summary>
    public static void SaveScoreData(int score)
    {
        VSScoreData vsScoreData = new VSScoreData();
        vsScoreData.doubleOrNothingModeScore = score;

        string scoreDataJsonString = JsonMapper.ToJson(vsScoreData);

        AndroidJavaObject dataAccessHelper = new AndroidJavaObject("com.belvazo.belvazo.ScoreDataAccessHelper", new object[0]);
        dataAccessHelper.Call("saveScoreData", new object[] { scoreDataJsonString });
    }

    /// <summary>
    /// Returns null when nothing is stored; a stored empty JSON array instead gives a zero-length
    /// array, which differs from GetAllInAppTransactions.
    /// </summary>
    public static InAppPaymentStatusData[] GetInAppPaymentStatusList()
    {
        InAppPaymentStatusData[] inAppPaymentStatusList = null;

        AndroidJavaObject dataAccessHelper = new AndroidJavaObject("com.belvazo.belvazo.InAppPaymentStatusDataAccessHelper", new object[0]);
        string inAppPaymentStatusDataString = dataAccessHelper.Call<string>("getInAppPaymentStatus", new object[0]);

        if (!string.IsNullOrEmpty(inAppPaymentStatusDataString))
        {
            VSInAppPaymentStatusData[] vsInAppPaymentStatusList = (VSInAppPaymentStatusData[])JsonMapper.ToObject<VSInAppPaymentStatusData[]>(inAppPaymentStatusDataString);
            // The result array has the same length and order as the deserialized array, one new
            // model object per entry.
            inAppPaymentStatusList = new InAppPaymentStatusData[vsInAppPaymentStatusList.Length];
            for (int i = 0; i < vsInAppPaymentStatusList.Length; i++)
            {
                inAppPaymentStatusList[i] = new InAppPaymentStatusData();
                inAppPaymentStatusList[i].ProductIdentifier = vsInAppPaymentStatusList[i].productIdentifier;
                inAppPaymentStatusList[i].PaymentInProgress = vsInAppPaymentStatusList[i].paymentInProgress;
            }
        }

        return inAppPaymentStatusList;
    }

    /// <summary>
    /// Serializes a single status entry, while the getter reads back an array of them.
    /// </summary>
    public static void SaveInAppPaymentStatus(InAppPaymentStatusData inAppPaymentStatusData)
    {
        VSInAppPaymentStatusData vsInAppPaymentStatusData = new VSInAppPaymentStatusData();
        vsInAppPaymentStatusData.productIdentifier = inAppPaymentStatusData.ProductIdentifier;
        vsInAppPaymentStatusData.paymentInProgress = inAppPaymentStatusData.PaymentInProgress;

        string inAppPaymentStatusJsonString = JsonMapper.ToJson(vsInAppPaymentStatusData);

        AndroidJavaObject dataAccessHelper = new AndroidJavaObject("com.belvazo.belvazo.InAppPaymentStatusDataAccessHelper", new object[0]);
        dataAccessHelper.Call("saveInAppPaymentStatus", new object[] { inAppPaymentStatusJsonString });
    }

    /// <summary>
    /// Returns null both when nothing is stored and when the stored array is empty, so a null check
    /// covers both cases.
    /// </summary>
    public static InAppTransactionData[] GetAllInAppTransactions()
    {
        InAppTransactionData[] allInAppTransactionsList = null;

        AndroidJavaObject dataAccessHelper = new AndroidJavaObject("com.belvazo.belvazo.InAppTransactionDataAccessHelper", new object[0]);
        string inAppTransactionsString = dataAccessHelper.Call<string>("getAllInAppTransactions", new object[0]);

        if (!string.IsNullOrEmpty(inAppTransactionsString))
        {
            VSInAppTransactionData[] vsInAppTransactionsArray = (VSInAppTransactionData[])JsonMapper.ToObject<VSInAppTransactionData[]>(inAppTransactionsString);
            // An empty array is left as null rather than turned into a zero-length result.
            if (vsInAppTransactionsArray.Length > 0)
            {
                allInAppTransactionsList = new InAppTransactionData[vsInAppTransactionsArray.Length];
                for (int i = 0; i < vsInAppTransactionsArray.Length; i++)
                {
                    allInAppTransactionsList[i] = new InAppTransactionData();
                    allInAppTransactionsList[i].OrderIdentifier = vsInAppTransactionsArray[i].orderIdentifier;
                    allInAppTransactionsList[i].ProductIdentifier = vsInAppTransactionsArray[i].productIdentifier;
                    allInAppTransactionsList[i].PurchaseTime = vsInAppTransactionsArray[i].purchaseTime;
                    allInAppTransactionsList[i].PurchaseState = vsInAppTransactionsArray[i].purchaseState;
                    allInAppTransactionsList[i].DeveloperPayload = vsInAppTransactionsArray[i].developerPayload;
                }
            }
        }

        return allInAppTransactionsList;
    }

    /// <summary>
    /// Copies all five transaction fields into the mirror before serializing it as one JSON object.
    /// </summary>
    public static void SaveInAppTransaction(InAppTransactionData inAppTransactionData)
    {
        VSInAppTransactionData vsInAppTransactionData = new VSInAppTransactionData();
        vsInAppTransactionData.orderIdentifier = inAppTransactionData.OrderIdentifier;
        vsInAppTransactionData.productIdentifier = inAppTransactionData.ProductIdentifier;
        vsInAppTransactionData.purchaseTime = inAppTransactionData.PurchaseTime;
        vsInAppTransactionData.purchaseState = inAppTransactionData.PurchaseState;
        vsInAppTransactionData.developerPayload = inAppTransactionData.DeveloperPayload;

        AndroidJavaObject dataAccessHelper = new AndroidJavaObject("com.belvazo.belvazo.InAppTransactionDataAccessHelper", new object[0]);
        string inAppTransactionDataString = JsonMapper.ToJson(vsInAppTransactionData);

        dataAccessHelper.Call("saveInAppTransaction", new object[] { inAppTransactionDataString });
    }
}
