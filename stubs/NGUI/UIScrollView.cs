// Stand-in for NGUI's UIScrollView (NGUI is not available here): a scrolled panel; ResetPosition puts it back where it started (its local position and its panel's clip offset). Nothing is dragged or drawn.
using UnityEngine;

public class UIScrollView : MonoBehaviour
{
	bool mStartKept;
	Vector3 mStartPosition;
	Vector2 mStartClipOffset;

	void Start()
	{
		KeepStart();
	}

	// Scrolling moves the panel's object and its clip offset; the start is where they stand before any of it.
	void KeepStart()
	{
		if (mStartKept)
			return;
		mStartKept = true;
		mStartPosition = transform.localPosition;
		UIPanel panel = GetComponent<UIPanel>();
		mStartClipOffset = panel != null ? panel.clipOffset : Vector2.zero;
	}

	// Scrolls back to the start.
	public void ResetPosition()
	{
		KeepStart();
		transform.localPosition = mStartPosition;
		UIPanel panel = GetComponent<UIPanel>();
		if (panel != null)
			panel.clipOffset = mStartClipOffset;
	}
}
