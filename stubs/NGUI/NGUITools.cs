// Stand-in for NGUI's NGUITools (NGUI is not available here): showing and hiding objects and destroying them.
using UnityEngine;

public static class NGUITools
{
	// Shows or hides the object (its children follow, as they are under it).
	public static void SetActive(GameObject go, bool state)
	{
		if (go != null)
			go.SetActive(state);
	}

	// Destroys the object at the end of the frame; a GameObject leaves its parent at once, so its parent no longer counts it.
	public static void Destroy(Object obj)
	{
		if (obj == null)
			return;
		GameObject go = obj as GameObject;
		if (go != null)
			go.transform.parent = null;
		Object.Destroy(obj);
	}
}
