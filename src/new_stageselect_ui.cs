/*
 * Drives a stage-select screen built from NGUI sprites and nui_tween3_exchanger tween presets.
 * Outside callers, and the debug keys in Update, change the visuals through ui_order, which takes
 * a target group name and an action name and then swaps sprites, toggles widgets or plays tween
 * presets. Each frame, Update also polls the shared nui_data_bank; when a message with data1 set
 * to "stage" arrives, all six sub-menu colliders are disabled. sub_tw_restart replays the entrance
 * preset of the first five sub tweens after a one-second delay.
 */
using UnityEngine;
using System.Collections;

public class new_stageselect_ui : MonoBehaviour
{
	/// <summary>
	/// When true, Update maps the keys q, w, e, r, t, y, u, i and o to the food actions of
	/// ui_order. The keys are checked in that order, so at most one action runs per frame.
	/// </summary>
	public bool test_key = false;
	
	
	public nui_data_bank data_bank;
	public UISprite progress_img;
	public nui_tween3_exchanger sub_tw_01;
	public nui_tween3_exchanger sub_tw_02;
	public nui_tween3_exchanger sub_tw_03;
	public nui_tween3_exchanger sub_tw_04;
	public nui_tween3_exchanger sub_tw_05;
	public BoxCollider sub_collider_01;
	public BoxCollider sub_collider_02;
	public BoxCollider sub_collider_03;
	public BoxCollider sub_collider_04;
	public BoxCollider sub_collider_05;
	public UISprite food_img;
	public nui_tween3_exchanger food_tw;
	public UISprite mini01_img;
	public UISprite mini01_star;
	public UISprite mini02_img;
	public UISprite mini02_star;
	public UISprite mini03_img;
	public UISprite mini03_star;
	public UISprite mini04_img;
	public UISprite mini04_star;
	public UISprite mini05_img;
	public UISprite mini05_star;
	public TweenAlpha full_block;
	public nui_tween3_exchanger sub_tw_06;
	public BoxCollider sub_collider_06;
	
	/// <summary>
	/// Holds five large star sprites that the food "starN" actions fill from left to right. The
	/// array needs at least five entries, or those actions throw.
	/// </summary>
	public UISprite[] big_star;
	
	public UISprite food_name_img;
	
	public UILabel currentAreaNumber;
	
	public void Init()
	{	
	}
	
	// Use this for initialization
	void Start ()
	{
		Init();
	}
	
	// Update is called once per frame
	void Update ()
	{
		if(test_key == true) 
		{
			if(Input.GetKeyDown("q"))
			{
				ui_order("food", "progress_done");
			}
			else if(Input.GetKeyDown("w"))
			{
				ui_order("food", "progress_doing");
			}
			else if(Input.GetKeyDown("e"))
			{
				ui_order("food", "progress_off");
			}
			else if(Input.GetKeyDown("r"))
			{
				ui_order("food", "img_on");
			}
			else if(Input.GetKeyDown("t"))
			{
				ui_order("food", "img_off");
			}
			else if(Input.GetKeyDown("y"))
			{
				ui_order("food", "fight_on");
			}
			else if(Input.GetKeyDown("u"))
			{
				ui_order("food", "fight_off");
			}
			else if(Input.GetKeyDown("i"))
			{
				ui_order("food", "title_on");
			}
			else if(Input.GetKeyDown("o"))
			{
				ui_order("food", "title_off");
			}
			
		}
		
		// The data bank works as a one-slot mailbox. Clearing work here consumes the message so it
		// is handled in one frame only, and a second send before this frame overwrites the first.
		if(data_bank.work == true)
		{
			data_bank.work = false;
			
			
			// A "stage" message locks every sub-menu entry, including the sixth fight entry, so
			// none of them takes further clicks; data2 and data3 are not read.
			if(data_bank.data1 == "stage")
			{
				sub_collider_01.enabled = false;
				sub_collider_02.enabled = false;
				sub_collider_03.enabled = false;
				sub_collider_04.enabled = false;
				sub_collider_05.enabled = false;
				sub_collider_06.enabled = false;
			}
			
		}
		
	}
	
	
	public void sub_tw_restart()
	{
		// Starts the coroutine by name. Calling this again within the one-second wait starts a
		// second, separate replay.
		StartCoroutine ("restart_tw_work");
	}
	
