// Stand-in for UnityEngine.BoxCollider (Unity is not available here): a box shape kept as its centre and size; nothing collides.
namespace UnityEngine
{
	public class BoxCollider : Collider
	{
		public BoxCollider()
		{
		}

		public Vector3 center { get; set; }

		public Vector3 size { get; set; } = new Vector3(1f, 1f, 1f);
	}
}
