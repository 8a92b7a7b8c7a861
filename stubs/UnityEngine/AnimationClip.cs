// Stand-in for UnityEngine.AnimationClip (Unity is not available here): a named clip asset with a length and wrap mode; it holds no curves.
namespace UnityEngine
{
	public class AnimationClip : Object
	{
		public AnimationClip()
		{
		}

		// In seconds; 0 for the placeholder clips of this stand-in.
		public float length { get; set; }

		public WrapMode wrapMode { get; set; }
	}
}
