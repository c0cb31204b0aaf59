/*
 * Runs a settings screen where the player picks jersey and shorts colours for two teams of 3D
 * player models. Show loads four stored hue values from the shared game settings and paints them
 * onto each team's renderers. Choosing a team's "more" option plays tweens and a camera move to
 * bring that team forward, loads its hues into the two sliders, and routes slider changes to that
 * team's renderers and colour swatches. DoneButtonSelected writes the slider values back, saves
 * the settings and reverses the tweens. _isMyTeamActive, _currentTeamRendrerList and _shouldTrack
 * carry that state, and Start must run first because it caches the tween components.
 */
using UnityEngine;
using System.Collections;
using System;
using UnityEngine.UI;

public class TeamSettingsController : MonoBehaviour {
	
	/// <summary>
	/// One hue value per team and garment, each in the slider's range, turned into a colour by
	/// PlayerShaderHelper.GetDressColorFromValue; these defaults are overwritten by Show from the
	/// saved settings.
	/// </summary>
	private float _hueValueforJerseyMyTeam = 0.5f;
	private float _hueValueforShortMyTeam = 0.2f;
	private float _hueValueforJerseyOpponentTeam = 0.2f;
	private float _hueValueforShortOpponentTeam = 0.5f;
	
	private SettingsTabSelectedEventArgs _settingsTabSelectedEventArgs;
	/// <summary>
	/// Becomes true only after an open coroutine finishes its 0.6 s wait, and is cleared by Done
	/// and Hide; while false, swatch refreshes do not call AchievementsController.OnTeamChanged.
	/// </summary>
	private bool _shouldTrack = false;
	
	/// <summary>
	/// Tween components fetched in Start from the UI objects; their from, to and duration are
	/// rewritten by SetInitialPosition and the open coroutines, and the close coroutines replay
	/// whatever values were last set.
	/// </summary>
	private TweenScale _tweenScaleOppenentteam;
	private TweenPosition _tweenPositionOppenentteam;
	private TweenPosition _tweenPositionDivision;
	private TweenAlpha _tweenAlphaForDivision;
	private TweenPosition _tweenPositionbgSpriteMyteam;
	private TweenPosition _tweenPositionbgSpriteOppenentteam;
	private TweenScale _tweenScaleMyTeam;
	private TweenPosition _tweenPositionMyTeam;
	/// <summary>
	/// Chooses which team's hue fields the slider handlers write to and which branch
	/// DoneButtonSelected takes.
	/// </summary>
	private bool _isMyTeamActive = false;
	/// <summary>
	/// Duration in seconds for the open animations; the 0.6 s waits in the coroutines are just
	/// longer than this, so follow-up UI changes happen after the tweens settle.
	/// </summary>
	private float _animDuration = 0.5f;
	private float _animDelay = 0.5f;
	
	SettingsTab _settingsTab;
	
	/// <summary>
	/// After a "more" selection this references one of the two public renderer arrays, not a copy,
	/// so colour writes reach those models directly.
	/// </summary>
	private Renderer[] _currentTeamRendrerList;
	
	// Public Variables
	public event EventHandler<ScreenDismissedEventArgs> ScreenDismissed;
	public event EventHandler<SettingsTabSelectedEventArgs> SettingsTabSelected;
	
	
	public GameObject TeamSettingsTabGameObject;
	public GameObject MoreTeamSettingsGroupGameObject;
	public GameObject MainTeamSettingsGroupGameObject;
	public GameObject MyTeamLabelGameObject;
	public GameObject OpponentTeamLabelGameObject;
	public GameObject OpponentTeamGroupGameObject;
	public GameObject DivisionChromeGameObject;
	public GameObject MyTeamGameObject;
	public GameObject OpponentTeamDownLabelGameObject;
	public UIButton MoreButtonMyTeam;
	public UIButton MoreButtonOpponent;
	public UISprite CharecterBgSpriteForMyTeam;
	public UISprite CharecterBgSpriteForOpponentTeam;
	public ThreeDviewController ThreeDviewController;
	public UIButton DoneButton;
	public Material DressColorMaterial;
	
