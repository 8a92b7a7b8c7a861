// Stand-in for UnityEngine.AudioSource (Unity is not available here): keeps its clip and settings and whether it plays; no sound is made. A clip that does not loop stops playing once its length has passed (real time, as audio ignores timeScale).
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

		public float pitch { get; set; } = 1f;

		// Kept within 0 to 1, as Unity does.
		public float volume
		{
			get { return volumeValue; }
			set { volumeValue = value < 0f ? 0f : value > 1f ? 1f : value; }
		}

		// Not Unity API: the clip last given to PlayOneShot.
		public AudioClip lastOneShotClip { get; private set; }

		public bool isPlaying
		{
			get
			{
				if (playing && !loop && !ReferenceEquals(clip, null))
				{
					float pace = pitch < 0f ? -pitch : pitch;
					if (pace == 0f)
						return true;
					if (Time.realtimeSinceStartup - startedAt > clip.length / pace)
						playing = false;
				}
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

		public void PlayOneShot(AudioClip clip)
		{
			PlayOneShot(clip, 1f);
		}

		public void PlayOneShot(AudioClip clip, float volumeScale)
		{
			lastOneShotClip = clip;
		}
	}
}
