/*
 * Acts as the single entry point for one player. Lifecycle calls such as reset, freeze and slow
 * motion go to the agent, the animation controller and the locomotion controller, in that order.
 * Actions first store jump and travel values on the locomotion controller and then ask the agent
 * to act. Positions used by MoveTo, MoveBy and GetPlayerPosition are normalized per court side and
 * converted through the shared court helper. Agent state changes go on to animation and
 * locomotion, and animation events become ball-contact events. Team and Role must be assigned
 * before Init, and Init must run before any movement call.
 */
using UnityEngine;
using System;

public class PlayerController : MonoBehaviour
{
	public  PlayerAgent				Agent;
	public	PlayerAnimationController	AnimationController;
	public	PlayerLocomotionController	LocomotionController;
	public	AnimEventHandler			AnimEventHandler;
	/// <summary>
	/// Total world distance walked, added to only by MovePlayerBy and never reset in this class.
	/// </summary>
	public	float						Distance;
	public	Renderer					PlayerRenderer;
	
	private PlayerRole					_role;
	private TeamController				_team;
	private CourtHelper					_courtHelper;
	/// <summary>
	/// Taken from PlayerRenderer.material, which in Unity is a per-renderer instance, so color
	/// changes affect only this player.
	/// </summary>
	private Material 					_playerMaterial;

	/// <summary>
	/// These three events fire only from animation events that arrive while the agent is in the
	/// matching state.
	/// </summary>
	public  event EventHandler<EventArgs>   OffensivePassBallLeftHand;
	public  event EventHandler<EventArgs>   OffensiveSetBallLeftHand;
	public  event EventHandler<EventArgs>   OffensiveHitBallLeftHand;
	/// <summary>
	/// Re-raised from the locomotion controller's event, with this controller as sender.
	/// </summary>
	public  event EventHandler<EventArgs>   MoveToPositionCompleted;
	
	public   PlayerRole    Role {
		get {
			return _role;
		}
		set {
			_role = value;
		}
	}
	
	public    TeamController    Team {
		get {
			return _team;
		}
		set {
			_team = value;
		}
	}
	
	// Use this for initialization
	void Start () {
	
	}
	
	#region PLAYER CONTROLS
	// ----------------------------------------------------------------
	public  void   Init()
	{
		// _courtHelper is set only here, so MoveTo, MoveBy and GetPlayerPosition fail with a null
		// reference if they are called before Init.
		_courtHelper = CourtHelper.GetSharedCourtHelper();
		
		// Handlers are attached before the sub-controllers' Init so that any event raised during
		// their setup is already routed. Calling Init again attaches every handler a second time.
		Agent.PlayerStateChanged += Agent_PlayerStateChanged;
		AnimEventHandler.PlayerAnimEventOccured += AnimEventHandler_PlayerAnimEventOccured;
		LocomotionController.MoveToPositionCompleted += LocomotionController_MoveToPositionCompleted;
			
		Agent.Init();
		AnimationController.Init();
		LocomotionController.Init();
		// Reads _team.CourtSide and _role, so Team and Role must already be set.
		UpdatePlayerColor();
	}
	
	public  void   Reset()
	{
		// Handlers stay attached; only the agent, animation and locomotion state is reset.
		Agent.ResetAgent();
		AnimationController.Reset();
		LocomotionController.Reset();
	}
	
	public  void   Freeze()
	{
		// Pausing locomotion stops its per-frame stepping and makes it ignore new MoveToPosition
		// requests until UnFreeze.
		Agent.Pause();
		AnimationController.Pause();
		LocomotionController.Pause();
	}
	
	public  void   UnFreeze()
	{
		Agent.Resume();
		AnimationController.Resume();
		LocomotionController.Resume();
	}
	
	public  void    EnterSlowMotion()
	{	
		Agent.EnterSlowMotion();
		AnimationController.EnterSlowMotion();
		LocomotionController.EnterSlowMotion();
	}
	
