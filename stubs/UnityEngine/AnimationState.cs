// Stand-in for UnityEngine.AnimationState (Unity is not available here): the settings of one clip on an Animation (speed, layer, wrap and blend mode, whether it plays), kept as set; time does not advance and nothing is sampled.
namespace UnityEngine
{
	public class AnimationState
	{
		internal AnimationState(string name, AnimationClip clip)
		{
			this.name = name;
			this.clip = clip;
		}

		// A copy for another Animation (the clip itself is shared, as assets are).
		internal AnimationState Copy()
		{
			return (AnimationState)MemberwiseClone();
		}

		internal string name { get; private set; }

		public AnimationClip clip { get; private set; }

		internal bool enabled { get; set; }

		public float speed { get; set; } = 1f;

		public int layer { get; set; }

		public WrapMode wrapMode { get; set; }

		public AnimationBlendMode blendMode { get; set; }

		// With nothing sampled, which bones a state moves makes no difference.
		public void AddMixingTransform(Transform mix)
		{
		}
	}
}
