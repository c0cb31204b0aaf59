/*
 * Implements Unity's ISocialPlatform by forwarding sign-in, achievements and leaderboards to
 * NativeCodeUtil, which calls the Android activity for the current build flavor. Authenticate and
 * the two Load calls hand their callbacks to NativeCodeUtil, which registers them with
 * AndroidCallbackManager so the native reply reaches them later. ReportProgress and ReportScore
 * never invoke their callbacks. The remaining members only log: the Create methods return null and
 * GetLoading returns true.
 */
using System;
using UnityEngine;
using UnityEngine.SocialPlatforms;
using UnityEngine.SocialPlatforms.Impl;

public class GooglePlayServicesPlatform: ISocialPlatform
{
	#region ISocialPlatform implementation
	
	public GooglePlayServicesPlatform()
	{
		// An Impl LocalUser, so the cast in AuthorizationCallbackReciver succeeds while this
		// platform is active.
		localUser = new LocalUser ();
	}
	
	public void ShowAchievementsUI()
	{
		Debug.Log ("GooglePlayServicesPlatform ShowAchievementsUI");
		NativeCodeUtil.ShowAchievements ();
	}
	
	public void ShowLeaderboardUI()
	{
		Debug.Log ("GooglePlayServicesPlatform ShowLeaderboardUI");
		NativeCodeUtil.ShowLeaderboards ();
	}
	
	public void Authenticate(ILocalUser user, System.Action<bool> callback)
	{
		Debug.Log ("GooglePlayServicesPlatform Authenticate");
		// The user argument is not used; the result arrives later through
		// AuthorizationCallbackReciver.
		NativeCodeUtil.Authenticate (callback);
	}
	
	public void ReportProgress(string achievementID, double progress, System.Action<bool> callback)
	{
		Debug.Log ("ReportProgress");
		// NativeCodeUtil unlocks only when progress exceeds 99. A progress of 50 does nothing,
		// while 100 unlocks.
		NativeCodeUtil.ReportAchievementScore (achievementID, progress);
	}
	
	public void ReportScore(long score, string board, System.Action<bool> callback)
	{
		Debug.Log ("GooglePlayServicesPlatform ReportScore");
		NativeCodeUtil.ReportLeaderboardScore (score, board);

		
	}
	
	public void LoadScores(string leaderboardID, Action<IScore[]> callback)
	{
		Debug.Log ("LoadScores");
		NativeCodeUtil.LoadScore (leaderboardID, callback);
	}
	
	
	public void LoadAchievements(System.Action<IAchievement[]> callback)
	{
		Debug.Log ("LoadAchievements");

		NativeCodeUtil.LoadAchievements (callback);
	}
	
	public void LoadUsers(string[] userIDs, Action<IUserProfile[]> callback)
	{
		Debug.Log ("LoadUsers");
	}
	
	public void LoadAchievementDescriptions(Action<IAchievementDescription[]> callback)
	{
		Debug.Log ("LoadAchievementDescriptions");
	}
	
	public IAchievement CreateAchievement()
	{
		Debug.Log ("CreateAchievement");
		return null;
	}
	
	public ILeaderboard CreateLeaderboard()
	{
		Debug.Log ("CreateLeaderboard");
		return null;
	}
	
	public void LoadFriends (ILocalUser user, Action<bool> callback)
	{
		Debug.Log ("LoadFriends");
	}
	
	public void LoadScores (ILeaderboard board, Action<bool> callback)
	{
		Debug.Log ("LoadScores");
	}
	
	public bool GetLoading (ILeaderboard board)
	{
		Debug.Log ("GetLoading");
		return true;
	}
	#endregion
	
	public ILocalUser localUser {
		get;
		private set;
	}
	
	
	/// <summary>
	/// Property bag; GetScoreCallBackReceiver sets only userID and value, so the other properties
	/// keep their defaults. Its ReportScore does nothing.
	/// </summary>
	public class GooglePlayServicesScore : IScore
	{
		#region IScore implementation
		public DateTime date {
			get;
			set;
		}
		
		public string formattedValue {
			get;
			set;
		}
		
		public string leaderboardID {
			get;
			set;
		}
		
		public int rank {
			get;
			set;
		}
		
		public string userID {
			get;
			set;
		}
		
		public long value {
			get;
			set;
		}
		
		public void ReportScore (Action<bool> callback)
		{

			
		}
		#endregion
	}
}
