/*
 * Shows a countdown after its screen assets load, then raises CountDownFinished. Show starts a
 * coroutine that waits for CommonAssetSet2 to load, then turns on the panel and loading camera and
 * starts the ball animation. Hide turns these off, hides every ball and unloads the same asset
 * set, reversing what Show set up.
 */
using UnityEngine;
using System.Collections;
using System;

public class CountDownController : MonoBehaviour 
{
	private ScreenAssetManager _assetManager;
	
	private float _ballAppearDelay = 1.0f;
	
	private bool _isActive = false;
	
	public GameObject CountDownPanelGameObject = null;
	
	public GameObject[] Balls;
	
	public GameObject LoadingCamera = null;
	
	#region Event
	public event EventHandler<EventArgs> CountDownFinished;
	#endregion Event
	
	#region Unity Method
	private void Start()
	{
	}
	
	private void OnDestroy()
	{
	}
	
	private void Awake()
	{
		_assetManager = ScreenAssetManager.GetSharedInstance();
	}
	#endregion Unity Method
	
	/// <summary>
	/// Each ball appears one second after the previous one, with a short sound or, for the last
	/// ball, a long one; the event fires one second later. With three balls, they appear at 1, 2
	/// and 3 seconds and the event fires at 4.
	/// </summary>
	private IEnumerator ShowLoadingAnimation()
	{
		for (int i = 0; i < Balls.Length; i++)
		{
			yield return new WaitForSeconds(_ballAppearDelay);
			Balls[i].SetActive(true);
			
			if (i != Balls.Length-1)
			{
				AudioController.GetSharedInstance().PlaySFXAudioClip(AudioClipItem.CountDownShort, false, 1);
			}
			else
			{
				AudioController.GetSharedInstance().PlaySFXAudioClip(AudioClipItem.CountDownLong, false, 1);
			}
		}
		
		yield return new WaitForSeconds(_ballAppearDelay);
		OnCountDownFinished();
	}
	
	#region Public Method
	public void Show()
	{
		StartCoroutine(_show());
	}
	
	private IEnumerator _show()
	{
		yield return StartCoroutine(_assetManager.LoadAssetsForScreen(UIScreen.CommonAssetSet2, 1, false));
		CountDownPanelGameObject.SetActive(true);
		LoadingCamera.SetActive(true);
		StartCoroutine(ShowLoadingAnimation());
		_isActive = true;
	}
	
	public void Hide()
	{
		CountDownPanelGameObject.SetActive(false);
		LoadingCamera.SetActive(false);
		foreach (GameObject ball in Balls)
		{
			ball.SetActive(false);
		}
		_assetManager.UnLoadAssetsForScreen(UIScreen.CommonAssetSet2, false);
		_isActive = false;
	}
	
	private void OnCountDownFinished()
	{
		if (CountDownFinished != null)
		{
			CountDownFinished(this, EventArgs.Empty);
		}
	}
	
	#endregion Public Method
}
