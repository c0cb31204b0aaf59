/*
 * Acts as an enum-like set of player states built from shared instances. Each static property
 * returns the one cached object for its number, and equality and hashing use that number, so
 * states compare by value and by reference alike.
 */
using System;
using System.Collections.Generic;

public class PlayerState
{
	private const	int kIdle				= 0;
	private const	int kWalkFront			= 1;
	private const	int kWalkBack			= 2;
	private const	int kWalkLeft			= 3;
	private const	int kWalkRight			= 4;
	private const	int kPass               = 5;
	private const	int kSet				= 6;
	private const	int kHit 				= 7;
	private const	int kBlock              = 8;
	private const	int kDefensivePass      = 9;
	private const	int kNumStates			= 10;
	/// <summary>
	/// The cache key is this offset plus the state number; for example, Block (8) is stored under
	/// 108.
	/// </summary>
	private const   int cacheKeyOffset      = 100;
	
	protected int _state;
	
	// Constructor
	protected	PlayerState(int state)
	{
		_state = state;
	}
	
	protected static Dictionary<int, PlayerState> _cachedObjects = new Dictionary<int, PlayerState>();
	
	protected int State 
	{
		get { return _state; }
		set { _state = value; }
	}
	
	/// <summary>
	/// Anything that is not a PlayerState, including null, is unequal; otherwise the state numbers
	/// are compared.
	/// </summary>
	public override bool Equals(System.Object obj)
    { 
       PlayerState state = obj as PlayerState;
       if(object.ReferenceEquals(state, null))
       {
          return false;
       }
       
       return State == state.State ; 
    }
	
	public override int GetHashCode()
    {
       return State;
    }
    
    public override string ToString()
    {
    	string[] enumConstants = {"Idle","WalkFront","WalkBack","WalkLeft","WalkRight","Pass", "Set","Hit","Block", "DefensivePass"};
		// Numbers 10 and above give an empty string instead of a name.
		return _state < kNumStates ? enumConstants[_state] : string.Empty;
    }
	
	// Create constant flyweight PlayerState objects
	protected static PlayerState GetCachedPlayerState(int state)
	{
		// The first request for a number creates and stores its object, and every later request
		// returns that same object.
		PlayerState playerState = null;
		int cacheKey = cacheKeyOffset + state;
		
		if(_cachedObjects.ContainsKey(cacheKey))
		{
			playerState = _cachedObjects[cacheKey];
		}
		else
		{
			playerState = new PlayerState(state);
			_cachedObjects[cacheKey] = playerState;
		}
		
		return playerState;
	}
	
	public static PlayerState Idle
	{
		get { return GetCachedPlayerState(kIdle); }
	}
	
	public static PlayerState WalkFront
	{
		get { return GetCachedPlayerState(kWalkFront); }
	}
	
	public static PlayerState WalkBack
	{
		get { return GetCachedPlayerState(kWalkBack); }
	}
	
	public static PlayerState WalkLeft
	{
		get { return GetCachedPlayerState(kWalkLeft); }
	}
	
	public static PlayerState WalkRight
	{
		get { return GetCachedPlayerState(kWalkRight); }
	}
	
	public static PlayerState Pass
	{
		get { return GetCachedPlayerState(kPass); }
	}

	public static PlayerState DefensivePass
	{
		get { return GetCachedPlayerState(kDefensivePass); }
	}
	
	public static PlayerState Set
	{
		get { return GetCachedPlayerState(kSet); }
	}
	
	public static PlayerState Hit
	{
		get { return GetCachedPlayerState(kHit); }
	}
	
	public static PlayerState Block
	{
		get { return GetCachedPlayerState(kBlock); }
	}
	
	public static bool operator == (PlayerState x, PlayerState y)
	{
		// Two nulls are equal; a null and a state are not.
		if( (object.ReferenceEquals(x, null)) || (object.ReferenceEquals(y, null)) )
			return object.ReferenceEquals(x, y);
					
		return x.State == y.State;
	}

	/// <summary>
	/// Mirrors ==: a null and a state differ, two nulls do not, and otherwise the numbers are
	/// compared.
	/// </summary>
	public static bool operator != (PlayerState x, PlayerState y)
	{
		if( (object.ReferenceEquals(x, null)) || (object.ReferenceEquals(y, null)) )
			return !object.ReferenceEquals(x, y);
			
		return !(x.State == y.State);
	}
}
