/*
 * Draws ball trajectories as thin tube meshes with small sphere markers at their ends. Awake
 * stores the instance for the static getter. Start builds five path objects and four marker pairs
 * (the receive path has none), all sharing PathMat, then hides everything. GenerateBallTrajectory
 * rebuilds all five meshes from one BallTrajectoryData and moves the markers.
 * UpdateBallTrajectoryOnReceivingBall rebuilds only the hit path, drawn up to a time factor, and
 * reuses the bounce objects for the defensive pass. Both rely on GenerateMeshDataForTrajectory and
 * need Start to have run first, because the path objects are null until then.
 */
using UnityEngine;

public class VisualizationHelper : MonoBehaviour
{
	/// <summary>
	/// This is set in Awake, so the static getter returns null before any instance wakes and
	/// returns the last one to wake when several exist.
	/// </summary>
	private static VisualizationHelper _sharedInstance;

	public Material PathMat;

	/// <summary>
	/// These set the rings along the path and the samples per ring. The defaults make 10 × 4 = 40
	/// vertices and (10 − 1) × (4 − 1) × 6 = 162 triangle indices. Each value needs to be at least
	/// 2, because each is divided by itself minus one.
	/// </summary>
	public int TrajectoryResolution = 10;
	public int TrajectorySmoothness = 4;
	/// <summary>
	/// This is the radius of each ring around the path centre, in the same units as the trajectory
	/// points.
	/// </summary>
	public float TrajectoryThickness = 0.01f;

	/// <summary>
	/// Each path object owns its own Mesh, which is created in Start and refilled in place by the
	/// generate methods.
	/// </summary>
	private GameObject _passPathGameObject;
	private GameObject _setPathGameObject;
	private GameObject _hitPathGameObject;
	private GameObject _bouncePathGameObject;
	private GameObject _receivePathGameObject;
	private GameObject _passStartPosObj;
	private GameObject _passEndPosObj;
	private GameObject _setStartPosObj;
	private GameObject _setEndPosObj;
	private GameObject _hitStartPosObj;
	private GameObject _hitEndPosObj;
	private GameObject _bounceStartPosObj;
	private GameObject _bounceEndPosObj;

	void Awake()
	{
		_sharedInstance = this;
	}

