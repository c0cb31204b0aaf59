/*
 * An ISocialPlatform that answers at once without any service. Authenticate reports success,
 * LoadAchievements and LoadScores return empty arrays, and the other members only log when
 * isShowDebug is set. Those three callbacks run synchronously inside the call; callbacks passed to
 * any other method are never invoked. PCServicesUser routes Authenticate and LoadFriends back
 * through Social.Active, so while this platform is active they land in the methods here.
 */
using UnityEngine.SocialPlatforms;
using UnityEngine;
using System;
using UnityEngine.SocialPlatforms.Impl;

public class PCServicesPlatform : ISocialPlatform {

	/// <summary>
	/// Guards every Debug.Log in this class and starts as false.
	/// </summary>
	protected bool isShowDebug = false;

	public PCServicesPlatform ()
	{
		localUser = new PCServicesUser ();
	}

	public void LoadUsers (string[] userIDs, Action<IUserProfile[]> callback)
	{
		if (isShowDebug) {
			Debug.Log ("LoadUsers");
		}
	}

	public void ReportProgress (string achievementID, double progress, Action<bool> callback)
	{
		if (isShowDebug) {
			Debug.Log ("ReportProgress");
		}
	}

	public void LoadAchievementDescriptions (Action<IAchievementDescription[]> callback)
	{
		if (isShowDebug) {
			Debug.Log ("LoadAchievementDescriptions");
		}
	}

	public void LoadAchievements (Action<IAchievement[]> callback)
	{
		if (isShowDebug) {
			Debug.Log ("LoadAchievements");
		}
		// An empty array rather than null, so callers that iterate the result loop zero times.
		callback.Invoke (new IAchievement[0]);
	}

	public IAchievement CreateAchievement ()
	{
		if (isShowDebug) {
			Debug.Log ("CreateAchievement");
		}
		return null;
	}

	public void ReportScore (long score, string board, Action<bool> callback)
	{
		if (isShowDebug) {
			Debug.Log ("ReportScore");
		}
	}

	public void LoadScores (string leaderboardID, Action<IScore[]> callback)
	{
		if (isShowDebug) {
			Debug.Log ("LoadScores");
		}
		// An empty array means a caller looking for the local user's row finds none, so
		// LeaderboardsController starts that mode's score at 0.
		callback.Invoke (new IScore[0]);
	}

	public ILeaderboard CreateLeaderboard ()
	{
		if (isShowDebug) {
			Debug.Log ("CreateLeaderboard");
		}
		return null;
	}

	public void ShowAchievementsUI ()
	{
		if (isShowDebug) {
			Debug.Log ("ShowAchievementsUI");
		}
	}

	public void ShowLeaderboardUI ()
	{
		if (isShowDebug) {
			Debug.Log ("ShowLeaderboardUI");
		}
	}

	public void Authenticate (ILocalUser user, Action<bool> callback)
	{
		if (isShowDebug) {
			Debug.Log ("Authenticate");
		}
		// Reports true, although PCServicesUser.authenticated stays false because nothing here
		// sets it.
		callback.Invoke (true);
	}

	public void LoadFriends (ILocalUser user, Action<bool> callback)
	{
		if (isShowDebug) {
			Debug.Log ("LoadFriends");
		}
	}

	public void LoadScores (ILeaderboard board, Action<bool> callback)
	{
		if (isShowDebug) {
			Debug.Log ("LoadScores");
		}
	}

	public bool GetLoading (ILeaderboard board)
	{
		if (isShowDebug) {
			Debug.Log ("GetLoading");
		}
		return true;
	}

	public ILocalUser localUser{
		get;
		private set;
	}

	/// <summary>
	/// All properties have private setters that nothing in this class assigns, so id and userName
	/// stay null and the flags stay false.
	/// </summary>
	public class PCServicesUser : UnityEngine.SocialPlatforms.ILocalUser {
		#region IUserProfile implementation
		public string userName {
			get;
			private set;
		}

		public string id {
			get;
			private set;
		}

		public bool isFriend {
			get;
			private set;
		}

		public UserState state {
			get;
			private set;
		}
		#endregion
		#region ILocalUser implementation
		public void Authenticate (Action<bool> callback)
		{
			// Social.Active is whichever platform Unity currently has active, not necessarily the
			// one that created this user.
			Social.Active.Authenticate (this, callback);
		}
		public void LoadFriends (Action<bool> callback)
		{
			Social.Active.LoadFriends (this, callback);
		}
		public IUserProfile[] friends {
			get;
			private set;
		}
		public bool authenticated {
			get;
			private set;
		}
		public bool underage {
			get;
			private set;
		}
		public Texture2D image {
			get;
			private set;
		}
		#endregion
	}
}
