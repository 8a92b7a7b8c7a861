// Stand-in for UnityEngine.Collider2D (Unity is not available here): what a 2D contact handler is handed; nothing collides.
namespace UnityEngine
{
	public class Collider2D : Component
	{
		public Collider2D()
		{
		}
	}
}
