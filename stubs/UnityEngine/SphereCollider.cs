// Stand-in for UnityEngine.SphereCollider (Unity is not available here): a sphere shape the game reads nothing of; nothing collides.
namespace UnityEngine
{
	public class SphereCollider : Collider
	{
		public SphereCollider()
		{
		}
	}
}
