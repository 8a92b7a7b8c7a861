/*
 * Sets the hero's body animation on Animator layer 0 from a numeric lobby order, and turns face
 * layers on or off through their weights. Some orders also drive ball effects through
 * new_ingame_ui's under_ball_con. Order 2 plays an angry idle only about 6% of the time, because
 * only Random.Range(0,100) values 0 to 5 pass. On every other roll it does nothing at all.
 */
using UnityEngine;

public class hero_01_ani_con : MonoBehaviour
{
	public Animator my_ani;

	public bool ingame_magic;
	public new_ingame_ui new_ingame_ui;
	public Vector3 ingame_magic_pos;

	void Start () {
	}
	
	void Update () {
	}

	/// <summary>
	/// "alive" needs ingame_magic and issues both a ball_order and a ball_stop_order at
	/// ingame_magic_pos. "only_alive" issues only the ball_order and ignores the flag. Any other
	/// string does nothing.
	/// </summary>
	void use_ingame_magic(string order){
		if(order == "alive" && ingame_magic){
			new_ingame_ui.under_ball_con.ball_order(3, 
			                                        ingame_magic_pos, 
			                                        1, "sprite", "alive", 0, 1);
			new_ingame_ui.under_ball_con.ball_stop_order(3, 
			                                             ingame_magic_pos, 
			                                             0, 0, 
			                                             "magic_use");
		}
		else if(order == "only_alive"){
			new_ingame_ui.under_ball_con.ball_order(3, 
			                                        ingame_magic_pos, 
			                                        1, "sprite", "alive", 0, 1);
		}
	}

	void im_exit(){
		new_ingame_ui.cook.exchage_02();
	}

	public void lobby_action(int order){
		int randomend = 0;
		string play_ani = "idle";

		// Order 1 and any unmatched order both turn off the eye and mouth layers and play "idle".
		// Order 3 switches to the face3 eye, and order 33 only fires the ball effect without
		// changing the animation.
		if(order == 1){
			change_eye(0);
			change_mouth(0);
			play_ani = "idle";
			my_ani.Play(play_ani,0);
		}
		else if(order == 2){
			randomend = Random.Range(0,100);
			if(randomend < 6){
				change_eye(0);
				change_mouth(0);
				play_ani = "idle_angry_long";
				my_ani.Play(play_ani,0);
			}
		}
		else if(order == 3){
			change_eye(3);
			change_mouth(0);
			play_ani = "magic_alive";
			my_ani.Play(play_ani,0);
		}
		else if(order == 33){
			use_ingame_magic("only_alive");
		}
		else if(order == 4){
			change_eye(0);
			change_mouth(0);
			play_ani = "idle_angry_long";
			my_ani.Play(play_ani,0);
		}
		else{
			change_eye(0);
			change_mouth(0);
			play_ani = "idle";
			my_ani.Play(play_ani,0);
		}
	}

	/// <summary>
	/// Orders 1 to 3 give layer 1 full weight and play face1 to face3. Order 22 acts like order 2
	/// but only on 15% of calls, when the roll is 85 to 99. Any other order sets layer 1 weight to
	/// 0.
	/// </summary>
	void change_eye(int order){
		int randomend = 0;
		string eye_set_textue = "face1";

		if(order == 22){
			randomend = Random.Range(0,100);
			if(randomend < 85){
				return;
			}

			my_ani.SetLayerWeight(1,1);
			eye_set_textue = "face2";
			my_ani.Play(eye_set_textue,1);
		}
		else if(order == 1){
			my_ani.SetLayerWeight(1,1);
			eye_set_textue = "face1";
			my_ani.Play(eye_set_textue,1);
		}
		else if(order == 2){
			my_ani.SetLayerWeight(1,1);
			eye_set_textue = "face2";
			my_ani.Play(eye_set_textue,1);
		}
		else if(order == 3){
			my_ani.SetLayerWeight(1,1);
			eye_set_textue = "face3";
			my_ani.Play(eye_set_textue,1);
		}
		else{
			my_ani.SetLayerWeight(1,0);
		}
	}

	/// <summary>
	/// Orders 1 to 3 give layer 2 full weight and play a face clip. Any other value, including the
	/// 0 that lobby_action always passes, sets layer 2 weight to 0.
	/// </summary>
	void change_mouth(int order){
		int randomend = 0;
		string mouth_set_textue = "face1";
		
		if(order == 1){
			my_ani.SetLayerWeight(2,1);
			mouth_set_textue = "face1";
			my_ani.Play(mouth_set_textue,1);
		}
		else if(order == 2){
			my_ani.SetLayerWeight(2,1);
			mouth_set_textue = "face2";
			my_ani.Play(mouth_set_textue,1);
		}
		else if(order == 3){
			my_ani.SetLayerWeight(2,1);
			mouth_set_textue = "face3";
			my_ani.Play(mouth_set_textue,1);
		}
		else{
			my_ani.SetLayerWeight(2,0);
		}
	}
}
