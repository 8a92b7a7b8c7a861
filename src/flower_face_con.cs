/*
 * Sets up face1 and face2 as looping, blended layer-30 states that drive only the two eye
 * transforms, then switches between them on request.
 */
using UnityEngine;

public class flower_face_con : MonoBehaviour {

	public Animation my_ani;
	public Transform eye_1;
	public Transform eye_2;

	// Use this for initialization
	void Start () {
		
		// AddMixingTransform limits the state to these transforms, and the high layer lets it play
		// over lower-layer body animation.
		my_ani["face1"].AddMixingTransform(eye_1);
		my_ani["face1"].AddMixingTransform(eye_2);
		my_ani["face1"].blendMode = AnimationBlendMode.Blend;
		my_ani["face1"].wrapMode = WrapMode.Loop;
		my_ani["face1"].layer = 30;	


		my_ani["face2"].AddMixingTransform(eye_1);
		my_ani["face2"].AddMixingTransform(eye_2);
		my_ani["face2"].blendMode = AnimationBlendMode.Blend;
		my_ani["face2"].wrapMode = WrapMode.Loop;
		my_ani["face2"].layer = 30;					
	}
	
	void change_eye ( int no ) {
	
		if( no == 1 )
		{		
			my_ani.Play("face1");			
		}
		else
		{
			// Range(0,100) yields 0 to 99, so values below 50 give an even chance of face2;
			// otherwise the current state keeps playing.
			int rnd_num = UnityEngine.Random.Range(0,100);

			if( rnd_num < 50 )
			{
				my_ani.Play("face2");														
			}
		}
	}
}
