/*
 * Runs a behaviour tree named "Player". On each Tick a root node tries ten check-then-act
 * sequences in a fixed order, one sequence per call, and ticks the player's actions by numbered
 * action IDs. Tick stores the agent and data and calls Tick0. Each leaf then calls the sender
 * tree's TickAgent, which routes the ID to an init, tick or reset forward, or else to the sender's
 * active agent; the forwards are set by SetInitForward, SetTickForward, SetResetForward or
 * ReflectForwards. Per-node rstN flags mark nodes that ran since their last reset, and initN flags
 * mark leaves whose next tick must initialize, so resets reach only actions that were ticked. A
 * Reset called while a Tick is in progress is postponed until that Tick returns.
 */
using System;
using Behave.Runtime;

/// <summary>
/// Component IDs and action IDs are separate number spaces. Component IDs run 0 to 30, one per
/// TickN method, and are passed to SetActiveComponent. Action IDs run 1 to 20 and are passed to
/// TickAgent. For example, node 1 ticks action 14 and node 3 ticks action 5.
/// </summary>
public class BTPlayerBehaviorT0 : Behave.Runtime.Tree
{
	#region Declarations
	/// <summary>
	/// Holds the node number of the TickN method entered most recently; it stays -1 until the first
	/// Tick reaches Tick0.
	/// </summary>
	private int activeComponent = -1;
	/// <summary>
	/// Holds the action ID only while TickAgent or ResetAgent runs and goes back to -1 when they
	/// finish, so forwards can read ActiveID during their call.
	/// </summary>
	private int activeID = -1;
	private float activeFloatParameter;
	/// <summary>
	/// Like activeFloatParameter, holds the caller's parameter only during TickAgent; every leaf in
	/// this tree passes string.Empty and 0.
	/// </summary>
	private string activeStringParameter = string.Empty;
	/// <summary>
	/// Changed only by the ActiveContext setter; Reset sets it back to Unknown.
	/// </summary>
	private BLPlayerBehavior.ContextType activeContext = BLPlayerBehavior.ContextType.Unknown;
	
	/// <summary>
	/// Written through LastTickedAction, which each leaf sets on its sender right after ticking;
	/// when this tree is the sender, Reset sets it back to Unknown.
	/// </summary>
	private BLPlayerBehavior.ActionType lastTickedAction = BLPlayerBehavior.ActionType.Unknown;
	private BLPlayerBehavior.DecoratorType lastTickedDecorator = BLPlayerBehavior.DecoratorType.Unknown;
	private Behave.Runtime.IAgent activeAgent;
	private object activeData;
	private Behave.Runtime.Tree activeReferenceTree;
	private float lastTickTime;
	/// <summary>
	/// Shared by the LastTickedAction and LastTickedDecorator setters, so it holds the number from
	/// whichever setter ran last.
	/// </summary>
	private int lastTicked = -1;
	/// <summary>
	/// True only while Tick is running; Reset checks it to decide whether to postpone itself.
	/// </summary>
	private bool tickActive = false;
	/// <summary>
	/// Set when Reset is called during Tick; Tick then runs the reset once Tick0 has returned, and
	/// that Reset clears the flag.
	/// </summary>
	private bool resetRequest = false;
	/// <summary>
	/// Mirrors the init argument of the latest TickAgent call and is exposed as TickInit; unlike
	/// activeID, it is not cleared when TickAgent ends.
	/// </summary>
	private bool init = false;
	/// <summary>
	/// There is one such flag per leaf node, numbered like the leaf's TickN method. True means the
	/// leaf's next TickAgent call asks for initialization. The leaf sets it false while its action
	/// returns Running and true again once the action finishes or is reset.
	/// </summary>
	private bool init1 = true;
	private bool init3 = true;
	private bool init5 = true;
	private bool init6 = true;
	private bool init8 = true;
	private bool init9 = true;
	private bool init11 = true;
	private bool init12 = true;
	private bool init14 = true;
	private bool init15 = true;
	private bool init17 = true;
	private bool init18 = true;
	private bool init20 = true;
	private bool init21 = true;
	private bool init23 = true;
	private bool init24 = true;
	private bool init26 = true;
	private bool init27 = true;
	private bool init29 = true;
	private bool init30 = true;
	
	#region Forward Declarations
	// AIF <-> agent initialize function, run before first tick on agent
	// ATF <-> agent tick function, function runs every frame on agent until a result is returned
	// ARF <-> agent reset function, run when the behaviour finished (result different from running)

	private Behave.Runtime.TickForward AIFIdle;
	/// <summary>
	/// All forwards start null. A null init forward is skipped, a null tick forward falls back to
	/// the sender's active agent Tick, and a null reset forward falls back to that agent's Reset.
	/// </summary>
	private Behave.Runtime.TickForward ATFIdle;
	private Behave.Runtime.ResetForward ARFIdle;
	private Behave.Runtime.TickForward AIFCheckIdle;
	private Behave.Runtime.TickForward ATFCheckIdle;
	private Behave.Runtime.ResetForward ARFCheckIdle;
	private Behave.Runtime.TickForward AIFPass;
	private Behave.Runtime.TickForward ATFPass;
	private Behave.Runtime.ResetForward ARFPass;
	private Behave.Runtime.TickForward AIFCheckPass;
	private Behave.Runtime.TickForward ATFCheckPass;
	private Behave.Runtime.ResetForward ARFCheckPass;
	private Behave.Runtime.TickForward AIFSet;
	private Behave.Runtime.TickForward ATFSet;
	private Behave.Runtime.ResetForward ARFSet;
	private Behave.Runtime.TickForward AIFCheckSet;
	private Behave.Runtime.TickForward ATFCheckSet;
	private Behave.Runtime.ResetForward ARFCheckSet;
	private Behave.Runtime.TickForward AIFHit;
	private Behave.Runtime.TickForward ATFHit;
	private Behave.Runtime.ResetForward ARFHit;
	private Behave.Runtime.TickForward AIFCheckHit;
	private Behave.Runtime.TickForward ATFCheckHit;
	private Behave.Runtime.ResetForward ARFCheckHit;
	private Behave.Runtime.TickForward AIFBlock;
	private Behave.Runtime.TickForward ATFBlock;
	private Behave.Runtime.ResetForward ARFBlock;
	private Behave.Runtime.TickForward AIFCheckBlock;
	private Behave.Runtime.TickForward ATFCheckBlock;
	private Behave.Runtime.ResetForward ARFCheckBlock;
	private Behave.Runtime.TickForward AIFWalkFront;
	private Behave.Runtime.TickForward ATFWalkFront;
	private Behave.Runtime.ResetForward ARFWalkFront;
	private Behave.Runtime.TickForward AIFCheckWalkFront;
	private Behave.Runtime.TickForward ATFCheckWalkFront;
	private Behave.Runtime.ResetForward ARFCheckWalkFront;
	private Behave.Runtime.TickForward AIFWalkLeft;
	private Behave.Runtime.TickForward ATFWalkLeft;
	private Behave.Runtime.ResetForward ARFWalkLeft;
	private Behave.Runtime.TickForward AIFCheckWalkLeft;
	private Behave.Runtime.TickForward ATFCheckWalkLeft;
	private Behave.Runtime.ResetForward ARFCheckWalkLeft;
	private Behave.Runtime.TickForward AIFWalkRight;
	private Behave.Runtime.TickForward ATFWalkRight;
	private Behave.Runtime.ResetForward ARFWalkRight;
	private Behave.Runtime.TickForward AIFCheckWalkRight;
	private Behave.Runtime.TickForward ATFCheckWalkRight;
	private Behave.Runtime.ResetForward ARFCheckWalkRight;
	private Behave.Runtime.TickForward AIFWalkBack;
	private Behave.Runtime.TickForward ATFWalkBack;
	private Behave.Runtime.ResetForward ARFWalkBack;
	private Behave.Runtime.TickForward AIFCheckWalkBack;
	private Behave.Runtime.TickForward ATFCheckWalkBack;
	private Behave.Runtime.ResetForward ARFCheckWalkBack;
	private Behave.Runtime.TickForward AIFDefensivePass;
	private Behave.Runtime.TickForward ATFDefensivePass;
	private Behave.Runtime.ResetForward ARFDefensivePass;
	private Behave.Runtime.TickForward AIFCheckDefensivePass;
	private Behave.Runtime.TickForward ATFCheckDefensivePass;
	private Behave.Runtime.ResetForward ARFCheckDefensivePass;
	#endregion
	#endregion
	
