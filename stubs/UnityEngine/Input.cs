// Stand-in for UnityEngine.Input (Unity is not available here): keys, mouse buttons and position are set by the host
// (SetKey, SetMouseButton, SetMousePosition) before a frame; "down" and "up" hold for the frame in which they changed.
using System.Collections.Generic;

namespace UnityEngine
{
	public static class Input
	{
		static HashSet<KeyCode> held = new HashSet<KeyCode>();
		static HashSet<KeyCode> wanted = new HashSet<KeyCode>();
		static HashSet<KeyCode> down = new HashSet<KeyCode>();
		static HashSet<KeyCode> up = new HashSet<KeyCode>();

		public static Vector3 mousePosition { get; private set; }

		public static void SetKey(KeyCode key, bool pressed)
		{
			if (pressed)
				wanted.Add(key);
			else
				wanted.Remove(key);
		}

		public static void SetMouseButton(int button, bool pressed)
		{
			SetKey(KeyCode.Mouse0 + button, pressed);
		}

		public static void SetMousePosition(Vector3 position)
		{
			mousePosition = position;
		}

		internal static void NextFrame()
		{
			down.Clear();
			up.Clear();
			foreach (KeyCode k in wanted)
				if (!held.Contains(k))
					down.Add(k);
			foreach (KeyCode k in held)
				if (!wanted.Contains(k))
					up.Add(k);
			held = new HashSet<KeyCode>(wanted);
		}

		internal static void Clear()
		{
			held.Clear();
			wanted.Clear();
			down.Clear();
			up.Clear();
			mousePosition = Vector3.zero;
		}

		// The key a name such as "a", "1" or ";" stands for.
		static KeyCode Key(string name)
		{
			if (name == ";")
				return KeyCode.Semicolon;
			if (name.Length == 1 && char.IsDigit(name[0]))
				return KeyCode.Alpha0 + (name[0] - '0');
			if (name.Length == 1 && char.IsLetter(name[0]))
				return KeyCode.A + (char.ToLowerInvariant(name[0]) - 'a');
			throw new System.ArgumentException("Input Key named: " + name + " is unknown");
		}

		public static bool GetKey(KeyCode key)
		{
			return held.Contains(key);
		}

		public static bool GetKeyDown(KeyCode key)
		{
			return down.Contains(key);
		}

		public static bool GetKeyDown(string name)
		{
			return GetKeyDown(Key(name));
		}

		static bool GetKeyUp(KeyCode key)
		{
			return up.Contains(key);
		}

		public static bool GetMouseButton(int button)
		{
			return GetKey(KeyCode.Mouse0 + button);
		}

		public static bool GetMouseButtonDown(int button)
		{
			return GetKeyDown(KeyCode.Mouse0 + button);
		}

		public static bool GetMouseButtonUp(int button)
		{
			return GetKeyUp(KeyCode.Mouse0 + button);
		}
	}
}