	public UISlider ShirtColorSlider;
	public UISlider ShortsColorSlider;
	public GameObject ShirtColorTriangleGameObject;
	public GameObject ShortsColorTriangleGameObject;
	public UIPanel SettingsPanel;
	
	/// <summary>
	/// GenerateRandomSkinColorForModels indexes both arrays with the same counter, so the opponent
	/// array must have at least as many entries as the my-team array or an IndexOutOfRangeException
	/// is thrown.
	/// </summary>
	public Renderer[] MyTeamModelsRendererList;
	public Renderer[] OpponentTeamModelsRendererList;
	
	//tween positions
	private Vector3 _myTeamCharacterBgPositionFrom = new Vector3(51.2f,72.3f,0f);
	private Vector3 _myTeamCharacterBgPositionTo = new Vector3(253.2f,10.2f,0f);
	private Vector3 _opponentCharacterBgPositionFrom = new Vector3(51.2f,72.3f,0f);
	private Vector3 _opponentCharacterBgPositionTo = new Vector3(253f,262f,0f);
	private Vector3 _divisionPositionFrom = new Vector3(0f,-17.4f,0f);
	private Vector3 _divisionPositionTo = new Vector3(0f,-235f,0f);
	private Vector3 _myTeamGameObjectPositionFrom = new Vector3(0f,0f,0f);
	private Vector3 _myTeamGameObjectPositionTo = new Vector3(0f,180f,0f);
	private Vector3 _opponentGameObjectPositionFrom = new Vector3(0f,-218.686f,0f);
	private Vector3 _opponentGameObjectPositionTo = new Vector3(0f,-250f,0f);
	private Vector3 _opponentTeamScaleFrom = new Vector3(1f,1f,1f);
	private Vector3 _opponentTeamScaleTo = new Vector3(0f,0f,0f);
	private Vector3 _myTeamScaleFrom = new Vector3(1f,1f,1f);
	private Vector3 _myTeamScaleTo = new Vector3(0f,0f,0f);
	
	
	
	/// <summary>
	/// Raises ScreenDismissed with this controller as sender, only when at least one handler is
	/// attached.
	/// </summary>
	protected void OnScreenDismissed (ScreenDismissedEventArgs args)
	{
		if (ScreenDismissed!= null) 
		{
			ScreenDismissed(this, args);
		}
	}
	
	/// <summary>
	/// Skin tones are re-randomised on every Show, the screen is reset to the main group, and the
	/// stored hues are read before UpdateDressColor so the models show the saved kit.
	/// </summary>
	public void Show(){
		GenerateRandomSkinColorForModels();
		
		MoreTeamSettingsGroupGameObject.SetActive(false);
		MainTeamSettingsGroupGameObject.SetActive(true);
		TeamSettingsTabGameObject.SetActive(true);
		
		_hueValueforJerseyMyTeam = AppController.GetSharedInstance().GameSettings.MyTeamSettings.JerseyColor;
		_hueValueforShortMyTeam = AppController.GetSharedInstance().GameSettings.MyTeamSettings.ShortsColor;
		_hueValueforJerseyOpponentTeam = AppController.GetSharedInstance().GameSettings.OpponentTeamSettings.JerseyColor;
		_hueValueforShortOpponentTeam = AppController.GetSharedInstance().GameSettings.OpponentTeamSettings.ShortsColor;
	
		UpdateDressColor();
	}
	
