// Stand-in for UnityEngine.MonoBehaviour (Unity is not available here): the game's scripts; the player loop (Engine) calls their messages, found by name as Unity does, and runs their coroutines.
using System;
using System.Collections;
using System.Collections.Generic;

namespace UnityEngine
{
	public class MonoBehaviour : Behaviour
	{
		internal bool awoken;
		internal bool started;
		internal List<Coroutine> coroutines = new List<Coroutine>();

		public static void print(object message)
		{
			Debug.Log(message);
		}

		public Coroutine StartCoroutine(IEnumerator routine)
		{
			Coroutine c = new Coroutine(this, routine);
			coroutines.Add(c);
			c.Resume();
			return c;
		}

		public Coroutine StartCoroutine(string methodName)
		{
			return StartCoroutine(methodName, null);
		}

		public Coroutine StartCoroutine(string methodName, object value)
		{
			object[] args = value == null ? new object[0] : new object[] { value };
			return StartCoroutine((IEnumerator)Engine.Method(GetType(), methodName, args.Length).Invoke(this, args));
		}

		/// <summary>
		/// Internal in this stub, so game scripts cannot call it; Unity's
		/// MonoBehaviour.StopAllCoroutines is public.
		/// </summary>
		internal void StopAllCoroutines()
		{
			foreach (Coroutine c in coroutines.ToArray())
				c.Stop();
		}

		internal void ResetState()
		{
			awoken = false;
			started = false;
			coroutines = new List<Coroutine>();
		}

		internal void EnabledChanged(bool nowEnabled)
		{
			Engine.Call(this, nowEnabled ? "OnEnable" : "OnDisable");
		}

		internal void Detach()
		{
			if (owner.activeInHierarchy && enabled && awoken)
				Engine.Call(this, "OnDisable");
			if (awoken)
				Engine.Call(this, "OnDestroy");
			StopAllCoroutines();
		}
	}
}
