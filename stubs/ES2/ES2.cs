// Stand-in for Easy Save 2's ES2 (the plug-in is not available here): saves and loads values by key to the file es2.json in Application.persistentDataPath.
using System;
using System.Collections.Generic;
using System.IO;
using System.Text.Json;
using System.Text.Json.Serialization;
using UnityEngine;

public static class ES2
{
	static readonly JsonSerializerOptions options = new JsonSerializerOptions { NumberHandling = JsonNumberHandling.AllowNamedFloatingPointLiterals };

	// The values of the file last read or written: key -> { type name, value as JSON }. Kept only while the file
	// is the same path, size and write time, so a new data folder or a file changed by someone else is read again.
	static Dictionary<string, string[]> values;
	static string valuesPath;
	static DateTime valuesTime;
	static long valuesLength;

	static string FilePath
	{
		get { return Path.Combine(Application.persistentDataPath, "es2.json"); }
	}

	static Dictionary<string, string[]> Values
	{
		get
		{
			string path = FilePath;
			FileInfo file = new FileInfo(path);
			if (!file.Exists)
			{
				if (values == null || valuesPath != path || valuesLength >= 0)
				{
					values = new Dictionary<string, string[]>();
					valuesPath = path;
					valuesLength = -1;
				}
				return values;
			}
			if (values == null || valuesPath != path || valuesTime != file.LastWriteTimeUtc || valuesLength != file.Length)
			{
				values = JsonSerializer.Deserialize<Dictionary<string, string[]>>(File.ReadAllText(path));
				Remember(path);
			}
			return values;
		}
	}

	static void Remember(string path)
	{
		FileInfo file = new FileInfo(path);
		valuesPath = path;
		valuesTime = file.LastWriteTimeUtc;
		valuesLength = file.Length;
	}

	static void Write(Dictionary<string, string[]> all)
	{
		string path = FilePath;
		Directory.CreateDirectory(Path.GetDirectoryName(path));
		File.WriteAllText(path, JsonSerializer.Serialize(all));
		values = all;
		Remember(path);
	}

	public static void Save<T>(T param, string identifier)
	{
		Dictionary<string, string[]> all = Values;
		all[identifier] = new string[] { typeof(T).FullName, JsonSerializer.Serialize(param, options) };
		Write(all);
	}

	// As Easy Save, loading a key that was never saved throws; callers check Exists first.
	public static T Load<T>(string identifier)
	{
		string[] v;
		if (!Values.TryGetValue(identifier, out v))
			throw new Exception("ES2: no data exists with the tag \"" + identifier + "\" in " + FilePath);
		return JsonSerializer.Deserialize<T>(v[1], options);
	}

	public static bool Exists(string identifier)
	{
		return Values.ContainsKey(identifier);
	}
}
