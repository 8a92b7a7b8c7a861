// Stand-in for UnityEngine.AnimationBlendMode (Unity is not available here): how an animation state mixes with those under it.
namespace UnityEngine
{
	public enum AnimationBlendMode
	{
		Blend = 0,
		Additive = 1
	}
}
