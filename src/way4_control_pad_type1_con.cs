/*
 * Highlights one of four direction pads, or none, from the strings up, left, down, right or off.
 * When testkey is set, Update offers z, x, c, v and b as test keys. select_way_order lights the
 * chosen pad, returns only the previously selected pad to the off look, and then stores the new
 * index in before_select.
 */
using UnityEngine;

public class way4_control_pad_type1_con : MonoBehaviour
{
	public bool testkey = false;
	private int before_select = 4;
	private int now_select = 4;
	
	
	public bool change_pad_img = false;
	public string[] pad_img_name;
	public UISprite[] pad_img;
	
	public nui_tween3_exchanger[] pad_eff_ex;
	
	public Color pad_color_off;
	public Color pad_color_on;
	

	void Start()
	{
		// before_select starts at 4, which matches no pad, so this first call changes nothing
		// visible.
		select_way_order("off");
	}
	
	void Update()
	{
		if(testkey) {
			if (Input.GetKeyDown ("z"))
			{
				select_way_order("up");
			}
			else if (Input.GetKeyDown ("x"))
			{
				select_way_order("left");
			}
			else if (Input.GetKeyDown ("c"))
			{
				select_way_order("down");
			}
			else if (Input.GetKeyDown ("v"))
			{
				select_way_order("right");
			}
			else if (Input.GetKeyDown ("b"))
			{
				select_way_order("off");
			}
		}
	}
	
	public void select_way_order(string order)
	{
		int way_index = 4;
		
		//up, 0 / left, 1 / down, 2 / right, 3 / off, 4
		if(order == "up")
		{
			way_index = 0;
			way_change(0, 1);
			way_change(1, 0);
			way_change(2, 0);
			way_change(3, 0);
		}
		else if(order == "left")
		{
			way_index = 1;
			way_change(0, 0);
			way_change(1, 1);
			way_change(2, 0);
			way_change(3, 0);
		}
		else if(order == "down")
		{
			way_index = 2;
			way_change(0, 0);
			way_change(1, 0);
			way_change(2, 1);
			way_change(3, 0);
		}
		else if(order == "right")
		{
			way_index = 3;
			way_change(0, 0);
			way_change(1, 0);
			way_change(2, 0);
			way_change(3, 1);
		}
		else
		{
			// Any unrecognised string is treated as off.
			way_index = 4;
			way_change(0, 0);
			way_change(1, 0);
			way_change(2, 0);
			way_change(3, 0);
		}
		
		before_select = way_index;
	}
	
	private void way_change(int order, int order2)
	{
		if(order2 == 0)	  //all off
		{
			// Only the pad selected last time is reset, and the others keep their look. Example:
			// after up, choosing left resets pad 0 and lights pad 1, and before_select becomes 1.
			if(before_select == order)
			{
				if(change_pad_img == true) {
					pad_img[order].spriteName = pad_img_name[0];
				}
				pad_img[order].color = pad_color_off;
			}
		}
		else              //on
		{
			// The on branch replays pad effect preset 1 every time, even when the pad was already
			// on.
			pad_eff_ex[order].exchage_01();
			
			if(change_pad_img == true) {
				pad_img[order].spriteName = pad_img_name[1];
			}
			pad_img[order].color = pad_color_on;
		}
			
	}
}
