// Stand-in for UnityEngine.Mesh (Unity is not available here): keeps vertices, triangles and the per-vertex colours, uvs and normals (copying arrays on set and get, as Unity does) and works out bounds and normals from them; nothing is drawn.
using System;

namespace UnityEngine
{
	public class Mesh : Object
	{
		Vector3[] vertexList = new Vector3[0];
		Color[] colorList = new Color[0];
		Vector2[] uvList = new Vector2[0];
		Vector3[] normalList = new Vector3[0];
		int[] triangleList = new int[0];
		Bounds meshBounds;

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
			copy.normalList = (Vector3[])normalList.Clone();
			copy.triangleList = (int[])triangleList.Clone();
			copy.meshBounds = meshBounds;
			return copy;
		}

		public int vertexCount
		{
			get { return vertexList.Length; }
		}

		// Setting vertices also works out the bounds again, as Unity does; per-vertex data of another length is
		// cut or padded to the new count.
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
				if (normalList.Length != 0 && normalList.Length != count)
					Array.Resize(ref normalList, count);
				RecalculateBounds();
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

		// The same colours as colors, in bytes.
		public Color32[] colors32
		{
			get
			{
				Color32[] list = new Color32[colorList.Length];
				for (int i = 0; i < list.Length; i++)
				{
					Color c = colorList[i];
					list[i] = new Color32(ToByte(c.r), ToByte(c.g), ToByte(c.b), ToByte(c.a));
				}
				return list;
			}
			set
			{
				if (!FitsVertices(value, "colors32"))
					return;
				int length = value == null ? 0 : value.Length;
				colorList = new Color[length];
				for (int i = 0; i < length; i++)
				{
					Color32 c = value[i];
					colorList[i] = new Color(c.r / 255f, c.g / 255f, c.b / 255f, c.a / 255f);
				}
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

		public Vector3[] normals
		{
			get { return (Vector3[])normalList.Clone(); }
			set
			{
				if (!FitsVertices(value, "normals"))
					return;
				normalList = value == null ? new Vector3[0] : (Vector3[])value.Clone();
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

		public Bounds bounds
		{
			get { return meshBounds; }
			set { meshBounds = value; }
		}

		public void Clear()
		{
			vertexList = new Vector3[0];
			colorList = new Color[0];
			uvList = new Vector2[0];
			normalList = new Vector3[0];
			triangleList = new int[0];
			meshBounds = new Bounds(Vector3.zero, Vector3.zero);
		}

		public void RecalculateBounds()
		{
			if (vertexList.Length == 0)
			{
				meshBounds = new Bounds(Vector3.zero, Vector3.zero);
				return;
			}
			Vector3 min = vertexList[0];
			Vector3 max = vertexList[0];
			foreach (Vector3 v in vertexList)
			{
				min = new Vector3(Math.Min(min.x, v.x), Math.Min(min.y, v.y), Math.Min(min.z, v.z));
				max = new Vector3(Math.Max(max.x, v.x), Math.Max(max.y, v.y), Math.Max(max.z, v.z));
			}
			meshBounds = new Bounds((min + max) * 0.5f, max - min);
		}

		// Each vertex gets the normalised sum of the normals of the triangles that use it, weighted by their area.
		public void RecalculateNormals()
		{
			Vector3[] sums = new Vector3[vertexList.Length];
			for (int i = 0; i + 2 < triangleList.Length; i += 3)
			{
				int a = triangleList[i], b = triangleList[i + 1], c = triangleList[i + 2];
				Vector3 face = Vector3.Cross(vertexList[b] - vertexList[a], vertexList[c] - vertexList[a]);
				sums[a] += face;
				sums[b] += face;
				sums[c] += face;
			}
			for (int i = 0; i < sums.Length; i++)
				sums[i] = sums[i].normalized;
			normalList = sums;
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

		static byte ToByte(float f)
		{
			return (byte)Math.Round(Math.Clamp(f, 0f, 1f) * 255f);
		}
	}
}