	// Use this for initialization
	void Start ()
	{
		//For PassPath
		_passPathGameObject = new GameObject ("PassPath");
		// A path object is an empty GameObject given a MeshFilter with a fresh Mesh and a
		// MeshRenderer that uses PathMat with shadows off. The other four path blocks below repeat
		// this pattern.
		_passPathGameObject.AddComponent <MeshFilter>();
		_passPathGameObject.AddComponent <MeshRenderer>();
		_passPathGameObject.GetComponent<MeshFilter>().mesh = new Mesh();
		_passPathGameObject.GetComponent<Renderer> ().sharedMaterial = PathMat;
		_passPathGameObject.GetComponent<Renderer> ().castShadows = false;
		_passPathGameObject.GetComponent<Renderer> ().receiveShadows = false;

		// The start and end markers are primitive spheres sharing PathMat; the generate methods
		// place them later.
		_passStartPosObj = GameObject.CreatePrimitive(PrimitiveType.Sphere);
		_passStartPosObj.name = "PassStartPos";
		// A scale of 0.1 on the unit sphere gives a 0.05 radius, half the ball radius in
		// BelvaZoCommon.
		_passStartPosObj.transform.localScale = Vector3.one * 0.1f;
		_passStartPosObj.GetComponent<Renderer> ().sharedMaterial = PathMat;
		_passStartPosObj.GetComponent<Renderer> ().castShadows = false;
		_passStartPosObj.GetComponent<Renderer> ().receiveShadows = false;

		_passEndPosObj = GameObject.CreatePrimitive(PrimitiveType.Sphere);
		_passEndPosObj.name = "PassEndPos";
		_passEndPosObj.transform.localScale = Vector3.one * 0.1f;
		_passEndPosObj.GetComponent<Renderer> ().sharedMaterial = PathMat;
		_passEndPosObj.GetComponent<Renderer> ().castShadows = false;
		_passEndPosObj.GetComponent<Renderer> ().receiveShadows = false;

		//For SetPath
		_setPathGameObject = new GameObject ("SetPath");
		_setPathGameObject.AddComponent <MeshFilter>();
		_setPathGameObject.AddComponent <MeshRenderer>();
		_setPathGameObject.GetComponent<MeshFilter>().mesh = new Mesh();
		_setPathGameObject.GetComponent<Renderer> ().sharedMaterial = PathMat;
		_setPathGameObject.GetComponent<Renderer> ().castShadows = false;
		_setPathGameObject.GetComponent<Renderer> ().receiveShadows = false;

		_setStartPosObj = GameObject.CreatePrimitive(PrimitiveType.Sphere);
		_setStartPosObj.name = "SetStartPos";
		_setStartPosObj.transform.localScale = Vector3.one * 0.1f;
		_setStartPosObj.GetComponent<Renderer> ().sharedMaterial = PathMat;
		_setStartPosObj.GetComponent<Renderer> ().castShadows = false;
		_setStartPosObj.GetComponent<Renderer> ().receiveShadows = false;

		_setEndPosObj = GameObject.CreatePrimitive(PrimitiveType.Sphere);
		_setEndPosObj.name = "SetEndPos";
		_setEndPosObj.transform.localScale = Vector3.one * 0.1f;
		_setEndPosObj.GetComponent<Renderer> ().sharedMaterial = PathMat;
		_setEndPosObj.GetComponent<Renderer> ().castShadows = false;
		_setEndPosObj.GetComponent<Renderer> ().receiveShadows = false;

		//For HitPath
		_hitPathGameObject = new GameObject ("HitPath");
		_hitPathGameObject.AddComponent <MeshFilter>();
		_hitPathGameObject.AddComponent <MeshRenderer>();
		_hitPathGameObject.GetComponent <MeshFilter>().mesh = new Mesh();
		_hitPathGameObject.GetComponent <Renderer> ().sharedMaterial = PathMat;
		_hitPathGameObject.GetComponent <Renderer> ().castShadows = false;
		_hitPathGameObject.GetComponent <Renderer> ().receiveShadows = false;

		_hitStartPosObj = GameObject.CreatePrimitive(PrimitiveType.Sphere);
		_hitStartPosObj.name = "HitStartPos";
		_hitStartPosObj.transform.localScale = Vector3.one * 0.1f;
		_hitStartPosObj.GetComponent<Renderer> ().sharedMaterial = PathMat;
		_hitStartPosObj.GetComponent<Renderer> ().castShadows = false;
		_hitStartPosObj.GetComponent<Renderer> ().receiveShadows = false;

		_hitEndPosObj = GameObject.CreatePrimitive(PrimitiveType.Sphere);
		_hitEndPosObj.name = "HitEndPos";
		_hitEndPosObj.transform.localScale = Vector3.one * 0.1f;
		_hitEndPosObj.GetComponent <Renderer> ().sharedMaterial = PathMat;
		_hitEndPosObj.GetComponent <Renderer> ().castShadows = false;
		_hitEndPosObj.GetComponent <Renderer> ().receiveShadows = false;

		//For BouncePath
		_bouncePathGameObject = new GameObject ("BouncePath");
		_bouncePathGameObject.AddComponent <MeshFilter>();
		_bouncePathGameObject.AddComponent <MeshRenderer>();
		_bouncePathGameObject.GetComponent<MeshFilter>().mesh = new Mesh();
		_bouncePathGameObject.GetComponent<Renderer> ().sharedMaterial = PathMat;
		_bouncePathGameObject.GetComponent<Renderer> ().castShadows = false;
		_bouncePathGameObject.GetComponent<Renderer> ().receiveShadows = false;

		_bounceStartPosObj = GameObject.CreatePrimitive(PrimitiveType.Sphere);
		_bounceStartPosObj.name = "BounceStartPos";
		_bounceStartPosObj.transform.localScale = Vector3.one * 0.1f;
		_bounceStartPosObj.GetComponent<Renderer> ().sharedMaterial = PathMat;
		_bounceStartPosObj.GetComponent<Renderer> ().castShadows = false;
		_bounceStartPosObj.GetComponent<Renderer> ().receiveShadows = false;

		_bounceEndPosObj = GameObject.CreatePrimitive(PrimitiveType.Sphere);
		_bounceEndPosObj.name = "BounceEndPos";
		_bounceEndPosObj.transform.localScale = Vector3.one * 0.1f;
		_bounceEndPosObj.GetComponent<Renderer> ().sharedMaterial = PathMat;
		_bounceEndPosObj.GetComponent<Renderer> ().castShadows = false;
		_bounceEndPosObj.GetComponent<Renderer> ().receiveShadows = false;

		//For ReceivePath
		_receivePathGameObject = new GameObject ("ReceivePath");
		// The receive path gets no marker spheres, so the generate methods only rebuild its mesh.
		_receivePathGameObject.AddComponent <MeshFilter>();
		_receivePathGameObject.AddComponent <MeshRenderer>();
		_receivePathGameObject.GetComponent<MeshFilter>().mesh = new Mesh();
		_receivePathGameObject.GetComponent<Renderer> ().sharedMaterial = PathMat;
		_receivePathGameObject.GetComponent<Renderer> ().castShadows = false;
		_receivePathGameObject.GetComponent<Renderer> ().receiveShadows = false;

		// Hiding runs last because it touches every object created above, so everything starts
		// inactive until ShowBallTrajectory is called.
		HideBallTrajectory();
	}
	
