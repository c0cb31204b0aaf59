using System;
using UnityEngine;
using UnityEngine.SocialPlatforms;

public class NativeCodeUtilsKey {

	public const string packageName = "com.belvazo.belvazo";

	public const string purchaseId = "com.belvazo.belvazo.playerposition.unlockallpositions";

	public const string platformIos = "iOS";
	public const string platformGooglePlay = "play_store";
	public const string platformAmazon = "amazon";
}

public class NativeCodeUtil {
    

	private static string _iosUrlPart = "itms-apps://ax.itunes.apple.com/WebObjects/MZStore.woa/wa/viewContentsUserReviews?type=Purple+Software&id={0}";
	private static string _ios7UrlPart = "itms-apps://itunes.apple.com/app/id{0}";
	
	private static string iosId = "YOUR_IOS_APP_ID";

	private static float _iOsMajorVersion = -1;
	public static float iOsMajorVersion {
		get {
			if(_iOsMajorVersion < 0)
			{
				string currentiOsVersion = SystemInfo.operatingSystem.Replace("iPhone OS ", string.Empty);
				float.TryParse(currentiOsVersion.Split('.')[0], out _iOsMajorVersion);
			}
			return _iOsMajorVersion;
		}
	}
	
    public static void ShowRateUsPopup()
    {
        Debug.Log("ShowRateUsPopup()");
		string currentBuildType = GetCurrentBuildType ();

		if (currentBuildType == NativeCodeUtilsKey.platformIos) {
			Application.OpenURL(string.Format(iOsMajorVersion >= 7 ? _ios7UrlPart : _iosUrlPart, iosId));
		}else if (currentBuildType == NativeCodeUtilsKey.platformAmazon) {
			var unity3dUtil = new AndroidJavaClass("com.belvazo.Unity3dUtil");
			unity3dUtil.CallStatic("ShowRateUsPopupAmazon");
		}else {
			var unity3dUtil = new AndroidJavaClass("com.belvazo.Unity3dUtil");
			unity3dUtil.CallStatic("ShowRateUsPopupGoogle");
		}
    }


	public static string GetCurrentBuildType()
	{
		Debug.Log("GetCurrentBuildType()");
		#if UNITY_IOS
		return NativeCodeUtilsKey.platformIos;
		#else
		var unity3dUtil = new AndroidJavaClass("com.belvazo.Unity3dUtil");
		string flavor = unity3dUtil.CallStatic<string>("GetFlavor");
		Debug.Log("GetCurrentBuildType() level:" + flavor);
		return flavor;
		#endif
	}
	
	public static void ShowLeaderboards(){

		string buildType = GetCurrentBuildType ();
		if (buildType == NativeCodeUtilsKey.platformAmazon) {
			Debug.Log ("ShowLeaderboards android");
			AndroidJavaClass _pluginClass = new AndroidJavaClass ("com.belvazo.belvazo.UnityPlayerNativeActivity");
			_pluginClass.CallStatic ("ShowLeaderboardTable", -1);
		} else if (buildType == NativeCodeUtilsKey.platformGooglePlay) {
			Debug.Log ("ShowLeaderboards android");
			AndroidJavaClass _pluginClass = new AndroidJavaClass ("com.belvazo.belvazo.UnityPlayerNativeActivity");
			_pluginClass.CallStatic ("ShowLeaderboardTable", -1);
		}

	}
	
	
	public static void  LoadAchievements(System.Action<IAchievement[]> callback){
		
		Debug.Log ("NativeCodeUtil Authenticate Android");
		var idFn = AndroidCallbackManager.CurrentManager.AddGetAchievementsCallback (callback);
		
		string buildType = GetCurrentBuildType ();
		if (buildType == NativeCodeUtilsKey.platformAmazon) {
			Debug.Log ("LoadAchievements amazon");
			AndroidJavaClass _pluginClass = new AndroidJavaClass ("com.belvazo.belvazo.UnityPlayerNativeActivity");
			_pluginClass.CallStatic ("LoadAchievementsList", idFn);
		}else if (buildType == NativeCodeUtilsKey.platformGooglePlay) {
			Debug.Log ("LoadAchievements android");
			AndroidJavaClass _pluginClass = new AndroidJavaClass ("com.belvazo.belvazo.UnityPlayerNativeActivity");
			_pluginClass.CallStatic ("LoadAchievementsList", idFn);
		}
	}