	#region Composite and Variable Declarations
	/// <summary>
	/// Index of the root child that the next Tick0 call tries, from 0 to 9. It moves up by one each
	/// time a child fails and goes back to 0 in Reset0.
	/// </summary>
	private int idx0 = 0;
	/// <summary>
	/// There is one flag per node, set when its TickN runs and cleared by its ResetN. A ResetN
	/// returns at once while its flag is false, so a reset cascade skips branches and actions not
	/// ticked since their last reset.
	/// </summary>
	private bool rst0 = false;
	private bool rst1 = false;
	private bool rst2 = false;
	private bool rst3 = false;
	private bool rst4 = false;
	private bool rst5 = false;
	private bool rst6 = false;
	private bool rst7 = false;
	private bool rst8 = false;
	private bool rst9 = false;
	private bool rst10 = false;
	private bool rst11 = false;
	private bool rst12 = false;
	private bool rst13 = false;
	private bool rst14 = false;
	private bool rst15 = false;
	private bool rst16 = false;
	private bool rst17 = false;
	private bool rst18 = false;
	private bool rst19 = false;
	private bool rst20 = false;
	private bool rst21 = false;
	private bool rst22 = false;
	private bool rst23 = false;
	private bool rst24 = false;
	private bool rst25 = false;
	private bool rst26 = false;
	private bool rst27 = false;
	private bool rst28 = false;
	private bool rst29 = false;
	private bool rst30 = false;
	#endregion
	
	#region Constructor and Destructor
	/// <summary>
	/// Binds the tree to agent through the base Init. When reflectAgent is true, it also fills the
	/// forwards from the agent's methods by name.
	/// </summary>
	internal BTPlayerBehaviorT0(Behave.Runtime.IAgent agent, bool reflectAgent)
	{
		// Core.Init runs before base.Init(agent), so runtime setup comes first in both
		// constructors that take an agent.
		Behave.Runtime.Core.Init();
		
		base.Init(agent);
		if (reflectAgent)
		{
			// Uses the agent object itself as the reflection target for all twenty action names.
			ReflectForwards(agent);
		}
	}
	
	/// <summary>
	/// Behaves the same as passing reflectAgent as true.
	/// </summary>
	internal BTPlayerBehaviorT0(Behave.Runtime.IAgent agent) : this(agent, true)
	{
		
	}
	
	/// <summary>
	/// Calls only Core.Init. No agent is bound and no forward is set, so every action falls back to
	/// the sender's active agent until forwards are assigned.
	/// </summary>
	internal BTPlayerBehaviorT0()
	{
		Behave.Runtime.Core.Init();
	}
	#endregion
	
	#region Exposed Properties
	/// <summary>
	/// The enum that the action IDs used by TickAgent belong to; LastTickedAction casts values to
	/// and from it.
	/// </summary>
	public override Type LibraryActions { get { return typeof(BLPlayerBehavior.ActionType); } }
	/// <summary>Gets a value indicating whether the tree is currently ticking.</summary>
	public override bool TickActive { get { return tickActive; } } 
	/// <summary>Context supplied for the last Tick.</summary>
	public override int ActiveContext { get { return (int)activeContext; } set { activeContext = (BLPlayerBehavior.ContextType)value; } }
	/// <summary>The maximum number of tick calls per second.</summary>
	public override float Frequency { get { return 1; } }
	/// <summary>ID of the currently ticked action</summary>
	public override int ActiveID {get {return activeID;}}
	/// <summary>The string parameter of the currently executed action</summary>
	public override string ActiveStringParameter {get {return activeStringParameter;}}
	/// <summary>The float parameter of the currently executed action</summary>
	public override float ActiveFloatParameter {get {return activeFloatParameter;}}
	/// <summary>Agent supplied for the last Tick.</summary>
	public override Behave.Runtime.IAgent ActiveAgent { get { return activeAgent; } }
	/// <summary>Data supplied for the last Tick.</summary>
	public override object ActiveData { get { return activeData; } }
	/// <summary>Result of the last tick.</summary>
	public override int LastTicked { get { return lastTicked; } }
	/// <summary>Gets or sets the last ticked action.</summary>
	public override int LastTickedAction { get { return (int)lastTickedAction; } set { lastTickedAction = (BLPlayerBehavior.ActionType)value; lastTicked = (int)lastTickedAction; }}
	/// <summary>Gets or sets the last ticked decorator.</summary>
	public override int LastTickedDecorator { get { return (int)lastTickedDecorator; } set { lastTickedDecorator = (BLPlayerBehavior.DecoratorType)value; lastTicked = (int)lastTickedDecorator; }}
	/// <summary>Resource.Time the last tick was executed.</summary>
	public override float LastTickTime { get { return lastTickTime; } }
	/// <summary>Gets the name of this tree.</summary>
	public override string Name { get { return "Player"; } }

	/// <summary>
	/// Returns the fixed tree name "Player".
	/// </summary>
	public override string ToString() { return Name; }

	/// <summary>Gets the active component ID.</summary>
	public override int ActiveComponent { get { return activeComponent; } }
	/// <summary>Gets a value indicating whether this instance tick was initialized.</summary>
	public override bool TickInit { get { return init; } }
	/// <summary>Gets the active reference tree.</summary>
	public override Tree ActiveReferenceTree { get { return activeReferenceTree; } }
	/// <summary>Gets a value indicating the data size.</summary>
	public override int DataSize { get { return 146; } }
	/// <summary>Gets a value indicating whether the debug information are available.</summary>
	public override bool DebugAvailable { get { return false; } }
	/// <summary>Gets the asset data.</summary>
	public override byte[] AssetData { get { return null; } }
	/// <summary>Gets or sets a value indicating whether this instance is running.</summary>
	public override bool Plugged { get { return true; } set {  } }
	/// <summary>
	/// Every TickN calls this on entry with its own node number, so after a Tick ActiveComponent
	/// holds the last node entered. The reference tree is set to null because nothing in this class
	/// assigns it another tree.
	/// </summary>
	private void SetActiveComponent(int id)
	{
		activeComponent = id;
		activeReferenceTree = null;
	}
	#endregion
		
	#region Tick
	/// <summary>Tick the tree.</summary>
	/// <param name="agent">Agent to tick this tree for.</param>
	/// <param name="sender">Sender of this tick.</param>
	/// <param name="data">Additional data.</param>
	public override BehaveResult Tick(IAgent agent, Tree sender, object data)
	{
		// Set before Tick0 runs, so any Reset called from an action or forward during this tick is
		// postponed instead of clearing node state in the middle of the traversal.
		tickActive = true;
		activeAgent = agent;
		activeData = data;
		// Resources.Time is read once per Tick and exposed as LastTickTime.
		lastTickTime = Resources.Time;
		
		// The root result is returned unchanged. It is Running while a child runs, or after a
		// child fails with children left to try. It is Success when a child sequence succeeds, and
		// Failure after all ten children fail.
		BehaveResult result = Tick0(sender);
		
		// Agent and data are valid only during the tick; clearing them makes ActiveAgent and
		// ActiveData return null between ticks.
		activeData = null;
		activeAgent = null;
		tickActive = false;
		
		// Runs the postponed reset now that tickActive is false, with the same agent, sender and
		// data as this Tick. The result computed before the reset is still the one returned.
		if (resetRequest) Reset(agent, sender, data);
		return result;
	}
	
	#endregion
	#region Reset Tree
	/// <summary>Reset the tree.</summary>
	/// <param name="agent">Agent to reset this tree for.</param>
	/// <param name="sender">Sender of this reset.</param>
	/// <param name="data">Additional data.</param>
	public override void Reset(Behave.Runtime.IAgent agent, Behave.Runtime.Tree sender, object data)
	{
		// While Tick is running, Reset only records the request; Tick performs the reset after
		// Tick0 returns.
		if (tickActive) { resetRequest = true; return;}
		resetRequest = false;
		// Agent and data are set so that code called from Reset0 can read ActiveAgent and
		// ActiveData; both are cleared again afterwards.
		activeAgent = agent;
		activeData = data;
	
		// Walks every node ticked since its last reset and calls ResetAgent for each such leaf
		// action. If the root has not run since its last reset, Reset0 does nothing.
		Reset0(sender);
		
		activeData = null;
		activeAgent = null;
		
		// Last ticked action, decorator and context go back to Unknown after every reset that
		// actually runs; lastTicked itself is left unchanged here.
		lastTickedAction = BLPlayerBehavior.ActionType.Unknown;
		lastTickedDecorator = BLPlayerBehavior.DecoratorType.Unknown;
		activeContext = BLPlayerBehavior.ContextType.Unknown;
	}
	
	#endregion
	
