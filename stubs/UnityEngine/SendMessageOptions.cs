// Stand-in for UnityEngine.SendMessageOptions (Unity is not available here).
namespace UnityEngine
{
	public enum SendMessageOptions
	{
		RequireReceiver,
		DontRequireReceiver
	}
}
