/*
 * Runs a stage-select screen with two views: a food page showing four of twelve area slots per
 * page, and an in-food view showing the six stages of one area with star ratings. Update polls
 * data_bank each frame, clears its work flag, and then either pages, switches views, or copies the
 * message into st_data_1 to st_data_3 and raises st_data_work. Area values use 999 for an empty
 * slot, 6 for locked and 0 to 5 for a star count; stage arrays use 6 for locked and otherwise a
 * star count.
 */
using UnityEngine;

public class pnb_ui_stage_select : MonoBehaviour {
	
	public string st_data_1 = "none";
	public string st_data_2 = "none";
	public string st_data_3 = "none";

	/// <summary>
	/// Raised when st_data_1 to st_data_3 hold a new selection; nothing in this class clears it.
	/// </summary>
	public bool st_data_work;

	public nui_data_bank data_bank;
	
	public bool test_key;
	int i;
	
	public int[] area_all_data;
	public string[] area_all_name;
	
	public int[] area_data_01;
	public int[] area_data_02;
	public int[] area_data_03;
	public int[] area_data_04;
	public int[] area_data_05;
	public int[] area_data_06;
	public int[] area_data_07;
	public int[] area_data_08;
	public int[] area_data_09;
	public int[] area_data_10;
	
	/// <summary>
	/// Ranges from 1 to 3; set_now_page clamps it and shows areas (now_page-1)*4 through that index
	/// plus 3.
	/// </summary>
	public int now_page = 1;
	string now_menu = "food";
	
	public UIAtlas[] food_atlas;
	public UISprite[] food_bg;
	public UISprite[] food_img;
	public Transform[] food_img_trans;
	public UISprite[] food_star;
	public UILabel[] food_label;
	public nui_send_data[] food_button;
	public nui_collider_changer food_collider;
	public GameObject food_obj;

	
	public UISprite[] in_food_bg;
	public UISprite[] in_food_img;
	public Transform[] in_food_img_trans;
	public UISprite[] in_food_star_1;
	public UISprite[] in_food_star_2;
	public UISprite[] in_food_star_3;
	public UISprite[] in_food_star_4;
	public UISprite[] in_food_star_5;
	public UISprite[] in_food_star_6;
	public UILabel in_food_name_1;
	public UILabel in_food_name_2;
	public UILabel in_food_name_3;
	public UILabel in_food_name_4;
	public UILabel in_food_name_5;
	public UILabel in_food_name_6;
	public UILabel in_food_title_6;
	public nui_send_data[] in_food_button;
	public nui_collider_changer in_food_collider;
	public GameObject in_food_obj;
	
	public UISprite exit_back_img;
	public nui_send_data exit_back_button;
	
	void Start () 
	{
	}
	
	void Update () 
	{
				
		if( test_key )
		{
			if( Input.GetKeyDown( "q" ) )
			{
				area_all_data_reset();
				set_now_page();
			}
		}
		
		if(data_bank.work)
		{
			// Clearing the flag first means each bank message is handled once.
			data_bank.work = false;
			print( data_bank.data1 + " | " + data_bank.data2 + " | " + data_bank.data3 );
			if( data_bank.data1 == "area_select" )
			{
				// A slot whose button carries "none" is locked or empty, so clicks on it are
				// ignored.
				if( data_bank.data2 == "none")
				{	
				}
				else
				{
					st_data_1 = data_bank.data1;
					st_data_2 = data_bank.data2;
					st_data_3 = data_bank.data3;
					st_data_work = true;
				}
			}
			if( data_bank.data1 == "stage_select" )
			{
				if( data_bank.data2 == "none")
				{	
				}
				else
				{
					// The exit button and stage buttons are switched off so no further input
					// arrives while the chosen stage is handed on.
					exit_back_button.data2 = "none";
					exit_back_button.data3 = "none";
					in_food_collider.buttons_on( false );
					st_data_1 = data_bank.data1;
					st_data_2 = data_bank.data2;
					st_data_3 = data_bank.data3;
					st_data_work = true;
				}
			}
			if( data_bank.data1 == "area_move" )
			{
				if( data_bank.data2 == "left" )
				{
					// Out-of-range pages are corrected by set_now_page; for example, left on page
					// 1 gives 0, which clamps back to 1.
					now_page = now_page-1;
					set_now_page();
				}
				else if( data_bank.data2 == "right" )
				{
					now_page = now_page+1;
					set_now_page();
				}
			}
			if( data_bank.data1 == "exit_back" )
			{
				if( data_bank.data2 == "exit" )
				{
					food_collider.buttons_on( false );
					in_food_collider.buttons_on( false );
					exit_back_button.data2 = "none";
					exit_back_button.data3 = "none";
					st_data_1 = data_bank.data1;
					st_data_2 = data_bank.data2;
					st_data_3 = "none";
					st_data_work = true;		
				}
				else if( data_bank.data2 == "back" )
				{
					// Back restores the food view and turns the shared button back into exit.
					now_menu = "food";
					food_collider.buttons_on( true );
					in_food_collider.buttons_on( false );
					food_obj.SetActive( true );
					in_food_obj.SetActive( false );
					exit_back_button.data2 = "exit";
					exit_back_button.data3 = "none";
					exit_back_img.spriteName = "ss_exit_button";
					set_now_page();
				}
			}
			// all_clear and reset forward only their command name.
			if( data_bank.data1 == "all_clear" )
			{
				st_data_1 = data_bank.data1;
				st_data_2 = "none";
				st_data_3 = "none";
				st_data_work = true;
			}
			if( data_bank.data1 == "reset" )
			{
				st_data_1 = data_bank.data1;
				st_data_2 = "none";
				st_data_3 = "none";
				st_data_work = true;
			}
		}
	}
	
