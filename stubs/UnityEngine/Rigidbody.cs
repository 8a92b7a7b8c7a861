// Stand-in for UnityEngine.Rigidbody (Unity is not available here): keeps the motion values set on it; there is no physics step, so nothing moves by itself.
namespace UnityEngine
{
	public class Rigidbody : Component
	{
		public Rigidbody()
		{
		}

		public Vector3 velocity { get; set; }

		public Vector3 angularVelocity { get; set; }

		public bool isKinematic { get; set; }
	}
}