	/// <summary>
	/// Each hue becomes a Vector3 whose x, y, z are used as red, green, blue with alpha 1, and is
	/// set as _ShirtColor and _ShortsColor on every renderer's material; Renderer.material gives
	/// each model its own material instance, so the two teams can differ. Empty arrays simply skip
	/// the loops.
	/// </summary>
	public void UpdateDressColor(){
		//for MyTeam
		Vector3 JeyrseyDressColor = PlayerShaderHelper.GetDressColorFromValue(_hueValueforJerseyMyTeam);
		Color JerseyColor = new Color(JeyrseyDressColor.x,JeyrseyDressColor.y,JeyrseyDressColor.z);
		
		Vector3 ShortDressColor=PlayerShaderHelper.GetDressColorFromValue(_hueValueforShortMyTeam);
		Color ShortColor = new Color(ShortDressColor.x,ShortDressColor.y,ShortDressColor.z);

		if (MyTeamModelsRendererList.Length > 0)
		{
			for (int i = 0; i < MyTeamModelsRendererList.Length; i++) 
			{
				MyTeamModelsRendererList[i].material.SetColor("_ShirtColor",JerseyColor);
				MyTeamModelsRendererList[i].material.SetColor("_ShortsColor",ShortColor);
			}
		}
		
		//for OpponentTeam
		JeyrseyDressColor = PlayerShaderHelper.GetDressColorFromValue(_hueValueforJerseyOpponentTeam);
		JerseyColor = new Color(JeyrseyDressColor.x,JeyrseyDressColor.y,JeyrseyDressColor.z);
		
		ShortDressColor=PlayerShaderHelper.GetDressColorFromValue(_hueValueforShortOpponentTeam);
		ShortColor = new Color(ShortDressColor.x,ShortDressColor.y,ShortDressColor.z);
		
		if (OpponentTeamModelsRendererList.Length > 0)
		{
			for (int i = 0; i < OpponentTeamModelsRendererList.Length; i++) 
			{
				OpponentTeamModelsRendererList[i].material.SetColor("_ShirtColor",JerseyColor);
				OpponentTeamModelsRendererList[i].material.SetColor("_ShortsColor",ShortColor);
			}
		}

	}
	
	
	/// <summary>
	/// SetInitialPosition snaps every tween back to its starting layout, so the next Show begins
	/// from the main view even if a team panel was open.
	/// </summary>
	public void Hide(){
		TeamSettingsTabGameObject.SetActive(false);
		SetInitialPosition();
		_shouldTrack = false;

	}
	
	//MyTeam More Options selected
	public void MyTeamMoreOptionsSelected(){
		// EnableMyTeamPanel runs its coroutine up to the first wait, so _shouldTrack is still
		// false when the swatch is refreshed below and this setup does not count as a team change.
		_isMyTeamActive = true;
		EnableMyTeamPanel();
		_currentTeamRendrerList = MyTeamModelsRendererList;
		
		ShortsColorSlider.value = _hueValueforShortMyTeam;
		ShirtColorSlider.value = _hueValueforJerseyMyTeam;
		
		UpdateShirtColorPicker(ShirtColorSlider.value);
	}
	
	//OpponentTeam More Options Selected
	public void OpponentTeamMoreOptionsSelected(){
		_isMyTeamActive = false;
		EnableOpponentTeamPanel();
		_currentTeamRendrerList = OpponentTeamModelsRendererList;
		
		ShortsColorSlider.value = _hueValueforShortOpponentTeam;
		ShirtColorSlider.value = _hueValueforJerseyOpponentTeam;
		
		UpdateShortsColorPicker(ShortsColorSlider.value);

	}
	
