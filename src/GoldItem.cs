/*
 * Gold pickup that, while active, blinks near expiry and then expires.
 */
using UnityEngine;

public class GoldItem : ItemBase
{
	void Start ()
	{
		myTrans	= transform;
	}

	void FixedUpdate ()
	{
		if(active)
		{
			if(blink)
			{
				BlinkCheck();
			}
			LiveTimeCheck();
		}
	}
}