	#region Tick Agent
	/// <summary>Ticks an agent (executes an action of an agent) from the tree.</summary>
	/// <param name="id">Component ID for the action.</param>
	/// <param name="init">If set to <c>true</c>, initializes the aciton.</param>
	/// <param name="sender">Senders of the tick.</param>
	/// <param name="stringParameter">String parameter for the action.</param>
	/// <param name="floatParameter">Float parameter for the action.</param>
	public override BehaveResult TickAgent(int id, bool init, Tree sender, string stringParameter, float floatParameter)
	{		
		// Failure is the default, so an init forward that returns Failure, or an unknown id, gives
		// Failure.
		BehaveResult result = BehaveResult.Failure;
		// The id, init flag and parameters are stored in fields, so forwards can read them through
		// ActiveID, TickInit and the parameter properties while they run.
		activeID = id;
		this.init = init;
		activeStringParameter = stringParameter;
		activeFloatParameter = floatParameter;
		// Each case maps one action ID to its own forwards; for example, ID 14 uses AIFIdle and
		// ATFIdle here and ARFIdle in ResetAgent.
		switch(id)
		{
		case 14:
			// With init true, the init forward runs first. If it returns Failure, the tick forward
			// is not called and Failure is the result. Any other init result, including Running,
			// lets the tick forward run in the same call.
			if(init && AIFIdle != null) if(AIFIdle(sender) == BehaveResult.Failure) { result = BehaveResult.Failure; break; }
			// Without a tick forward, the call goes to the sender's active agent Tick, whose
			// return value becomes this action's result.
			if(ATFIdle != null) result = ATFIdle(sender); 
			else result = sender.ActiveAgent.Tick(sender);
			break;
		// ID 5 is the check that node 3 ticks before node 1 ticks ID 14; every other check ID
		// pairs with one action ID the same way inside a sequence node.
		case 5:
			if(init && AIFCheckIdle != null) if(AIFCheckIdle(sender) == BehaveResult.Failure) { result = BehaveResult.Failure; break; }
			if(ATFCheckIdle != null) result = ATFCheckIdle(sender); 
			else result = sender.ActiveAgent.Tick(sender);
			break;
		case 15:
			if(init && AIFPass != null) if(AIFPass(sender) == BehaveResult.Failure) { result = BehaveResult.Failure; break; }
			if(ATFPass != null) result = ATFPass(sender); 
			else result = sender.ActiveAgent.Tick(sender);
			break;
		case 6:
			if(init && AIFCheckPass != null) if(AIFCheckPass(sender) == BehaveResult.Failure) { result = BehaveResult.Failure; break; }
			if(ATFCheckPass != null) result = ATFCheckPass(sender); 
			else result = sender.ActiveAgent.Tick(sender);
			break;
		case 16:
			if(init && AIFSet != null) if(AIFSet(sender) == BehaveResult.Failure) { result = BehaveResult.Failure; break; }
			if(ATFSet != null) result = ATFSet(sender); 
			else result = sender.ActiveAgent.Tick(sender);
			break;
		case 7:
			if(init && AIFCheckSet != null) if(AIFCheckSet(sender) == BehaveResult.Failure) { result = BehaveResult.Failure; break; }
			if(ATFCheckSet != null) result = ATFCheckSet(sender); 
			else result = sender.ActiveAgent.Tick(sender);
			break;
		case 13:
			if(init && AIFHit != null) if(AIFHit(sender) == BehaveResult.Failure) { result = BehaveResult.Failure; break; }
			if(ATFHit != null) result = ATFHit(sender); 
			else result = sender.ActiveAgent.Tick(sender);
			break;
		case 4:
			if(init && AIFCheckHit != null) if(AIFCheckHit(sender) == BehaveResult.Failure) { result = BehaveResult.Failure; break; }
			if(ATFCheckHit != null) result = ATFCheckHit(sender); 
			else result = sender.ActiveAgent.Tick(sender);
			break;
		case 1:
			if(init && AIFBlock != null) if(AIFBlock(sender) == BehaveResult.Failure) { result = BehaveResult.Failure; break; }
			if(ATFBlock != null) result = ATFBlock(sender); 
			else result = sender.ActiveAgent.Tick(sender);
			break;
		case 2:
			if(init && AIFCheckBlock != null) if(AIFCheckBlock(sender) == BehaveResult.Failure) { result = BehaveResult.Failure; break; }
			if(ATFCheckBlock != null) result = ATFCheckBlock(sender); 
			else result = sender.ActiveAgent.Tick(sender);
			break;
		case 18:
			if(init && AIFWalkFront != null) if(AIFWalkFront(sender) == BehaveResult.Failure) { result = BehaveResult.Failure; break; }
			if(ATFWalkFront != null) result = ATFWalkFront(sender); 
			else result = sender.ActiveAgent.Tick(sender);
			break;
		case 9:
			if(init && AIFCheckWalkFront != null) if(AIFCheckWalkFront(sender) == BehaveResult.Failure) { result = BehaveResult.Failure; break; }
			if(ATFCheckWalkFront != null) result = ATFCheckWalkFront(sender); 
			else result = sender.ActiveAgent.Tick(sender);
			break;
		case 19:
			if(init && AIFWalkLeft != null) if(AIFWalkLeft(sender) == BehaveResult.Failure) { result = BehaveResult.Failure; break; }
			if(ATFWalkLeft != null) result = ATFWalkLeft(sender); 
			else result = sender.ActiveAgent.Tick(sender);
			break;
		case 10:
			if(init && AIFCheckWalkLeft != null) if(AIFCheckWalkLeft(sender) == BehaveResult.Failure) { result = BehaveResult.Failure; break; }
			if(ATFCheckWalkLeft != null) result = ATFCheckWalkLeft(sender); 
			else result = sender.ActiveAgent.Tick(sender);
			break;
		case 20:
			if(init && AIFWalkRight != null) if(AIFWalkRight(sender) == BehaveResult.Failure) { result = BehaveResult.Failure; break; }
			if(ATFWalkRight != null) result = ATFWalkRight(sender); 
			else result = sender.ActiveAgent.Tick(sender);
			break;
		case 11:
			if(init && AIFCheckWalkRight != null) if(AIFCheckWalkRight(sender) == BehaveResult.Failure) { result = BehaveResult.Failure; break; }
			if(ATFCheckWalkRight != null) result = ATFCheckWalkRight(sender); 
			else result = sender.ActiveAgent.Tick(sender);
			break;
		case 17:
			if(init && AIFWalkBack != null) if(AIFWalkBack(sender) == BehaveResult.Failure) { result = BehaveResult.Failure; break; }
			if(ATFWalkBack != null) result = ATFWalkBack(sender); 
			else result = sender.ActiveAgent.Tick(sender);
			break;
		case 8:
			if(init && AIFCheckWalkBack != null) if(AIFCheckWalkBack(sender) == BehaveResult.Failure) { result = BehaveResult.Failure; break; }
			if(ATFCheckWalkBack != null) result = ATFCheckWalkBack(sender); 
			else result = sender.ActiveAgent.Tick(sender);
			break;
		case 12:
			if(init && AIFDefensivePass != null) if(AIFDefensivePass(sender) == BehaveResult.Failure) { result = BehaveResult.Failure; break; }
			if(ATFDefensivePass != null) result = ATFDefensivePass(sender); 
			else result = sender.ActiveAgent.Tick(sender);
			break;
		case 3:
			if(init && AIFCheckDefensivePass != null) if(AIFCheckDefensivePass(sender) == BehaveResult.Failure) { result = BehaveResult.Failure; break; }
			if(ATFCheckDefensivePass != null) result = ATFCheckDefensivePass(sender); 
			else result = sender.ActiveAgent.Tick(sender);
			break;
		// Logs the bad id and returns Failure; no forward or agent is called.
		default:
			Resources.LogError("Tree evaluation error: Invalid ID: " + id);
			result = BehaveResult.Failure;
			break;
		}
		// Runs after every case, including the break taken when the init forward fails, so
		// ActiveID is -1 outside an action call; the init field is left as it was.
		activeID = -1;
		activeStringParameter = string.Empty;
		activeFloatParameter = 0;
		return result;
	}
	
	#endregion
	#region Reset Agent
	/// <summary>Calls the reset function on an agent, usually from within the tree.</summary>
	/// <param name="id">Action ID for the agent to be reseted.</param>
	/// <param name="sender">Sender making the call for reset.</param>
	/// <param name="stringParameter">String parameter of the calling action.</param>
	/// <param name="floatParameter">Float parameter of the calling action.</param>
	public override void ResetAgent(int id, Tree sender, string stringParameter, float floatParameter)
	{
		// Sets the same fields as TickAgent except init, so a reset forward sees ActiveID and the
		// parameters of the action being reset.
		activeID = id;
		activeStringParameter = stringParameter;
		activeFloatParameter = floatParameter;
		switch(id)
		{
		case 14:
			// When a reset forward exists, it alone handles the reset and the method returns; the
			// agent's own Reset is not called for that ID.
			if(ARFIdle != null) {ARFIdle(sender); activeID = -1; return;}
			break;
		case 5:
			if(ARFCheckIdle != null) {ARFCheckIdle(sender); activeID = -1; return;}
			break;
		case 15:
			if(ARFPass != null) {ARFPass(sender); activeID = -1; return;}
			break;
		case 6:
			if(ARFCheckPass != null) {ARFCheckPass(sender); activeID = -1; return;}
			break;
		case 16:
			if(ARFSet != null) {ARFSet(sender); activeID = -1; return;}
			break;
		case 7:
			if(ARFCheckSet != null) {ARFCheckSet(sender); activeID = -1; return;}
			break;
		case 13:
			if(ARFHit != null) {ARFHit(sender); activeID = -1; return;}
			break;
		case 4:
			if(ARFCheckHit != null) {ARFCheckHit(sender); activeID = -1; return;}
			break;
		case 1:
			if(ARFBlock != null) {ARFBlock(sender); activeID = -1; return;}
			break;
		case 2:
			if(ARFCheckBlock != null) {ARFCheckBlock(sender); activeID = -1; return;}
			break;
		case 18:
			if(ARFWalkFront != null) {ARFWalkFront(sender); activeID = -1; return;}
			break;
		case 9:
			if(ARFCheckWalkFront != null) {ARFCheckWalkFront(sender); activeID = -1; return;}
			break;
		case 19:
			if(ARFWalkLeft != null) {ARFWalkLeft(sender); activeID = -1; return;}
			break;
		case 10:
			if(ARFCheckWalkLeft != null) {ARFCheckWalkLeft(sender); activeID = -1; return;}
			break;
		case 20:
			if(ARFWalkRight != null) {ARFWalkRight(sender); activeID = -1; return;}
			break;
		case 11:
			if(ARFCheckWalkRight != null) {ARFCheckWalkRight(sender); activeID = -1; return;}
			break;
		case 17:
			if(ARFWalkBack != null) {ARFWalkBack(sender); activeID = -1; return;}
			break;
		case 8:
			if(ARFCheckWalkBack != null) {ARFCheckWalkBack(sender); activeID = -1; return;}
			break;
		case 12:
			if(ARFDefensivePass != null) {ARFDefensivePass(sender); activeID = -1; return;}
			break;
		case 3:
			if(ARFCheckDefensivePass != null) {ARFCheckDefensivePass(sender); activeID = -1; return;}
			break;
		}
		// Reached when the ID has no reset forward or is not one of the twenty known IDs. Unlike
		// TickAgent, an unknown id is not logged; it is passed on to the sender's active agent
		// Reset.
		sender.ActiveAgent.Reset(sender);
		activeID = -1;
		activeStringParameter = string.Empty;
		activeFloatParameter = 0;
	}
	
