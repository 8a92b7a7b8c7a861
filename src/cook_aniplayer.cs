/*
 * Sets up layered playback on one legacy Animation component for the cook character. Body clips
 * run on low layers, while facial-expression and apple clips are limited to their own bones and
 * sit on higher layers. Start looks up the face and apple bones by fixed hierarchy paths, attaches
 * each group to its clips as mixing transforms, assigns blend modes and layers, and then starts
 * the body idle loop. ani_end stops every facial clip, which leaves the face bones to whatever
 * lower-layer clips animate them.
 */
using UnityEngine;

public class cook_aniplayer : MonoBehaviour {

	Transform my_trans;
	/// <summary>
	/// Assigned in Start and used by all_face_stop, so ani_end must not be called before Start has
	/// run.
	/// </summary>
	Animation my_ani ;

	/// <summary>
	/// Start overwrites any Inspector value with "normal".
	/// </summary>
	public string my_idle ;
	
	/// <summary>
	/// The five bone arrays are public, but Start replaces them with new arrays filled by path
	/// lookups, so anything assigned in the Inspector is discarded at startup. Transform.Find
	/// returns null when a path does not exist, which leaves a null slot in the array.
	/// </summary>
	public Transform[] l_eye;
	public Transform[] r_eye;
	public Transform[] mouth;	
	public Transform[] sub_face;
	public Transform[] apple;
	
