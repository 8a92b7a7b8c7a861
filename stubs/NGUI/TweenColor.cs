// Stand-in for NGUI's TweenColor (NGUI is not available here): tweens the colour of the widget on its object, or else of its renderer's material.
using UnityEngine;

public class TweenColor : UITweener
{
	public Color from = Color.white;
	public Color to = Color.white;

	// The colour the tween drives.
	public Color value
	{
		get
		{
			UIWidget widget = GetComponent<UIWidget>();
			if (widget != null)
				return widget.color;
			Renderer ren = GetComponent<Renderer>();
			return ren != null && ren.material != null ? ren.material.color : Color.black;
		}
		set
		{
			UIWidget widget = GetComponent<UIWidget>();
			if (widget != null)
				widget.color = value;
			else
			{
				Renderer ren = GetComponent<Renderer>();
				if (ren != null && ren.material != null)
					ren.material.color = value;
			}
		}
	}

	protected override void OnUpdate(float factor, bool isFinished)
	{
		value = Color.Lerp(from, to, factor);
	}
}
