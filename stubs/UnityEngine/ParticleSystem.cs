// Stand-in for UnityEngine.ParticleSystem (Unity is not available here): keeps whether it is playing or paused; no particles are made or drawn.
namespace UnityEngine
{
	public class ParticleSystem : Component
	{
		bool playing;
		bool paused;

		public ParticleSystem()
		{
		}

		public bool isPlaying
		{
			get { return playing && !paused; }
		}

		public void Play()
		{
			Play(true);
		}

		// The systems of the children follow when withChildren is true, as in Unity.
		public void Play(bool withChildren)
		{
			playing = true;
			paused = false;
			if (withChildren)
				foreach (ParticleSystem child in Children())
					child.Play(false);
		}

		public void Pause()
		{
			Pause(true);
		}

		public void Pause(bool withChildren)
		{
			if (playing)
				paused = true;
			if (withChildren)
				foreach (ParticleSystem child in Children())
					child.Pause(false);
		}

		public void Stop()
		{
			Stop(true);
		}

		public void Stop(bool withChildren)
		{
			playing = false;
			paused = false;
			if (withChildren)
				foreach (ParticleSystem child in Children())
					child.Stop(false);
		}

		// There are no particles to take away.
		public void Clear()
		{
		}

		public void Clear(bool withChildren)
		{
		}

		ParticleSystem[] Children()
		{
			if (gameObject == null)
				return new ParticleSystem[0];
			return System.Array.FindAll(gameObject.GetComponentsInChildren<ParticleSystem>(true), p => p != this);
		}
	}
}