	#endregion
	#region Forwards
	/// <summary> Sets the initialize forward for an action. </summary>
	/// <param name="id">Action ID to set the initialize forward.</param>
	/// <param name="init">Initialize forward.</param>
	public override bool SetInitForward(int id, TickForward init)
	{
		// Stores init in the field for the given action ID; passing null clears it, so TickAgent
		// skips initialization for that action.
		switch(id)
		{
		case 14:
			AIFIdle = init;
			return true;
		case 5:
			AIFCheckIdle = init;
			return true;
		case 15:
			AIFPass = init;
			return true;
		case 6:
			AIFCheckPass = init;
			return true;
		case 16:
			AIFSet = init;
			return true;
		case 7:
			AIFCheckSet = init;
			return true;
		case 13:
			AIFHit = init;
			return true;
		case 4:
			AIFCheckHit = init;
			return true;
		case 1:
			AIFBlock = init;
			return true;
		case 2:
			AIFCheckBlock = init;
			return true;
		case 18:
			AIFWalkFront = init;
			return true;
		case 9:
			AIFCheckWalkFront = init;
			return true;
		case 19:
			AIFWalkLeft = init;
			return true;
		case 10:
			AIFCheckWalkLeft = init;
			return true;
		case 20:
			AIFWalkRight = init;
			return true;
		case 11:
			AIFCheckWalkRight = init;
			return true;
		case 17:
			AIFWalkBack = init;
			return true;
		case 8:
			AIFCheckWalkBack = init;
			return true;
		case 12:
			AIFDefensivePass = init;
			return true;
		case 3:
			AIFCheckDefensivePass = init;
			return true;
		}
		// False tells the caller that the ID is not an action of this tree and nothing was stored.
		return false;
	}
	/// <summary> Sets the tick forward for an action. </summary>
	/// <param name="id">Action ID to set the tick forward.</param>
	/// <param name="tick">Tick forward.</param>
	public override bool SetTickForward(int id, TickForward tick)
	{
		// Stores the tick forward for an action ID; a null value makes TickAgent fall back to the
		// sender's active agent Tick.
		switch(id)
		{
		case 14:
			ATFIdle = tick;
			return true;
		case 5:
			ATFCheckIdle = tick;
			return true;
		case 15:
			ATFPass = tick;
			return true;
		case 6:
			ATFCheckPass = tick;
			return true;
		case 16:
			ATFSet = tick;
			return true;
		case 7:
			ATFCheckSet = tick;
			return true;
		case 13:
			ATFHit = tick;
			return true;
		case 4:
			ATFCheckHit = tick;
			return true;
		case 1:
			ATFBlock = tick;
			return true;
		case 2:
			ATFCheckBlock = tick;
			return true;
		case 18:
			ATFWalkFront = tick;
			return true;
		case 9:
			ATFCheckWalkFront = tick;
			return true;
		case 19:
			ATFWalkLeft = tick;
			return true;
		case 10:
			ATFCheckWalkLeft = tick;
			return true;
		case 20:
			ATFWalkRight = tick;
			return true;
		case 11:
			ATFCheckWalkRight = tick;
			return true;
		case 17:
			ATFWalkBack = tick;
			return true;
		case 8:
			ATFCheckWalkBack = tick;
			return true;
		case 12:
			ATFDefensivePass = tick;
			return true;
		case 3:
			ATFCheckDefensivePass = tick;
			return true;
		}
		// No field matches the ID, so nothing was stored.
		return false;
	}
	/// <summary> Sets the reset forward for an action. </summary>
	/// <param name="id">Action ID to set the initialize forward.</param>
	/// <param name="reset">Reset forward.</param>
	public override bool SetResetForward(int id, ResetForward reset)
	{
		// Stores the reset forward for an action ID; with null, ResetAgent falls back to the
		// sender's active agent Reset.
		switch(id)
		{
		case 14:
			ARFIdle = reset;
			return true;
		case 5:
			ARFCheckIdle = reset;
			return true;
		case 15:
			ARFPass = reset;
			return true;
		case 6:
			ARFCheckPass = reset;
			return true;
		case 16:
			ARFSet = reset;
			return true;
		case 7:
			ARFCheckSet = reset;
			return true;
		case 13:
			ARFHit = reset;
			return true;
		case 4:
			ARFCheckHit = reset;
			return true;
		case 1:
			ARFBlock = reset;
			return true;
		case 2:
			ARFCheckBlock = reset;
			return true;
		case 18:
			ARFWalkFront = reset;
			return true;
		case 9:
			ARFCheckWalkFront = reset;
			return true;
		case 19:
			ARFWalkLeft = reset;
			return true;
		case 10:
			ARFCheckWalkLeft = reset;
			return true;
		case 20:
			ARFWalkRight = reset;
			return true;
		case 11:
			ARFCheckWalkRight = reset;
			return true;
		case 17:
			ARFWalkBack = reset;
			return true;
		case 8:
			ARFCheckWalkBack = reset;
			return true;
		case 12:
			ARFDefensivePass = reset;
			return true;
		case 3:
			ARFCheckDefensivePass = reset;
			return true;
		}
		return false;
	}
	/// <summary>
	/// Reflects forwards from a class (which needs to have the Agent attribute, and appropriate functions).
	/// </summary>
	/// <param name="target">Class instance to reflact the agent function from.</param>	
	public override void ReflectForwards(object target)
	{
		// A null target leaves every forward as it is.
		if (target != null)
		{
			// Each call pairs an action ID with the method name looked up on target, using the
			// same ID mapping as the switch statements above, such as ID 14 with IdleAction and ID
			// 5 with CheckIdleAction.
			ReflectForwards(target, 14, "IdleAction");
			ReflectForwards(target, 5, "CheckIdleAction");
			ReflectForwards(target, 15, "PassAction");
			ReflectForwards(target, 6, "CheckPassAction");
			ReflectForwards(target, 16, "SetAction");
			ReflectForwards(target, 7, "CheckSetAction");
			ReflectForwards(target, 13, "HitAction");
			ReflectForwards(target, 4, "CheckHitAction");
			ReflectForwards(target, 1, "BlockAction");
			ReflectForwards(target, 2, "CheckBlockAction");
			ReflectForwards(target, 18, "WalkFrontAction");
			ReflectForwards(target, 9, "CheckWalkFrontAction");
			ReflectForwards(target, 19, "WalkLeftAction");
			ReflectForwards(target, 10, "CheckWalkLeftAction");
			ReflectForwards(target, 20, "WalkRightAction");
			ReflectForwards(target, 11, "CheckWalkRightAction");
			ReflectForwards(target, 17, "WalkBackAction");
			ReflectForwards(target, 8, "CheckWalkBackAction");
			ReflectForwards(target, 12, "DefensivePassAction");
			ReflectForwards(target, 3, "CheckDefensivePassAction");
		}
	}
	public override void ResetForwards(object target)
	{
		// Passes each of the sixty forward fields by reference, together with target, to
		// Resources.ClearDelegate; there are twenty actions with three forwards each.
		Resources.ClearDelegate(ref AIFIdle, target);
		Resources.ClearDelegate(ref ATFIdle, target);
		Resources.ClearDelegate(ref ARFIdle, target);
		Resources.ClearDelegate(ref AIFCheckIdle, target);
		Resources.ClearDelegate(ref ATFCheckIdle, target);
		Resources.ClearDelegate(ref ARFCheckIdle, target);
		Resources.ClearDelegate(ref AIFPass, target);
		Resources.ClearDelegate(ref ATFPass, target);
		Resources.ClearDelegate(ref ARFPass, target);
		Resources.ClearDelegate(ref AIFCheckPass, target);
		Resources.ClearDelegate(ref ATFCheckPass, target);
		Resources.ClearDelegate(ref ARFCheckPass, target);
		Resources.ClearDelegate(ref AIFSet, target);
		Resources.ClearDelegate(ref ATFSet, target);
		Resources.ClearDelegate(ref ARFSet, target);
		Resources.ClearDelegate(ref AIFCheckSet, target);
		Resources.ClearDelegate(ref ATFCheckSet, target);
		Resources.ClearDelegate(ref ARFCheckSet, target);
		Resources.ClearDelegate(ref AIFHit, target);
		Resources.ClearDelegate(ref ATFHit, target);
		Resources.ClearDelegate(ref ARFHit, target);
		Resources.ClearDelegate(ref AIFCheckHit, target);
		Resources.ClearDelegate(ref ATFCheckHit, target);
		Resources.ClearDelegate(ref ARFCheckHit, target);
		Resources.ClearDelegate(ref AIFBlock, target);
		Resources.ClearDelegate(ref ATFBlock, target);
		Resources.ClearDelegate(ref ARFBlock, target);
		Resources.ClearDelegate(ref AIFCheckBlock, target);
		Resources.ClearDelegate(ref ATFCheckBlock, target);
		Resources.ClearDelegate(ref ARFCheckBlock, target);
		Resources.ClearDelegate(ref AIFWalkFront, target);
		Resources.ClearDelegate(ref ATFWalkFront, target);
		Resources.ClearDelegate(ref ARFWalkFront, target);
		Resources.ClearDelegate(ref AIFCheckWalkFront, target);
		Resources.ClearDelegate(ref ATFCheckWalkFront, target);
		Resources.ClearDelegate(ref ARFCheckWalkFront, target);
		Resources.ClearDelegate(ref AIFWalkLeft, target);
		Resources.ClearDelegate(ref ATFWalkLeft, target);
		Resources.ClearDelegate(ref ARFWalkLeft, target);
		Resources.ClearDelegate(ref AIFCheckWalkLeft, target);
		Resources.ClearDelegate(ref ATFCheckWalkLeft, target);
		Resources.ClearDelegate(ref ARFCheckWalkLeft, target);
		Resources.ClearDelegate(ref AIFWalkRight, target);
		Resources.ClearDelegate(ref ATFWalkRight, target);
		Resources.ClearDelegate(ref ARFWalkRight, target);
		Resources.ClearDelegate(ref AIFCheckWalkRight, target);
		Resources.ClearDelegate(ref ATFCheckWalkRight, target);
		Resources.ClearDelegate(ref ARFCheckWalkRight, target);
		Resources.ClearDelegate(ref AIFWalkBack, target);
		Resources.ClearDelegate(ref ATFWalkBack, target);
		Resources.ClearDelegate(ref ARFWalkBack, target);
		Resources.ClearDelegate(ref AIFCheckWalkBack, target);
		Resources.ClearDelegate(ref ATFCheckWalkBack, target);
		Resources.ClearDelegate(ref ARFCheckWalkBack, target);
		Resources.ClearDelegate(ref AIFDefensivePass, target);
		Resources.ClearDelegate(ref ATFDefensivePass, target);
		Resources.ClearDelegate(ref ARFDefensivePass, target);
		Resources.ClearDelegate(ref AIFCheckDefensivePass, target);
		Resources.ClearDelegate(ref ATFCheckDefensivePass, target);
		Resources.ClearDelegate(ref ARFCheckDefensivePass, target);
	}
	#endregion	
	
