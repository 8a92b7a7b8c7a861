// Stand-in for Prime31.PlayGameServices (the Prime31 Google Play Games plug-in is not available here): never signed in; the calls do nothing.
namespace Prime31
{
	public static class PlayGameServices
	{
		public static void authenticate()
		{
		}

		public static void attemptSilentAuthentication()
		{
		}

		public static bool isSignedIn()
		{
			return false;
		}

		public static void showAchievements()
		{
		}

		public static void incrementAchievement(string achievementId, int numSteps)
		{
		}

		public static void unlockAchievement(string achievementId, bool showsCompletionNotification)
		{
		}

		public static void showLeaderboard(string leaderboardId)
		{
		}
	}
}
