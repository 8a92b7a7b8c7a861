// Stand-in for UnityEngine.AnimationCurve (Unity is not available here): a curve through keys, evaluated as cubic Hermite segments between them and held at the end values outside them.
using System;

namespace UnityEngine
{
	[Serializable]
	public class AnimationCurve
	{
		// Never changed in place, only replaced, so a shallow copy of a curve stays apart from it.
		Keyframe[] keyList = new Keyframe[0];

		public AnimationCurve()
		{
		}

		public AnimationCurve(params Keyframe[] keys)
		{
			this.keys = keys;
		}

		// A copy of the keys, in time order.
		public Keyframe[] keys
		{
			get { return (Keyframe[])keyList.Clone(); }
			set
			{
				Keyframe[] list = value == null ? new Keyframe[0] : (Keyframe[])value.Clone();
				Array.Sort(list, (a, b) => a.time.CompareTo(b.time));
				keyList = list;
			}
		}

		public int length
		{
			get { return keyList.Length; }
		}

		public Keyframe this[int index]
		{
			get { return keyList[index]; }
		}

		// The index the key got, in time order.
		public int AddKey(float time, float value)
		{
			return AddKey(new Keyframe(time, value));
		}

		public int AddKey(Keyframe key)
		{
			int i = 0;
			while (i < keyList.Length && keyList[i].time < key.time)
				i++;
			if (i < keyList.Length && keyList[i].time == key.time)
				return -1;
			Keyframe[] list = new Keyframe[keyList.Length + 1];
			Array.Copy(keyList, 0, list, 0, i);
			list[i] = key;
			Array.Copy(keyList, i, list, i + 1, keyList.Length - i);
			keyList = list;
			return i;
		}

		public float Evaluate(float time)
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
