// Stand-in for UnityEngine.Bounds (Unity is not available here): the game only names the type, for Easy Save.
namespace UnityEngine
{
	public struct Bounds
	{
	}
}
