// Stand-in for UnityEngine.ParticleSystem (Unity is not available here): keeps whether it is playing; no particles are made or drawn.
namespace UnityEngine
{
	public class ParticleSystem : Component
	{
		bool playing;

		public ParticleSystem()
		{
		}

		public bool isPlaying
		{
			get { return playing; }
		}

		// The systems of the children follow, as in Unity.
		public void Play()
		{
			foreach (ParticleSystem p in Systems())
				p.playing = true;
		}

		public void Stop()
		{
			foreach (ParticleSystem p in Systems())
				p.playing = false;
		}

		// This system and those of its children.
		ParticleSystem[] Systems()
		{
			if (gameObject == null)
				return new[] { this };
			return gameObject.GetComponentsInChildren<ParticleSystem>(true);
		}
	}
}