	IEnumerator restart_tw_work ()
	{
		// After one second, replays preset 1 on sub tweens 1 to 5. sub_tw_06 is driven only by the
		// fight_on and fight_off actions.
		yield return new WaitForSeconds(1.0F);
		sub_tw_01.exchage_01 ();
		sub_tw_02.exchage_01 ();
		sub_tw_03.exchage_01 ();
		sub_tw_04.exchage_01 ();
		sub_tw_05.exchage_01 ();
	}
	
	IEnumerator next_scene(string data)
	{
		yield return new WaitForSeconds(0.5F);
	}
	
	
	/// <summary>
	/// Dispatches on two strings: order picks the widget group (mini_01 to mini_05, or food) and
	/// order2 picks the action. Any pair that matches no branch does nothing. For example,
	/// ui_order("mini_03", "star2") sets mini03_star to "mini_star_02" and leaves mini03_img
	/// unchanged.
	/// </summary>
	public void ui_order(string order, string order2)
	{
		//Archivo de imagenes menu stage 1
		if(order == "mini_01") {
			// Every mini group follows the same pattern: on and off swap that stage's icon sprite,
			// and star0 to star3 pick the matching small star sprite.
			if(order2 == "on") {
				mini01_img.spriteName = "mini_mil_on";
			}
			else if(order2 == "off") {
				mini01_img.spriteName = "mini_mil_off";
			}
			else if(order2 == "star0") {
				mini01_star.spriteName = "mini_star_00";
			}
			else if(order2 == "star1") {
				mini01_star.spriteName = "mini_star_01";
			}
			else if(order2 == "star2") {
				mini01_star.spriteName = "mini_star_02";
			}
			else if(order2 == "star3") {
				mini01_star.spriteName = "mini_star_03";
			}
		}
		//Archivo de imagenes menu stage 2
		else if(order == "mini_02") {
			if(order2 == "on") {
				mini02_img.spriteName = "mini_sugar_on";
			}
			else if(order2 == "off") {
				mini02_img.spriteName = "mini_sugar_off";
			}
			else if(order2 == "star0") {
				mini02_star.spriteName = "mini_star_00";
			}
			else if(order2 == "star1") {
				mini02_star.spriteName = "mini_star_01";
			}
			else if(order2 == "star2") {
				mini02_star.spriteName = "mini_star_02";
			}
			else if(order2 == "star3") {
				mini02_star.spriteName = "mini_star_03";
			}
		}
		//Archivo de imagenes menu stage 3
		else if(order == "mini_03") {
			if(order2 == "on") {
				mini03_img.spriteName = "mini_egg_on";
			}
			else if(order2 == "off") {
				mini03_img.spriteName = "mini_egg_off";
			}
			else if(order2 == "star0") {
				mini03_star.spriteName = "mini_star_00";
			}
			else if(order2 == "star1") {
				mini03_star.spriteName = "mini_star_01";
			}
			else if(order2 == "star2") {
				mini03_star.spriteName = "mini_star_02";
			}
			else if(order2 == "star3") {
				mini03_star.spriteName = "mini_star_03";
			}
		}
		//Archivo de imagenes menu stage 4
		else if(order == "mini_04") {
			if(order2 == "on") {
				mini04_img.spriteName = "mini_baking_on";
			}
			else if(order2 == "off") {
				mini04_img.spriteName = "mini_baking_off";
			}
			else if(order2 == "star0") {
				mini04_star.spriteName = "mini_star_00";
			}
			else if(order2 == "star1") {
				mini04_star.spriteName = "mini_star_01";
			}
			else if(order2 == "star2") {
				mini04_star.spriteName = "mini_star_02";
			}
			else if(order2 == "star3") {
				mini04_star.spriteName = "mini_star_03";
			}
		}
		//Archivo de imagenes menu stage 5
		else if(order == "mini_05") {
			if(order2 == "on") {
				mini05_img.spriteName = "mini_jam_on";
			}
			else if(order2 == "off") {
				mini05_img.spriteName = "mini_jam_off";
			}
			else if(order2 == "star0") {
				mini05_star.spriteName = "mini_star_00";
			}
			else if(order2 == "star1") {
				mini05_star.spriteName = "mini_star_01";
			}
			else if(order2 == "star2") {
				mini05_star.spriteName = "mini_star_02";
			}
			else if(order2 == "star3") {
				mini05_star.spriteName = "mini_star_03";
			}
		}
		else if(order == "food") {
			if(order2 == "img_on") {
				// The sprite swap takes effect at once, while the preset 1 tween plays over its
				// configured time; img_off uses preset 2 instead.
				food_img.spriteName = "food_sand_on";
				food_tw.exchage_01();
			}
			else if(order2 == "img_off") {
				food_img.spriteName = "food_sand_off";
				food_tw.exchage_02();
			}
			else if(order2 == "progress_done") {
				// MakePixelPerfect resizes the widget to the new sprite's native size, so the done
				// and doing sprites each show at their own size before the widget is enabled.
				progress_img.spriteName = "mini_done";
				progress_img.MakePixelPerfect();
				progress_img.enabled = true;
			}
			else if(order2 == "progress_doing") {
				progress_img.spriteName = "mini_doing";
				progress_img.MakePixelPerfect();
				progress_img.enabled = true;
			}
			else if(order2 == "progress_off") {
				progress_img.enabled = false;
			}
			
			// This is a second, separate if chain. The progress actions above never match here and
			// the reverse also holds, so each call still performs at most one action.
			if(order2 == "title_on") {
				food_name_img.enabled = true;
			}
			else if(order2 == "title_off") {
				food_name_img.enabled = false;
			}
			else if(order2 == "fight_on") {
				// Plays preset 1 on the sixth sub tween and makes its collider clickable again,
				// which undoes the lock applied by a "stage" message. fight_off plays preset 2 and
				// disables the collider.
				sub_tw_06.exchage_01 ();
				sub_collider_06.enabled = true;
			}
			else if(order2 == "fight_off") {
				sub_tw_06.exchage_02 ();
				sub_collider_06.enabled = false;
			}
			else if(order2 == "star0") {
				// starN lights the first N of the five big stars and turns the rest off. For
				// star3, indices 0 to 2 get middle_star_on and indices 3 to 4 get middle_star_off.
				big_star[0].spriteName = "middle_star_off";
				big_star[1].spriteName = "middle_star_off";
				big_star[2].spriteName = "middle_star_off";
				big_star[3].spriteName = "middle_star_off";
				big_star[4].spriteName = "middle_star_off";
			}
			else if(order2 == "star1") {
				big_star[0].spriteName = "middle_star_on";
				big_star[1].spriteName = "middle_star_off";
				big_star[2].spriteName = "middle_star_off";
				big_star[3].spriteName = "middle_star_off";
				big_star[4].spriteName = "middle_star_off";
			}
			else if(order2 == "star2") {
				big_star[0].spriteName = "middle_star_on";
				big_star[1].spriteName = "middle_star_on";
				big_star[2].spriteName = "middle_star_off";
				big_star[3].spriteName = "middle_star_off";
				big_star[4].spriteName = "middle_star_off";
			}
			else if(order2 == "star3") {
				big_star[0].spriteName = "middle_star_on";
				big_star[1].spriteName = "middle_star_on";
				big_star[2].spriteName = "middle_star_on";
				big_star[3].spriteName = "middle_star_off";
				big_star[4].spriteName = "middle_star_off";
			}
			else if(order2 == "star4") {
				big_star[0].spriteName = "middle_star_on";
				big_star[1].spriteName = "middle_star_on";
				big_star[2].spriteName = "middle_star_on";
				big_star[3].spriteName = "middle_star_on";
				big_star[4].spriteName = "middle_star_off";
			}
			else if(order2 == "star5") {
				big_star[0].spriteName = "middle_star_on";
				big_star[1].spriteName = "middle_star_on";
				big_star[2].spriteName = "middle_star_on";
				big_star[3].spriteName = "middle_star_on";
				big_star[4].spriteName = "middle_star_on";
			}
		}
	}
	
	public void ui_reset()
	{
		print ("reset all progress");
		Init ();
	}
	
}
