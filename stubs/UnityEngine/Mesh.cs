// Stand-in for UnityEngine.Mesh (Unity is not available here): keeps vertices, triangles and the per-vertex colours and uvs (copying arrays on set and get, as Unity does); nothing is drawn or lit, so bounds and normals are not worked out.
using System;

namespace UnityEngine
{
	public class Mesh : Object
	{
		Vector3[] vertexList = new Vector3[0];
		Color[] colorList = new Color[0];
		Vector2[] uvList = new Vector2[0];
		int[] triangleList = new int[0];

		// The id of the mesh filter that made this mesh as its own copy (0: an asset, which filters share).
		internal int instanceOwner;

		public Mesh()
		{
		}

		// A copy with the same data, for a filter that takes its own mesh.
		internal Mesh Clone()
		{
			Mesh copy = new Mesh();
			copy.name = name + " Instance";
			copy.vertexList = (Vector3[])vertexList.Clone();
			copy.colorList = (Color[])colorList.Clone();
			copy.uvList = (Vector2[])uvList.Clone();
			copy.triangleList = (int[])triangleList.Clone();
			return copy;
		}

		public int vertexCount
		{
			get { return vertexList.Length; }
		}

		// Per-vertex data of another length is cut or padded to the new vertex count.
		public Vector3[] vertices
		{
			get { return (Vector3[])vertexList.Clone(); }
			set
			{
				vertexList = value == null ? new Vector3[0] : (Vector3[])value.Clone();
				int count = vertexList.Length;
				if (colorList.Length != 0 && colorList.Length != count)
					Array.Resize(ref colorList, count);
				if (uvList.Length != 0 && uvList.Length != count)
					Array.Resize(ref uvList, count);
			}
		}

		// Empty when the mesh has no vertex colours.
		public Color[] colors
		{
			get { return (Color[])colorList.Clone(); }
			set
			{
				if (!FitsVertices(value, "colors"))
					return;
				colorList = value == null ? new Color[0] : (Color[])value.Clone();
			}
		}

		public Vector2[] uv
		{
			get { return (Vector2[])uvList.Clone(); }
			set
			{
				if (!FitsVertices(value, "uv"))
					return;
				uvList = value == null ? new Vector2[0] : (Vector2[])value.Clone();
			}
		}

		// Three vertex indices a triangle; indices outside the vertices are refused, as Unity does.
		public int[] triangles
		{
			get { return (int[])triangleList.Clone(); }
			set
			{
				int[] list = value == null ? new int[0] : (int[])value.Clone();
				if (list.Length % 3 != 0)
				{
					Debug.LogError("Failed setting triangles. The number of supplied triangle indices must be a multiple of 3.");
					return;
				}
				foreach (int index in list)
					if (index < 0 || index >= vertexList.Length)
					{
						Debug.LogError("Failed setting triangles. Some indices are referencing out of bounds vertices.");
						return;
					}
				triangleList = list;
			}
		}

		public void Clear()
		{
			vertexList = new Vector3[0];
			colorList = new Color[0];
			uvList = new Vector2[0];
			triangleList = new int[0];
		}

		// Nothing reads bounds or normals here.
		public void RecalculateBounds()
		{
		}

		public void RecalculateNormals()
		{
		}

		// Reordering for the graphics card has nothing to do here.
		public void Optimize()
		{
		}

		bool FitsVertices(Array value, string what)
		{
			if (value == null || value.Length == 0 || value.Length == vertexList.Length)
				return true;
			Debug.LogError("Mesh." + what + " is out of bounds. The supplied array needs to be the same size as the Mesh.vertices array.");
			return false;
		}
	}
}