	// Update is called once per frame
	void Update ()
	{
	
	}

	public static VisualizationHelper GetSharedVisualizationHelper()
	{
		return _sharedInstance;
	}

	/// <summary>
	/// Rebuilds all five meshes from the matching parts of ballTrajectoryData and moves the four
	/// marker pairs. It changes no active state, so visibility stays as Show or Hide last left it.
	/// </summary>
	public void GenerateBallTrajectory(BallTrajectoryData ballTrajectoryData)
	{
		//For PassPath
		MeshDetails meshDetails = GenerateMeshDataForTrajectory(ballTrajectoryData.PassTrajectoryData);
		Mesh mesh = _passPathGameObject.GetComponent<MeshFilter>().mesh;
		// Clearing first drops the old triangles, so assigning a vertex array of a different size
		// never leaves indices pointing past its end. Triangles are assigned after vertices for
		// the same reason.
		mesh.Clear();
		
		mesh.vertices = meshDetails.Vertices;
		mesh.uv = meshDetails.UV;
		mesh.normals = meshDetails.Normals;
		mesh.triangles = meshDetails.Triangles;
		// The bounds are recomputed so that camera culling matches the new vertices.
		mesh.RecalculateBounds();

		_passStartPosObj.transform.position = ballTrajectoryData.PassTrajectoryData.StartPosition;
		_passEndPosObj.transform.position = ballTrajectoryData.PassTrajectoryData.EndPosition;

		//For SetPath
		meshDetails = GenerateMeshDataForTrajectory(ballTrajectoryData.SetTrajectoryData);
		mesh = _setPathGameObject.GetComponent<MeshFilter>().mesh;
		mesh.Clear();
		
		mesh.vertices = meshDetails.Vertices;
		mesh.uv = meshDetails.UV;
		mesh.normals = meshDetails.Normals;
		mesh.triangles = meshDetails.Triangles;
		mesh.RecalculateBounds();

		_setStartPosObj.transform.position = ballTrajectoryData.SetTrajectoryData.StartPosition;
		_setEndPosObj.transform.position = ballTrajectoryData.SetTrajectoryData.EndPosition;

		//For HitPath
		meshDetails = GenerateMeshDataForTrajectory(ballTrajectoryData.HitTrajectoryData);
		mesh = _hitPathGameObject.GetComponent<MeshFilter>().mesh;
		mesh.Clear();
		
		mesh.vertices = meshDetails.Vertices;
		mesh.uv = meshDetails.UV;
		mesh.normals = meshDetails.Normals;
		mesh.triangles = meshDetails.Triangles;
		mesh.RecalculateBounds();

		_hitStartPosObj.transform.position = ballTrajectoryData.HitTrajectoryData.StartPosition;
		_hitEndPosObj.transform.position = ballTrajectoryData.HitTrajectoryData.EndPosition;

		//For BouncePath
		meshDetails = GenerateMeshDataForTrajectory(ballTrajectoryData.BounceTrajectoryData);
		mesh = _bouncePathGameObject.GetComponent<MeshFilter>().mesh;
		mesh.Clear();
		
		mesh.vertices = meshDetails.Vertices;
		mesh.uv = meshDetails.UV;
		mesh.normals = meshDetails.Normals;
		mesh.triangles = meshDetails.Triangles;
		mesh.RecalculateBounds();

		_bounceStartPosObj.transform.position = ballTrajectoryData.BounceTrajectoryData.StartPosition;
		_bounceEndPosObj.transform.position = ballTrajectoryData.BounceTrajectoryData.EndPosition;

		//For ReceivePath
		meshDetails = GenerateMeshDataForTrajectory(ballTrajectoryData.IdealReceiveTrajectoryData);
		mesh = _receivePathGameObject.GetComponent<MeshFilter>().mesh;
		mesh.Clear();
		
		mesh.vertices = meshDetails.Vertices;
		mesh.uv = meshDetails.UV;
		mesh.normals = meshDetails.Normals;
		mesh.triangles = meshDetails.Triangles;
		mesh.RecalculateBounds();
	}

