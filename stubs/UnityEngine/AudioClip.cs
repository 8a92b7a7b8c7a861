// Stand-in for UnityEngine.AudioClip (Unity is not available here): a named sound asset with a length; it holds no samples.
namespace UnityEngine
{
	public class AudioClip : Object
	{
		public AudioClip()
		{
		}

		// In seconds; 0 for the placeholder clips of this stand-in.
		public float length { get; set; }
	}
}
