/*
 * Binds the avatar tab's selectors and skin slider to the shared AvatarSettings in AppController,
 * and recolors the player materials to match. Show copies the stored gender, height and skin color
 * into the controls, and each Change method writes one control back and refreshes the preview or
 * the materials. Height is fractional feet split across a feet selector and an inch selector,
 * whose values stay in private fields so either handler can rebuild the total. Achievement reports
 * are gated by _shouldTrack, which Show turns on a frame late and Hide clears.
 */
using UnityEngine;
using System;
using System.Collections;

public class AvatarSettingsController : MonoBehaviour 
{	
	#region PUBLIC_FIELDS
	public GameObject AvatarSettingsTabGameObject;
	
	public SelectorController AvatarSelectorController;
	public SelectorController HeightSelectorController;
	public SelectorController FeetSelectorController;
	public SelectorController InchSelectorController;

	public ThreeDviewController  ThreeDViewController;
	
	public Material SkinColorPickerMaterial;
	public Material[] PlayerMaterialList;
	public UISlider SkinColorSlider;
	public GameObject SkinColorTriangleGameObject;
	
	public UIPanel SliderPanel;
	#endregion
	
	#region EVENTS
	public event EventHandler<ScreenDismissedEventArgs> ScreenDismissed;
	#endregion
	
	#region EVENT_UTILITIES
	protected void OnScreenDismissed(ScreenDismissedEventArgs args)  
	{
		if (ScreenDismissed != null)
			ScreenDismissed (this, args);
	}
	#endregion
	
	#region PUBLIC_UTILITIES
	public void Show()
	{
		UpdatePlayerDressColor();

		AvatarSettingsTabGameObject.SetActive(true);
		
		// Gender values sit one above selector indices, and ChangeAvatar adds the 1 back when
		// storing.
		int genderIndex = (int)AppController.GetSharedInstance().GameSettings.AvatarSettings.Gender;
		AvatarSelectorController.SelectedOptionIndex = genderIndex-1;	
		AvatarSelectorController.UpdateSelection();
		
		ThreeDViewController.Show(SettingsTab.Avatar);
		
		float avatarHeight = AppController.GetSharedInstance().GameSettings.AvatarSettings.Height; 
		
		// Splits fractional feet into whole feet and rounded inches: a stored 5.75 gives 5 feet
		// and 0.75 × 12 = 9 inches, while a whole number skips the rounding and keeps 0 inches.
		int intFeets = (int)avatarHeight;
		float fractionalHeight = avatarHeight-intFeets;
		
		int inches = 0;
		if(fractionalHeight>0)
		{
			fractionalHeight = fractionalHeight*12;
			inches = Mathf.RoundToInt(fractionalHeight);
		}
		
		_selectedHeightInFeet = intFeets;
		_selectedHeightInInch = inches;
		
		// The feet selector's first option is 5 feet, so 5 feet maps to index 0, while the inch
		// selector's index is the inch count itself.
		FeetSelectorController.SelectedOptionIndex = intFeets-5;
		FeetSelectorController.UpdateSelection();
		
		InchSelectorController.SelectedOptionIndex = inches;
		InchSelectorController.UpdateSelection();
		
		SkinColorSlider.value = AppController.GetSharedInstance().GameSettings.AvatarSettings.SkinColor;
		ChangeSkinColor();
		
		// Don't track changes when this screen is being shown.
		StartCoroutine(CoWaitAndAllowTracking());
	}
	#endregion

   	/// <summary>
   	/// Turns tracking on only after a frame, so control updates made during Show, including its
   	/// ChangeSkinColor call, are not reported as achievements.
   	/// </summary>
   	IEnumerator CoWaitAndAllowTracking()
	{
		// Prevent changes occurring when screen is first shown from being tracked.
		yield return null; // wait for next frame
        _shouldTrack = true;
	}
	
	public void Hide()
	{
		AvatarSettingsTabGameObject.SetActive(false);
		_shouldTrack = false;
	}
	
	public void ChangeAvatar()
	{
		Gender selectedGender = (Gender)(AvatarSelectorController.SelectedOptionIndex+1);
		AppController.GetSharedInstance().GameSettings.AvatarSettings.Gender = selectedGender;
		ThreeDViewController.Show(SettingsTab.Avatar);

        if (_shouldTrack)
            AchievementsController.instance.OnAvatarChanged();
	}
	