	/// <summary>
	/// Redraws the hit path only up to timeFactorToReachBallAtReceivingPoint of its range and puts
	/// the defensive pass into the bounce objects; the pass, set and receive meshes are left alone.
	/// For example, with a straight hit, a factor of 0.5 and resolution 10, the rings sit at Lerp
	/// values 0, 0.056 … 0.5. The hit markers still go to the full start and end positions.
	/// </summary>
	public void UpdateBallTrajectoryOnReceivingBall(BallTrajectoryData ballTrajectoryData, float timeFactorToReachBallAtReceivingPoint)
	{
		//For HitPath
		MeshDetails meshDetails = GenerateMeshDataForTrajectory(ballTrajectoryData.HitTrajectoryData, timeFactorToReachBallAtReceivingPoint);
		Mesh mesh = _hitPathGameObject.GetComponent<MeshFilter>().mesh;
		mesh.Clear();
		
		mesh.vertices = meshDetails.Vertices;
		mesh.uv = meshDetails.UV;
		mesh.normals = meshDetails.Normals;
		mesh.triangles = meshDetails.Triangles;
		mesh.RecalculateBounds();

		_hitStartPosObj.transform.position = ballTrajectoryData.HitTrajectoryData.StartPosition;
		_hitEndPosObj.transform.position = ballTrajectoryData.HitTrajectoryData.EndPosition;

		//For BouncePath
		meshDetails = GenerateMeshDataForTrajectory(ballTrajectoryData.DefensivePassTrajectoryData);
		// The bounce mesh and markers are reused here for DefensivePassTrajectoryData, replacing
		// the bounce that GenerateBallTrajectory drew.
		mesh = _bouncePathGameObject.GetComponent<MeshFilter>().mesh;
		mesh.Clear();
		
		mesh.vertices = meshDetails.Vertices;
		mesh.uv = meshDetails.UV;
		mesh.normals = meshDetails.Normals;
		mesh.triangles = meshDetails.Triangles;
		mesh.RecalculateBounds();

		_bounceStartPosObj.transform.position = ballTrajectoryData.DefensivePassTrajectoryData.StartPosition;
		_bounceEndPosObj.transform.position = ballTrajectoryData.DefensivePassTrajectoryData.EndPosition;
	}

