// Stand-in for UnityEngine.Handheld (Unity is not available here): the phone's own features; there is no phone to vibrate.
namespace UnityEngine
{
	public class Handheld
	{
		public static void Vibrate()
		{
		}
	}
}