	#region Behavior Code
	/// <summary>
	/// Root node that tries one child per call. Running keeps the same child, Failure moves to the
	/// next child on the next call, Success resets and restarts. For example, if the first three
	/// checks fail on three ticks, idx0 becomes 3 and the fourth Tick tries node 22.
	/// </summary>
	private Behave.Runtime.BehaveResult Tick0(Behave.Runtime.Tree sender)
	{
		// Marks the root as ticked, so a later Reset0 actually resets it.
		rst0 = true;
		SetActiveComponent(0);
		BehaveResult result0;
		
		// Children are tried in this order: node 2 (actions 5 then 14), 16 (9, 18), 19 (10, 19),
		// 22 (11, 20), 25 (8, 17), 28 (3, 12), then 4 (6, 15), 7 (7, 16), 10 (4, 13) and 13 (2,
		// 1). So index 6 maps to node 4, not node 6.
		switch (idx0)
		{
		case 0:
			result0 = Tick2(sender);
			break;
		case 1:
			result0 = Tick16(sender);
			break;
		case 2:
			result0 = Tick19(sender);
			break;
		case 3:
			result0 = Tick22(sender);
			break;
		case 4:
			result0 = Tick25(sender);
			break;
		case 5:
			result0 = Tick28(sender);
			break;
		case 6:
			result0 = Tick4(sender);
			break;
		case 7:
			result0 = Tick7(sender);
			break;
		case 8:
			result0 = Tick10(sender);
			break;
		case 9:
			result0 = Tick13(sender);
			break;
		// Handles an idx0 outside 0 to 9 by resetting the root and failing.
		default:
			Reset0(sender);
			return BehaveResult.Failure;
		}
		switch (result0)
		{
		case BehaveResult.Failure:
			// A failed child does not make the root try the next child at once. idx0 moves up and
			// Running is returned, so the next child runs on the next Tick.
			idx0++;
			// After the tenth child fails, idx0 is 10, and the reset puts it back to 0 before
			// Failure is reported. A pass in which every check fails takes ten ticks: nine return
			// Running and one returns Failure.
			if (idx0 >= 10)
			{
				Reset0(sender);
				return BehaveResult.Failure;
			}
			return (BehaveResult.Running);
		case BehaveResult.Success:
			// On success the whole root is reset, so the next Tick starts again at index 0 with
			// the idle sequence.
			Reset0(sender);
			return (BehaveResult.Success);
		}
		// Running leaves idx0 unchanged, so the same child is ticked again on the next call.
		return (BehaveResult.Running);
	
	}
	
	private void Reset0(Behave.Runtime.Tree sender)
	{
		// Returns at once unless the root ran since its last reset.
		if (!rst0) return;
		idx0 = 0;
		// Resets every child, not only the one at idx0; children that did not run since their own
		// last reset return at once because of their rst flags.
		Reset2(sender);
		Reset16(sender);
		Reset19(sender);
		Reset22(sender);
		Reset25(sender);
		Reset28(sender);
		Reset4(sender);
		Reset7(sender);
		Reset10(sender);
		Reset13(sender);
		rst0 = false;
	}
	
	/// <summary>
	/// Leaf for action 14, the second step of node 2. The TickAgent result is passed through
	/// unchanged. On Success or Failure the leaf resets itself, which calls ResetAgent for action
	/// 14.
	/// </summary>
	private Behave.Runtime.BehaveResult Tick1(Behave.Runtime.Tree sender)
	{
		rst1 = true;
		SetActiveComponent(1);
		BehaveResult result = sender.TickAgent(14, init1, sender, string.Empty, 0);
		// Set on the sender after the tick, so the sender's LastTicked names this action even when
		// it failed.
		sender.LastTickedAction = 14;
		// Example: Running sets init1 to false, so the next tick of action 14 skips the init
		// forward; Success or Failure sets it to true.
		init1 = result != BehaveResult.Running ? true : false;
	
		switch (result)
		{
		case BehaveResult.Failure:
			Reset1(sender);
			return (BehaveResult.Failure);
		case BehaveResult.Success:
			Reset1(sender);
			return (BehaveResult.Success);
		}
		return result;
	}
	
	/// <summary>
	/// Acts only when rst1 is set: it restores init1 and asks the sender to reset action 14.
	/// Because Tick1 calls it on every finished result, ResetAgent 14 runs after each completed run
	/// as well as on an outside reset.
	/// </summary>
	private void Reset1(Behave.Runtime.Tree sender)
	{
		if (!rst1) return;
		init1 = true;
		sender.ResetAgent(14, sender, string.Empty, 0);
		rst1 = false;
		
	}
	
	/// <summary>
	/// Sequence of node 3 (check action 5), then node 1 (action 14). No child index is stored, so
	/// each Tick ticks the check again before the action. If the check fails while action 14 is
	/// Running, Reset2 calls Reset1, and ResetAgent 14 stops the action.
	/// </summary>
	private Behave.Runtime.BehaveResult Tick2(Behave.Runtime.Tree sender)
	{
		rst2 = true;
		SetActiveComponent(2);
		switch (Tick3(sender))
		{
		case BehaveResult.Failure:
			Reset2(sender);
			return BehaveResult.Failure;
		// A Running check returns Running without ticking the action in this call.
		case BehaveResult.Running:
			return BehaveResult.Running;
		}
		// Reached only when the check returned Success, after the check has reset itself; the
		// action result becomes this node's result. This node does not reset itself after the
		// action finishes, so rst2 stays set until Reset0 clears it.
		return Tick1(sender);
	}
	
