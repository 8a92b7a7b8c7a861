// Stand-in for NGUI's UISprite (NGUI is not available here): keeps its sprite name and atlas, with the widget's colour and alpha; nothing is drawn.
using UnityEngine;

public class UISprite : UIBasicSprite
{
	[SerializeField] UIAtlas mAtlas;
	[SerializeField] string mSpriteName;

	public UIAtlas atlas
	{
		get { return mAtlas; }
		set { mAtlas = value; }
	}

	// The name of the sprite in the atlas that this widget shows.
	public string spriteName
	{
		get { return mSpriteName; }
		set { mSpriteName = value; }
	}
}