	//On Done Button Clicked
	public void DoneButtonSelected(){
		if (_isMyTeamActive) {
			
			_isMyTeamActive = false;
			StartCoroutine(_myTeamDoneButtonClicked());
			MoreTeamSettingsGroupGameObject.SetActive(false);

			AppController.GetSharedInstance().GameSettings.MyTeamSettings.JerseyColor = ShirtColorSlider.value;
			AppController.GetSharedInstance().GameSettings.MyTeamSettings.ShortsColor = ShortsColorSlider.value;
			
		}else{
			// _isMyTeamActive is false here, so this branch handles closing the opponent panel.
			StartCoroutine(_opponentTeamDoneButtonClicked());
			AppController.GetSharedInstance().GameSettings.OpponentTeamSettings.JerseyColor = ShirtColorSlider.value;
			AppController.GetSharedInstance().GameSettings.OpponentTeamSettings.ShortsColor = ShortsColorSlider.value;
			
		}
		_shouldTrack=false;
		PersistenceManager.SaveGameSettings(AppController.GetSharedInstance().GameSettings);
	}
	
	//Chamge Shirt color
	public void ChangeShirtColor(){
		if (_isMyTeamActive) {
					_hueValueforJerseyMyTeam = ShirtColorSlider.value;
		}else{
			_hueValueforJerseyOpponentTeam = ShirtColorSlider.value;
		}
		Vector3 JeyrseyDressColor = PlayerShaderHelper.GetDressColorFromValue(ShirtColorSlider.value);
		Color dressColor = new Color(JeyrseyDressColor.x,JeyrseyDressColor.y,JeyrseyDressColor.z);
		
		if(_currentTeamRendrerList.Length >0)
		{
			for(int i = 0;i<_currentTeamRendrerList.Length;i++)
			{
				_currentTeamRendrerList[i].material.SetColor("_ShirtColor",dressColor);
				
			}
		}
		UpdateShirtColorPicker(ShirtColorSlider.value);
	}
	
	//Chamge Shorts color
	public void ChangeShortsColor(){
		if (_isMyTeamActive) {
			_hueValueforShortMyTeam = ShortsColorSlider.value;
		}else{
			_hueValueforShortOpponentTeam = ShortsColorSlider.value;
		}
		Vector3 ShorttDressColor = PlayerShaderHelper.GetDressColorFromValue(ShortsColorSlider.value);
		Color dressColor = new Color(ShorttDressColor.x,ShorttDressColor.y,ShorttDressColor.z);
		
		if(_currentTeamRendrerList.Length >0)
		{
			for(int i = 0;i<_currentTeamRendrerList.Length;i++)
			{
				_currentTeamRendrerList[i].material.SetColor("_ShortsColor",dressColor);
				
			}
		}
		UpdateShortsColorPicker(ShortsColorSlider.value);


	}
	
	/// <summary>
	/// Colours the shirt swatch's material through its _FillColor property; FillAllDrawCalls makes
	/// the panel rebuild its draw calls so the new colour shows at once.
	/// </summary>
	private void UpdateShirtColorPicker(float sliderValue){
		UITexture triangleTexture = (UITexture)ShirtColorTriangleGameObject.GetComponent("UITexture");
		Vector3 JeyrseyDressColor = PlayerShaderHelper.GetDressColorFromValue(sliderValue);
		Color JerseyColor = new Color(JeyrseyDressColor.x,JeyrseyDressColor.y,JeyrseyDressColor.z);
		triangleTexture.material.SetColor("_FillColor",JerseyColor);
		SettingsPanel.FillAllDrawCalls();
		
		if(_shouldTrack){
			AchievementsController.instance.OnTeamChanged();
		}
	}
	
	/// <summary>
	/// Same as UpdateShirtColorPicker for the shorts swatch, also reporting to achievements only
	/// while _shouldTrack is set.
	/// </summary>
	private void UpdateShortsColorPicker(float sliderValue){
		UITexture triangleTexture = (UITexture)ShortsColorTriangleGameObject.GetComponent("UITexture");
		Vector3 ShorttDressColor = PlayerShaderHelper.GetDressColorFromValue(sliderValue);
		Color ShortColor = new Color(ShorttDressColor.x,ShorttDressColor.y,ShorttDressColor.z);
		triangleTexture.material.SetColor("_FillColor",ShortColor);
		SettingsPanel.FillAllDrawCalls();
		
		if(_shouldTrack){
			AchievementsController.instance.OnTeamChanged();
		}
	
	}
	
