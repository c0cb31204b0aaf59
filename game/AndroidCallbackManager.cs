/*
 * Creates one named GameObject per pending native request and returns that object's name, which
 * NativeCodeUtil passes to the Android side for the reply. Each object holds a receiver component
 * carrying the caller's callback. NativeCodeUtil reaches the manager through CurrentManager, which
 * OnEnable sets, so a manager must be enabled before any Add call. For example, the first three
 * requests are named reciver_1000, reciver_1001 and reciver_1002.
 */
using UnityEngine;
using UnityEngine.SocialPlatforms;
using System;

public class AndroidCallbackManager : MonoBehaviour {

	/// <summary>
	/// All three Add methods share this counter, so names stay unique across callback kinds. It is
	/// incremented only after the object is built.
	/// </summary>
	private int nextRecieverID = 1000;

	private static AndroidCallbackManager _current; 
	public static AndroidCallbackManager CurrentManager {
		get { 
			return _current; 
		}
	}

	void OnEnable(){
		// The last instance to be enabled replaces any earlier one, and DontDestroyOnLoad keeps it
		// across scene loads.
		_current = this;
		DontDestroyOnLoad(this);
	}

	void Start () {
	}

	public string AddGetAchievementsCallback(Action<IAchievement[]> callback)
	{
		string recieverName = "reciver_" + nextRecieverID;

		Debug.Log ("AddGetAchievementsCallback: " + recieverName);
		GameObject recieverObject = new GameObject (recieverName);
		GetAchievementsCallbackReciever reciever = recieverObject.AddComponent<GetAchievementsCallbackReciever> ();
		reciever.AddCallBackReciever (callback);
		nextRecieverID++;
		return recieverName;
	}

	public string AddAuthentificationCallback(Action<bool> callBack)
	{
		string recieverName = "reciver_" + nextRecieverID;

		Debug.Log ("AddAuthentificationCallback");
		GameObject recieverObject = new GameObject (recieverName);
		AuthorizationCallbackReciver reciever = recieverObject.AddComponent<AuthorizationCallbackReciver> ();
		reciever.AddCallBackReciever (callBack);
		nextRecieverID++;
		return recieverName;
	}

	public string AddGetScoreCalllback(Action<IScore[]> callback)
	{
		Debug.Log ("AddGetScoreCalllback");
		string recieverName = "reciver_" + nextRecieverID;
		
		GameObject recieverObject = new GameObject (recieverName);
		GetScoreCallBackReceiver reciever = recieverObject.AddComponent<GetScoreCallBackReceiver> ();
		reciever.AddCallBackReciever (callback);
		nextRecieverID++;
		return recieverName;
	}

}
