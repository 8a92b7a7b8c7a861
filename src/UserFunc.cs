using UnityEngine;

/// <summary>
/// Small helpers shared by the UI scripts.
/// </summary>
public static class UserFunc
{
	/// <summary>
	/// The first descendant of root with the given name, searched depth first; null if none.
	/// </summary>
	public static GameObject FindChildObject(GameObject root, string name)
	{
		foreach (Transform child in root.transform)
		{
			if (child.name == name)
				return child.gameObject;
			GameObject found = FindChildObject(child.gameObject, name);
			if (found != null)
				return found;
		}
		return null;
	}
}