	/// <summary>
	/// Each model on both teams gets its own GetRandomSkinColor call, so teammates can have
	/// different skin tones.
	/// </summary>
	private void GenerateRandomSkinColorForModels(){
		
		for (int i = 0; i < MyTeamModelsRendererList.Length; ++i) {
			Color skinColor = PlayerShaderHelper.GetRandomSkinColor ();
			MyTeamModelsRendererList[i].material.SetColor("_SkinColor",skinColor);
			skinColor = PlayerShaderHelper.GetRandomSkinColor ();
			OpponentTeamModelsRendererList[i].material.SetColor("_SkinColor",skinColor);
		}
	}
	
	/// <summary>
	/// GetInitialPosition must run before any SetInitialPosition call so the tween start points
	/// match the scene layout rather than the field defaults.
	/// </summary>
	void Start () {
		_currentTeamRendrerList = new Renderer[6];
		GetInitialPosition();
		_settingsTabSelectedEventArgs = new SettingsTabSelectedEventArgs();
		
		_tweenScaleOppenentteam = (TweenScale)OpponentTeamGroupGameObject.GetComponent("TweenScale");
		_tweenPositionOppenentteam = (TweenPosition)OpponentTeamGroupGameObject.GetComponent("TweenPosition");
		_tweenPositionDivision = (TweenPosition)DivisionChromeGameObject.GetComponent("TweenPosition");
		_tweenAlphaForDivision = (TweenAlpha)DivisionChromeGameObject.GetComponent("TweenAlpha");
		_tweenPositionbgSpriteMyteam = (TweenPosition)CharecterBgSpriteForMyTeam.GetComponent("TweenPosition");
		_tweenPositionbgSpriteOppenentteam = (TweenPosition)CharecterBgSpriteForOpponentTeam.GetComponent("TweenPosition");
		_tweenScaleMyTeam = (TweenScale)MyTeamGameObject.GetComponent("TweenScale");
		_tweenPositionMyTeam = (TweenPosition)MyTeamGameObject.GetComponent("TweenPosition");
		
		GenerateRandomSkinColorForModels();
	}
	
	private void GetInitialPosition(){
		_myTeamCharacterBgPositionFrom = CharecterBgSpriteForMyTeam.transform.localPosition;
		_opponentCharacterBgPositionFrom = CharecterBgSpriteForOpponentTeam.transform.localPosition;
		_divisionPositionFrom = DivisionChromeGameObject.transform.localPosition;
		_myTeamGameObjectPositionFrom = MyTeamGameObject.transform.localPosition;
		_opponentGameObjectPositionFrom = OpponentTeamGroupGameObject.transform.localPosition;
	}
	
