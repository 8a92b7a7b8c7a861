// Stand-in for NGUI's UIButton (NGUI is not available here): runs its onClick delegates when tapped (SendMessage "OnClick") while enabled, and shows the normal sprite set on its sprite.
using System.Collections.Generic;
using UnityEngine;

public class UIButton : MonoBehaviour
{
	public List<EventDelegate> onClick = new List<EventDelegate>();

	// The sprite shown while the button is neither pressed nor disabled; setting it shows it.
	public string normalSprite
	{
		set
		{
			UISprite sprite = GetComponent<UISprite>();
			if (sprite != null)
				sprite.spriteName = value;
		}
	}

	// A tap counts while the component and its collider, if it has one, are enabled.
	void OnClick()
	{
		Collider col = GetComponent<Collider>();
		if (enabled && (col == null || col.enabled))
			EventDelegate.Execute(onClick);
	}
}
