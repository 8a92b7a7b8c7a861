// Stand-in for UnityEngine.Rigidbody2D (Unity is not available here): keeps the motion values set on it; there is no physics step, so nothing moves by itself.
namespace UnityEngine
{
	public class Rigidbody2D : Component
	{
		public Rigidbody2D()
		{
		}

		public Vector2 velocity { get; set; }

		// In degrees a second.
		public float angularVelocity { get; set; }

		public float gravityScale { get; set; } = 1f;
	}
}
