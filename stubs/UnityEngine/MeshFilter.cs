// Stand-in for UnityEngine.MeshFilter (Unity is not available here): holds the mesh of an object; reading mesh gives this filter its own copy of a shared mesh, as Unity does.
namespace UnityEngine
{
	public class MeshFilter : Component
	{
		Mesh meshData;

		public MeshFilter()
		{
		}

		// The mesh as assigned, shared with whatever else uses it.
		public Mesh sharedMesh
		{
			get { return meshData; }
			set { meshData = value; }
		}

		// This filter's own mesh: on first read a shared mesh is copied (an empty mesh is made when there is none),
		// and the copy becomes the shared mesh too, so edits to it leave other users of the asset alone.
		public Mesh mesh
		{
			get
			{
				if (ReferenceEquals(meshData, null) || meshData.destroyed)
				{
					meshData = new Mesh();
					meshData.instanceOwner = GetInstanceID();
				}
				else if (meshData.instanceOwner != GetInstanceID())
				{
					meshData = meshData.Clone();
					meshData.instanceOwner = GetInstanceID();
				}
				return meshData;
			}
			set { meshData = value; }
		}
	}
}
