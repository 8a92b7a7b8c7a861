// Stand-in for the Java class com.unity3d.player.UnityPlayer (Unity's Android player is not available here): only its static currentActivity.
namespace Android
{
	public static class UnityPlayer
	{
		internal const string JavaClassName = "com.unity3d.player.UnityPlayer";

		public static readonly UnityPlayerActivity currentActivity = new UnityPlayerActivity();
	}
}
