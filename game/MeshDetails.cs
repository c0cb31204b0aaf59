/*
 * Holds the vertex, normal, UV and triangle arrays of one mesh after VisualizationHelper builds
 * them and before it copies them into a Unity Mesh. Nothing is allocated here, so each array stays
 * null until it is set.
 */
using UnityEngine;

public class MeshDetails
{
	private Vector3[] _vertices;
	private Vector3[] _normals;
	private Vector2[] _uv;
	private int[] _triangles;

	public MeshDetails()
	{
	
	}

	public Vector3[] Vertices
	{
		get{return _vertices;}
		set{_vertices = value;}
	}

	public Vector3[] Normals
	{
		get{return _normals;}
		set{_normals = value;}
	}

	public Vector2[] UV
	{
		get{return _uv;}
		set{_uv = value;}
	}

	public int[] Triangles
	{
		get{return _triangles;}
		set{_triangles = value;}
	}
}
