// Stand-in for NGUI's UIWidget (NGUI is not available here): keeps its colour, alpha, depth and width so they read back; nothing is drawn.
using UnityEngine;

public class UIWidget : UIRect
{
	[SerializeField] protected Color mColor = Color.white;
	[SerializeField] protected int mDepth = 0;
	[SerializeField] protected int mWidth = 100;

	public Color color
	{
		get { return mColor; }
		set { mColor = value; }
	}

	// The alpha of color.
	public override float alpha
	{
		get { return mColor.a; }
		set { mColor.a = value; }
	}

	public int depth
	{
		get { return mDepth; }
		set { mDepth = value; }
	}

	public int width
	{
		get { return mWidth; }
		set { mWidth = value; }
	}

	// The size would come from the sprite or texture art, which is not loaded; the size stays as it is.
	public virtual void MakePixelPerfect()
	{
	}
}