	public void ChangeHeightInFeet()
	{
		// Index plus 5 gives whole feet, and the inch field adds its twelfth: index 1 with 3
		// inches stores 6 + 3/12 = 6.25.
		_selectedHeightInFeet = FeetSelectorController.SelectedOptionIndex+5f;
		AppController.GetSharedInstance().GameSettings.AvatarSettings.Height = _selectedHeightInFeet+(_selectedHeightInInch/12f);

        if (_shouldTrack)
            AchievementsController.instance.OnAvatarChanged();
	}
	
	public void ChangeHeightInInch()
	{
		_selectedHeightInInch = InchSelectorController.SelectedOptionIndex;
		AppController.GetSharedInstance().GameSettings.AvatarSettings.Height = _selectedHeightInFeet+(_selectedHeightInInch/12f);

        if (_shouldTrack)
            AchievementsController.instance.OnAvatarChanged();
	}
	
	public void ChangeSkinColor()
	{
		UpdatePlayerSkinColor(SkinColorSlider.value);
		SliderPanel.FillAllDrawCalls();
		AppController.GetSharedInstance().GameSettings.AvatarSettings.SkinColor = SkinColorSlider.value;

        if (_shouldTrack)
            AchievementsController.instance.OnAvatarChanged();
	}

	public void UpdatePlayerSkinColor(float playerSkinColor)
	{
		float varStart = SkinColorPickerMaterial.GetFloat("_VarStart");
		float varEnd = SkinColorPickerMaterial.GetFloat("_VarEnd");
		float saturation = SkinColorPickerMaterial.GetFloat("_Saturation");
		
		// Maps the slider position linearly from _VarStart to _VarEnd. With 0.2 and 0.8, a
		// position of 0.5 gives 0.5, and 1.5 minus that (1.0) goes to HSVToRGB as the third
		// argument, next to the fixed hue field and the material's saturation.
		float varLerp = varStart+(playerSkinColor*(varEnd-varStart));
		
		Vector3 skinColor = PlayerShaderHelper.HSVToRGB(_skinColrHueValue, saturation, 1.5f-varLerp);
		
		Color playerColor = new Color(skinColor.x, skinColor.y, skinColor.z);
		
		if(PlayerMaterialList.Length>0) 
		{
			for (int i=0; i<PlayerMaterialList.Length; i++) 
			{
				PlayerMaterialList[i].SetColor("_SkinColor",playerColor);
			}
		}
		
		// The same color fills the picker's triangle, so the control previews the current skin.
		UITexture triangleTexture = (UITexture)SkinColorTriangleGameObject.GetComponent("UITexture");
		triangleTexture.material.SetColor("_FillColor",playerColor);
	}
	
	public void UpdatePlayerDressColor()
	{
		// Dress colors come from the player's own team settings, so the avatar preview wears the
		// current jersey and shorts.
		float jerseyColor = AppController.GetSharedInstance().GameSettings.MyTeamSettings.JerseyColor;
		float shortsColor = AppController.GetSharedInstance().GameSettings.MyTeamSettings.ShortsColor;
		
		Vector3 shirtColor = PlayerShaderHelper.GetDressColorFromValue(jerseyColor);
		Vector3 pantColor = PlayerShaderHelper.GetDressColorFromValue(shortsColor);
		
		Color shirt = new Color(shirtColor.x, shirtColor.y, shirtColor.z);
		Color pant = new Color(pantColor.x, pantColor.y, pantColor.z);
		
		if(PlayerMaterialList.Length>0) 
		{
			for (int i=0; i<PlayerMaterialList.Length; i++) 
			{
				PlayerMaterialList[i].SetColor("_ShirtColor", shirt);
				PlayerMaterialList[i].SetColor("_ShortsColor", pant);
			}
		}
	}
	
	#region PRIVATE_MEMBERS
	/// <summary>
	/// Fixed hue for every skin tone; only the third argument varies with the slider.
	/// </summary>
	private float _skinColrHueValue = 20;
	private float _selectedHeightInFeet = 6;
	private float _selectedHeightInInch = 5;
    private bool _shouldTrack;
	#endregion
}