	public void area_all_data_reset()
	{
		// Fresh defaults: every area is locked (6), slots 10 and 11 are empty (999), area 0 is
		// open with no stars, and all ten stage arrays are reset.
		area_all_data = new int [12];
		area_all_name = new string [12];
		for( i = 0 ; i <= 11 ; i = i + 1 )
		{
			area_all_data[i] = 6;
			area_all_name[i] = "???";
		}
		area_all_data[10] = 999;
		area_all_data[11] = 999;
		area_all_data[0] = 0;
		for( i = 0 ; i <= 9 ; i = i + 1 )
		{
			area_data_reset( i );
		}
	}
	void area_data_reset( int num )
	{
		// Each call builds a new array, so areas never share one.
		int[] temp_data = new int [6];
		for( int a = 0 ; a <= 5 ; a = a + 1 )
		{
			temp_data[a] = 6;
		}
		if( num == 0)
		{
			area_data_01 = temp_data;
		}
		else if( num == 1)
		{
			area_data_02 = temp_data;
		}
		else if( num == 2)
		{
			area_data_03 = temp_data;
		}
		else if( num == 3)
		{
			area_data_04 = temp_data;
		}
		else if( num == 4)
		{
			area_data_05 = temp_data;
		}
		else if( num == 5)
		{
			area_data_06 = temp_data;
		}
		else if( num == 6)
		{
			area_data_07 = temp_data;
		}
		else if( num == 7)
		{
			area_data_08 = temp_data;
		}
		else if( num == 8)
		{
			area_data_09 = temp_data;
		}
		else if( num == 9)
		{
			area_data_10 = temp_data;
		}
	}
	
	/// <summary>
	/// Stores the caller's array itself, so later writes through either reference, such as
	/// in_food_menu unlocking stage 0, are seen by both.
	/// </summary>
	public void area_data_setting( int num , int[] data )
	{
		if( num == 0)
		{
			area_data_01 = data;
		}
		else if( num == 1)
		{
			area_data_02 = data;		
		}
		else if( num == 2)
		{
			area_data_03 = data;	
		}
		else if( num == 3)
		{
			area_data_04 = data;	
		}
		else if( num == 4)
		{
			area_data_05 = data;	
		}
		else if( num == 5)
		{
			area_data_06 = data;	
		}
		else if( num == 6)
		{
			area_data_07 = data;	
		}
		else if( num == 7)
		{
			area_data_08 = data;	
		}
		else if( num == 8)
		{
			area_data_09 = data;	
		}
		else if( num == 9)
		{
			area_data_10 = data;	
		}
	}
	
	public void set_now_page()
	{
		int start_num = 0;
		int end_num = 0;
		int i2 = 0;
		if( now_page < 1 )
		{
			now_page = 1;		
		}
		if( now_page > 3)
		{
			now_page = 3;		
		}
		if( now_page == 1)
		{
			start_num =  0;
			end_num = 3;
		}
		else if( now_page == 2)
		{
			start_num =  4;
			end_num = 7;
		}
		else if( now_page == 3)
		{
			start_num =  8;
			end_num = 11;
		}
		
		// i2 counts the four on-screen slots 0 to 3 while i walks the area indices; page 2 maps
		// areas 4 to 7 onto slots 0 to 3.
		for( i = start_num ; i <= end_num ; i = i +1 )
		{
			food_bg_set(i2 , i );
			i2 = i2+1;
		}
	}
	