	public  void    ExitSlowMotion()
	{	
		Agent.ExitSlowMotion();
		AnimationController.ExitSlowMotion();
		LocomotionController.ExitSlowMotion();
	}

	public  void    Show()
	{
		// Toggles only drawing; movement, animation and events keep running while hidden.
		PlayerRenderer.enabled = true;
	}

	public  void    Hide()
	{
		PlayerRenderer.enabled = false;
	}

	public void		MoveTo(Vector2 position)
	{	
		// position is normalized within this team's half. The locomotion controller then walks it
		// as two straight legs in the player's local frame.
		Vector3 targetPosition = _courtHelper.GetFloorPosition(Team.CourtSide, position);
		LocomotionController.MoveToPosition(targetPosition);
	}

	public void		StopMoveToPosition()
	{
		LocomotionController.StopMoveToPosition();
	}

	public void    	MoveBy(Vector2 direction, Vector2 velocity)
	{
		// Each input axis is scaled by its own velocity component along the player's right and
		// forward axes, then by deltaTime, so velocity is in units per second. For example,
		// direction (1,0), velocity (2,3) and deltaTime 0.02 move 0.04 units to the right.
		Vector3 motion =  transform.right * direction.x * velocity.x + transform.forward * direction.y * velocity.y;
		motion = motion * Time.deltaTime;
		
		Vector2 normalizedPosition = _courtHelper.GetNormalizedPosition(Team.CourtSide, transform.position + motion);
		// The step is clamped in normalized court space, with x in 0..1 and y at most 0.95, and
		// then mapped back to a floor point. The floor mapping also sets the height.
		normalizedPosition.x = Mathf.Clamp01(normalizedPosition.x);
		normalizedPosition.y = Mathf.Clamp(normalizedPosition.y, 0.0f, 0.95f);
		
		transform.position = _courtHelper.GetFloorPosition(Team.CourtSide, normalizedPosition);
	}
	
	/// <summary>
	/// Same clamped step as MoveBy, but it also adds the actual distance moved after clamping to
	/// Distance.
	/// </summary>
	public void     MovePlayerBy(Vector2 direction, Vector2 velocity)
	{
		Vector3 motion =  transform.right * direction.x * velocity.x + transform.forward * direction.y * velocity.y;
		motion = motion * Time.deltaTime;
		
		Vector2 normalizedPosition = _courtHelper.GetNormalizedPosition(Team.CourtSide, transform.position + motion);
		normalizedPosition.x = Mathf.Clamp01(normalizedPosition.x);
		normalizedPosition.y = Mathf.Clamp(normalizedPosition.y, 0.0f, 0.95f);
		
		Vector3 location = _courtHelper.GetFloorPosition(Team.CourtSide, normalizedPosition);
		
		// The step along the floor's x/z.
		Distance += Vector3.Distance(transform.position, location);
		
		transform.position = location;
	}
	
	public void     LookAtDirecttion(Vector3 lookAtPosition)
	{
		// Flattening the target to the player's own height keeps LookAt to a turn about the
		// vertical axis with no tilt.
		lookAtPosition.y = transform.position.y;
		transform.LookAt(lookAtPosition);
	}
	
	// PLAYER ACTIONS
	public  void    DoIdle()
	{
		Agent.DoIdle();
	}
	
	public  void    DoOffensivePass()
	{	
		Agent.Pass();
	}
	
	public  void    DoDefensivePass()
	{	
		// The blend index is written before the agent changes state, so the animator already has
		// it when the defensive pass animation starts.
		AnimationController.PlayerAnimator.SetFloat("DefensivePassIndex", 1.0f);
		Agent.DefensivePass();
	}
	
