// Stand-in for UnityEngine.Space (Unity is not available here).
namespace UnityEngine
{
	public enum Space
	{
		World,
		Self
	}
}
