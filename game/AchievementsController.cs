/*
 * Signs the player in to Google Play Games, merges cached and server achievement progress, and
 * relays game events to listeners. Awake publishes the instance and starts authentication. Its
 * callback, PostSetup, checks which user is signed in, registers child Achievement components
 * under their mapped ids and requests server progress. After that progress is merged, Init runs on
 * each achievement that is not yet complete. The On... methods each log a line and then raise the
 * matching event.
 */
using UnityEngine;
using UnityEngine.SocialPlatforms;
using System.Collections.Generic;
using System;
using UnityEngine.UI;

public class AchievementsController : MonoBehaviour {

    private const string _userIdKey = "social_user_id";

    private static AchievementsController _instance = null;
    public static AchievementsController instance {
        get {
            return _instance ?? (_instance = new AchievementsController());
        }
    }

    private Dictionary<string, Achievement> _achievements;

    #region callbacks

    /// <summary>
    /// Each event starts with an empty handler, so raising it needs no null check even when nothing
    /// has subscribed.
    /// </summary>
    public event Action<PassInfo> onPassEvent = (a) => { };
    public event Action onAvatarEvent = () => { };
    public event Action onTeamEvent = () => { };
    public event Action<PromptInfo> onPromptAnswer = (a) => { };

    #endregion

    void Awake() {

        _instance = this;

        // Keeps this object, and with it the registered achievements, across scene loads.
        DontDestroyOnLoad(this);

        _achievements = new Dictionary<string, Achievement>();

        Social.Active = new GooglePlayServicesPlatform();

        // Authentication finishes asynchronously, so setup continues in PostSetup whether or not
        // sign-in succeeds.
        Social.localUser.Authenticate(PostSetup);

    }

    private void PostSetup(bool isSuccess) {

        // When a different user signs in, all local prefs are wiped, so progress is never mixed
        // between accounts. A failed sign-in has no user, so the prefs and the stored id stay.
        if ( isSuccess ) {
            if ( PlayerPrefs.HasKey(_userIdKey) && PlayerPrefs.GetString(_userIdKey) != Social.localUser.id ) {
                PlayerPrefs.DeleteAll();
            }

            PlayerPrefs.SetString( _userIdKey, Social.localUser.id );
        }

        // This runs after both a failed and a successful sign-in. With a failed sign-in the cached
        // progress is still used.
        SetupAchievements( GetComponentsInChildren<Achievement>() );
    }

    public void OnSuccessfulPass( PassInfo passInfo ) {
        Debug.Log( passInfo.hitType + " " + passInfo.playerPosition + " " + passInfo.difficulty );
        onPassEvent( passInfo );
    }

    public void OnAvatarChanged() {

        Debug.Log("avatar changed");
        onAvatarEvent();
    }

    public void OnTeamChanged() {

        Debug.Log("team changed");
        onTeamEvent();
    }

    public void OnPromptAnswered(PromptInfo info) {

        Debug.Log("prompt answered");
        onPromptAnswer(info);
    }


    
    private void SetupAchievements(Achievement[] achievements) {

        foreach (Achievement achievement in achievements) {
            // Each id is replaced by its mapped id before it keys the dictionary, so server
            // results can be matched by id. If two components map to the same id, the later one
            // replaces the earlier entry.
            achievement.id = GooglePlayAchievementsIds.GetMappedId(achievement.id);
            _achievements[ achievement.id ] = achievement;


            // if is in our local cache and the progress there is higher.
            if ( PlayerPrefs.HasKey(achievement.id) && PlayerPrefs.GetInt(achievement.id) > achievement.currentConditionCount  ) {
                achievement.currentConditionCount = PlayerPrefs.GetInt( achievement.id );
            }
        }

        // Server progress arrives later in OnAchievementsLoaded.
        Social.LoadAchievements(OnAchievementsLoaded);
    }


    private void OnAchievementsLoaded(IAchievement[] achievements) {

        Debug.Log("OnAchievementsLoaded");

        foreach ( IAchievement achievement in achievements ) {

            // The server's percentage is stored as reported, before the count is derived from it.
            _achievements[ achievement.id ].percentCompleted = achievement.percentCompleted;

            // Keeps the higher of the local and server progress. The percentage runs from 0 to 100
            // and the product is truncated: with 10 conditions and 35 it gives 3.
            if ( (int)(_achievements[ achievement.id ].conditionCount * achievement.percentCompleted / 100) > _achievements[achievement.id].currentConditionCount  ) {
                _achievements[achievement.id].currentConditionCount =  (int)(_achievements[ achievement.id ].conditionCount * achievement.percentCompleted / 100);
            }
        }

        foreach ( Achievement achievement in _achievements.Values) {

            // An achievement whose count has reached conditionCount, from the cache or the server,
            // does not get Init.
            if ( achievement.currentConditionCount < achievement.conditionCount ) {
                achievement.Init( this );
            }
        }

    }
}
