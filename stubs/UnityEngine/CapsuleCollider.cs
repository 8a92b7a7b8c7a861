// Stand-in for UnityEngine.CapsuleCollider (Unity is not available here): a capsule shape kept as its centre, radius, height and axis; nothing collides.
namespace UnityEngine
{
	public class CapsuleCollider : Collider
	{
		public CapsuleCollider()
		{
		}

		public Vector3 center { get; set; }

		public float radius { get; set; } = 0.5f;

		public float height { get; set; } = 2f;

		// 0, 1 or 2 for the x, y or z axis.
		public int direction { get; set; } = 1;
	}
}
