// Stand-in for UnityEngine.BoxCollider (Unity is not available here): a box shape the game reads nothing of; nothing collides.
namespace UnityEngine
{
	public class BoxCollider : Collider
	{
		public BoxCollider()
		{
		}
	}
}