	void food_bg_set( int no1 , int no2 )
	{
		string temp_atlas_name = "sub_food_atlas_1";
		string temp_star_name = "st_star0";
		// Areas 10 and 11 get no atlas assignment and keep whatever the sprite already had.
		if( no2 < 10 )
		{
			food_img[no1].atlas = food_atlas[no2];
		}
		// Empty slots hide the image entirely with zero alpha and dim the background to half.
		if( area_all_data[no2] == 999 )
		{
			food_button[no1].data2 = "none";
			food_button[no1].data3 = "none";
			food_img[no1].color = new Color( 0f , 0f , 0f , 0f );
			food_img[no1].MakePixelPerfect();
			food_img_trans[no1].localScale = new Vector3( 0.8f , 0.8f , 0.8f );
			food_bg[no1].color = new Color( 1f , 1f , 1f , 0.5f );
			food_label[no1].text = "???";
			food_star[no1].enabled = false;
		}
		else if( area_all_data[no2] == 6 )
		{
			food_button[no1].data2 = "none";
			food_button[no1].data3 = "none";
			// Locked areas load their sprite name, e.g. area 4 gives "st_img_5_5", but keep it
			// invisible.
			food_img[no1].spriteName = "st_img_" + ( no2 + 1 ) + "_5";
			food_img[no1].color = new Color( 1f , 1f , 1f , 0f );
			food_img[no1].MakePixelPerfect();
			food_img_trans[no1].localScale = new Vector3( 0.8f , 0.8f , 0.8f );
			food_bg[no1].color = new Color( 1f , 1f , 1f , 0.3f );
			food_label[no1].text = "???";
			food_star[no1].enabled = false;
		}
		else 
		{
			// The star sprite follows the area value; a value outside 0 to 5 keeps the default
			// "st_star0".
			if( area_all_data[no2] == 5)
			{
				temp_star_name = "st_star5";
			}
			else if( area_all_data[no2] == 4)
			{
				temp_star_name = "st_star4";
			}
			else if( area_all_data[no2] == 3)
			{
				temp_star_name = "st_star3";
			}
			else if( area_all_data[no2] == 2)
			{
				temp_star_name = "st_star2";
			}
			else if( area_all_data[no2] == 1)
			{
				temp_star_name = "st_star1";
			}
			else if( area_all_data[no2] == 0)
			{
				temp_star_name = "st_star0";
			}
			// Only unlocked areas carry their index in data2; the others send "none", which Update
			// ignores.
			food_button[no1].data2 = no2.ToString();
			food_button[no1].data3 = "none";
			food_img[no1].spriteName = "st_img_" + ( no2 + 1 ) + "_5";
			food_img[no1].color = new Color( 1f , 1f , 1f , 1f );
			food_img[no1].MakePixelPerfect();
			food_img_trans[no1].localScale = new Vector3( 0.8f , 0.8f , 0.8f );
			food_bg[no1].color = new Color( 1f , 1f , 1f , 1f );
			food_label[no1].text = area_all_name[no2];
			food_star[no1].spriteName = temp_star_name;
			food_star[no1].enabled = true;
		}
	}
	
