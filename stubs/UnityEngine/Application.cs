// Stand-in for UnityEngine.Application (Unity is not available here): an Android player; loading a level hands its name to the player loop (Engine), which destroys the scene and asks the host to build the new one.
using System;
using System.Globalization;
using System.IO;

namespace UnityEngine
{
	public static class Application
	{
		// Where the player's saved data goes: the environment variable GAME_DATA, else save/ beside the program.
		public static string persistentDataPath { get; set; } = DefaultDataPath();
		public static NetworkReachability internetReachability { get; set; } = NetworkReachability.ReachableViaLocalAreaNetwork;
		public static int targetFrameRate { get; set; } = -1;
		public static string loadedLevelName { get; private set; } = "";
		public static bool quitRequested { get; private set; }

		public static RuntimePlatform platform
		{
			get { return RuntimePlatform.Android; }
		}

		public static bool isEditor
		{
			get { return false; }
		}

		public static bool isLoadingLevel
		{
			get { return Engine.LevelPending; }
		}

		public static SystemLanguage systemLanguage
		{
			get
			{
				switch (CultureInfo.CurrentCulture.TwoLetterISOLanguageName)
				{
					case "ko": return SystemLanguage.Korean;
					case "ja": return SystemLanguage.Japanese;
					case "zh": return CultureInfo.CurrentCulture.Name.Contains("TW") || CultureInfo.CurrentCulture.Name.Contains("Hant") ? SystemLanguage.ChineseTraditional : SystemLanguage.ChineseSimplified;
					case "fr": return SystemLanguage.French;
					case "de": return SystemLanguage.German;
					case "es": return SystemLanguage.Spanish;
					default: return SystemLanguage.English;
				}
			}
		}

		static string DefaultDataPath()
		{
			string path = Environment.GetEnvironmentVariable("GAME_DATA");
			return string.IsNullOrEmpty(path) ? Path.Combine(AppContext.BaseDirectory, "save") : path;
		}

		public static void LoadLevel(string name)
		{
			Engine.RequestLevel(name, null);
		}

		public static AsyncOperation LoadLevelAsync(string name)
		{
			AsyncOperation operation = new AsyncOperation();
			Engine.RequestLevel(name, operation);
			return operation;
		}

		public static void Quit()
		{
			quitRequested = true;
		}

		internal static void LevelLoaded(string name)
		{
			loadedLevelName = name;
		}

		internal static void Restart()
		{
			loadedLevelName = "";
			quitRequested = false;
			internetReachability = NetworkReachability.ReachableViaLocalAreaNetwork;
		}
	}
}
