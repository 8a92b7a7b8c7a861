// Stand-in for UnityEngine.CapsuleCollider (Unity is not available here): a capsule shape the game reads nothing of; nothing collides.
namespace UnityEngine
{
	public class CapsuleCollider : Collider
	{
		public CapsuleCollider()
		{
		}
	}
}
