// Stand-in for UnityEngine.AnimationState (Unity is not available here): the settings of one clip on an Animation (speed, layer, wrap and blend mode, time, weight, whether it plays), kept as set; time does not advance and nothing is sampled.
using System.Collections.Generic;

namespace UnityEngine
{
	public class AnimationState
	{
		float stateTime;
		internal List<Transform> mixingTransforms = new List<Transform>();

		internal AnimationState(string name, AnimationClip clip)
		{
			this.name = name;
			this.clip = clip;
			if (!ReferenceEquals(clip, null))
				wrapMode = clip.wrapMode;
		}

		// A copy for another Animation (the clip itself is shared, as assets are).
		internal AnimationState Copy()
		{
			AnimationState copy = (AnimationState)MemberwiseClone();
			copy.mixingTransforms = new List<Transform>(mixingTransforms);
			return copy;
		}

		public string name { get; set; }

		public AnimationClip clip { get; private set; }

		public bool enabled { get; set; }

		public float weight { get; set; }

		public float speed { get; set; } = 1f;

		public int layer { get; set; }

		public WrapMode wrapMode { get; set; }

		public AnimationBlendMode blendMode { get; set; }

		public float length
		{
			get { return ReferenceEquals(clip, null) ? 0f : clip.length; }
		}

		public float time
		{
			get { return stateTime; }
			set { stateTime = value; }
		}

		// time as a fraction of length (0 for a clip without length).
		public float normalizedTime
		{
			get { return length > 0f ? stateTime / length : 0f; }
			set { stateTime = value * length; }
		}

		// Recorded only: with nothing sampled, which bones a state moves makes no difference.
		public void AddMixingTransform(Transform mix)
		{
			AddMixingTransform(mix, true);
		}

		public void AddMixingTransform(Transform mix, bool recursive)
		{
			if (!mixingTransforms.Contains(mix))
				mixingTransforms.Add(mix);
		}
	}
}