	/// <summary>
	/// Resets the action before the check; each child returns at once if it has not been ticked
	/// since its own last reset.
	/// </summary>
	private void Reset2(Behave.Runtime.Tree sender)
	{
		if (!rst2) return;
		Reset1(sender);
		Reset3(sender);
		rst2 = false;
	}
	
	/// <summary>
	/// Check leaf for action 5, the first step of node 2. Failure here makes node 2, and then the
	/// root, move on. Success lets action 14 run in the same Tick.
	/// </summary>
	private Behave.Runtime.BehaveResult Tick3(Behave.Runtime.Tree sender)
	{
		rst3 = true;
		SetActiveComponent(3);
		BehaveResult result = sender.TickAgent(5, init3, sender, string.Empty, 0);
		sender.LastTickedAction = 5;
		init3 = result != BehaveResult.Running ? true : false;
	
		switch (result)
		{
		case BehaveResult.Failure:
			Reset3(sender);
			return (BehaveResult.Failure);
		case BehaveResult.Success:
			Reset3(sender);
			return (BehaveResult.Success);
		}
		return result;
	}
	
	/// <summary>
	/// Restores init3 and sends ResetAgent 5 only if the check was ticked since its last reset.
	/// </summary>
	private void Reset3(Behave.Runtime.Tree sender)
	{
		if (!rst3) return;
		init3 = true;
		sender.ResetAgent(5, sender, string.Empty, 0);
		rst3 = false;
		
	}
	
	/// <summary>
	/// Sequence at root index 6: check action 6 in node 6, then action 15 in node 5, under the same
	/// rules as node 2.
	/// </summary>
	private Behave.Runtime.BehaveResult Tick4(Behave.Runtime.Tree sender)
	{
		rst4 = true;
		SetActiveComponent(4);
		switch (Tick6(sender))
		{
		case BehaveResult.Failure:
			Reset4(sender);
			return BehaveResult.Failure;
		case BehaveResult.Running:
			return BehaveResult.Running;
		}
		return Tick5(sender);
	}
	
	/// <summary>
	/// Resets action 15 before check 6, and only while node 4 is marked as ticked.
	/// </summary>
	private void Reset4(Behave.Runtime.Tree sender)
	{
		if (!rst4) return;
		Reset5(sender);
		Reset6(sender);
		rst4 = false;
	}
	
	/// <summary>
	/// Action 15 leaf, ticked only in a Tick where check 6 has just returned Success.
	/// </summary>
	private Behave.Runtime.BehaveResult Tick5(Behave.Runtime.Tree sender)
	{
		rst5 = true;
		SetActiveComponent(5);
		BehaveResult result = sender.TickAgent(15, init5, sender, string.Empty, 0);
		sender.LastTickedAction = 15;
		init5 = result != BehaveResult.Running ? true : false;
	
		switch (result)
		{
		case BehaveResult.Failure:
			Reset5(sender);
			return (BehaveResult.Failure);
		case BehaveResult.Success:
			Reset5(sender);
			return (BehaveResult.Success);
		}
		return result;
	}
	
	/// <summary>
	/// Calls ResetAgent 15 when the action finished or when node 4 or the root is reset while the
	/// action was ticked.
	/// </summary>
	private void Reset5(Behave.Runtime.Tree sender)
	{
		if (!rst5) return;
		init5 = true;
		sender.ResetAgent(15, sender, string.Empty, 0);
		rst5 = false;
		
	}
	
	/// <summary>
	/// Check leaf for action 6; a Running result keeps init6 false and makes node 4 return Running
	/// without ticking action 15.
	/// </summary>
	private Behave.Runtime.BehaveResult Tick6(Behave.Runtime.Tree sender)
	{
		rst6 = true;
		SetActiveComponent(6);
		BehaveResult result = sender.TickAgent(6, init6, sender, string.Empty, 0);
		sender.LastTickedAction = 6;
		init6 = result != BehaveResult.Running ? true : false;
	
		switch (result)
		{
		case BehaveResult.Failure:
			Reset6(sender);
			return (BehaveResult.Failure);
		case BehaveResult.Success:
			Reset6(sender);
			return (BehaveResult.Success);
		}
		return result;
	}
	
	private void Reset6(Behave.Runtime.Tree sender)
	{
		if (!rst6) return;
		init6 = true;
		sender.ResetAgent(6, sender, string.Empty, 0);
		rst6 = false;
		
	}
	
	/// <summary>
	/// Sequence at root index 7: check action 7 in node 9, then action 16 in node 8.
	/// </summary>
	private Behave.Runtime.BehaveResult Tick7(Behave.Runtime.Tree sender)
	{
		rst7 = true;
		SetActiveComponent(7);
		switch (Tick9(sender))
		{
		case BehaveResult.Failure:
			Reset7(sender);
			return BehaveResult.Failure;
		case BehaveResult.Running:
			return BehaveResult.Running;
		}
		return Tick8(sender);
	}
	
	/// <summary>
	/// Resets action 16 before check 7; either reset does nothing if its leaf was not ticked.
	/// </summary>
	private void Reset7(Behave.Runtime.Tree sender)
	{
		if (!rst7) return;
		Reset8(sender);
		Reset9(sender);
		rst7 = false;
	}
	
	/// <summary>
	/// Action 16 leaf. It is ticked only after check 7 succeeds, and its result is what node 7
	/// returns.
	/// </summary>
	private Behave.Runtime.BehaveResult Tick8(Behave.Runtime.Tree sender)
	{
		rst8 = true;
		SetActiveComponent(8);
		BehaveResult result = sender.TickAgent(16, init8, sender, string.Empty, 0);
		sender.LastTickedAction = 16;
		init8 = result != BehaveResult.Running ? true : false;
	
		switch (result)
		{
		case BehaveResult.Failure:
			Reset8(sender);
			return (BehaveResult.Failure);
		case BehaveResult.Success:
			Reset8(sender);
			return (BehaveResult.Success);
		}
		return result;
	}
	
	/// <summary>
	/// Restores init8 and calls ResetAgent 16 only after leaf 8 has run.
	/// </summary>
	private void Reset8(Behave.Runtime.Tree sender)
	{
		if (!rst8) return;
		init8 = true;
		sender.ResetAgent(16, sender, string.Empty, 0);
		rst8 = false;
		
	}
	
	/// <summary>
	/// Check leaf for action 7; its Failure resets node 7, and the root tries index 8 on the next
	/// Tick.
	/// </summary>
	private Behave.Runtime.BehaveResult Tick9(Behave.Runtime.Tree sender)
	{
		rst9 = true;
		SetActiveComponent(9);
		BehaveResult result = sender.TickAgent(7, init9, sender, string.Empty, 0);
		sender.LastTickedAction = 7;
		init9 = result != BehaveResult.Running ? true : false;
	
		switch (result)
		{
		case BehaveResult.Failure:
			Reset9(sender);
			return (BehaveResult.Failure);
		case BehaveResult.Success:
			Reset9(sender);
			return (BehaveResult.Success);
		}
		return result;
	}
	
	private void Reset9(Behave.Runtime.Tree sender)
	{
		if (!rst9) return;
		init9 = true;
		sender.ResetAgent(7, sender, string.Empty, 0);
		rst9 = false;
		
	}
	
	/// <summary>
	/// Sequence at root index 8: check action 4 in node 12, then action 13 in node 11.
	/// </summary>
	private Behave.Runtime.BehaveResult Tick10(Behave.Runtime.Tree sender)
	{
		rst10 = true;
		SetActiveComponent(10);
		switch (Tick12(sender))
		{
		case BehaveResult.Failure:
			Reset10(sender);
			return BehaveResult.Failure;
		case BehaveResult.Running:
			return BehaveResult.Running;
		}
		return Tick11(sender);
	}
	
	/// <summary>
	/// Resets action 13 before check 4, and only while node 10 is marked as ticked.
	/// </summary>
	private void Reset10(Behave.Runtime.Tree sender)
	{
		if (!rst10) return;
		Reset11(sender);
		Reset12(sender);
		rst10 = false;
	}
	
	/// <summary>
	/// Action 13 leaf, ticked only after check 4 returns Success in the same Tick.
	/// </summary>
	private Behave.Runtime.BehaveResult Tick11(Behave.Runtime.Tree sender)
	{
		rst11 = true;
		SetActiveComponent(11);
		BehaveResult result = sender.TickAgent(13, init11, sender, string.Empty, 0);
		sender.LastTickedAction = 13;
		init11 = result != BehaveResult.Running ? true : false;
	
		switch (result)
		{
		case BehaveResult.Failure:
			Reset11(sender);
			return (BehaveResult.Failure);
		case BehaveResult.Success:
			Reset11(sender);
			return (BehaveResult.Success);
		}
		return result;
	}
	
	/// <summary>
	/// Calls ResetAgent 13 once action 13 finishes or its branch is reset while the action was
	/// ticked.
	/// </summary>
	private void Reset11(Behave.Runtime.Tree sender)
	{
		if (!rst11) return;
		init11 = true;
		sender.ResetAgent(13, sender, string.Empty, 0);
		rst11 = false;
		
	}
	
