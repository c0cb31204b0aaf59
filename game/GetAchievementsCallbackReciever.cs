using UnityEngine;
using System;

using UnityEngine.SocialPlatforms;

public class AchievementResponce {
	public bool isUnlocked;
	public string achievementID;
	public int progress;
}

public class GetAchievementsCallbackReciever : MonoBehaviour {

	/// <summary>
	/// Capacity for achievement replies, and the size of the array below.
	/// </summary>
	private const int numberOfAchievements = 85;
	private int addedAchievements = 0;

	private Action<IAchievement[]> onCallbackReceived = delegate {};
	Achievement[] achievements = new Achievement[numberOfAchievements];
	
	void Start () {
		DontDestroyOnLoad(this);
	}
	
	public void AddCallBackReciever(Action<IAchievement[]> callback)
	{
		Debug.Log ("AddCallBackReciever");
		onCallbackReceived += callback;
	}
	
	/// <summary>
	/// Each native reply carries one achievement; the whole array goes to the callbacks once the
	/// last one has replied.
	/// </summary>
	public void CallbackRecieved(string response)
	{
		Debug.Log ("GetAchievementsCallbackReciever CallbackRecieved: " + response);

		AchievementResponce achievementResponce = LitJson.JsonMapper.ToObject<AchievementResponce> (response);

		Achievement currentAchievement = new Achievement ();
		// Only locked or unlocked is kept, so percentCompleted is either 0 or 100 and the progress
		// field is ignored.
		if (achievementResponce.isUnlocked == true) {
			currentAchievement.percentCompleted = 100;
		} else {
			currentAchievement.percentCompleted = 0;
		}
		currentAchievement.id = achievementResponce.achievementID;

		// An 86th reply to the same receiver runs past the array end and throws.
		achievements [addedAchievements] = currentAchievement;
		Debug.Log ("CallbackRecieved addedAchievements: " + addedAchievements);
		addedAchievements++;

		// The callbacks get the array once, when every achievement has replied.
		if (addedAchievements == numberOfAchievements) {
			Debug.Log ("CallbackRecieved call -> onCallbackReceived");
			onCallbackReceived(achievements);
		}
	}
}
