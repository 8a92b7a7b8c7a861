// Stand-in for UnityEngine.AudioClip (Unity is not available here): a named sound asset; it holds no samples and has no length.
namespace UnityEngine
{
	public class AudioClip : Object
	{
		public AudioClip()
		{
		}
	}
}
