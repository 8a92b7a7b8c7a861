/*
 * Converts world or UI anchor positions into a common UI coordinate space and hands them to a pool
 * of ball movers in round-robin order, either as start-to-end moves or as single-point particle
 * stops. ScreenFactor, set once in Start, scales screen pixels into the space whose half-size is
 * ScreenSizeTrans.localPosition. ball_order and ball_stop_order share now_no, so both draw from
 * the same rotation of movers, and all_shake starts every camera shaker at once.
 */
using UnityEngine;

public class pnb_ball_control : MonoBehaviour
{
	public new_ingame_ui new_ingame_ui;
	public Transform ScreenSizeTrans; 
	/// <summary>
	/// Twice ScreenSizeTrans.localPosition divided by the screen size: a localPosition of (640,
	/// 360) gives (1, 1) on a 1280x720 screen and (0.5, 0.5) on 2560x1440.
	/// </summary>
	private Vector2 ScreenFactor; 

	public bool testkey;

	public pnb_ball_mover[] ball_mover;
	public Transform[] ball_trans;
	public Transform[] start_target;
	public Transform[] target;

	public pnb_shake_cam[] all_shake_cam;

	private Vector3 tempPosition_1, tempPosition_2;

	public Camera main_cam, ui_cam;

	/// <summary>
	/// temp_int is a field, so it keeps its last value between ball_order calls.
	/// </summary>
	private int i, temp_int;

	/// <summary>
	/// Next mover to use; shared by ball_order and ball_stop_order.
	/// </summary>
	private int now_no;

	void Start()
	{
		ScreenFactor = new Vector2(ScreenSizeTrans.localPosition.x * 2, ScreenSizeTrans.localPosition.y * 2); 
		ScreenFactor = new Vector2(ScreenFactor.x / Screen.width, ScreenFactor.y / Screen.height); 
	}

	void Update () 
	{
		if (testkey)
		{
			if (Input.GetKeyDown("a"))
			{
				ball_order(1, new Vector3(5f, 5f, 0f), 1, "", "");
			}

			else if (Input.GetKeyDown("s"))
			{
				ball_order(2, new Vector3(5f, 5f, 0f), 1, "", "");
			}
		}
	}

	/// <summary>
	/// type picks the path: 1 goes from real_pos to target[target_no], 2 is the reverse, 3 goes
	/// from start_target[target_no] to real_pos, 4 goes from a star anchor to target[target_no];
	/// real_pos is projected with main_cam, anchors with ui_cam.
	/// </summary>
	public void ball_order(int type, Vector3 real_pos, int target_no, string order, string order2, int order_int=0, int move_type_no=1)
	{
		// Wraps before use: with four movers, successive calls use 0, 1, 2, 3, then 0 again.
		if (now_no >= ball_mover.Length)
			now_no = 0;

		if (type == 1)
		{
			tempPosition_1 = main_cam.WorldToScreenPoint(real_pos); 
			tempPosition_1 = new Vector3(tempPosition_1.x * ScreenFactor.x, tempPosition_1.y * ScreenFactor.y, 0);
			
			tempPosition_2 = ui_cam.WorldToScreenPoint(target[target_no].position); 
			tempPosition_2 = new Vector3(tempPosition_2.x * ScreenFactor.x, tempPosition_2.y * ScreenFactor.y, 0);

			ball_mover[now_no].move_order(order, order2, tempPosition_1, tempPosition_2, order_int, move_type_no);
		}

		else if (type == 2)
		{
			tempPosition_1 = main_cam.WorldToScreenPoint(real_pos); 
			tempPosition_1 = new Vector3(tempPosition_1.x * ScreenFactor.x, tempPosition_1.y * ScreenFactor.y, 0);
			
			tempPosition_2 = ui_cam.WorldToScreenPoint(target[target_no].position); 
			tempPosition_2 = new Vector3(tempPosition_2.x * ScreenFactor.x, tempPosition_2.y * ScreenFactor.y, 0);

			ball_mover[now_no].move_order(order, order2, tempPosition_2, tempPosition_1, order_int, move_type_no);
		}


		else if (type == 3)
		{
			tempPosition_1 = main_cam.WorldToScreenPoint(real_pos); 
			tempPosition_1 = new Vector3(tempPosition_1.x * ScreenFactor.x, tempPosition_1.y * ScreenFactor.y, 0);
			
			tempPosition_2 = ui_cam.WorldToScreenPoint(start_target[target_no].position); 
			tempPosition_2 = new Vector3(tempPosition_2.x * ScreenFactor.x, tempPosition_2.y * ScreenFactor.y, 0);

			ball_mover[now_no].move_order(order, order2, tempPosition_2, tempPosition_1, order_int, move_type_no);
		}
		
		else if (type == 4)
		{
			// star_plus_01, _02 and _03 pick start_target 3, 2 and 1 and are sent on as star_plus;
			// any other order2 reuses the previous temp_int, which starts at 0.
			if (order2 == "star_plus_01")
			{
				temp_int = 3;
				order2 = "star_plus";
			}
			else if (order2 == "star_plus_02")
			{
				temp_int = 2;
				order2 = "star_plus";
			}
			else if (order2 == "star_plus_03")
			{
				temp_int = 1;
				order2 = "star_plus";
			}

			tempPosition_1 = ui_cam.WorldToScreenPoint(start_target[temp_int].position); 
			tempPosition_1 = new Vector3(tempPosition_1.x * ScreenFactor.x, tempPosition_1.y * ScreenFactor.y, 0);
			
			tempPosition_2 = ui_cam.WorldToScreenPoint(target[target_no].position); 
			tempPosition_2 = new Vector3(tempPosition_2.x * ScreenFactor.x, tempPosition_2.y * ScreenFactor.y, 0);

			ball_mover[now_no].move_order(order, order2, tempPosition_1, tempPosition_2, order_int, move_type_no);
		}

		// Advances even when type matches no branch, so such a call still uses up a mover slot.
		now_no++;
	}

