// Stand-in for NGUI's UIBasicSprite (NGUI is not available here): the base of sprites and textures; keeps its flip.
using UnityEngine;

public abstract class UIBasicSprite : UIWidget
{
	public enum Flip
	{
		Nothing,
		Horizontally,
		Vertically,
		Both,
	}

	[SerializeField] protected Flip mFlip = Flip.Nothing;

	public Flip flip
	{
		get { return mFlip; }
		set { mFlip = value; }
	}
}
