/*
 * Sets up two looping mouth states that blend on layer 30 and touch only the two mouth transforms,
 * then plays one of them by number.
 */
using UnityEngine;

public class tinman_bird_mouth_con : MonoBehaviour {

	public Animation my_ani;
	public Transform mouth_1;
	public Transform mouth_2;

	// Use this for initialization
	void Start () {
		
		my_ani["mouth_1"].AddMixingTransform(mouth_1);
		my_ani["mouth_1"].AddMixingTransform(mouth_2);
		my_ani["mouth_1"].blendMode = AnimationBlendMode.Blend;
		my_ani["mouth_1"].wrapMode = WrapMode.Loop;
		my_ani["mouth_1"].layer = 30;	


		my_ani["mouth_2"].AddMixingTransform(mouth_1);
		my_ani["mouth_2"].AddMixingTransform(mouth_2);
		my_ani["mouth_2"].blendMode = AnimationBlendMode.Blend;
		my_ani["mouth_2"].wrapMode = WrapMode.Loop;
		my_ani["mouth_2"].layer = 30;					
	}
	
	void change_mouth ( int no ) {
	
		// 1 selects mouth_1, and every other value selects mouth_2.
		if( no == 1 )
		{		
			my_ani.Play("mouth_1");			
		}
		else
		{
			my_ani.Play("mouth_2");														
		}
	}
}