	public  void    DoSet(float setPointHeight)
	{	
		// Only a JumpSet jumps. The height is the set point minus the avatar's gender-specific
		// ball offset; for example, a set point of 3.0 and an offset y of 2.2 give a jump of 0.8.
		bool jumpForSet = false;
		float setJumpHeight = 0.0f;
		
		if(Agent.SetType == SetType.JumpSet)
		{
			jumpForSet = true;
			if(AppController.GetSharedInstance().GameSettings.AvatarSettings.Gender == Gender.Male)
				setJumpHeight = (setPointHeight - BelvaZoCommon.kJumpSetBallPositionOffsetForMen.y);
			else
				setJumpHeight = (setPointHeight - BelvaZoCommon.kJumpSetBallPositionOffsetForWomen.y);
		}
		
		// LocomotionStep reads these values every frame while in the Set state, so they are
		// written before Agent.Set starts the action.
		LocomotionController.JumpForSet = jumpForSet;
		LocomotionController.SetJumpHeight = setJumpHeight;
		Agent.Set();
	}
	
	public  void    DoHit(float hitPointHeight)
	{	
		// If HitType matches none of the four cases, these defaults apply: no jump and a forward
		// travel of 2.5.
		float hitJumpHeight = 0.0f;
		float hitMoveDistance = 2.5f;
		
		// The jump height is the hit point minus the ball offset for the avatar's gender and this
		// hit type. The forward distance depends only on the hit type.
		if(AppController.GetSharedInstance().GameSettings.AvatarSettings.Gender == Gender.Male)
		{
			switch(Agent.HitType)
			{
			case HitType.Attack:
				hitJumpHeight = hitPointHeight - BelvaZoCommon.kHitBallPositionOffsetForMen.y;
				hitMoveDistance = BelvaZoCommon.kHitLocomotionForwardDistance;
				break;

			case HitType.OneHandedTip:
				hitJumpHeight = hitPointHeight - BelvaZoCommon.kOneHandedTipHitBallPositionOffsetForMen.y;
				hitMoveDistance = BelvaZoCommon.kOneHandedTipHitLocomotionForwardDistance;
				break;

			case HitType.TwoHandedTip:
				hitJumpHeight = hitPointHeight - BelvaZoCommon.kTwoHandedTipHitBallPositionOffsetForMen.y;
				hitMoveDistance = BelvaZoCommon.kTwoHandedTipHitLocomotionForwardDistance;
				break;

			case HitType.RollShot:
				hitJumpHeight = hitPointHeight - BelvaZoCommon.kRollHitBallPositionOffsetForMen.y;
				hitMoveDistance = BelvaZoCommon.kRollHitLocomotionForwardDistance;
				break;
			}
		}
		else
		{
			switch(Agent.HitType)
			{
			case HitType.Attack:
				hitJumpHeight = hitPointHeight - BelvaZoCommon.kHitBallPositionOffsetForWomen.y;
				hitMoveDistance = BelvaZoCommon.kHitLocomotionForwardDistance;
				break;

			case HitType.OneHandedTip:
				hitJumpHeight = hitPointHeight - BelvaZoCommon.kOneHandedTipHitBallPositionOffsetForWomen.y;
				hitMoveDistance = BelvaZoCommon.kOneHandedTipHitLocomotionForwardDistance;
				break;

			case HitType.TwoHandedTip:
				hitJumpHeight = hitPointHeight - BelvaZoCommon.kTwoHandedTipHitBallPositionOffsetForWomen.y;
				hitMoveDistance = BelvaZoCommon.kTwoHandedTipHitLocomotionForwardDistance;
				break;

			case HitType.RollShot:
				hitJumpHeight = hitPointHeight - BelvaZoCommon.kRollHitBallPositionOffsetForWomen.y;
				hitMoveDistance = BelvaZoCommon.kRollHitLocomotionForwardDistance;
				break;
			}
		}

		// While in the Hit state, locomotion lifts the player to ground plus HitJumpHeight times
		// the jump curve and pushes it forward by HitMoveDistance times the move curve.
		LocomotionController.HitJumpHeight = hitJumpHeight;
		LocomotionController.HitMoveDistance = hitMoveDistance;
		Agent.Hit();
	}
	
