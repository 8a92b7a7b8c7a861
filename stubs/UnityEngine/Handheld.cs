// Stand-in for UnityEngine.Handheld (Unity is not available here): the phone's own features; Vibrate only counts the calls.
namespace UnityEngine
{
	public class Handheld
	{
		// Not Unity API: how many times Vibrate was called.
		public static int vibrateCount;

		public static void Vibrate()
		{
			vibrateCount++;
		}
	}
}
