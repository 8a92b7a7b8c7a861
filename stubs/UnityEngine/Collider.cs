// Stand-in for UnityEngine.Collider (Unity is not available here): keeps whether it is on; nothing collides.
namespace UnityEngine
{
	public class Collider : Component
	{
		public Collider()
		{
		}

		public bool enabled { get; set; } = true;
	}
}