	public  void    DoBlock(float jumpHeight)
	{
		// A plain block, or any other type, has no sideways travel or turn. A left approach uses a
		// negative side distance and -90 degrees, and a right approach uses a positive distance
		// and +90 degrees.
		float blockMoveDistance = 0.0f;
		float blockRotationAngle = 0.0f;
		
		switch(Agent.BlockType)
		{
		case BlockType.Block:
			blockMoveDistance = 0.0f;
			break;

		case BlockType.BlockWithApproachLeft:
			blockMoveDistance = -BelvaZoCommon.kBlockLocomotionSideDistance;
			blockRotationAngle = -90.0f;
			break;

		case BlockType.BlockWithApproachRight:
			blockMoveDistance = BelvaZoCommon.kBlockLocomotionSideDistance;
			blockRotationAngle = 90.0f;
			break;
		}
		
		// The caller's jumpHeight is stored as-is, with no gender offset taken off.
		LocomotionController.BlockJumpHeight = jumpHeight;
		LocomotionController.BlockMoveDistance = blockMoveDistance;
		LocomotionController.BlockRotationAngle = blockRotationAngle;
		Agent.Block();
	}
	
	// Getter from PLAYER POSITION
	public  Vector2    GetPlayerPosition()
	{
		// Unlike MoveBy, the result is not clamped, so it can fall outside 0..1 if the player
		// stands off the court.
		return _courtHelper.GetNormalizedPosition(Team.CourtSide, transform.position);
	}
	
	public  Vector3    GetAbsolutePlayerPosition()
	{
		return transform.position;
	}

	#endregion PLAYER CONTROLS
	
	#region PLAYER CONTROLLER HELPER METHODS
	// -----------------------------------------------------------
	// Handler for Player State Changed Event
	private void Agent_PlayerStateChanged(object sender, PlayerStateChangedEventArgs args)
	{
		// The animation is updated before locomotion. On entering Hit or Block, locomotion records
		// the start position that the jump and travel are measured from.
		AnimationController.Animate(args.FromState, args.ToState);
		LocomotionController.ChangeState(args.FromState, args.ToState);
	}
	
	private void AnimEventHandler_PlayerAnimEventOccured(object sender, AnimEventArgs eventArgs)
	{
		// An animation event that arrives after the agent has left the matching state is dropped,
		// so a late event never reports a ball contact.
		switch(eventArgs.State)
		{
		case AnimState.AnimStatePass:
			if(OffensivePassBallLeftHand != null && Agent.State == PlayerState.Pass)
				OffensivePassBallLeftHand(this, EventArgs.Empty);
			break;

		case AnimState.AnimStateSet:
			if(OffensiveSetBallLeftHand != null && Agent.State == PlayerState.Set)
				OffensiveSetBallLeftHand(this, EventArgs.Empty);
			break;

		case AnimState.AnimStateHit:
			if(OffensiveHitBallLeftHand != null && Agent.State == PlayerState.Hit)
				OffensiveHitBallLeftHand(this, EventArgs.Empty);
				
			break;
		}
	}
	
	private void LocomotionController_MoveToPositionCompleted (object sender, EventArgs args)
	{
		// The original args are passed on unchanged.
		if(MoveToPositionCompleted != null)
			MoveToPositionCompleted(this, args);
	}
	
