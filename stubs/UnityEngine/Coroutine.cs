// Stand-in for UnityEngine.Coroutine (Unity is not available here): a running IEnumerator with nested ones, resumed by the player loop when what it waits for has come.
using System.Collections;
using System.Collections.Generic;

namespace UnityEngine
{
	public sealed class Coroutine : YieldInstruction
	{
		internal MonoBehaviour owner;
		internal bool done;
		Stack<IEnumerator> stack = new Stack<IEnumerator>();
		object waiting;
		float until;

		internal Coroutine(MonoBehaviour owner, IEnumerator routine)
		{
			this.owner = owner;
			stack.Push(routine);
		}

		internal void Stop()
		{
			done = true;
			owner.coroutines.Remove(this);
		}

		// Whether what the coroutine waits for has come in this phase of the frame.
		internal bool Ready(Engine.Phase phase)
		{
			if (waiting is WaitForEndOfFrame)
				return phase == Engine.Phase.EndOfFrame;
			if (phase != Engine.Phase.Update)
				return false;
			if (waiting is WaitForSeconds)
				return Time.time >= until;
			if (waiting is Coroutine)
				return ((Coroutine)waiting).done;
			if (waiting is AsyncOperation)
				return ((AsyncOperation)waiting).isDone;
			if (waiting is WWW)
				return ((WWW)waiting).isDone;
			return true;
		}

		internal void Resume()
		{
			while (!done)
			{
				IEnumerator top = stack.Peek();
				bool more;
				try
				{
					more = top.MoveNext();
				}
				catch (System.Exception e)
				{
					Engine.Report(e);
					Stop();
					return;
				}
				if (!more)
				{
					stack.Pop();
					if (stack.Count == 0)
					{
						Stop();
						return;
					}
					continue;
				}
				waiting = top.Current;
				if (waiting is IEnumerator)
				{
					stack.Push((IEnumerator)waiting);
					continue;
				}
				if (waiting is WaitForSeconds)
					until = Time.time + ((WaitForSeconds)waiting).seconds;
				return;
			}
		}
	}
}
