/*
 * Shows a rotating banner image picked from CasheManager for one BannerLocation, with next and
 * previous buttons cycling through UIDs and a click opening the banner's site. A UID of 0 marks
 * the default state, and Hide advances the banner so the next Show displays a different one.
 */
using UnityEngine;

#region BANNERMENU_CONTROLLER
public class BannerMenuController : MonoBehaviour
{
	private bool 				_isActive;	

	public  int					currentUid;
	public  BannerLocation		location;
	public  GameObject 			BannersGameObject;
	public  UITexture			uiTexture;
	public  BannerInfo			currentBannerInfo;
	
	private Texture2D			currentTexture;
	
	[SerializeField]
	private GameObject[] 		switchingButtons;

	// Use this for initialization
	void Start () 
	{
		for(int i=0;i<switchingButtons.Length;i++)
			if(switchingButtons[i]!=null)
				switchingButtons[i].SetActive(false);
		
		_isActive 		= false;
		
		SetNextTexture(1);
	}

	public void SetNextTextureIfCurrentDefault()
	{
		if(currentUid == 0)
			SetNextTexture(1);
	}
	
	void SetNextTexture(int direction = 1)
	{
		// Texture and info are both looked up by the new UID, so they describe the same banner;
		// direction is 1 for next and -1 for previous.
		currentUid =   CasheManager.Instance().GetNextUID(currentUid,location, direction);
		currentTexture  =   CasheManager.Instance().GetTextureByUID(currentUid);
		currentBannerInfo = CasheManager.Instance().GetBannerInfoByUID(currentUid);
		
		uiTexture.mainTexture = currentTexture;
	}
	
	public void Show()
	{
		if (!_isActive)
		{
			SetNextTextureIfCurrentDefault();

			LogAgregator.Log("BannersGameObject.SetActive(true);");

			BannersGameObject.SetActive(true);			
			_isActive = true;
		}
	}

	public void Hide()
	{
		if (_isActive)
		{ 
			SetNextTexture(1);

			LogAgregator.Log("BannersGameObject.SetActive(false);");

			BannersGameObject.SetActive(false);
			_isActive = false;
		}
	}
	public void NextButtonSelected()
	{
		if(_isActive)
			SetNextTexture(1);
	}
	public void PrevButtonSelected()
	{
		if(_isActive)
			SetNextTexture(-1);
	}
	public void MenuButtonSelected()
	{
		AnalyticsController.instance.LogBannerClick(currentUid, currentBannerInfo.bannerName);

		LogAgregator.Log("Go throw link");

		BannerInfo bannerInfo = CasheManager.Instance().GetBannerInfoByUID(currentUid);
		// A browser opens only when the banner has a non-empty site URL, but the click is logged
		// to analytics either way.
		if (bannerInfo.siteUrl != null && bannerInfo.siteUrl != string.Empty)
		{
			Application.OpenURL(bannerInfo.siteUrl);
		}
	}
}
#endregion
