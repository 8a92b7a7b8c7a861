// Stand-in for UnityEngine.Animator (Unity is not available here): keeps the state asked to play on each layer and the layer weights so they read back; there is no state machine and nothing is sampled.
using System.Collections.Generic;

namespace UnityEngine
{
	public class Animator : Behaviour
	{
		// What an Animator keeps belongs to it alone: a copy made by Instantiate takes its own copy on first use.
		sealed class Record
		{
			internal int owner;
			internal Dictionary<int, string> states = new Dictionary<int, string>();
			internal Dictionary<int, float> weights = new Dictionary<int, float>();

			internal Record Copy(int newOwner)
			{
				Record copy = new Record();
				copy.owner = newOwner;
				copy.states = new Dictionary<int, string>(states);
				copy.weights = new Dictionary<int, float>(weights);
				return copy;
			}
		}

		Record record;

		public Animator()
		{
		}

		Record Kept
		{
			get
			{
				if (record == null)
					record = new Record { owner = GetInstanceID() };
				else if (record.owner != GetInstanceID())
					record = record.Copy(GetInstanceID());
				return record;
			}
		}

		public void Play(string stateName)
		{
			Play(stateName, -1, float.NegativeInfinity);
		}

		public void Play(string stateName, int layer)
		{
			Play(stateName, layer, float.NegativeInfinity);
		}

		// Layer -1 means the base layer here; with nothing sampled, normalizedTime has no effect.
		public void Play(string stateName, int layer, float normalizedTime)
		{
			if (layer < 0)
				layer = 0;
			Kept.states[layer] = stateName;
		}

		// Not Unity API: the name of the state last asked to play on the layer (null if none), for checking in place
		// of GetCurrentAnimatorStateInfo.
		public string PlayingState(int layer)
		{
			string state;
			return Kept.states.TryGetValue(layer, out state) ? state : null;
		}

		// The base layer's weight is always 1, as in Unity; other layers start at 0.
		public void SetLayerWeight(int layerIndex, float weight)
		{
			if (layerIndex > 0)
				Kept.weights[layerIndex] = weight;
		}

		public float GetLayerWeight(int layerIndex)
		{
			if (layerIndex == 0)
				return 1f;
			float weight;
			return Kept.weights.TryGetValue(layerIndex, out weight) ? weight : 0f;
		}
	}
}