	/// <summary>
	/// type picks the single point: 1 projects real_pos with main_cam, 2 uses target[target_no] and
	/// 3 uses start_target[target_no]; any other type keeps the previous tempPosition_1.
	/// </summary>
	public void ball_stop_order(int type, Vector3 real_pos, int target_no, int order_no, string order)
	{
		if (now_no >= ball_mover.Length)
			now_no = 0;

		if (type == 1)
		{
			tempPosition_1 = main_cam.WorldToScreenPoint(real_pos); 
			tempPosition_1 = new Vector3(tempPosition_1.x * ScreenFactor.x, tempPosition_1.y * ScreenFactor.y, 0); 
		}
		
		else if (type == 2)
		{
			tempPosition_1 = ui_cam.WorldToScreenPoint(target[target_no].position); 
			tempPosition_1 = new Vector3(tempPosition_1.x * ScreenFactor.x, tempPosition_1.y * ScreenFactor.y, 0); 
		}
		
		else if (type == 3)
		{
			tempPosition_1 = ui_cam.WorldToScreenPoint(start_target[target_no].position); 
			tempPosition_1 = new Vector3(tempPosition_1.x * ScreenFactor.x, tempPosition_1.y * ScreenFactor.y, 0); 
		}

		// Each effect name passes its own particle index, 0 to 8, to the mover; an unknown name
		// plays nothing but still advances now_no.
		if (order == "start_star")
			ball_mover[now_no].stop_order("particle", "start_star", tempPosition_1, 0);

		else if (order == "bomber")
			ball_mover[now_no].stop_order("particle", "bomber", tempPosition_1, 1);

		else if (order == "over_rain")
			ball_mover[now_no].stop_order("particle", "over_rain", tempPosition_1, 2);
		
		else if (order == "clear_eff")
		{
			// clear_eff plays particles 3 and 4 on the same mover at the same point.
			ball_mover[now_no].stop_order("particle", "clear_eff", tempPosition_1, 3);
			
			ball_mover[now_no].stop_order("particle", "clear_eff", tempPosition_1, 4);
		}

		else if (order == "get_part")
		{
			ball_mover[now_no].stop_order("particle", "get_part", tempPosition_1, 5);
		}

		else if (order == "get_part2")
		{
			// Places this effect 90 units below the computed point.
			ball_mover[now_no].stop_order("particle", "get_part2", tempPosition_1 - new Vector3(0f, 90f, 0f), 6);
		}

		
		else if (order == "magic_use")
		{
			ball_mover[now_no].stop_order("particle", "magic_use", tempPosition_1, 7);
		}

		else if (order == "week_bomber")
		{
			ball_mover[now_no].stop_order("particle", "week_bomber", tempPosition_1, 8);
		}

		now_no++;
	}

	public void all_shake()
	{
		for (int i =0;i < all_shake_cam.Length; i++)
		{
			// Every shaker gets the same 0.2 duration and starts at once.
			all_shake_cam[i].shaketime = 0.2f;
			all_shake_cam[i].work=true;
		}
	}
}
