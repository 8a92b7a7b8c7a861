// Stand-in for UnityEngine.Animation (Unity is not available here): keeps its clips' states and which of them are asked to play; no animation is sampled and time does not advance. A state asked for by a name it does not have is made on demand, with a clip of that name.
using System.Collections;
using System.Collections.Generic;

namespace UnityEngine
{
	public class Animation : Behaviour, IEnumerable
	{
		// The states belong to one Animation: a copy made by Instantiate takes its own copies on first use.
		sealed class StateTable
		{
			internal int owner;
			internal List<AnimationState> list = new List<AnimationState>();

			internal StateTable Copy(int newOwner)
			{
				StateTable copy = new StateTable();
				copy.owner = newOwner;
				foreach (AnimationState s in list)
					copy.list.Add(s.Copy());
				return copy;
			}
		}

		StateTable table;

		public Animation()
		{
		}

		List<AnimationState> States
		{
			get
			{
				if (table == null)
					table = new StateTable { owner = GetInstanceID() };
				else if (table.owner != GetInstanceID())
					table = table.Copy(GetInstanceID());
				return table.list;
			}
		}

		AnimationState Find(string name)
		{
			foreach (AnimationState s in States)
				if (s.name == name)
					return s;
			return null;
		}

		// The state of that name, made on demand.
		public AnimationState this[string name]
		{
			get
			{
				AnimationState s = Find(name);
				if (s == null)
				{
					AnimationClip made = new AnimationClip();
					made.name = name;
					s = new AnimationState(name, made);
					States.Add(s);
				}
				return s;
			}
		}

		public bool isPlaying
		{
			get
			{
				foreach (AnimationState s in States)
					if (s.enabled)
						return true;
				return false;
			}
		}

		public bool IsPlaying(string name)
		{
			AnimationState s = Find(name);
			return s != null && s.enabled;
		}

		public void RemoveClip(AnimationClip clip)
		{
			States.RemoveAll(s => ReferenceEquals(s.clip, clip));
		}

		// Starts the state and stops the others of its layer.
		public bool Play(string animation)
		{
			AnimationState target = this[animation];
			foreach (AnimationState s in States)
				if (s != target && s.layer == target.layer)
					s.enabled = false;
			target.enabled = true;
			return true;
		}

		// With nothing blended, a cross-fade is a Play.
		public void CrossFade(string animation, float fadeLength)
		{
			Play(animation);
		}

		public void Stop()
		{
			foreach (AnimationState s in States)
				s.enabled = false;
		}

		public void Stop(string name)
		{
			AnimationState s = Find(name);
			if (s != null)
				s.enabled = false;
		}

		public IEnumerator GetEnumerator()
		{
			return States.ToArray().GetEnumerator();
		}
	}
}
