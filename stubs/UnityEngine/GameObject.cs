// Stand-in for UnityEngine.GameObject (Unity is not available here): the scene's objects, their components, activation and look-ups by name and tag.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine
{
	public sealed class GameObject : Object
	{
		// Every object of the scene, active or not; assets (prefabs) are not in it.
		internal static List<GameObject> all = new List<GameObject>();
		internal List<Component> components = new List<Component>();
		internal bool keepOnLoad;
		internal bool isAsset;
		bool activeSelfValue = true;

		/// <summary>
		/// Any string is taken as a tag here, whereas Unity throws when the tag is not defined in
		/// the project's tag list.
		/// </summary>
		public string tag { get; set; } = "Untagged";
		public int layer { get; set; }

		public GameObject() : this("New Game Object")
		{
		}

		public GameObject(string name)
		{
			this.name = name;
			isAsset = Engine.buildingAsset;
			if (!isAsset)
				all.Add(this);
			AddComponentNow(new Transform());
		}

		public GameObject(string name, params Type[] components) : this(name)
		{
			foreach (Type t in components)
				AddComponent(t);
		}

		public Transform transform
		{
			get { return (Transform)components[0]; }
		}

		public bool activeSelf
		{
			get { return activeSelfValue; }
		}

		public bool activeInHierarchy
		{
			get
			{
				if (destroyed || isAsset)
					return false;
				for (Transform t = transform; t != null; t = t.parent)
					if (!t.gameObject.activeSelfValue)
						return false;
				return true;
			}
		}

		public void SetActive(bool value)
		{
			if (activeSelfValue == value)
				return;
			if (!value)
			{
				List<GameObject> tree = ActiveTree();
				activeSelfValue = false;
				foreach (GameObject go in tree)
					go.Deactivated();
			}
			else
			{
				activeSelfValue = true;
				foreach (GameObject go in ActiveTree())
					go.StartComponents();
			}
		}

		// This object and its descendants that are active in the hierarchy.
		List<GameObject> ActiveTree()
		{
			List<GameObject> list = new List<GameObject>();
			if (activeInHierarchy)
				Collect(list);
			return list;
		}

		void Collect(List<GameObject> list)
		{
			list.Add(this);
			foreach (Transform child in transform.children)
				if (child.gameObject.activeSelfValue)
					child.gameObject.Collect(list);
		}

		void Deactivated()
		{
			foreach (Component c in components.ToArray())
			{
				MonoBehaviour mb = c as MonoBehaviour;
				if (mb != null && mb.awoken && mb.enabled)
				{
					Engine.Call(mb, "OnDisable");
					mb.StopAllCoroutines();
				}
			}
		}

		// Awake and OnEnable for the components of an object that has become active.
		internal void StartComponents()
		{
			if (!activeInHierarchy)
				return;
			foreach (Component c in components.ToArray())
				Engine.Activate(c as MonoBehaviour);
			foreach (Transform child in transform.children.ToArray())
				if (child.gameObject.activeSelfValue)
					child.gameObject.StartComponents();
		}

		public T AddComponent<T>() where T : Component
		{
			return (T)AddComponent(typeof(T));
		}

		public Component AddComponent(Type type)
		{
			Component c = (Component)Activator.CreateInstance(type);
			AddComponentNow(c);
			Engine.Activate(c as MonoBehaviour);
			return c;
		}

		void AddComponentNow(Component c)
		{
			c.owner = this;
			components.Add(c);
		}

		public T GetComponent<T>()
		{
			foreach (Component c in components)
				if (c is T)
					return (T)(object)c;
			return default(T);
		}

		public Component GetComponent(Type type)
		{
			foreach (Component c in components)
				if (type.IsInstanceOfType(c))
					return c;
			return null;
		}

		/// <summary>
		/// This is private here, so only this class can call it, while Unity's GetComponents is
		/// public.
		/// </summary>
		T[] GetComponents<T>()
		{
			List<T> list = new List<T>();
			foreach (Component c in components)
				if (c is T)
					list.Add((T)(object)c);
			return list.ToArray();
		}

		internal T GetComponentInChildren<T>()
		{
			T[] found = GetComponentsInChildren<T>();
			return found.Length > 0 ? found[0] : default(T);
		}

		public T[] GetComponentsInChildren<T>()
		{
			return GetComponentsInChildren<T>(false);
		}

		public T[] GetComponentsInChildren<T>(bool includeInactive)
		{
			List<T> list = new List<T>();
			AddInChildren(list, includeInactive);
			return list.ToArray();
		}

		void AddInChildren<T>(List<T> list, bool includeInactive)
		{
			if (!includeInactive && !activeInHierarchy && !isAsset)
				return;
			list.AddRange(GetComponents<T>());
			foreach (Transform child in transform.children)
				child.gameObject.AddInChildren(list, includeInactive);
		}

		/// <summary>
		/// Nothing here checks whether the object is active, so a message reaches an inactive
		/// object's components, whereas Unity sends no messages to inactive objects.
		/// </summary>
		public void SendMessage(string methodName, object value = null, SendMessageOptions options = SendMessageOptions.RequireReceiver)
		{
			bool received = false;
			foreach (Component c in components.ToArray())
			{
				MonoBehaviour mb = c as MonoBehaviour;
				if (mb == null || !mb.enabled)
					continue;
				MethodInfo m = Engine.Method(mb.GetType(), methodName, 1) ?? Engine.Method(mb.GetType(), methodName, 0);
				if (m == null)
					continue;
				received = true;
				// A handler that returns an IEnumerator runs as a coroutine, as in Unity.
				IEnumerator routine = Engine.Invoke(mb, m, m.GetParameters().Length == 1 ? new object[] { value } : new object[0]) as IEnumerator;
				if (routine != null)
					mb.StartCoroutine(routine);
			}
			if (!received && options == SendMessageOptions.RequireReceiver)
				Debug.LogError("SendMessage " + methodName + " has no receiver!");
		}

		// Looks up an active object by name, or by a path such as "/Root/Child".
		public static GameObject Find(string name)
		{
			string[] parts = name.TrimStart('/').Split('/');
			foreach (GameObject go in all.ToArray())
			{
				if (!go.activeInHierarchy || go.name != parts[parts.Length - 1])
					continue;
				Transform t = go.transform;
				bool fits = true;
				for (int i = parts.Length - 2; i >= 0 && fits; i--)
				{
					t = t.parent;
					fits = t != null && t.name == parts[i];
				}
				if (fits && name.StartsWith("/") && t.parent != null)
					fits = false;
				if (fits)
					return go;
			}
			return null;
		}

		/// <summary>
		/// A tag that is not defined gives an empty array in this stub, unlike Unity, which throws.
		/// </summary>
		public static GameObject[] FindGameObjectsWithTag(string tag)
		{
			List<GameObject> list = new List<GameObject>();
			foreach (GameObject go in all)
				if (go.activeInHierarchy && go.tag == tag)
					list.Add(go);
			return list.ToArray();
		}

		// Copies this object, its components and children; map gets each original and its copy.
		internal GameObject CloneTree(Transform parent, Dictionary<Object, Object> map)
		{
			GameObject copy = new GameObject(name);
			copy.activeSelfValue = activeSelfValue;
			copy.tag = tag;
			copy.layer = layer;
			map[this] = copy;
			Transform t = copy.transform;
			t.localPosition = transform.localPosition;
			t.localRotation = transform.localRotation;
			t.localScale = transform.localScale;
			map[transform] = t;
			if (parent != null)
				t.SetParent(parent, false);
			for (int i = 1; i < components.Count; i++)
			{
				Component c = (Component)components[i].Copy();
				c.owner = copy;
				copy.components.Add(c);
				map[components[i]] = c;
			}
			foreach (Transform child in transform.children)
				child.gameObject.CloneTree(t, map);
			return copy;
		}

		internal override void DestroyNow()
		{
			if (destroyed)
				return;
			foreach (Transform child in transform.children.ToArray())
				child.gameObject.DestroyNow();
			for (int i = components.Count - 1; i > 0; i--)
				components[i].DestroyNow();
			transform.DetachFromParent();
			transform.destroyed = true;
			destroyed = true;
			all.Remove(this);
		}
	}
}
