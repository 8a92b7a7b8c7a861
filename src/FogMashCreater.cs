/*
 * Replaces the attached MeshFilter's mesh with a single 1x1 quad whose top-left corner is at the
 * local origin, extending along +x and −y.
 */
using UnityEngine;
using System.Collections.Generic;

public class FogMashCreater : MonoBehaviour 
{
	private Mesh mesh;
	
	public int width;
	public int height;
	
	public List<Vector3> _Vertex = new List<Vector3>();
	public List<int> _Tri = new List<int>();
	
	// Use this for initialization
	void Start () 
	{
		mesh = GetComponent<MeshFilter>().mesh;
		
		float fWidth = 0f;
		float fHeight = 0f;
		float fDepth = 0f;
		
		_Vertex.Add(new Vector3(fWidth, fHeight, fDepth));
		_Vertex.Add(new Vector3(fWidth + 1, fHeight, fDepth));
		_Vertex.Add(new Vector3(fWidth + 1,fHeight - 1 ,fDepth));
		_Vertex.Add(new Vector3(fWidth ,fHeight - 1, fDepth));
		
		// Both triangles, 0-1-3 and 1-2-3, are wound clockwise as seen from −z, which Unity draws
		// as the front face.
		_Tri.Add(0);
		_Tri.Add(1);
		_Tri.Add(3);
		
		_Tri.Add(1);
		_Tri.Add(2);
		_Tri.Add(3);
		
		// Clearing first drops the old triangles, so they cannot index past the new four-vertex
		// array while vertices are assigned.
		mesh.Clear();
		mesh.vertices = _Vertex.ToArray();
		mesh.triangles = _Tri.ToArray();
		mesh.Optimize();
		mesh.RecalculateNormals();
	}
	
	// Update is called once per frame
	void Update () {
	}
}
