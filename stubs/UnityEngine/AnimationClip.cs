// Stand-in for UnityEngine.AnimationClip (Unity is not available here): a named clip asset; it holds no curves.
namespace UnityEngine
{
	public class AnimationClip : Object
	{
		public AnimationClip()
		{
		}
	}
}
