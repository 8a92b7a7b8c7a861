// Stand-in for UnityEngine.Collider2D (Unity is not available here): keeps whether it is on and whether it is a trigger; nothing collides.
namespace UnityEngine
{
	public class Collider2D : Component
	{
		public Collider2D()
		{
		}

		public bool enabled { get; set; } = true;

		public bool isTrigger { get; set; }
	}
}
