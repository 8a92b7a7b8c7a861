// Stand-in for NGUI's TweenColor (NGUI is not available here): tweens the colour of the widget on its object, or else of its renderer's material.
using UnityEngine;

public class TweenColor : UITweener
{
	public Color from = Color.white;
	public Color to = Color.white;

	protected override void OnUpdate(float factor, bool isFinished)
	{
		Color value = Color.Lerp(from, to, factor);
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