	public static void ShowAchievements()
	{
		string buildType = GetCurrentBuildType ();
		if (buildType == NativeCodeUtilsKey.platformAmazon) {
			Debug.Log ("ShowAchievements amazon");
			AndroidJavaClass _pluginClass = new AndroidJavaClass ("com.belvazo.belvazo.UnityPlayerNativeActivity");
			_pluginClass.CallStatic ("ShowAchievementsTable", -1);
		}else if (buildType == NativeCodeUtilsKey.platformGooglePlay) {
			Debug.Log ("ShowAchievements android");
			AndroidJavaClass _pluginClass = new AndroidJavaClass ("com.belvazo.belvazo.UnityPlayerNativeActivity");
			_pluginClass.CallStatic ("ShowAchievementsTable", -1);
		}
	}
	public static void Authenticate(Action<bool> callback)
	{
		Debug.Log ("NativeCodeUtil Authenticate Android");
		var idFn = AndroidCallbackManager.CurrentManager.AddAuthentificationCallback (callback);
		Debug.Log ("AndroidCallbackManager Got Callback");
		string buildType = GetCurrentBuildType ();
		Debug.Log ("Build type is " + GetCurrentBuildType ());

		if (buildType == NativeCodeUtilsKey.platformAmazon) {
			Debug.Log ("Authenticate amazon");
			AndroidJavaClass _pluginClass = new AndroidJavaClass ("com.belvazo.belvazo.UnityPlayerNativeActivity");
			_pluginClass.CallStatic ("initAmazonGameCircle");

		}else if (buildType == NativeCodeUtilsKey.platformGooglePlay) {
			Debug.Log ("Authenticate android");
			AndroidJavaClass _pluginClass = new AndroidJavaClass ("com.belvazo.belvazo.UnityPlayerNativeActivity");
			_pluginClass.CallStatic ("LoginToGMS", idFn);
		}

	}
	
	public static void ReportLeaderboardScore(long score, string leaderboardID)
	{
		Debug.Log ("NativeCodeUtil ReportLeaderboardScore score: " + score + " leaderboardID: " + leaderboardID);

		string buildType = GetCurrentBuildType ();
		if (buildType == NativeCodeUtilsKey.platformAmazon) {
			Debug.Log ("ReportLeaderboardScore amazon");
			AndroidJavaClass _pluginClass = new AndroidJavaClass ("com.belvazo.belvazo.UnityPlayerNativeActivity");
			_pluginClass.CallStatic ("SendLeaderboardsScore", score, leaderboardID);
		}else if (buildType == NativeCodeUtilsKey.platformGooglePlay) {
			Debug.Log ("ReportLeaderboardScore android");
			AndroidJavaClass _pluginClass = new AndroidJavaClass ("com.belvazo.belvazo.UnityPlayerNativeActivity");
			_pluginClass.CallStatic ("SendLeaderboardsScore", score, leaderboardID);
		}
	}
	
	public static void ReportAchievementScore(string achievementID, double progress)
	{
		Debug.Log ("NativeCodeUtil ReportAchievementScore achievementID: " + achievementID + " progress: " + progress);
		if (progress > 99) {
			string buildType = GetCurrentBuildType ();
			if (buildType == NativeCodeUtilsKey.platformAmazon) {
				Debug.Log ("ReportAchievementScore amazon");
				AndroidJavaClass _pluginClass = new AndroidJavaClass ("com.belvazo.belvazo.UnityPlayerNativeActivity");
				_pluginClass.CallStatic ("UnlockAchievement", achievementID);
			}else if (buildType == NativeCodeUtilsKey.platformGooglePlay) {
				Debug.Log ("ReportAchievementScore android");
				AndroidJavaClass _pluginClass = new AndroidJavaClass ("com.belvazo.belvazo.UnityPlayerNativeActivity");
				_pluginClass.CallStatic ("UnlockAchievement", achievementID);
			}

		}
	}

	public static void LoadScore(string leaderboardID, System.Action<IScore[]> callback)
	{
		Debug.Log ("LoadScore: " + leaderboardID);

		var idFn = AndroidCallbackManager.CurrentManager.AddGetScoreCalllback (callback);

		string buildType = GetCurrentBuildType ();
		if (buildType == NativeCodeUtilsKey.platformAmazon) {
			Debug.Log (" LoadScore amazon");
			AndroidJavaClass _pluginClass = new AndroidJavaClass ("com.belvazo.belvazo.UnityPlayerNativeActivity");
			_pluginClass.CallStatic ("LoadLeaderboardScores", leaderboardID, idFn);
		}else if (buildType == NativeCodeUtilsKey.platformGooglePlay) {
			Debug.Log (" LoadScore android");
			AndroidJavaClass _pluginClass = new AndroidJavaClass ("com.belvazo.belvazo.UnityPlayerNativeActivity");
			_pluginClass.CallStatic ("LoadLeaderboardScores", leaderboardID, idFn);
		}

	}

	public static string GetCurrentMarket()
	{
		string result = "unknown";
		string buildType = GetCurrentBuildType ();
		if (buildType == NativeCodeUtilsKey.platformIos) {
			result = "iTunes";
		}else if (buildType == NativeCodeUtilsKey.platformGooglePlay) {
			result = "GooglePlay";
		}else if (buildType == NativeCodeUtilsKey.platformAmazon) {
			result = "Amazon";
		}
		
		return result;
	}
	

}
