// Stand-in for NGUI's UILabel (NGUI is not available here): keeps its text, font size and effect colour, with the widget's colour and alpha; nothing is drawn.
using UnityEngine;

public class UILabel : UIWidget
{
	[SerializeField] string mText = "";
	[SerializeField] int mFontSize = 16;
	[SerializeField] Color mEffectColor = Color.black;

	// The text shown; null reads back as empty.
	public string text
	{
		get { return mText; }
		set { mText = value ?? ""; }
	}

	public int fontSize
	{
		get { return mFontSize; }
		set { mFontSize = value; }
	}

	// The colour of the shadow or outline.
	public Color effectColor
	{
		get { return mEffectColor; }
		set { mEffectColor = value; }
	}
}