	/// <summary>
	/// Check leaf for action 4; a Running result keeps init12 false and holds node 10 at Running.
	/// </summary>
	private Behave.Runtime.BehaveResult Tick12(Behave.Runtime.Tree sender)
	{
		rst12 = true;
		SetActiveComponent(12);
		BehaveResult result = sender.TickAgent(4, init12, sender, string.Empty, 0);
		sender.LastTickedAction = 4;
		init12 = result != BehaveResult.Running ? true : false;
	
		switch (result)
		{
		case BehaveResult.Failure:
			Reset12(sender);
			return (BehaveResult.Failure);
		case BehaveResult.Success:
			Reset12(sender);
			return (BehaveResult.Success);
		}
		return result;
	}
	
	private void Reset12(Behave.Runtime.Tree sender)
	{
		if (!rst12) return;
		init12 = true;
		sender.ResetAgent(4, sender, string.Empty, 0);
		rst12 = false;
		
	}
	
	/// <summary>
	/// Last sequence, at root index 9: check action 2 in node 15, then action 1 in node 14. If it
	/// fails, the root has tried all ten children and reports Failure.
	/// </summary>
	private Behave.Runtime.BehaveResult Tick13(Behave.Runtime.Tree sender)
	{
		rst13 = true;
		SetActiveComponent(13);
		switch (Tick15(sender))
		{
		case BehaveResult.Failure:
			Reset13(sender);
			return BehaveResult.Failure;
		case BehaveResult.Running:
			return BehaveResult.Running;
		}
		return Tick14(sender);
	}
	
	/// <summary>
	/// Resets action 1 before check 2.
	/// </summary>
	private void Reset13(Behave.Runtime.Tree sender)
	{
		if (!rst13) return;
		Reset14(sender);
		Reset15(sender);
		rst13 = false;
	}
	
	/// <summary>
	/// Action 1 leaf; its Success makes node 13 and then the root succeed, which resets the root.
	/// </summary>
	private Behave.Runtime.BehaveResult Tick14(Behave.Runtime.Tree sender)
	{
		rst14 = true;
		SetActiveComponent(14);
		BehaveResult result = sender.TickAgent(1, init14, sender, string.Empty, 0);
		sender.LastTickedAction = 1;
		init14 = result != BehaveResult.Running ? true : false;
	
		switch (result)
		{
		case BehaveResult.Failure:
			Reset14(sender);
			return (BehaveResult.Failure);
		case BehaveResult.Success:
			Reset14(sender);
			return (BehaveResult.Success);
		}
		return result;
	}
	
	/// <summary>
	/// Restores init14 and calls ResetAgent 1 only after leaf 14 has run.
	/// </summary>
	private void Reset14(Behave.Runtime.Tree sender)
	{
		if (!rst14) return;
		init14 = true;
		sender.ResetAgent(1, sender, string.Empty, 0);
		rst14 = false;
		
	}
	
	/// <summary>
	/// Check leaf for action 2; its Failure is the tenth child failure in a full pass.
	/// </summary>
	private Behave.Runtime.BehaveResult Tick15(Behave.Runtime.Tree sender)
	{
		rst15 = true;
		SetActiveComponent(15);
		BehaveResult result = sender.TickAgent(2, init15, sender, string.Empty, 0);
		sender.LastTickedAction = 2;
		init15 = result != BehaveResult.Running ? true : false;
	
		switch (result)
		{
		case BehaveResult.Failure:
			Reset15(sender);
			return (BehaveResult.Failure);
		case BehaveResult.Success:
			Reset15(sender);
			return (BehaveResult.Success);
		}
		return result;
	}
	
	private void Reset15(Behave.Runtime.Tree sender)
	{
		if (!rst15) return;
		init15 = true;
		sender.ResetAgent(2, sender, string.Empty, 0);
		rst15 = false;
		
	}
	
	/// <summary>
	/// Sequence at root index 1: check action 9 in node 18, then action 18 in node 17.
	/// </summary>
	private Behave.Runtime.BehaveResult Tick16(Behave.Runtime.Tree sender)
	{
		rst16 = true;
		SetActiveComponent(16);
		switch (Tick18(sender))
		{
		case BehaveResult.Failure:
			Reset16(sender);
			return BehaveResult.Failure;
		case BehaveResult.Running:
			return BehaveResult.Running;
		}
		return Tick17(sender);
	}
	
	/// <summary>
	/// Resets action 18 before check 9, and only while node 16 is marked as ticked.
	/// </summary>
	private void Reset16(Behave.Runtime.Tree sender)
	{
		if (!rst16) return;
		Reset17(sender);
		Reset18(sender);
		rst16 = false;
	}
	
	/// <summary>
	/// Action 18 leaf, ticked only after check 9 succeeds in the same Tick.
	/// </summary>
	private Behave.Runtime.BehaveResult Tick17(Behave.Runtime.Tree sender)
	{
		rst17 = true;
		SetActiveComponent(17);
		BehaveResult result = sender.TickAgent(18, init17, sender, string.Empty, 0);
		sender.LastTickedAction = 18;
		init17 = result != BehaveResult.Running ? true : false;
	
		switch (result)
		{
		case BehaveResult.Failure:
			Reset17(sender);
			return (BehaveResult.Failure);
		case BehaveResult.Success:
			Reset17(sender);
			return (BehaveResult.Success);
		}
		return result;
	}
	
	/// <summary>
	/// Calls ResetAgent 18 when the action finishes or its branch is reset while the action was
	/// ticked.
	/// </summary>
	private void Reset17(Behave.Runtime.Tree sender)
	{
		if (!rst17) return;
		init17 = true;
		sender.ResetAgent(18, sender, string.Empty, 0);
		rst17 = false;
		
	}
	
	/// <summary>
	/// Check leaf for action 9; its Failure makes the root try index 2 on the next Tick.
	/// </summary>
	private Behave.Runtime.BehaveResult Tick18(Behave.Runtime.Tree sender)
	{
		rst18 = true;
		SetActiveComponent(18);
		BehaveResult result = sender.TickAgent(9, init18, sender, string.Empty, 0);
		sender.LastTickedAction = 9;
		init18 = result != BehaveResult.Running ? true : false;
	
		switch (result)
		{
		case BehaveResult.Failure:
			Reset18(sender);
			return (BehaveResult.Failure);
		case BehaveResult.Success:
			Reset18(sender);
			return (BehaveResult.Success);
		}
		return result;
	}
	
	private void Reset18(Behave.Runtime.Tree sender)
	{
		if (!rst18) return;
		init18 = true;
		sender.ResetAgent(9, sender, string.Empty, 0);
		rst18 = false;
		
	}
	
	/// <summary>
	/// Sequence at root index 2: check action 10 in node 21, then action 19 in node 20.
	/// </summary>
	private Behave.Runtime.BehaveResult Tick19(Behave.Runtime.Tree sender)
	{
		rst19 = true;
		SetActiveComponent(19);
		switch (Tick21(sender))
		{
		case BehaveResult.Failure:
			Reset19(sender);
			return BehaveResult.Failure;
		case BehaveResult.Running:
			return BehaveResult.Running;
		}
		return Tick20(sender);
	}
	
	/// <summary>
	/// Resets action 19 before check 10.
	/// </summary>
	private void Reset19(Behave.Runtime.Tree sender)
	{
		if (!rst19) return;
		Reset20(sender);
		Reset21(sender);
		rst19 = false;
	}
	
	/// <summary>
	/// Action 19 leaf, ticked only after check 10 returns Success.
	/// </summary>
	private Behave.Runtime.BehaveResult Tick20(Behave.Runtime.Tree sender)
	{
		rst20 = true;
		SetActiveComponent(20);
		BehaveResult result = sender.TickAgent(19, init20, sender, string.Empty, 0);
		sender.LastTickedAction = 19;
		init20 = result != BehaveResult.Running ? true : false;
	
		switch (result)
		{
		case BehaveResult.Failure:
			Reset20(sender);
			return (BehaveResult.Failure);
		case BehaveResult.Success:
			Reset20(sender);
			return (BehaveResult.Success);
		}
		return result;
	}
	
	/// <summary>
	/// Restores init20 and calls ResetAgent 19 only after leaf 20 has run.
	/// </summary>
	private void Reset20(Behave.Runtime.Tree sender)
	{
		if (!rst20) return;
		init20 = true;
		sender.ResetAgent(19, sender, string.Empty, 0);
		rst20 = false;
		
	}
	
	/// <summary>
	/// Check leaf for action 10; a Running result makes node 19 return Running without ticking
	/// action 19.
	/// </summary>
	private Behave.Runtime.BehaveResult Tick21(Behave.Runtime.Tree sender)
	{
		rst21 = true;
		SetActiveComponent(21);
		BehaveResult result = sender.TickAgent(10, init21, sender, string.Empty, 0);
		sender.LastTickedAction = 10;
		init21 = result != BehaveResult.Running ? true : false;
	
		switch (result)
		{
		case BehaveResult.Failure:
			Reset21(sender);
			return (BehaveResult.Failure);
		case BehaveResult.Success:
			Reset21(sender);
			return (BehaveResult.Success);
		}
		return result;
	}
	
