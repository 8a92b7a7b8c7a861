/*
 * Styles a pair of buttons as a two-way choice: the selected button gets the on look and the other
 * gets the off look, while the work flag decides whether both colliders take clicks.
 * button_onoff_order changes work and button_click_order changes the selection, and each then
 * reapplies the styling to both buttons.
 */
using UnityEngine;

public class two_buttons_type1_con : MonoBehaviour
{
	public bool work = false;
	
	public int button_select_no;
	
	public bool use_color_img;
	public bool use_color_label;
	public bool use_change_img;
	
	public Color[] use_color_on_img_data;
	public Color[] use_color_off_img_data;
	public Color[] use_color_on_label_data;
	public Color[] use_color_off_label_data;
	
	public string[] use_change_on_img_data;
	public string[] use_change_off_img_data;
	
	public UIButton[] button_button;
	public UISprite[] button_img;
	public UILabel[] button_label;
	public Collider[] button_box;
	
	
	void Start()
	{
	}
	
	public void button_onoff_order (bool order)
	{
		work = order;
		button_work_order(work);
	}
	
	public void button_click_order (int order)
	{
		button_select_no = order;
		button_work_order(work);
	}

	public void button_work_order (bool order)
	{
		// Selection 0 shows button 0 on and button 1 off. Any other value, not only 1, shows the
		// reverse.
		if(button_select_no == 0) {
			button_each_order(0,1);
			button_each_order(1,2);
		}
		else {
			button_each_order(0,2);
			button_each_order(1,1);
		}
	}
	
	/// <summary>
	/// The style arrays are indexed by button, so every style array in use needs entries 0 and 1.
	/// State 0 only disables the collider and leaves colors and sprites as they were.
	/// </summary>
	public void button_each_order (int order, int order2)  //int order2, 0: off, 1: on, 2: set_off
	{
		if(order2 == 0)	//off just
		{
			button_box[order].enabled = false;
		}
		else if (order2 == 1) //on
		{
			if(work == true) {
				button_box[order].enabled = true;
			}
			else {
				button_box[order].enabled = false;
			}
			
			if(use_color_img == true) {
				button_img[order].color = use_color_on_img_data[order];
			}
			
			if(use_color_label == true) {
				// For labels, the effect color changes, not the text color.
				button_label[order].effectColor = use_color_on_label_data[order];
			}
			
			if(use_change_img == true) {
				button_img[order].spriteName = use_change_on_img_data[order];
			}
		}
		else  //set_off
		{
			if(work == true) {
				button_box[order].enabled = true;
			}
			else {
				button_box[order].enabled = false;
			}
			
			if(use_color_img == true) {
				button_img[order].color = use_color_off_img_data[order];
			}
			
			if(use_color_label == true) {
				button_label[order].effectColor = use_color_off_label_data[order];
			}
			
			if(use_change_img == true) {
				button_img[order].spriteName = use_change_off_img_data[order];
			}
		}
	}
	
}
