// Stand-in for UnityEngine.SphereCollider (Unity is not available here): a sphere shape kept as its centre and radius; nothing collides.
namespace UnityEngine
{
	public class SphereCollider : Collider
	{
		public SphereCollider()
		{
		}

		public Vector3 center { get; set; }

		public float radius { get; set; } = 0.5f;
	}
}
