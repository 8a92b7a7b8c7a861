// Not part of Unity: the host side of this Unity stand-in. It runs the player loop (Awake, OnEnable, Start, FixedUpdate,
// Update, coroutines, LateUpdate, end of frame, destroying, level loads) a fixed time step a frame, and hands a level
// that the game loads to the host's scene builder.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine
{
	public static class Engine
	{
		internal enum Phase { Update, EndOfFrame }

		// Builds the named scene's objects when the game loads a level (set by the start or a test).
		public static Action<string> SceneBuilder;
		// What the game's code threw; the player loop goes on, as Unity's does.
		public static List<Exception> errors = new List<Exception>();
		internal static bool buildingAsset;
		// While a scene is built, Awake and OnEnable wait until all of its objects are there, as when Unity loads a scene.
		static List<MonoBehaviour> loading;
		static List<MonoBehaviour> behaviours = new List<MonoBehaviour>();
		static List<KeyValuePair<Object, float>> toDestroy = new List<KeyValuePair<Object, float>>();
		static Dictionary<string, MethodInfo> methods = new Dictionary<string, MethodInfo>();
		static string pendingLevel;
		static AsyncOperation pendingOperation;
		static float fixedDue;

		// Destroys every object and starts time and input afresh (a new run of the game).
		public static void Reset()
		{
			foreach (GameObject go in GameObject.all.ToArray())
				if (go.transform.parent == null)
					go.DestroyNow();
			GameObject.all.Clear();
			behaviours.Clear();
			toDestroy.Clear();
			errors.Clear();
			pendingLevel = null;
			pendingOperation = null;
			fixedDue = 0f;
			Time.Restart();
			Input.Clear();
			Application.Restart();
			PlayerPrefs.Reload();
			Resources.Clear();
		}

		// Builds a prefab: objects made inside build are assets, not in the scene, until they are instantiated.
		public static GameObject Asset(Func<GameObject> build)
		{
			bool was = buildingAsset;
			buildingAsset = true;
			try
			{
				return build();
			}
			finally
			{
				buildingAsset = was;
			}
		}

		// Loads the named level at once, as the game's first scene is loaded.
		public static void LoadLevel(string name)
		{
			pendingLevel = name;
			FinishLevelLoad();
		}

		public static void Run(int frames)
		{
			for (int i = 0; i < frames; i++)
				Step();
		}

		// Runs until the condition holds or the frames run out; tells whether it held.
		public static bool RunUntil(Func<bool> condition, int maxFrames)
		{
			for (int i = 0; i < maxFrames; i++)
			{
				if (condition())
					return true;
				Step();
			}
			return condition();
		}

		public static void Step()
		{
			Time.NextFrame();
			Input.NextFrame();
			foreach (MonoBehaviour mb in Live())
			{
				if (mb.started || !mb.isActiveAndEnabled)
					continue;
				mb.started = true;
				MethodInfo start = Method(mb.GetType(), "Start", 0);
				if (start != null && typeof(IEnumerator).IsAssignableFrom(start.ReturnType))
				{
					IEnumerator routine = (IEnumerator)Invoke(mb, start, new object[0]);
					if (routine != null && !mb.destroyed)
						mb.StartCoroutine(routine);
				}
				else if (start != null)
					Invoke(mb, start, new object[0]);
			}
			fixedDue += Time.deltaTime;
			while (Time.fixedDeltaTime > 0f && fixedDue >= Time.fixedDeltaTime - 1e-6f)
			{
				fixedDue -= Time.fixedDeltaTime;
				CallAll("FixedUpdate");
			}
			CallAll("Update");
			ResumeCoroutines(Phase.Update);
			CallAll("LateUpdate");
			ResumeCoroutines(Phase.EndOfFrame);
			for (int i = 0; i < toDestroy.Count; i++)
			{
				if (toDestroy[i].Value > Time.time + 1e-6f)
					continue;
				Object o = toDestroy[i].Key;
				toDestroy.RemoveAt(i--);
				o.DestroyNow();
			}
			behaviours.RemoveAll(mb => mb.destroyed);
			AdvanceLevelLoad();
		}

		static List<MonoBehaviour> Live()
		{
			return behaviours.FindAll(mb => !mb.destroyed);
		}

		static void CallAll(string message)
		{
			foreach (MonoBehaviour mb in Live())
				if (mb.started && !mb.destroyed && mb.isActiveAndEnabled)
					Call(mb, message);
		}

		static void ResumeCoroutines(Phase phase)
		{
			foreach (MonoBehaviour mb in Live())
			{
				if (!mb.gameObject.activeInHierarchy)
					continue;
				foreach (Coroutine c in mb.coroutines.ToArray())
					if (!c.done && !mb.destroyed && c.Ready(phase))
						c.Resume();
			}
		}

		internal static void Activate(MonoBehaviour mb)
		{
			if (mb == null || mb.destroyed || !mb.gameObject.activeInHierarchy)
				return;
			if (loading != null)
			{
				if (!loading.Contains(mb))
					loading.Add(mb);
				return;
			}
			if (!behaviours.Contains(mb))
				behaviours.Add(mb);
			if (!mb.awoken)
			{
				mb.awoken = true;
				Call(mb, "Awake");
			}
			if (mb.enabled && !mb.destroyed && mb.gameObject.activeInHierarchy)
				Call(mb, "OnEnable");
		}

		internal static void ScheduleDestroy(Object obj, float t)
		{
			toDestroy.Add(new KeyValuePair<Object, float>(obj, Time.time + t));
		}

		internal static void RequestLevel(string name, AsyncOperation operation)
		{
			pendingLevel = name;
			pendingOperation = operation;
		}

		internal static bool LevelPending
		{
			get { return pendingLevel != null; }
		}

		// An asynchronous load rises over ten frames before the level comes; a plain one comes at the end of the frame.
		static void AdvanceLevelLoad()
		{
			if (pendingLevel == null)
				return;
			if (pendingOperation != null && pendingOperation.progress < 0.9f)
			{
				pendingOperation.progress = Mathf.Min(0.9f, pendingOperation.progress + 0.09f);
				return;
			}
			FinishLevelLoad();
		}

		static void FinishLevelLoad()
		{
			string name = pendingLevel;
			AsyncOperation operation = pendingOperation;
			pendingLevel = null;
			pendingOperation = null;
			foreach (GameObject go in GameObject.all.ToArray())
				if (go.transform.parent == null && !go.keepOnLoad)
					go.DestroyNow();
			toDestroy.RemoveAll(p => p.Key.destroyed);
			behaviours.RemoveAll(mb => mb.destroyed);
			Application.LevelLoaded(name);
			Time.LevelLoaded();
			if (operation != null)
			{
				operation.progress = 1f;
				operation.isDone = true;
			}
			if (SceneBuilder == null)
				return;
			loading = new List<MonoBehaviour>();
			try
			{
				SceneBuilder(name);
			}
			finally
			{
				List<MonoBehaviour> built = loading;
				loading = null;
				foreach (MonoBehaviour mb in built)
					Activate(mb);
			}
		}

		internal static void Call(MonoBehaviour mb, string message)
		{
			MethodInfo m = Method(mb.GetType(), message, 0);
			if (m != null)
				Invoke(mb, m, new object[0]);
		}

		internal static object Invoke(object target, MethodInfo m, object[] args)
		{
			try
			{
				return m.Invoke(target, args);
			}
			catch (TargetInvocationException e)
			{
				Report(e.InnerException);
				return null;
			}
		}

		internal static void Report(Exception e)
		{
			errors.Add(e);
			Debug.LogException(e);
		}

		// A method of the type or its bases by name and parameter count, public or not, as Unity finds messages.
		internal static MethodInfo Method(Type type, string name, int parameters)
		{
			string key = type.FullName + "." + name + "/" + parameters;
			MethodInfo found;
			if (methods.TryGetValue(key, out found))
				return found;
			for (Type t = type; t != null && found == null; t = t.BaseType)
				foreach (MethodInfo m in t.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
					if (m.Name == name && m.GetParameters().Length == parameters)
					{
						found = m;
						break;
					}
			methods[key] = found;
			return found;
		}
	}
}
