// Stand-in for the Android activity (android.app.Activity) that com.unity3d.player.UnityPlayer.currentActivity gives: the game only passes it back to the plug-in.
namespace Android
{
	public sealed class UnityPlayerActivity
	{
	}
}
