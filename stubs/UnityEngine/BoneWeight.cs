// Stand-in for UnityEngine.BoneWeight (Unity is not available here): only the type, which the game names; it holds no bones or weights and nothing is skinned.
namespace UnityEngine
{
	public struct BoneWeight
	{
	}
}
