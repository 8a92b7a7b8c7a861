// Stand-in for NGUI's TweenAlpha (NGUI is not available here): tweens the alpha of the widget or panel on its object, or else of its renderer's material colour.
using UnityEngine;

public class TweenAlpha : UITweener
{
	public float from = 1f;
	public float to = 1f;

	// The alpha the tween drives.
	public float value
	{
		get
		{
			UIRect rect = GetComponent<UIRect>();
			if (rect != null)
				return rect.alpha;
			Renderer ren = GetComponent<Renderer>();
			return ren != null && ren.material != null ? ren.material.color.a : 1f;
		}
		set
		{
			UIRect rect = GetComponent<UIRect>();
			if (rect != null)
			{
				rect.alpha = value;
				return;
			}
			Renderer ren = GetComponent<Renderer>();
			if (ren != null && ren.material != null)
			{
				Color c = ren.material.color;
				c.a = value;
				ren.material.color = c;
			}
		}
	}

	protected override void OnUpdate(float factor, bool isFinished)
	{
		value = from * (1f - factor) + to * factor;
	}
}
