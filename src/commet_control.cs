/*
 * Starts and stops a comet effect and two arrow effects, all eff_play instances. Start lines up
 * the three transforms at local depth comet_z. order_comet either switches an arrow on or loads
 * one of three direction text assets into the comet as a looping frame list. With keytest on, keys
 * 1 to 5 send the five play modes and 0 stops the comet.
 */
using UnityEngine;

public class commet_control : MonoBehaviour {
	
	public eff_play comet_eff;
	public Transform comet_trans;
	
	public eff_play arrow_side;
	public eff_play arrow_down;
	
	public Transform arrow_side_trans;
	public Transform arrow_down_trans;
	
	public TextAsset comet_right;
	public TextAsset comet_left;
	public TextAsset comet_down;
	
	public bool keytest;
	
	public float comet_z =-220;
	// Use this for initialization
	void Start () {
		comet_trans.localPosition=new Vector3(0,0,comet_z);
		arrow_side_trans.localPosition=new Vector3(0,0,comet_z);
		arrow_down_trans.localPosition=new Vector3(0,0,comet_z);
	}
	
	public void order_comet(string mode)
	{
		if (mode == "arrow_side")
		{
			// Only the work flag is set, so the arrow plays whatever frame list it already holds.
			arrow_side.work=true;
		}
		else if (mode == "arrow_down")
		{
			arrow_down.work=true;
		}
		else if (mode == "comet_right")
		{		
			call_effect("right", "loop");
		}
		else if (mode == "comet_left")
		{		
			call_effect("left", "loop");
		}
		else if (mode == "comet_down")
		{		
			call_effect("down", "loop");
		}
		else if (mode == "comet_off")
		{		
			off_loop_eff();
		}
	}
	
	/// <summary>
	/// The chosen direction's text becomes the comet effect's frames, one line each.
	/// </summary>
	private void change_effect(TextAsset data)
	{
		comet_eff.ani_frame_data = data.text.Split(new char[]{ '\n' }, System.StringSplitOptions.RemoveEmptyEntries);
	}
	
	/// <summary>
	/// Clearing work alone lets eff_play.Update hide the comet; its loop flags and parent are left
	/// as they are.
	/// </summary>
	public void off_loop_eff()
	{	
		comet_eff.work = false;		
	}	
	
	public void call_effect(string data, string play_mode)
	{
		// Any play_mode other than loop does nothing, and any direction other than right or left
		// loads comet_down.
		if (play_mode == "loop")
		{				
			comet_eff.ani_roop = true;
			comet_eff.ani_roop_limit=false;
			comet_eff.ani_end_time=0;
					
			if (data == "right")
			{
				change_effect(comet_right);
			}
			else if (data == "left")
			{
				change_effect(comet_left);
			}
			else
			{
				change_effect(comet_down);
			}
		
			comet_eff.set_effect("reset");
			comet_eff.work = true;			
		}
	}
	
	public void Update()
	{
		if(keytest)
		{
			if(Input.GetKeyDown("1"))
			{
				order_comet("arrow_side");
			}
			else if( Input.GetKeyDown("2"))
			{
				order_comet("arrow_down");
			}
			else if(Input.GetKeyDown("3"))
			{
				order_comet("comet_right");
			}
			else if(Input.GetKeyDown("4"))
			{
				order_comet("comet_left");
			}
			else if(Input.GetKeyDown("5"))
			{
				order_comet("comet_down");
			}
			else if( Input.GetKeyDown("0"))
			{
				off_loop_eff();
			}
		}
	}
}
