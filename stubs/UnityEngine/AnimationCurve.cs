// Stand-in for UnityEngine.AnimationCurve (Unity is not available here): a curve through keys, evaluated as cubic Hermite segments between them and held at the end values outside them.
using System;

namespace UnityEngine
{
	[Serializable]
	public class AnimationCurve
	{
		// Never changed, so a shallow copy of a curve stays apart from it.
		readonly Keyframe[] keyList;

		// The keys, put in time order.
		internal AnimationCurve(params Keyframe[] keys)
		{
			keyList = (Keyframe[])keys.Clone();
			Array.Sort(keyList, (a, b) => a.time.CompareTo(b.time));
		}

		internal float Evaluate(float time)
		{
			int count = keyList.Length;
			if (count == 0)
				return 0f;
			if (time <= keyList[0].time)
				return keyList[0].value;
			if (time >= keyList[count - 1].time)
				return keyList[count - 1].value;
			int i = 1;
			while (keyList[i].time < time)
				i++;
			Keyframe a = keyList[i - 1];
			Keyframe b = keyList[i];
			float span = b.time - a.time;
			if (span <= 0f)
				return b.value;
			float t = (time - a.time) / span;
			float t2 = t * t;
			float t3 = t2 * t;
			return (2f * t3 - 3f * t2 + 1f) * a.value
				+ (t3 - 2f * t2 + t) * span * a.outTangent
				+ (-2f * t3 + 3f * t2) * b.value
				+ (t3 - t2) * span * b.inTangent;
		}

		// A straight line between the two points.
		public static AnimationCurve Linear(float timeStart, float valueStart, float timeEnd, float valueEnd)
		{
			float slope = timeEnd == timeStart ? 0f : (valueEnd - valueStart) / (timeEnd - timeStart);
			return new AnimationCurve(new Keyframe(timeStart, valueStart, 0f, slope), new Keyframe(timeEnd, valueEnd, slope, 0f));
		}

		// A curve that starts and ends flat.
		public static AnimationCurve EaseInOut(float timeStart, float valueStart, float timeEnd, float valueEnd)
		{
			return new AnimationCurve(new Keyframe(timeStart, valueStart, 0f, 0f), new Keyframe(timeEnd, valueEnd, 0f, 0f));
		}
	}
}
