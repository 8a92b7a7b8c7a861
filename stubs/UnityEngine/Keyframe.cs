// Stand-in for UnityEngine.Keyframe (Unity is not available here): one key of an AnimationCurve (the game makes its curves with AnimationCurve's own makers), a value at a time with the slopes into and out of it.
namespace UnityEngine
{
	internal struct Keyframe
	{
		public float time { get; set; }

		public float value { get; set; }

		public float inTangent { get; set; }

		public float outTangent { get; set; }

		public Keyframe(float time, float value, float inTangent, float outTangent)
		{
			this.time = time;
			this.value = value;
			this.inTangent = inTangent;
			this.outTangent = outTangent;
		}
	}
}
