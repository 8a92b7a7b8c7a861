// Stand-in for UnityEngine.Random (Unity is not available here): random numbers backed by System.Random, the members the game calls.
using System;

namespace UnityEngine
{
	public static class Random
	{
		private static System.Random generator = new System.Random();
		private static int currentSeed;

		// Setting the seed restarts the sequence so runs can be repeated.
		public static int seed
		{
			get { return currentSeed; }
			set
			{
				currentSeed = value;
				generator = new System.Random(value);
			}
		}

		// A point uniformly distributed inside the circle of radius 1.
		public static Vector2 insideUnitCircle
		{
			get
			{
				double radius = Math.Sqrt(generator.NextDouble());
				double angle = generator.NextDouble() * 2.0 * Math.PI;
				return new Vector2((float)(radius * Math.Cos(angle)), (float)(radius * Math.Sin(angle)));
			}
		}

		// A float in [min, max], both ends included.
		public static float Range(float min, float max)
		{
			return (float)(min + (max - (double)min) * UnitInclusive());
		}

		// An int in [min, max): max is excluded. Equal bounds give min; if max < min the result is in (max, min].
		public static int Range(int min, int max)
		{
			if (min == max)
				return min;
			if (min < max)
				return (int)generator.NextInt64(min, max);
			return (int)(min - generator.NextInt64(0, (long)min - max));
		}

		// Old name of Range(int, int).
		public static int RandomRange(int min, int max)
		{
			return Range(min, max);
		}

		private static double UnitInclusive()
		{
			// Next() gives 0 .. int.MaxValue - 1, so this reaches both 0 and 1.
			return generator.Next() / (double)(int.MaxValue - 1);
		}
	}
}
