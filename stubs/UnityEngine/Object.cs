// Stand-in for UnityEngine.Object (Unity is not available here): names, destroying (a destroyed object compares equal to null, as in Unity) and Instantiate as a deep copy of an object with its children, components and their field values (serialized fields left empty get what Unity's serializer gives them).
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine
{
	public class Object
	{
		static int nextId;
		internal bool destroyed;
		int id = ++nextId;
		string objName = "";

		public virtual string name
		{
			get { return objName; }
			set { objName = value; }
		}

		/// <summary>
		/// Internal in this stub, unlike Unity, where GetInstanceID is public to every script.
		/// </summary>
		internal int GetInstanceID()
		{
			return id;
		}

		public override string ToString()
		{
			return name + " (" + GetType().Name + ")";
		}

		public override bool Equals(object other)
		{
			return this == (other as Object);
		}

		public override int GetHashCode()
		{
			return id;
		}

		public static bool operator ==(Object a, Object b)
		{
			bool aNull = ReferenceEquals(a, null) || a.destroyed;
			bool bNull = ReferenceEquals(b, null) || b.destroyed;
			if (aNull || bNull)
				return aNull && bNull;
			return ReferenceEquals(a, b);
		}

		public static bool operator !=(Object a, Object b)
		{
			return !(a == b);
		}

		public static void Destroy(Object obj)
		{
			Destroy(obj, 0f);
		}

		public static void Destroy(Object obj, float t)
		{
			if (obj == null)
				return;
			Engine.ScheduleDestroy(obj, t);
		}

		public static void DestroyImmediate(Object obj)
		{
			if (obj != null)
				obj.DestroyNow();
		}

		public static void DontDestroyOnLoad(Object target)
		{
			GameObject go = target as GameObject;
			if (go == null && target is Component)
				go = ((Component)target).gameObject;
			if (go != null)
				go.transform.root.gameObject.keepOnLoad = true;
		}

		internal virtual void DestroyNow()
		{
			destroyed = true;
		}

		/// <summary>
		/// Private in this stub, so only the generic form can be called; Unity's
		/// FindObjectOfType(Type) is public.
		/// </summary>
		static Object FindObjectOfType(Type type)
		{
			Object[] all = FindObjectsOfType(type);
			return all.Length > 0 ? all[0] : null;
		}

		public static T FindObjectOfType<T>() where T : Object
		{
			return (T)FindObjectOfType(typeof(T));
		}

		public static Object[] FindObjectsOfType(Type type)
		{
			List<Object> found = new List<Object>();
			foreach (GameObject go in GameObject.all.ToArray())
			{
				if (!go.activeInHierarchy)
					continue;
				if (type.IsAssignableFrom(typeof(GameObject)))
					found.Add(go);
				foreach (Component c in go.components)
					if (type.IsInstanceOfType(c) && !(c is Behaviour && !((Behaviour)c).enabled))
						found.Add(c);
			}
			return found.ToArray();
		}

		public static Object Instantiate(Object original)
		{
			if (original is Mesh)
				return ((Mesh)original).Clone();
			// Anything that is neither a Mesh nor a GameObject is cast to Component, so a Material
			// or other asset throws InvalidCastException here, unlike Unity, which copies any
			// Object.
			GameObject source = original as GameObject ?? ((Component)original).gameObject;
			Dictionary<Object, Object> map = new Dictionary<Object, Object>(ReferenceEqualityComparer.Instance);
			GameObject copy = source.CloneTree(null, map);
			foreach (Object o in map.Values)
				if (o is Component)
					RemapFields(o, map);
			copy.name = source.name + "(Clone)";
			copy.StartComponents();
			return original is GameObject ? copy : map[original];
		}

		public static Object Instantiate(Object original, Vector3 position, Quaternion rotation)
		{
			Object copy = Instantiate(original);
			Transform t = copy is GameObject ? ((GameObject)copy).transform : ((Component)copy).transform;
			t.position = position;
			t.rotation = rotation;
			return copy;
		}

		public static T Instantiate<T>(T original) where T : Object
		{
			return (T)Instantiate((Object)original);
		}

		// A copy of this object's fields, with arrays, lists and serializable classes copied too.
		internal Object Copy()
		{
			Object copy = (Object)MemberwiseClone();
			copy.id = ++nextId;
			copy.destroyed = false;
			for (Type t = GetType(); t != typeof(Object); t = t.BaseType)
			{
				foreach (FieldInfo f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
				{
					object value = f.GetValue(copy);
					if (value is Array)
						f.SetValue(copy, ((Array)value).Clone());
					else if (value is IList && f.FieldType.IsGenericType)
						f.SetValue(copy, Activator.CreateInstance(f.FieldType, value));
					else if (value != null && !(value is Object) && f.FieldType.IsClass && (f.FieldType.Attributes & TypeAttributes.Serializable) != 0 && f.FieldType != typeof(string) && !(value is Delegate))
						f.SetValue(copy, typeof(object).GetMethod("MemberwiseClone", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(value, null));
					else if (value == null && copy is MonoBehaviour && (f.IsPublic || f.IsDefined(typeof(SerializeField), false)) && !f.IsNotSerialized && !f.IsInitOnly)
						f.SetValue(copy, Created(f.FieldType));
				}
			}
			if (copy is MonoBehaviour)
				((MonoBehaviour)copy).ResetState();
			return copy;
		}

		// What Unity's serializer leaves in a script's serialized field that was empty: an empty array or list, a new
		// instance of a serializable class of the game's (not abstract, not an Object); null for anything else.
		static object Created(Type t)
		{
			if (t.IsArray && t.GetArrayRank() == 1)
				return Array.CreateInstance(t.GetElementType(), 0);
			if (t.IsGenericType && t.GetGenericTypeDefinition() == typeof(List<>))
				return Activator.CreateInstance(t);
			if (t.IsClass && !t.IsAbstract && (t.Attributes & TypeAttributes.Serializable) != 0 && !typeof(Object).IsAssignableFrom(t) && !typeof(Delegate).IsAssignableFrom(t) && !t.FullName.StartsWith("System."))
				return Activator.CreateInstance(t, true);
			return null;
		}

		// Points the copy's references to objects of the copied tree at their copies, as Unity does.
		static void RemapFields(Object target, Dictionary<Object, Object> map)
		{
			for (Type t = target.GetType(); t != null && t != typeof(Component); t = t.BaseType)
			{
				foreach (FieldInfo f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
				{
					object value = f.GetValue(target);
					if (value is Object && map.ContainsKey((Object)value))
						f.SetValue(target, map[(Object)value]);
					else if (value is IList && !(value is string))
					{
						IList list = (IList)value;
						for (int i = 0; i < list.Count; i++)
						{
							Object item = list[i] as Object;
							if (!ReferenceEquals(item, null) && map.ContainsKey(item))
								list[i] = map[item];
						}
					}
				}
			}
		}
	}
}
