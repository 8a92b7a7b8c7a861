// Stand-in for UnityEngine.Screen (Unity is not available here): a fixed portrait screen of 480 x 854 pixels.
namespace UnityEngine
{
	public static class Screen
	{
		public static int width { get; set; } = 480;
		public static int height { get; set; } = 854;
	}
}