	/// <summary>
	/// Activates only the pass, set and receive paths. The hit and bounce paths and all eight
	/// markers keep whatever state they had, which after Start is hidden.
	/// </summary>
	public void ShowBallTrajectory()
	{
		_passPathGameObject.SetActive (true);
		_setPathGameObject.SetActive (true);
		_receivePathGameObject.SetActive (true);
	}

	/// <summary>
	/// Deactivates all five paths and all eight markers.
	/// </summary>
	public void HideBallTrajectory()
	{
		_passPathGameObject.SetActive (false);
		_passStartPosObj.SetActive (false);
		_passEndPosObj.SetActive (false);

		_setPathGameObject.SetActive (false);
		_setStartPosObj.SetActive (false);
		_setEndPosObj.SetActive (false);

		_hitPathGameObject.SetActive (false);
		_hitStartPosObj.SetActive (false);
		_hitEndPosObj.SetActive (false);

		_bouncePathGameObject.SetActive (false);
		_bounceStartPosObj.SetActive (false);
		_bounceEndPosObj.SetActive (false);

		_receivePathGameObject.SetActive (false);
	}

	/// <summary>
	/// Builds a tube around the trajectory: TrajectoryResolution rings of TrajectorySmoothness
	/// vertices each, every ring centred on a sampled point and oriented by the local travel
	/// direction. It then joins neighbouring rings with two triangles per cell.
	/// trajectoryFactorToGenerateMesh scales every sample, so 1 draws the whole path and smaller
	/// values stop early.
	/// </summary>
	private MeshDetails GenerateMeshDataForTrajectory(TrajectoryData trajectoryData, float trajectoryFactorToGenerateMesh = 1f)
	{
		MeshDetails meshDetails = new MeshDetails ();

		meshDetails.Vertices = new Vector3[TrajectoryResolution * TrajectorySmoothness];
		meshDetails.UV = new Vector2[TrajectoryResolution * TrajectorySmoothness];
		meshDetails.Normals = new Vector3[TrajectoryResolution * TrajectorySmoothness];
		meshDetails.Triangles = new int[(TrajectoryResolution - 1) * (TrajectorySmoothness - 1) * 6];

		// This is a fallback frame. The final ring never computes its own frame, so it reuses the
		// one from the ring before it.
		Vector3 pathDirection = Vector3.up;
		Vector3 tangent = Vector3.right;
		Vector3 binormal = Vector3.forward;

		for (int j = 0; j < TrajectoryResolution; j++)
		{
			// Percent runs from 0 on the first ring to 1 on the last; with resolution 10 the steps
			// are 0, 0.111, 0.222 … 1.
			float percent = (j / (TrajectoryResolution - 1f));

			Vector3 point = Vector3.zero;

			// Parabolic data is sampled through the shared TrajectoryHelper; anything else is a
			// straight Lerp between the start and end positions.
			if(trajectoryData.IsParabolic)
			{
				point = TrajectoryHelper.GetSharedTrajectoryHelper().GetPointOnTrajectoryAtTime(trajectoryData, (percent * trajectoryFactorToGenerateMesh));
			}
			else
			{
				point = Vector3.Lerp(trajectoryData.StartPosition, trajectoryData.EndPosition, (percent * trajectoryFactorToGenerateMesh));
			}

			if (j != (TrajectoryResolution - 1))
			{
				// This divides by Resolution rather than Resolution - 1, so the look-ahead sample
				// does not fall on the next ring's percent. The ring's own percent stays for its UV v.
				float nextPercent = (j + 1)/((float)TrajectoryResolution);

				// With resolution 10, ring 0 looks ahead to 0.1 while ring 1 sits at 0.111, and
				// ring 8 looks ahead to 0.9 while ring 9 sits at 1.0.
				Vector3 nextPoint = Vector3.zero;
				
				if(trajectoryData.IsParabolic)
				{
					nextPoint = TrajectoryHelper.GetSharedTrajectoryHelper().GetPointOnTrajectoryAtTime(trajectoryData, (nextPercent * trajectoryFactorToGenerateMesh));
				}
				else
				{
					nextPoint = Vector3.Lerp(trajectoryData.StartPosition, trajectoryData.EndPosition, (nextPercent * trajectoryFactorToGenerateMesh));
				}

				// The travel direction acts as the tube axis; the ring lies in the plane spanned by
				// the tangent and the binormal.
				pathDirection = nextPoint - point;
				pathDirection.Normalize ();
					
				// The tangent is horizontal, perpendicular to both the travel direction and world
				// up. When the path runs straight up or down, or two samples coincide, the cross
				// product is zero. Normalize then leaves a zero vector and the ring collapses onto
				// its centre.
				tangent = Vector3.Cross (pathDirection, Vector3.up);
				tangent.Normalize ();

				// The binormal completes a right-angled frame with the travel direction and the
				// tangent.
				binormal = Vector3.Cross (pathDirection, tangent);
				binormal.Normalize ();
			}

			for (int i = 0; i < TrajectorySmoothness; i++)
			{
				// Dividing by smoothness minus one makes the first and last samples land on the
				// same angle. With 4 samples the angles are 0°, 120°, 240° and 360°, giving a
				// triangular cross-section whose seam vertex is duplicated so that U can run from
				// 0 to 1.
				float percentSmoothness = i / (TrajectorySmoothness - 1f);

				float x = TrajectoryThickness * Mathf.Cos(percentSmoothness * 2 * Mathf.PI);
				float z = TrajectoryThickness * Mathf.Sin(percentSmoothness * 2 * Mathf.PI);

				// Vertices are stored ring by ring: ring j fills indices j × smoothness up to j ×
				// smoothness + smoothness − 1.
				int index = j * TrajectorySmoothness + i;
				Vector3 vert = point + tangent * x + binormal * z;
				meshDetails.Vertices[index] = vert;
				// Normals point straight out from the ring centre.
				meshDetails.Normals[index] = (vert - point).normalized;
				// U goes around the ring and V runs along the path.
				meshDetails.UV[index] = new Vector2(percentSmoothness, percent);
			}
		}

		int tri = 0;
		// Each cell between rings j and j + 1 and samples i and i + 1 becomes two triangles. With
		// smoothness 4, the first cell uses start 0, right 1, next 4 and rightNext 5, giving (0,
		// 4, 1) and (1, 4, 5). No cell wraps from the last sample to the first, because the
		// duplicated seam vertex already closes the ring.
		for (int j = 0; j < TrajectoryResolution - 1; j++)
		{
			for (int i = 0; i < TrajectorySmoothness - 1; i++)
			{
				int start = j * TrajectorySmoothness + i;
				int right = j * TrajectorySmoothness + (i + 1);
				int rightNext = (j + 1) * TrajectorySmoothness + (i + 1);
				int next = (j + 1) * TrajectorySmoothness + i;
				
				meshDetails.Triangles[tri] = start;
				meshDetails.Triangles[tri + 1] = next;
				meshDetails.Triangles[tri + 2] = right;

				meshDetails.Triangles[tri + 3] = right;
				meshDetails.Triangles[tri + 4] = next;
				meshDetails.Triangles[tri + 5] = rightNext;

				// After the loops, tri equals the Triangles length, (resolution − 1) × (smoothness
				// − 1) × 6.
				tri += 6;
			}
		}

		return meshDetails;
	}
}
