// Stand-in for UnityEngine.Color32 (Unity is not available here): the game only names the type, for Easy Save.
namespace UnityEngine
{
	public struct Color32
	{
	}
}