	/// <summary>
	/// Each tween gets a 0.01 s duration and is played in reverse, so it jumps almost at once to
	/// its "from" state. The division's from and to are reset here because the open coroutines
	/// overwrite them. These short durations stay until an open coroutine sets _animDuration again.
	/// </summary>
	private void SetInitialPosition(){
		
		_tweenPositionbgSpriteMyteam.from = _myTeamCharacterBgPositionFrom;
		_tweenPositionbgSpriteMyteam.to = _myTeamCharacterBgPositionTo;
		_tweenPositionbgSpriteMyteam.duration = 0.01f;
		_tweenPositionbgSpriteMyteam.PlayReverse();
		
		_tweenPositionDivision.from = _divisionPositionFrom;
		_tweenPositionDivision.to = _divisionPositionTo;
		_tweenPositionDivision.duration = 0.01f;
		_tweenPositionDivision.PlayReverse();
		_tweenAlphaForDivision.duration = 0.01f;
		_tweenAlphaForDivision.PlayReverse();
		
		_tweenPositionbgSpriteOppenentteam.from = _opponentCharacterBgPositionFrom;
		_tweenPositionbgSpriteOppenentteam.to = _opponentCharacterBgPositionTo;
		_tweenPositionbgSpriteOppenentteam.duration = 0.01f;
		_tweenPositionbgSpriteOppenentteam.PlayReverse();
		
		_tweenScaleMyTeam.from = _myTeamScaleFrom;
		_tweenScaleMyTeam.to = _myTeamScaleTo;
		_tweenScaleMyTeam.duration = 0.01f;
		_tweenScaleMyTeam.PlayReverse();
		
		_tweenPositionMyTeam.from = _myTeamGameObjectPositionFrom;
		_tweenPositionMyTeam.to = _myTeamGameObjectPositionTo;
		_tweenPositionMyTeam.duration = 0.01f;
		_tweenPositionMyTeam.PlayReverse();
		
		_tweenScaleOppenentteam.from = _opponentTeamScaleFrom;
		_tweenScaleOppenentteam.to=_opponentTeamScaleTo;
		_tweenScaleOppenentteam.duration = 0.01f;
		_tweenScaleOppenentteam.PlayReverse();
		
		_tweenPositionOppenentteam.from = _opponentGameObjectPositionFrom;
		_tweenPositionOppenentteam.to = _opponentGameObjectPositionTo;
		_tweenPositionOppenentteam.duration = 0.01f;
		_tweenPositionOppenentteam.PlayReverse();
		
		MoreTeamSettingsGroupGameObject.SetActive(false);
		MoreButtonMyTeam.gameObject.SetActive(true);
		OpponentTeamDownLabelGameObject.SetActive(true);
		MoreButtonOpponent.gameObject.SetActive(true);
	}
	
	protected void OnSettingsTabSelected(SettingsTabSelectedEventArgs args){
		if (SettingsTabSelected!= null) 
		{
			SettingsTabSelected(this, args);
		}
	}
	
	
	
	/// <summary>
	/// Reverses the tweens that _enableOpponentTeamPanel played, using their current from, to and
	/// duration, and moves the second camera back; the opponent label and "more" button reappear
	/// after the 0.6 s wait.
	/// </summary>
	private IEnumerator _opponentTeamDoneButtonClicked(){
		
		_isMyTeamActive = true;
		this.ThreeDviewController.Camera2RePositionTweening();
		
		MoreTeamSettingsGroupGameObject.SetActive(false);
		_tweenPositionbgSpriteOppenentteam.PlayReverse();
		_tweenScaleMyTeam.PlayReverse();
		_tweenPositionMyTeam.PlayReverse();
		_tweenPositionDivision.PlayReverse();
		_tweenAlphaForDivision.PlayReverse();
		
		yield return new WaitForSeconds(0.6f);
		OpponentTeamDownLabelGameObject.SetActive(true);
		
		MoreButtonOpponent.gameObject.SetActive(true);
	}
	
	
	private void EnableMyTeamPanel(){
		StartCoroutine(_enableMyTeamPanel());
	}
	
