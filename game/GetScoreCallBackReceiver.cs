/*
 * Turns each native score reply, a plain integer string, into a one-element score array for the
 * local user and passes it to the registered callbacks.
 */
using UnityEngine;
using System;
using UnityEngine.SocialPlatforms;

public class GetScoreCallBackReceiver : MonoBehaviour {

	private Action<IScore[]> onCallbackReceived = delegate {};
	
	void Start () {
		DontDestroyOnLoad(this);
	}

	public void AddCallBackReciever(Action<IScore[]> callBack)
	{
		Debug.Log("AddCallBackReciever");
		onCallbackReceived += callBack;
	}

	public void CallbackRecieved(string response)
	{
		Debug.Log ("GetCallBackReciver CallbackRecieved: " + response);
		
		GooglePlayServicesPlatform.GooglePlayServicesScore score = new GooglePlayServicesPlatform.GooglePlayServicesScore ();
		// The id is the local user's own, so a comparison against Social.localUser.id matches this
		// score.
		score.userID = Social.localUser.id;
		Debug.Log ("score.userID: " + score.userID);
		// Text that is not a number throws FormatException here, before any callback runs.
		score.value = Convert.ToInt64 (response);
		Debug.Log ("score.value: " + score.value);
		
		onCallbackReceived(new IScore[]{score});
	}
}
