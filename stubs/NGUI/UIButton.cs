// Stand-in for NGUI's UIButton (NGUI is not available here): runs its onClick delegates when tapped (SendMessage "OnClick") while enabled, and shows its normal sprite on the sprite of its tween target.
using System.Collections.Generic;
using UnityEngine;

public class UIButton : MonoBehaviour
{
	// The object whose sprite shows the button's state; its own object when not set.
	public GameObject tweenTarget;
	public List<EventDelegate> onClick = new List<EventDelegate>();

	[SerializeField] string mNormalSprite;
	[SerializeField] bool mIsEnabled = true;

	// The sprite shown at the start is the normal one unless one was set.
	void Start()
	{
		if (string.IsNullOrEmpty(mNormalSprite))
		{
			UISprite sprite = TargetSprite();
			if (sprite != null)
				mNormalSprite = sprite.spriteName;
		}
	}

	UISprite TargetSprite()
	{
		GameObject target = tweenTarget != null ? tweenTarget : gameObject;
		return target.GetComponent<UISprite>();
	}

	// The sprite shown while the button is neither pressed nor disabled; setting it shows it.
	public string normalSprite
	{
		get { return mNormalSprite; }
		set
		{
			mNormalSprite = value;
			UISprite sprite = TargetSprite();
			if (sprite != null && mIsEnabled)
				sprite.spriteName = value;
		}
	}

	// Whether the button takes taps: the component is enabled and so is its collider, if it has one.
	public bool isEnabled
	{
		get
		{
			if (!enabled || !mIsEnabled)
				return false;
			Collider col = GetComponent<Collider>();
			return col == null || col.enabled;
		}
		set
		{
			mIsEnabled = value;
			Collider col = GetComponent<Collider>();
			if (col != null)
				col.enabled = value;
		}
	}

	void OnClick()
	{
		if (!isEnabled)
			return;
		EventDelegate.Execute(onClick);
	}
}
