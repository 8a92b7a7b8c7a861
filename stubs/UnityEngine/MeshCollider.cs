// Stand-in for UnityEngine.MeshCollider (Unity is not available here): a mesh shape the game reads nothing of; nothing collides.
namespace UnityEngine
{
	public class MeshCollider : Collider
	{
		public MeshCollider()
		{
		}
	}
}
