// Stand-in for UnityEngine.Resources (Unity is not available here): text assets are files under Resources/ beside the
// program (path plus .txt, .bytes, .json or .xml); prefabs are made by factories the host registers; any other asset
// (art) is a blank placeholder of the asked type, and an untyped load of an unknown path gives a blank Texture2D.
using System;
using System.Collections.Generic;
using System.IO;

namespace UnityEngine
{
	public static class Resources
	{
		static Dictionary<string, Func<Object>> factories = new Dictionary<string, Func<Object>>();
		static Dictionary<string, Object> loaded = new Dictionary<string, Object>();
		static readonly string[] textEndings = { ".txt", ".bytes", ".json", ".xml", ".csv" };

		static readonly string Folder = Path.Combine(AppContext.BaseDirectory, "Resources");

		// The host's part: what Resources.Load(path) gives for a prefab path.
		public static void Register(string path, Func<Object> factory)
		{
			factories[path] = factory;
			loaded.Remove(path);
		}

		internal static void Clear()
		{
			loaded.Clear();
		}

		public static Object Load(string path)
		{
			return Load(path, null);
		}

		public static T Load<T>(string path) where T : Object
		{
			return Load(path, typeof(T)) as T;
		}

		static Object Load(string path, Type type)
		{
			string key = path + "|" + type;
			Object found;
			if (loaded.TryGetValue(key, out found) && found != null)
				return found;
			found = Find(path, type);
			loaded[key] = found;
			return found;
		}

		static Object Find(string path, Type type)
		{
			Func<Object> factory;
			if (factories.TryGetValue(path, out factory))
			{
				Object made = factory();
				return type == null || type.IsInstanceOfType(made) ? made : null;
			}
			if (type == null || type == typeof(TextAsset) || type == typeof(Object))
			{
				foreach (string ending in textEndings)
				{
					string file = Path.Combine(Folder, path + ending);
					if (File.Exists(file))
					{
						TextAsset text = new TextAsset(File.ReadAllText(file));
						text.name = Path.GetFileName(path);
						return text;
					}
				}
				if (type == typeof(TextAsset))
					return null;
			}
			if (type == null || type == typeof(Object) || type == typeof(Texture))
				type = typeof(Texture2D);
			if (type == typeof(GameObject) || type.IsAbstract || !typeof(Object).IsAssignableFrom(type))
				return null;
			Object placeholder = (Object)Activator.CreateInstance(type);
			placeholder.name = Path.GetFileName(path);
			return placeholder;
		}

		// The assets of a folder that the host registered or that are files there.
		public static Object[] LoadAll(string path, Type type)
		{
			List<Object> list = new List<Object>();
			foreach (string key in factories.Keys)
				if (key.StartsWith(path + "/"))
				{
					Object o = Load(key, type);
					if (o != null)
						list.Add(o);
				}
			string folder = Path.Combine(Folder, path);
			if (Directory.Exists(folder))
				foreach (string file in Directory.GetFiles(folder))
				{
					Object o = Load(path + "/" + Path.GetFileNameWithoutExtension(file), type);
					if (o != null && !list.Contains(o))
						list.Add(o);
				}
			return list.ToArray();
		}
	}
}