	public void in_food_menu( int no1 )
	{
		exit_back_button.data2 = "back";
		exit_back_button.data3 = "none";
		exit_back_img.spriteName = "ss_back_button";

		// The page containing the chosen area is stored so that "back" reopens it; indices above
		// 7, including out-of-range ones, map to page 3.
		if( no1 >= 0 && no1 <= 3 )
		{
			now_page = 1;
		}
		else if( no1 >= 4 && no1 <= 7 )
		{
			now_page = 2;
		}
		else 
		{
			now_page = 3;
		}
		
		now_menu = "in_food";
		food_collider.buttons_on( false );
		in_food_collider.buttons_on( true );
		food_obj.SetActive( false );
		in_food_obj.SetActive( true );
		int[] temp_stdata = new int [6];
		// For no1 outside 0 to 9, temp_stdata stays a fresh all-zero array, so every stage shows
		// as open with no stars.
		if( no1 == 0 )
		{
			temp_stdata = area_data_01;
		}
		else if( no1 == 1 )
		{
			temp_stdata = area_data_02;
		}
		else if( no1 == 2 )
		{
			temp_stdata = area_data_03;
		}
		else if( no1 == 3 )
		{
			temp_stdata = area_data_04;
		}
		else if( no1 == 4 )
		{
			temp_stdata = area_data_05;
		}
		else if( no1 == 5 )
		{
			temp_stdata = area_data_06;
		}
		else if( no1 == 6 )
		{
			temp_stdata = area_data_07;
		}
		else if( no1 == 7 )
		{
			temp_stdata = area_data_08;
		}
		else if( no1 == 8 )
		{
			temp_stdata = area_data_09;
		}
		else if( no1 == 9 )
		{
			temp_stdata = area_data_10;
		}
		
		// temp_stdata is the stored area array itself, so this permanently unlocks the first stage
		// of any opened area.
		if( temp_stdata[0] == 6 )
		{
			temp_stdata[0] = 0;		
		}
		
		int i2 = 0;
		int i3 = 0;
		// i and i2 advance together over the six stages; i picks the star row and i2 the
		// background, image and button slot.
		for( i = 0 ; i <= 5 ; i = i + 1 )
		{
			if( no1 < 10 )
			{
				in_food_img[i2].atlas = food_atlas[no1];
			}
			if( temp_stdata[i] == 6 )
			{	
				in_food_bg[i2].color = new Color( 1f , 1f , 1f , 0.5f );
				// Stage sprites are named by area and stage, e.g. area 2 stage 3 gives
				// "st_img_3_3".
				in_food_img[i2].spriteName = "st_img_" + ( no1 + 1 ) + "_" + i2;
				in_food_img[i2].MakePixelPerfect();
				in_food_img[i2].color = new Color( 1f , 1f , 1f , 0f );
				in_food_button[i2].data2 = "none";
				in_food_button[i2].data3 = "none";
				UISprite[] temp_star = new UISprite [5];
				if( i == 0 )
				{
					temp_star = in_food_star_1;				
				}
				else if( i == 1 )
				{
					temp_star = in_food_star_2;				
				}
				else if( i == 2 )
				{
					temp_star = in_food_star_3;				
				}
				else if( i == 3 )
				{
					temp_star = in_food_star_4;				
				}
				else if( i == 4 )
				{
					temp_star = in_food_star_5;				
				}
				else if( i == 5 )
				{
					temp_star = in_food_star_6;				
				}
				// The sixth stage uses a row of five big stars, the others three small ones.
				if( i2 == 5)
				{
					for( i3 = 0 ; i3 <= 4 ; i3 = i3 + 1 )
					{
						temp_star[i3].spriteName = "big_star_off";
					}
				}
				else
				{
					for( i3 = 0 ; i3 <= 2 ; i3 = i3 + 1 )
					{
						temp_star[i3].spriteName = "small_star_off";
					}
				}
			}
			else 
			{
				in_food_bg[i2].color = new Color( 1f , 1f , 1f , 1f );
				in_food_img[i2].spriteName = "st_img_" + ( no1 + 1 ) + "_" + i2;
				in_food_img[i2].MakePixelPerfect();
				in_food_img[i2].color = new Color( 1f , 1f , 1f , 1f );
				// data2 holds the area and data3 the stage, e.g. "3" and "4" for area 3 stage 4.
				in_food_button[i2].data2 = no1.ToString();
				in_food_button[i2].data3 = i2.ToString();
				UISprite[] temp_star = new UISprite [5];
				if( i == 0 )
				{
					temp_star = in_food_star_1;				
				}
				else if( i == 1 )
				{
					temp_star = in_food_star_2;				
				}
				else if( i == 2 )
				{
					temp_star = in_food_star_3;				
				}
				else if( i == 3 )
				{
					temp_star = in_food_star_4;				
				}
				else if( i == 4 )
				{
					temp_star = in_food_star_5;				
				}
				else if( i == 5 )
				{
					temp_star = in_food_star_6;				
				}
				if( i2 == 5)
				{
					for( i3 = 0 ; i3 <= 4 ; i3 = i3 + 1 )
					{
						// Stars light while their index is below the stored count: a value of 2
						// lights the first two, and 5 lights all five big stars.
						if( i3 < temp_stdata[i])
						{
							temp_star[i3].spriteName = "big_star";
						}
						else 
						{
							temp_star[i3].spriteName = "big_star_off";
						}
					}
				}
				else
				{
					// Small rows have three stars, so a value of 4 or 5 still lights only three.
					for( i3 = 0 ; i3 <= 2 ; i3 = i3 + 1 )
					{
						if( i3 < temp_stdata[i])
						{
							temp_star[i3].spriteName = "small_star";
						}
						else 
						{
							temp_star[i3].spriteName = "small_star_off";
						}
					}
				}
			}
		i2 = i2+1;
		}
	}
}