	private void Reset21(Behave.Runtime.Tree sender)
	{
		if (!rst21) return;
		init21 = true;
		sender.ResetAgent(10, sender, string.Empty, 0);
		rst21 = false;
		
	}
	
	/// <summary>
	/// Sequence at root index 3: check action 11 in node 24, then action 20 in node 23.
	/// </summary>
	private Behave.Runtime.BehaveResult Tick22(Behave.Runtime.Tree sender)
	{
		rst22 = true;
		SetActiveComponent(22);
		switch (Tick24(sender))
		{
		case BehaveResult.Failure:
			Reset22(sender);
			return BehaveResult.Failure;
		case BehaveResult.Running:
			return BehaveResult.Running;
		}
		return Tick23(sender);
	}
	
	/// <summary>
	/// Resets action 20 before check 11, and only while node 22 is marked as ticked.
	/// </summary>
	private void Reset22(Behave.Runtime.Tree sender)
	{
		if (!rst22) return;
		Reset23(sender);
		Reset24(sender);
		rst22 = false;
	}
	
	/// <summary>
	/// Action 20 leaf, ticked only after check 11 succeeds in the same Tick.
	/// </summary>
	private Behave.Runtime.BehaveResult Tick23(Behave.Runtime.Tree sender)
	{
		rst23 = true;
		SetActiveComponent(23);
		BehaveResult result = sender.TickAgent(20, init23, sender, string.Empty, 0);
		sender.LastTickedAction = 20;
		init23 = result != BehaveResult.Running ? true : false;
	
		switch (result)
		{
		case BehaveResult.Failure:
			Reset23(sender);
			return (BehaveResult.Failure);
		case BehaveResult.Success:
			Reset23(sender);
			return (BehaveResult.Success);
		}
		return result;
	}
	
	/// <summary>
	/// Calls ResetAgent 20 once action 20 finishes or its branch is reset while the action was
	/// ticked.
	/// </summary>
	private void Reset23(Behave.Runtime.Tree sender)
	{
		if (!rst23) return;
		init23 = true;
		sender.ResetAgent(20, sender, string.Empty, 0);
		rst23 = false;
		
	}
	
	/// <summary>
	/// Check leaf for action 11; its Failure resets node 22, and the root tries index 4 on the next
	/// Tick.
	/// </summary>
	private Behave.Runtime.BehaveResult Tick24(Behave.Runtime.Tree sender)
	{
		rst24 = true;
		SetActiveComponent(24);
		BehaveResult result = sender.TickAgent(11, init24, sender, string.Empty, 0);
		sender.LastTickedAction = 11;
		init24 = result != BehaveResult.Running ? true : false;
	
		switch (result)
		{
		case BehaveResult.Failure:
			Reset24(sender);
			return (BehaveResult.Failure);
		case BehaveResult.Success:
			Reset24(sender);
			return (BehaveResult.Success);
		}
		return result;
	}
	
	private void Reset24(Behave.Runtime.Tree sender)
	{
		if (!rst24) return;
		init24 = true;
		sender.ResetAgent(11, sender, string.Empty, 0);
		rst24 = false;
		
	}
	
	/// <summary>
	/// Sequence at root index 4: check action 8 in node 27, then action 17 in node 26.
	/// </summary>
	private Behave.Runtime.BehaveResult Tick25(Behave.Runtime.Tree sender)
	{
		rst25 = true;
		SetActiveComponent(25);
		switch (Tick27(sender))
		{
		case BehaveResult.Failure:
			Reset25(sender);
			return BehaveResult.Failure;
		case BehaveResult.Running:
			return BehaveResult.Running;
		}
		return Tick26(sender);
	}
	
	/// <summary>
	/// Resets action 17 before check 8.
	/// </summary>
	private void Reset25(Behave.Runtime.Tree sender)
	{
		if (!rst25) return;
		Reset26(sender);
		Reset27(sender);
		rst25 = false;
	}
	
	/// <summary>
	/// Action 17 leaf, ticked only after check 8 returns Success.
	/// </summary>
	private Behave.Runtime.BehaveResult Tick26(Behave.Runtime.Tree sender)
	{
		rst26 = true;
		SetActiveComponent(26);
		BehaveResult result = sender.TickAgent(17, init26, sender, string.Empty, 0);
		sender.LastTickedAction = 17;
		init26 = result != BehaveResult.Running ? true : false;
	
		switch (result)
		{
		case BehaveResult.Failure:
			Reset26(sender);
			return (BehaveResult.Failure);
		case BehaveResult.Success:
			Reset26(sender);
			return (BehaveResult.Success);
		}
		return result;
	}
	
	/// <summary>
	/// Restores init26 and calls ResetAgent 17 only after leaf 26 has run.
	/// </summary>
	private void Reset26(Behave.Runtime.Tree sender)
	{
		if (!rst26) return;
		init26 = true;
		sender.ResetAgent(17, sender, string.Empty, 0);
		rst26 = false;
		
	}
	
	/// <summary>
	/// Check leaf for action 8; a Running result keeps init27 false and holds node 25 at Running.
	/// </summary>
	private Behave.Runtime.BehaveResult Tick27(Behave.Runtime.Tree sender)
	{
		rst27 = true;
		SetActiveComponent(27);
		BehaveResult result = sender.TickAgent(8, init27, sender, string.Empty, 0);
		sender.LastTickedAction = 8;
		init27 = result != BehaveResult.Running ? true : false;
	
		switch (result)
		{
		case BehaveResult.Failure:
			Reset27(sender);
			return (BehaveResult.Failure);
		case BehaveResult.Success:
			Reset27(sender);
			return (BehaveResult.Success);
		}
		return result;
	}
	
	private void Reset27(Behave.Runtime.Tree sender)
	{
		if (!rst27) return;
		init27 = true;
		sender.ResetAgent(8, sender, string.Empty, 0);
		rst27 = false;
		
	}
	
	/// <summary>
	/// Sequence at root index 5: check action 3 in node 30, then action 12 in node 29. It is the
	/// last child before the root goes on to node 4 at index 6.
	/// </summary>
	private Behave.Runtime.BehaveResult Tick28(Behave.Runtime.Tree sender)
	{
		rst28 = true;
		SetActiveComponent(28);
		switch (Tick30(sender))
		{
		case BehaveResult.Failure:
			Reset28(sender);
			return BehaveResult.Failure;
		case BehaveResult.Running:
			return BehaveResult.Running;
		}
		return Tick29(sender);
	}
	
	/// <summary>
	/// Resets action 12 before check 3, and only while node 28 is marked as ticked.
	/// </summary>
	private void Reset28(Behave.Runtime.Tree sender)
	{
		if (!rst28) return;
		Reset29(sender);
		Reset30(sender);
		rst28 = false;
	}
	
	/// <summary>
	/// Action 12 leaf, ticked only after check 3 succeeds in the same Tick.
	/// </summary>
	private Behave.Runtime.BehaveResult Tick29(Behave.Runtime.Tree sender)
	{
		rst29 = true;
		SetActiveComponent(29);
		BehaveResult result = sender.TickAgent(12, init29, sender, string.Empty, 0);
		sender.LastTickedAction = 12;
		init29 = result != BehaveResult.Running ? true : false;
	
		switch (result)
		{
		case BehaveResult.Failure:
			Reset29(sender);
			return (BehaveResult.Failure);
		case BehaveResult.Success:
			Reset29(sender);
			return (BehaveResult.Success);
		}
		return result;
	}
	
	/// <summary>
	/// Calls ResetAgent 12 when action 12 finishes or its branch is reset while the action was
	/// ticked.
	/// </summary>
	private void Reset29(Behave.Runtime.Tree sender)
	{
		if (!rst29) return;
		init29 = true;
		sender.ResetAgent(12, sender, string.Empty, 0);
		rst29 = false;
		
	}
	
	/// <summary>
	/// Check leaf for action 3; its Failure resets node 28, and the root tries index 6 on the next
	/// Tick.
	/// </summary>
	private Behave.Runtime.BehaveResult Tick30(Behave.Runtime.Tree sender)
	{
		rst30 = true;
		SetActiveComponent(30);
		BehaveResult result = sender.TickAgent(3, init30, sender, string.Empty, 0);
		sender.LastTickedAction = 3;
		init30 = result != BehaveResult.Running ? true : false;
	
		switch (result)
		{
		case BehaveResult.Failure:
			Reset30(sender);
			return (BehaveResult.Failure);
		case BehaveResult.Success:
			Reset30(sender);
			return (BehaveResult.Success);
		}
		return result;
	}
	
	/// <summary>
	/// Restores init30 and calls ResetAgent 3 only if the check was ticked since its last reset.
	/// </summary>
	private void Reset30(Behave.Runtime.Tree sender)
	{
		if (!rst30) return;
		init30 = true;
		sender.ResetAgent(3, sender, string.Empty, 0);
		rst30 = false;
		
	}
	
	#endregion
}
