// Stand-in for UnityEngine.Time (Unity is not available here): time moves a fixed step a frame, scaled by timeScale.
namespace UnityEngine
{
	public static class Time
	{
		// The length of one frame of the stand-in's player loop, in unscaled seconds.
		const float frameStep = 0.02f;
		static float levelLoadTime;

		public static float time { get; private set; }
		public static float deltaTime { get; private set; }
		internal static float unscaledDeltaTime { get; private set; }
		public static float fixedDeltaTime { get; set; } = 0.02f;
		public static float timeScale { get; set; } = 1f;
		internal static float realtimeSinceStartup { get; private set; }
		public static int frameCount { get; private set; }

		public static float timeSinceLevelLoad
		{
			get { return time - levelLoadTime; }
		}

		internal static void NextFrame()
		{
			frameCount++;
			unscaledDeltaTime = frameStep;
			deltaTime = frameStep * timeScale;
			time += deltaTime;
			realtimeSinceStartup += frameStep;
		}

		internal static void LevelLoaded()
		{
			levelLoadTime = time;
		}

		internal static void Restart()
		{
			time = 0f;
			deltaTime = 0f;
			unscaledDeltaTime = 0f;
			fixedDeltaTime = 0.02f;
			timeScale = 1f;
			realtimeSinceStartup = 0f;
			frameCount = 0;
			levelLoadTime = 0f;
		}
	}
}