	/// <summary>
	/// Colors the model with the own team's jersey and shorts and the avatar's skin setting,
	/// whatever the court side.
	/// </summary>
	public  void    UpdatePlayerFinalPoseModelColor()
	{
		float jerseyColor = 0.0f;
		float shortsColor = 0.0f;
		
		// Fetching the material here creates or reuses this renderer's own instance before its
		// colors are set.
		_playerMaterial = PlayerRenderer.material;
		
		TeamSettings myTeamSettings = AppController.GetSharedInstance().GameSettings.MyTeamSettings;
		TeamSettings opponentTeamSettings = AppController.GetSharedInstance().GameSettings.OpponentTeamSettings;
		
		jerseyColor = myTeamSettings.JerseyColor;
		shortsColor = myTeamSettings.ShortsColor;


		//Get JerseyColor
		Vector3 dressColorVector =  PlayerShaderHelper.GetDressColorFromValue(jerseyColor);
		// The helper's vector x, y and z become red, green and blue; Unity's three-argument Color
		// sets alpha to 1.
		Color shirtColor = new Color(dressColorVector.x, dressColorVector.y, dressColorVector.z); 

		//Get ShortColor
		dressColorVector =  PlayerShaderHelper.GetDressColorFromValue(shortsColor);
		Color  shortsColorr = new Color(dressColorVector.x, dressColorVector.y, dressColorVector.z);

		//Get SkinColor
		float skinColorValue = AppController.GetSharedInstance().GameSettings.AvatarSettings.SkinColor;
		Color skinColor = PlayerShaderHelper.GetSkinColorForValue(skinColorValue); 
		


		//set Parameters for model
		_playerMaterial.SetColor("_ShirtColor",	shirtColor);
		_playerMaterial.SetColor("_ShortsColor", shortsColorr);
		_playerMaterial.SetColor("_SkinColor", skinColor);
	
	}
	
	
	// UPDATE THE PLAYER COLOR
	private void	UpdatePlayerColor()
	{
		// The game state's current player position and this instance's role are compared as
		// integers. Only the instance whose role matches gets the avatar's chosen skin, and all
		// others get a random one.
		int currentRoleIndex = (int)AppController.GetSharedInstance().GameState.CurrentPlayerPosition;
		int instanceRoleIndex = (int)_role;
		
		float jerseyColor = 0.0f;
		float shortsColor = 0.0f;
		

		// Material used by the player
		_playerMaterial = PlayerRenderer.material;
		
		TeamSettings myTeamSettings = AppController.GetSharedInstance().GameSettings.MyTeamSettings;
		TeamSettings oppoTeamSettings = AppController.GetSharedInstance().GameSettings.OpponentTeamSettings;
		
		// Court side 1 takes the own team's colors; any other value takes the opponent's.
		if(_team.CourtSide == 1)
		{
			jerseyColor = myTeamSettings.JerseyColor;
			shortsColor = myTeamSettings.ShortsColor;
		}
		else
		{
			jerseyColor = oppoTeamSettings.JerseyColor;
			shortsColor = oppoTeamSettings.ShortsColor;
		}
		
		
		//Get JerseyColor
		Vector3 dressColorVector =  PlayerShaderHelper.GetDressColorFromValue(jerseyColor);
		Color shirtColor = new Color(dressColorVector.x, dressColorVector.y, dressColorVector.z); 

		//Get ShortColor
		dressColorVector =  PlayerShaderHelper.GetDressColorFromValue(shortsColor);
		Color  shortsColorr = new Color(dressColorVector.x, dressColorVector.y, dressColorVector.z);



		Color skinColor;
		if(currentRoleIndex != instanceRoleIndex)
		{
			// A new random skin is picked on each call, so calling Init again can change these
			// players' skin.
			skinColor = PlayerShaderHelper.GetRandomSkinColor(); 
		}
		else
		{
			float skinColorValue = AppController.GetSharedInstance().GameSettings.AvatarSettings.SkinColor;
			skinColor = PlayerShaderHelper.GetSkinColorForValue(skinColorValue);
		}

		_playerMaterial.SetColor("_ShirtColor",	shirtColor);
		_playerMaterial.SetColor("_ShortsColor", shortsColorr);
		_playerMaterial.SetColor("_SkinColor", skinColor);
	}
	#endregion PLAYER CONTROLLER HELPER METHODS
}