	void Start () {
		my_trans = transform;		
		my_ani = GetComponent<Animation>();
		my_idle = "normal";
		///// eye setting
		l_eye = new Transform[8];
		// Slot 0 holds the tears bone and slots 1 to 7 hold the seven eye shapes; r_eye below uses
		// the same layout.
		l_eye[0] = my_trans.Find("cook_bone/root/hip/waist/breast/head/L_eye/L_tears");
		l_eye[1] = my_trans.Find("cook_bone/root/hip/waist/breast/head/L_eye/L_eye_01");
		l_eye[2] = my_trans.Find("cook_bone/root/hip/waist/breast/head/L_eye/L_eye_02");
		l_eye[3] = my_trans.Find("cook_bone/root/hip/waist/breast/head/L_eye/L_eye_03");
		l_eye[4] = my_trans.Find("cook_bone/root/hip/waist/breast/head/L_eye/L_eye_04");
		l_eye[5] = my_trans.Find("cook_bone/root/hip/waist/breast/head/L_eye/L_eye_05");
		l_eye[6] = my_trans.Find("cook_bone/root/hip/waist/breast/head/L_eye/L_eye_06");
		l_eye[7] = my_trans.Find("cook_bone/root/hip/waist/breast/head/L_eye/L_eye_07");
		
		r_eye = new Transform[8];
		r_eye[0] = my_trans.Find("cook_bone/root/hip/waist/breast/head/R_eye/R_tears");
		r_eye[1] = my_trans.Find("cook_bone/root/hip/waist/breast/head/R_eye/R_eye_01");
		r_eye[2] = my_trans.Find("cook_bone/root/hip/waist/breast/head/R_eye/R_eye_02");
		r_eye[3] = my_trans.Find("cook_bone/root/hip/waist/breast/head/R_eye/R_eye_03");
		r_eye[4] = my_trans.Find("cook_bone/root/hip/waist/breast/head/R_eye/R_eye_04");
		r_eye[5] = my_trans.Find("cook_bone/root/hip/waist/breast/head/R_eye/R_eye_05");
		r_eye[6] = my_trans.Find("cook_bone/root/hip/waist/breast/head/R_eye/R_eye_06");
		r_eye[7] = my_trans.Find("cook_bone/root/hip/waist/breast/head/R_eye/R_eye_07");
				
		mouth = new Transform[9];
		// Nine slots: the cheek bone at 0 and eight mouth shapes at 1 to 8.
		mouth[0] = my_trans.Find("cook_bone/root/hip/waist/breast/head/mouth/cheek");
		mouth[1] = my_trans.Find("cook_bone/root/hip/waist/breast/head/mouth/mouth_01");
		mouth[2] = my_trans.Find("cook_bone/root/hip/waist/breast/head/mouth/mouth_02");
		mouth[3] = my_trans.Find("cook_bone/root/hip/waist/breast/head/mouth/mouth_03");
		mouth[4] = my_trans.Find("cook_bone/root/hip/waist/breast/head/mouth/mouth_04");
		mouth[5] = my_trans.Find("cook_bone/root/hip/waist/breast/head/mouth/mouth_05");
		mouth[6] = my_trans.Find("cook_bone/root/hip/waist/breast/head/mouth/mouth_06");
		mouth[7] = my_trans.Find("cook_bone/root/hip/waist/breast/head/mouth/mouth_07");
		mouth[8] = my_trans.Find("cook_bone/root/hip/waist/breast/head/mouth/mouth_08");
		
		sub_face = new Transform[2];
		sub_face[0] = my_trans.Find("cook_bone/root/hip/waist/breast/head/sweat_01");
		sub_face[1] = my_trans.Find("cook_bone/root/hip/waist/breast/head/sweat_02");
		
		apple = new Transform[2];
		// The apple bones sit under the left hand, so apple clips follow the arm while animating
		// only these two bones.
		apple[0] = my_trans.Find("cook_bone/root/hip/waist/breast/L_arm_01/L_arm_02/L_arm_03/L_arm_04/apple/apple_01");
		apple[1] = my_trans.Find("cook_bone/root/hip/waist/breast/L_arm_01/L_arm_02/L_arm_03/L_arm_04/apple/apple_02");

		int i = 0;
		
		i = 0;
		// Each face clip gets the same 27 mixing transforms: 8 left eye, 8 right eye, 9 mouth and
		// 2 sweat. AddMixingTransform is recursive by default, so each bone's children are
		// included. Once a state has any mixing transform, it animates only those bones and leaves
		// the rest of the body to other clips.
		for(i = 0; i < l_eye.Length; i++){
		 // my_ani.GetComponent<Animation>() returns the same component as my_ani, because both
		 // come from this GameObject. The state indexer returns null for a clip name the component
		 // lacks, so a missing clip throws here.
		 my_ani.GetComponent<Animation>()["face_normal"].AddMixingTransform(l_eye[i]);
		}
		i = 0;
		for(i = 0; i < r_eye.Length; i++){
		 my_ani.GetComponent<Animation>()["face_normal"].AddMixingTransform(r_eye[i]);
		}
		i = 0;
		for(i =0; i < mouth.Length;i++){
		my_ani.GetComponent<Animation>()["face_normal"].AddMixingTransform(mouth[i]);
		}
		i = 0;
		for(i =0; i < sub_face.Length;i++){
		my_ani.GetComponent<Animation>()["face_normal"].AddMixingTransform(sub_face[i]);
		}
		// Blend, as opposed to Additive, mixes this state by weight. Layer 10 puts the face above
		// the body layers 1 and 5, and the legacy system gives weight to higher layers first, so a
		// playing face clip wins on the face bones.
		my_ani.GetComponent<Animation>()["face_normal"].blendMode = AnimationBlendMode.Blend;
		my_ani.GetComponent<Animation>()["face_normal"].layer = 10;
		
		
		
		// face_happy through face_eat3 repeat the bone set, blend mode and layer of face_normal,
		// so all nine face clips compete on the same layer 10 and the same bones.
		i = 0;
		for(i = 0; i < l_eye.Length; i++){
		 my_ani.GetComponent<Animation>()["face_happy"].AddMixingTransform(l_eye[i]);
		}
		i = 0;
		for(i = 0; i < r_eye.Length; i++){
		 my_ani.GetComponent<Animation>()["face_happy"].AddMixingTransform(r_eye[i]);
		}
		i = 0;
		for(i =0; i < mouth.Length;i++){
		my_ani.GetComponent<Animation>()["face_happy"].AddMixingTransform(mouth[i]);
		}
		i = 0;
		for(i =0; i < sub_face.Length;i++){
		my_ani.GetComponent<Animation>()["face_happy"].AddMixingTransform(sub_face[i]);
		}

		my_ani.GetComponent<Animation>()["face_happy"].blendMode = AnimationBlendMode.Blend;
		my_ani.GetComponent<Animation>()["face_happy"].layer = 10;
		
		
		
		i = 0;
		for(i = 0; i < l_eye.Length; i++){
		 my_ani.GetComponent<Animation>()["face_happy2"].AddMixingTransform(l_eye[i]);
		}
		i = 0;
		for(i = 0; i < r_eye.Length; i++){
		 my_ani.GetComponent<Animation>()["face_happy2"].AddMixingTransform(r_eye[i]);
		}
		i = 0;
		for(i =0; i < mouth.Length;i++){
		my_ani.GetComponent<Animation>()["face_happy2"].AddMixingTransform(mouth[i]);
		}
		i = 0;
		for(i =0; i < sub_face.Length;i++){
		my_ani.GetComponent<Animation>()["face_happy2"].AddMixingTransform(sub_face[i]);
		}

		my_ani.GetComponent<Animation>()["face_happy2"].blendMode = AnimationBlendMode.Blend;
		my_ani.GetComponent<Animation>()["face_happy2"].layer = 10;
		
		
		
		
		
		i = 0;
		for(i = 0; i < l_eye.Length; i++){
		 my_ani.GetComponent<Animation>()["face_sad"].AddMixingTransform(l_eye[i]);
		}
		i = 0;
		for(i = 0; i < r_eye.Length; i++){
		 my_ani.GetComponent<Animation>()["face_sad"].AddMixingTransform(r_eye[i]);
		}
		i = 0;
		for(i =0; i < mouth.Length;i++){
		my_ani.GetComponent<Animation>()["face_sad"].AddMixingTransform(mouth[i]);
		}
		i = 0;
		for(i =0; i < sub_face.Length;i++){
		my_ani.GetComponent<Animation>()["face_sad"].AddMixingTransform(sub_face[i]);
		}

		my_ani.GetComponent<Animation>()["face_sad"].blendMode = AnimationBlendMode.Blend;
		my_ani.GetComponent<Animation>()["face_sad"].layer = 10;
		
		
		
		i = 0;
		for(i = 0; i < l_eye.Length; i++){
		 my_ani.GetComponent<Animation>()["face_sad2"].AddMixingTransform(l_eye[i]);
		}
		i = 0;
		for(i = 0; i < r_eye.Length; i++){
		 my_ani.GetComponent<Animation>()["face_sad2"].AddMixingTransform(r_eye[i]);
		}
		i = 0;
		for(i =0; i < mouth.Length;i++){
		my_ani.GetComponent<Animation>()["face_sad2"].AddMixingTransform(mouth[i]);
		}
		i = 0;
		for(i =0; i < sub_face.Length;i++){
		my_ani.GetComponent<Animation>()["face_sad2"].AddMixingTransform(sub_face[i]);
		}

		my_ani.GetComponent<Animation>()["face_sad2"].blendMode = AnimationBlendMode.Blend;
		my_ani.GetComponent<Animation>()["face_sad2"].layer = 10;

		
		i = 0;
		for(i = 0; i < l_eye.Length; i++){
		 my_ani.GetComponent<Animation>()["face_sad3"].AddMixingTransform(l_eye[i]);
		}
		i = 0;
		for(i = 0; i < r_eye.Length; i++){
		 my_ani.GetComponent<Animation>()["face_sad3"].AddMixingTransform(r_eye[i]);
		}
		i = 0;
		for(i =0; i < mouth.Length;i++){
		my_ani.GetComponent<Animation>()["face_sad3"].AddMixingTransform(mouth[i]);
		}
		i = 0;
		for(i =0; i < sub_face.Length;i++){
		my_ani.GetComponent<Animation>()["face_sad3"].AddMixingTransform(sub_face[i]);
		}

		my_ani.GetComponent<Animation>()["face_sad3"].blendMode = AnimationBlendMode.Blend;
		my_ani.GetComponent<Animation>()["face_sad3"].layer = 10;		
		
		
		
		i = 0;
		for(i = 0; i < l_eye.Length; i++){
		 my_ani.GetComponent<Animation>()["face_eat1"].AddMixingTransform(l_eye[i]);
		}
		i = 0;
		for(i = 0; i < r_eye.Length; i++){
		 my_ani.GetComponent<Animation>()["face_eat1"].AddMixingTransform(r_eye[i]);
		}
		i = 0;
		for(i =0; i < mouth.Length;i++){
		my_ani.GetComponent<Animation>()["face_eat1"].AddMixingTransform(mouth[i]);
		}
		i = 0;
		for(i =0; i < sub_face.Length;i++){
		my_ani.GetComponent<Animation>()["face_eat1"].AddMixingTransform(sub_face[i]);
		}

		my_ani.GetComponent<Animation>()["face_eat1"].blendMode = AnimationBlendMode.Blend;
		my_ani.GetComponent<Animation>()["face_eat1"].layer = 10;
		
		
		i = 0;
		for(i = 0; i < l_eye.Length; i++){
		 my_ani.GetComponent<Animation>()["face_eat2"].AddMixingTransform(l_eye[i]);
		}
		i = 0;
		for(i = 0; i < r_eye.Length; i++){
		 my_ani.GetComponent<Animation>()["face_eat2"].AddMixingTransform(r_eye[i]);
		}
		i = 0;
		for(i =0; i < mouth.Length;i++){
		my_ani.GetComponent<Animation>()["face_eat2"].AddMixingTransform(mouth[i]);
		}
		i = 0;
		for(i =0; i < sub_face.Length;i++){
		my_ani.GetComponent<Animation>()["face_eat2"].AddMixingTransform(sub_face[i]);
		}

		my_ani.GetComponent<Animation>()["face_eat2"].blendMode = AnimationBlendMode.Blend;
		my_ani.GetComponent<Animation>()["face_eat2"].layer = 10;
		
		i = 0;
		for(i = 0; i < l_eye.Length; i++){
		 my_ani.GetComponent<Animation>()["face_eat3"].AddMixingTransform(l_eye[i]);
		}
		i = 0;
		for(i = 0; i < r_eye.Length; i++){
		 my_ani.GetComponent<Animation>()["face_eat3"].AddMixingTransform(r_eye[i]);
		}
		i = 0;
		for(i =0; i < mouth.Length;i++){
		my_ani.GetComponent<Animation>()["face_eat3"].AddMixingTransform(mouth[i]);
		}
		i = 0;
		for(i =0; i < sub_face.Length;i++){
		my_ani.GetComponent<Animation>()["face_eat3"].AddMixingTransform(sub_face[i]);
		}

		my_ani.GetComponent<Animation>()["face_eat3"].blendMode = AnimationBlendMode.Blend;
		my_ani.GetComponent<Animation>()["face_eat3"].layer = 10;
		
		
		
		i = 0;
		// Apple clips touch only the two apple bones and sit on layer 15, the highest used here.
		// Because their bones are separate from the face bones, they can play alongside a face
		// clip.
		for(i = 0; i < apple.Length; i++){
		 my_ani.GetComponent<Animation>()["apple_0"].AddMixingTransform(apple[i]);
		}
		
		my_ani.GetComponent<Animation>()["apple_0"].blendMode = AnimationBlendMode.Blend;
		my_ani.GetComponent<Animation>()["apple_0"].layer = 15;
		
		i = 0;
		for(i = 0; i < apple.Length; i++){
		 my_ani.GetComponent<Animation>()["apple_1"].AddMixingTransform(apple[i]);
		}
		
		my_ani.GetComponent<Animation>()["apple_1"].blendMode = AnimationBlendMode.Blend;
		my_ani.GetComponent<Animation>()["apple_1"].layer = 15;
		
		i = 0;
		for(i = 0; i < apple.Length; i++){
		 my_ani.GetComponent<Animation>()["apple_2"].AddMixingTransform(apple[i]);
		}
		
		my_ani.GetComponent<Animation>()["apple_2"].blendMode = AnimationBlendMode.Blend;
		my_ani.GetComponent<Animation>()["apple_2"].layer = 15;
		
		// idle
		my_ani.GetComponent<Animation>()["idle"].layer = 1;
		// The three idle clips share layer 1, so calling Play on one with the default
		// StopSameLayer mode stops the others.
		my_ani.GetComponent<Animation>()["idle_happy"].layer = 1;
		my_ani.GetComponent<Animation>()["idle_sad"].layer = 1;
		// smile
		my_ani.GetComponent<Animation>()["happy_1"].layer = 5;
		// Happy and sad body clips on layer 5 take weight ahead of idle on layer 1; whatever
		// weight they leave goes back to the idle clip.
		my_ani.GetComponent<Animation>()["happy_2"].layer = 5;
		my_ani.GetComponent<Animation>()["happy_3"].layer = 5;
		
		// sad
		my_ani.GetComponent<Animation>()["sad_1"].layer = 5;
		my_ani.GetComponent<Animation>()["sad_2"].layer = 5;
		my_ani.GetComponent<Animation>()["sad_3"].layer = 5;
		
		
		ani_order("apple_0");
		// Runs only after every state has been configured. Play touches only layer 1 here, so the
		// face and apple layers are left as they are.
		my_ani.Play("idle");
	}
	
	public void ani_order(string order){
		
	}
	
	public void ani_point(){

	}
	
	
	/// <summary>
	/// Stops only the face layer; body and apple clips keep running.
	/// </summary>
	public void ani_end(){
		// all face stop	
		all_face_stop();
	}
	
	/// <summary>
	/// Lists the same nine face clips set up in Start. A face clip added there must also be added
	/// here, or it will keep playing after ani_end. Stopping a clip that is not playing does
	/// nothing.
	/// </summary>
	void all_face_stop(){
			my_ani.Stop("face_normal");
		my_ani.Stop("face_happy");
		my_ani.Stop("face_happy2");
		my_ani.Stop("face_sad");
		my_ani.Stop("face_sad2");
		my_ani.Stop("face_sad3");
		my_ani.Stop("face_eat1");
		my_ani.Stop("face_eat2");
		my_ani.Stop("face_eat3");
	}
	
}
