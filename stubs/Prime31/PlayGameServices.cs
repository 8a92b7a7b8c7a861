// Stand-in for Prime31.PlayGameServices (the Prime31 Google Play Games plug-in is not available here): never signed in; each call is only recorded in calls.
using System.Collections.Generic;

namespace Prime31
{
	public static class PlayGameServices
	{
		// Not Prime31 API: every call made, as "name(arg, ...)", in order.
		public static readonly List<string> calls = new List<string>();

		static void Record(string call)
		{
			lock (calls)
				calls.Add(call);
		}

		public static void authenticate()
		{
			Record("authenticate()");
		}

		public static void attemptSilentAuthentication()
		{
			Record("attemptSilentAuthentication()");
		}

		public static bool isSignedIn()
		{
			Record("isSignedIn()");
			return false;
		}

		public static void showAchievements()
		{
			Record("showAchievements()");
		}

		public static void incrementAchievement(string achievementId, int numSteps)
		{
			Record("incrementAchievement(" + achievementId + ", " + numSteps + ")");
		}

		public static void unlockAchievement(string achievementId, bool showsCompletionNotification)
		{
			Record("unlockAchievement(" + achievementId + ", " + showsCompletionNotification + ")");
		}

		public static void showLeaderboard(string leaderboardId)
		{
			Record("showLeaderboard(" + leaderboardId + ")");
		}
	}
}
