// Stand-in for UnityEngine.AudioSource (Unity is not available here): keeps its clip and settings and whether it plays; no sound is made. A clip that does not loop has no length here, so it has stopped by the next frame (real time, as audio ignores timeScale).
namespace UnityEngine
{
	public class AudioSource : Behaviour
	{
		bool playing;
		float startedAt;
		float volumeValue = 1f;

		public AudioSource()
		{
		}

		public AudioClip clip { get; set; }

		public bool loop { get; set; }

		// Kept within 0 to 1, as Unity does.
		public float volume
		{
			get { return volumeValue; }
			set { volumeValue = value < 0f ? 0f : value > 1f ? 1f : value; }
		}

		public bool isPlaying
		{
			get
			{
				if (playing && !loop && !ReferenceEquals(clip, null) && Time.realtimeSinceStartup > startedAt)
					playing = false;
				return playing;
			}
		}

		// Starts the clip again from its start.
		public void Play()
		{
			playing = true;
			startedAt = Time.realtimeSinceStartup;
		}

		public void Stop()
		{
			playing = false;
		}
	}
}