	/// <summary>
	/// Shrinks and moves the opponent group away, slides the division down while fading it out,
	/// moves the my-team background sprite, and moves the camera toward the my-team models.
	/// </summary>
	private IEnumerator _enableMyTeamPanel(){
	
		//Start Tween Animaitions
		_tweenScaleOppenentteam.duration = _animDuration;
		_tweenScaleOppenentteam.Play();
		_tweenPositionOppenentteam.duration = _animDuration;
		_tweenPositionOppenentteam.Play();
		
		// Worked example: over 0.5 s the division moves from y = -7 to y = -240 while its alpha
		// goes from 1 to 0; _myTeamDoneButtonClicked later reverses it back to -7 and full
		// opacity.
		_tweenPositionDivision.from =  new Vector3(0f,-7f,0f);
		_tweenPositionDivision.to =  new Vector3(0f,-240f,0f);
		_tweenPositionDivision.duration = _animDuration;
		_tweenPositionDivision.Play();
		_tweenAlphaForDivision.from =  1f;
		_tweenAlphaForDivision.to =  0f;
		_tweenAlphaForDivision.duration = _animDuration;
		_tweenAlphaForDivision.Play();
		_tweenPositionbgSpriteMyteam.duration = _animDuration;
		_tweenPositionbgSpriteMyteam.Play();

		MoreButtonMyTeam.gameObject.SetActive(false);
		
		this.ThreeDviewController.CameraPositionTweening();
		
		MoreTeamSettingsGroupGameObject.SetActive(true);
		OpponentTeamLabelGameObject.SetActive(false);
		MoreTeamSettingsGroupGameObject.SetActive(true);
		// Done stays disabled for 0.6 s so it cannot start the reverse tweens while these forward
		// ones are still running; only then does achievement tracking begin.
		DoneButton.enabled = false;
		yield return new WaitForSeconds(0.6f);
		DoneButton.enabled = true;
		_shouldTrack = true;
	}
	
		
	/// <summary>
	/// Reverses the five tweens that _enableMyTeamPanel started and restores the camera; the "more"
	/// button returns only after the reverse animation has had time to finish.
	/// </summary>
	private IEnumerator _myTeamDoneButtonClicked(){
		
		//Start Tween Animaitions
		_tweenScaleOppenentteam.PlayReverse();
		_tweenPositionOppenentteam.PlayReverse();
		_tweenPositionDivision.PlayReverse();
		_tweenAlphaForDivision.PlayReverse();
		_tweenPositionbgSpriteMyteam.PlayReverse();
		
		this.ThreeDviewController.CameraRePositionTweening();
		
		MoreTeamSettingsGroupGameObject.SetActive(false);
		
		yield return new WaitForSeconds(0.6f);
		
		MoreButtonMyTeam.gameObject.SetActive(true);
	}

	
	
	
	private void EnableOpponentTeamPanel(){
		StartCoroutine(_enableOpponentTeamPanel());
	}
	
	/// <summary>
	/// Mirrors _enableMyTeamPanel for the opponent: the my-team object shrinks and moves, the
	/// opponent background sprite moves, and the division moves up to y = 205 rather than down. The
	/// alpha tween keeps whatever from and to it last had.
	/// </summary>
	private IEnumerator _enableOpponentTeamPanel(){
		
		//Start Tween Animaitons
		_tweenScaleMyTeam.duration = _animDuration;
		_tweenScaleMyTeam.PlayForward();
		_tweenPositionMyTeam.duration = _animDuration;
		_tweenPositionMyTeam.PlayForward();
		
		_tweenPositionbgSpriteOppenentteam.duration = _animDuration;
		_tweenPositionbgSpriteOppenentteam.PlayForward();
		
		_tweenPositionDivision.from =  new Vector3(0f,-7f,0f);
		_tweenPositionDivision.to =  new Vector3(0f,205f,0f);
		_tweenPositionDivision.duration = _animDuration;
		_tweenPositionDivision.PlayForward();
		_tweenAlphaForDivision.duration = _animDuration;
		_tweenAlphaForDivision.PlayForward();
		
		this.ThreeDviewController.Camera2PositionTweening();
		
		// The opponent's "more" button and lower label are hidden and the upper opponent label is
		// shown while its options are open.
		MoreButtonOpponent.gameObject.SetActive(false);

		
		MoreTeamSettingsGroupGameObject.SetActive(true);
		
		OpponentTeamDownLabelGameObject.SetActive(false);
		OpponentTeamLabelGameObject.SetActive(true);
		// As in _enableMyTeamPanel, Done is held off for 0.6 s and tracking of colour changes
		// begins only after the open animation.
		DoneButton.enabled = false;
		yield return new WaitForSeconds(0.6f);
		DoneButton.enabled = true;
		_shouldTrack = true;
	}
	
		
}
