using UnityEngine;

/// <summary>
/// Converts between world floor positions and positions normalized to each court side, using
/// SideOrigin1 or SideOrigin2.
/// </summary>
public class CourtHelper : MonoBehaviour 
{
	/// <summary>
	/// The court width.
	/// </summary>
	private const float kCourtWidth = 9;
	private const float kCourtLength = 9;

	private static CourtHelper _sharedInstance;

	public Transform SideOrigin1 = null;
	public Transform SideOrigin2 = null;

	public CourtHelper()
	{
	}

	private void Awake()
	{
		// The last instance to wake becomes the shared one; before any Awake the getter returns
		// null.
		_sharedInstance = this;
	}

	private void Start () 
	{

	}

	private void Update () 
	{

	}

	public static CourtHelper GetSharedCourtHelper()
	{
		return _sharedInstance;
	}

	public float CourtWidth
	{
		get
		{
			return kCourtWidth;
		}
	}

	public float CourtLength
	{
		get
		{
			return kCourtLength;
		}
	}

	/// <summary>
	/// Returns a 3D position on the floor base on the normalized x and y value provided.
	/// Normalized x of -1 means ball is on the left side of the court, and 1 is on the right side of the court. 
	/// -1 means ball is close to the net, 1 means ball is moving away from the net.
	/// </summary>
	/// <returns>
	/// The floor position.
	/// </returns>
	/// <param name='side'>
	/// Court side.
	/// </param>
	/// <param name='normalizedPosition'>
	/// Normalized position.
	/// </param>
	public Vector3 GetFloorPosition(int side, Vector2 normalizedPosition)
	{
		Transform origin = SideOrigin1;

		// Any side other than 2 uses SideOrigin1.
		if (side == 2)
		{
			origin = SideOrigin2;
		}

		// One normalized unit is 9 world units along the origin's right and forward axes, so (0.5,
		// 1) lands 4.5 units right and 9 units forward.
		Vector3 position = origin.position + origin.transform.right * normalizedPosition.x * kCourtWidth 
			+ origin.transform.forward * normalizedPosition.y * kCourtLength;

		return position;
	}

	/// <summary>
	/// Always returns the zero vector; zone and side are not used.
	/// </summary>
	public Vector3 GetFloorPosition(int side, int zone)
	{
		return Vector3.zero;
	}

	public float GetGroundHeight()
	{
		return SideOrigin1.position.y;
	} 

	/// <summary>
	/// Returns the x, y, normalized position of the floor position.
	/// </summary>
	/// <returns>
	/// The normalized position.
	/// </returns>
	/// <param name='floorPosition'>
	/// 3D floor position.
	/// </param>
	public Vector2 GetNormalizedPosition(int side, Vector3 floorPosition)
	{
		Transform origin = SideOrigin1;
		
		if (side == 2)
		{
			origin = SideOrigin2;
		}

		// Local space follows the origin's scale, so the round trip with GetFloorPosition holds
		// only for an unscaled origin.
		Vector3 localSpace = origin.InverseTransformPoint(floorPosition);

		// The height in local space is dropped, so points off the floor flatten onto it.
		Vector2 normalizedPosition = new Vector2(localSpace.x / kCourtWidth, localSpace.z / kCourtLength);
		
		return normalizedPosition;
	}

	public Vector3 GetForwardDiretion(int side)
	{
		Transform origin = SideOrigin1;
		
		if (side == 2)
		{
			origin = SideOrigin2;
		}

		return origin.forward;
	}

	public Vector3 GetBackwardDiretion(int side)
	{
		Transform origin = SideOrigin1;
		
		if (side == 2)
		{
			origin = SideOrigin2;
		}

		return origin.forward * -1f;
	}

	public Vector3 GetRightDiretion(int side)
	{
		Transform origin = SideOrigin1;
		
		if (side == 2)
		{
			origin = SideOrigin2;
		}

		return origin.right;
	}

	public Vector3 GetLeftDiretion(int side)
	{
		Transform origin = SideOrigin1;
		
		if (side == 2)
		{
			origin = SideOrigin2;
		}

		return origin.right * -1f;
	}
}
