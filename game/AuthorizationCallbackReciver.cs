/*
 * Receives the native sign-in result as a string and passes a bool to the registered callbacks.
 * The exact text "true" maps straight to true. Any other text is parsed as JSON into AuthResponce;
 * its AppID becomes the local user's id and its IsSuccess is passed on.
 */
using UnityEngine;
using System;
using UnityEngine.SocialPlatforms.Impl;

public class AuthResponce {
	public bool IsSuccess;
	public string AppID;
}

public class AuthorizationCallbackReciver : MonoBehaviour {

	/// <summary>
	/// Starts as an empty delegate, so invoking it with no callback registered does nothing instead
	/// of throwing.
	/// </summary>
	private Action<bool> onCallbackReceived = delegate {};

	void Start () {
		DontDestroyOnLoad(this);
	}
	
	public void AddCallBackReciever(Action<bool> callBack)
	{
		Debug.Log ("AddCallBackReciever");
		onCallbackReceived += callBack;
	}

	public void CallbackRecieved(string response)
	{
		Debug.Log ("AuthorizationCallbackReciver CallbackRecieved: " + response);

		// The comparison is case-sensitive, so "True" falls into the JSON branch.
		if (String.Compare(response, "true") == 0) {
			onCallbackReceived(true);
		} else {
			Debug.Log("Log case responce: " + response);
			AuthResponce responce = LitJson.JsonMapper.ToObject<AuthResponce> (response);


			Debug.Log("Log AuthResponce.responce IsSuccess: " + responce.IsSuccess + " AppID: " + responce.AppID);
			(Social.localUser as LocalUser).SetUserID(responce.AppID);

			onCallbackReceived(responce.IsSuccess);

		}
	}




}
