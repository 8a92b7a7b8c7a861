// Stand-in for UnityEngine.MeshCollider (Unity is not available here): a mesh shape kept as its mesh; nothing collides.
namespace UnityEngine
{
	public class MeshCollider : Collider
	{
		public MeshCollider()
		{
		}

		public Mesh sharedMesh { get; set; }
	}
}
