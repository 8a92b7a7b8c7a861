/*
 * Configures six face states, face_1 through face_6, so that each affects only the three face
 * transforms. Each state loops in Blend mode on layer 30, so it can run over body animation on
 * lower layers. change_face then plays one of them by number.
 */
using UnityEngine;

public class peterpan_bg_robot_con : MonoBehaviour {

	public Animation my_ani;
	public Transform[] face;

	// Use this for initialization
	void Start () {
		
		// face must hold at least three transforms, or indexing face[2] throws.
		my_ani["face_1"].AddMixingTransform(face[0]);
		my_ani["face_1"].AddMixingTransform(face[1]);
		my_ani["face_1"].AddMixingTransform(face[2]);
		my_ani["face_1"].blendMode = AnimationBlendMode.Blend;
		my_ani["face_1"].wrapMode = WrapMode.Loop;
		my_ani["face_1"].layer = 30;	


		my_ani["face_2"].AddMixingTransform(face[0]);
		my_ani["face_2"].AddMixingTransform(face[1]);
		my_ani["face_2"].AddMixingTransform(face[2]);
		my_ani["face_2"].blendMode = AnimationBlendMode.Blend;
		my_ani["face_2"].wrapMode = WrapMode.Loop;
		my_ani["face_2"].layer = 30;	

		my_ani["face_3"].AddMixingTransform(face[0]);
		my_ani["face_3"].AddMixingTransform(face[1]);
		my_ani["face_3"].AddMixingTransform(face[2]);
		my_ani["face_3"].blendMode = AnimationBlendMode.Blend;
		my_ani["face_3"].wrapMode = WrapMode.Loop;
		my_ani["face_3"].layer = 30;	


		my_ani["face_4"].AddMixingTransform(face[0]);
		my_ani["face_4"].AddMixingTransform(face[1]);
		my_ani["face_4"].AddMixingTransform(face[2]);
		my_ani["face_4"].blendMode = AnimationBlendMode.Blend;
		my_ani["face_4"].wrapMode = WrapMode.Loop;
		my_ani["face_4"].layer = 30;	

		my_ani["face_5"].AddMixingTransform(face[0]);
		my_ani["face_5"].AddMixingTransform(face[1]);
		my_ani["face_5"].AddMixingTransform(face[2]);
		my_ani["face_5"].blendMode = AnimationBlendMode.Blend;
		my_ani["face_5"].wrapMode = WrapMode.Loop;
		my_ani["face_5"].layer = 30;	


		my_ani["face_6"].AddMixingTransform(face[0]);
		my_ani["face_6"].AddMixingTransform(face[1]);
		my_ani["face_6"].AddMixingTransform(face[2]);
		my_ani["face_6"].blendMode = AnimationBlendMode.Blend;
		my_ani["face_6"].wrapMode = WrapMode.Loop;
		my_ani["face_6"].layer = 30;	
		
	}
	
	void change_face ( int no ) {
		// The name is built from the number, so 3 plays face_3; only 1 to 6 are configured above.
		my_ani.Play("face_"+no);
	}
}
