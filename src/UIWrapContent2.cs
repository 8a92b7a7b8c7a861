using UnityEngine;

/// <summary>
/// Lays the active children of the scroll view's "Grid" out in lines of perLine items, itemWidth by
/// itemHeight apart, from the top left down. endPostion is the scroll view's y at which the last line
/// reaches the top.
/// </summary>
public class UIWrapContent2 : MonoBehaviour
{
	public int		perLine		= 1;
	public float	itemWidth	= 100f;
	public float	itemHeight	= 100f;

	public float	endPostion;

	public void Reposition()
	{
		int count = 0;
		foreach (Transform child in transform)
		{
			if (!child.gameObject.activeSelf)
				continue;
			child.localPosition = new Vector3((count % perLine) * itemWidth, -(count / perLine) * itemHeight, child.localPosition.z);
			count++;
		}

		// Measured from where the scroll view rests: ScrollViewUI resets it before each Reposition.
		int lines = (count + perLine - 1) / perLine;
		float start = 0f;
		for (Transform t = transform.parent; t != null; t = t.parent)
		{
			if (t.GetComponent<UIScrollView>() != null)
			{
				start = t.localPosition.y;
				break;
			}
		}
		endPostion = start + Mathf.Max(0, lines - 1) * itemHeight;
	}
}
