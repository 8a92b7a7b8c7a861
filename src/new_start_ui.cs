/*
 * Runs a title screen where the player turns a ring of three character faces (bunny, cat, bear)
 * and presses start. Clicks arrive through the shared nui_data_bank, which Update polls and
 * clears. A "chara_change" message rotates the ring left or right and restyles the name, stars and
 * start button. A "start_menu"/"start" message fades the screen and loads stage_select after half
 * a second. face_now, face_before and face_next always hold the three names once each, and only
 * the bunny leaves the start button enabled.
 */
using UnityEngine;
using System.Collections;

public class new_start_ui : MonoBehaviour
{
	public nui_data_bank data_bank;
	private string temp_string;
	
	//bunny -> cat -> bear
	public nui_tween3_exchanger face_bunny;
	public nui_tween3_exchanger face_cat;
	public nui_tween3_exchanger face_bear;
	public nui_tween3_exchanger star1;
	public nui_tween3_exchanger star2;
	public nui_tween3_exchanger star3;
	public nui_tween3_exchanger ch_name_script;
	public UISprite ch_name_sprite;
	public BoxCollider button_collider;
	public UISprite button_sprite;
	
	public TweenAlpha full_block;
	
	private string face_now = "bunny";
	private string face_before = "cat";
	private string face_next = "bear";
	
	void Start()
	{
		// Stores the current scene name in PlayerPrefs under the key BeforeSceneName.
		PlayerPrefs.SetString ("BeforeSceneName", Application.loadedLevelName);
	}
	
	
	
	// Update is called once per frame
	void Update ()
	{
		if(data_bank.work == true)
		{
			
			data_bank.work = false;
			
			
			if(data_bank.data1 == "chara_change") {
			
				// Left: the current face leaves with preset 4 and face_before enters with preset
				// 1, then the ring rotates. Starting from bunny/cat/bear (now/before/next), one
				// left step gives cat/bear/bunny.
				if(data_bank.data2 == "left") {
					if(face_now == "bunny") {
						face_bunny.exchage_04 ();
					}
					else if(face_now == "cat") {
						face_cat.exchage_04 ();
					}
					else if(face_now == "bear") {
						face_bear.exchage_04 ();
					}
					
					// The bunny enables the start collider at full alpha, while cat and bear
					// disable it and dim the button to 0.3 alpha. The stars get preset 1 on three,
					// two or one of them for bunny, cat and bear, and preset 2 on the rest.
					if(face_before == "bunny") {
						button_collider.enabled = true;
						button_sprite.color = new Color (1f, 1f, 1f, 1f);
						face_bunny.exchage_01 ();
						star1.exchage_01 ();
						star2.exchage_01 ();
						star3.exchage_01 ();
						ch_name_script.exchage_01 ();
						ch_name_sprite.spriteName = "name_rabbit";
						ch_name_sprite.MakePixelPerfect();
						
					}
					else if(face_before == "cat") {
						button_collider.enabled = false;
						button_sprite.color = new Color (1f, 1f, 1f, 0.3f);
						face_cat.exchage_01 ();
						star1.exchage_01 ();
						star2.exchage_01 ();
						star3.exchage_02 ();
						ch_name_script.exchage_01 ();
						ch_name_sprite.spriteName = "name_cat";
						ch_name_sprite.MakePixelPerfect();
					}
					else if(face_before == "bear") {
						button_collider.enabled = false;
						button_sprite.color = new Color (1f, 1f, 1f, 0.3f);
						face_bear.exchage_01 ();
						star1.exchage_01 ();
						star2.exchage_02 ();
						star3.exchage_02 ();
						ch_name_script.exchage_01 ();
						ch_name_sprite.spriteName = "name_bear";
						ch_name_sprite.MakePixelPerfect();
					}
					
					temp_string = face_now;
					face_now = face_before;
					face_before = face_next;
					face_next = temp_string;
					
					
				}
				else if(data_bank.data2 == "right") {
					// Right: the current face leaves with preset 2 and face_next enters with
					// preset 3. Starting from bunny/cat/bear, one right step gives bear/bunny/cat.
					if(face_now == "bunny") {
						face_bunny.exchage_02 ();
					}
					else if(face_now == "cat") {
						face_cat.exchage_02 ();
					}
					else if(face_now == "bear") {
						face_bear.exchage_02 ();
					}
					
					if(face_next == "bunny") {
						button_collider.enabled = true;
						button_sprite.color = new Color (1f, 1f, 1f, 1f);
						face_bunny.exchage_03 ();
						star1.exchage_01 ();
						star2.exchage_01 ();
						star3.exchage_01 ();
						ch_name_script.exchage_01 ();
						ch_name_sprite.spriteName = "name_rabbit";
						ch_name_sprite.MakePixelPerfect();
					}
					else if(face_next == "cat") {
						button_collider.enabled = false;
						button_sprite.color = new Color (1f, 1f, 1f, 0.3f);
						face_cat.exchage_03 ();
						star1.exchage_01 ();
						star2.exchage_01 ();
						star3.exchage_02 ();
						ch_name_script.exchage_01 ();
						ch_name_sprite.spriteName = "name_cat";
						ch_name_sprite.MakePixelPerfect();
					}
					else if(face_next == "bear") {
						button_collider.enabled = false;
						button_sprite.color = new Color (1f, 1f, 1f, 0.3f);
						face_bear.exchage_03 ();
						star1.exchage_01 ();
						star2.exchage_02 ();
						star3.exchage_02 ();
						ch_name_script.exchage_01 ();
						ch_name_sprite.spriteName = "name_bear";
						ch_name_sprite.MakePixelPerfect();
					}
					
					temp_string = face_now;
					face_now = face_next;
					face_next = face_before;
					face_before = temp_string;
				}
			}
			
			
			if(data_bank.data1 == "start_menu")
			{
				
				if(data_bank.data2 == "start")
				{
					// Disabling the collider first means a second click cannot start another
					// transition during the half-second wait.
					button_collider.enabled = false;
					full_block.PlayReverse ();
					// The coroutine is started by name with the scene string as its argument,
					// while full_block plays in reverse.
					StartCoroutine("next_scene", "stage_select");
				}
				
				
			}
		}
		
	}
	
	
	
	IEnumerator next_scene(string data)
	{
		// WaitForSeconds counts scaled time, so a time scale of zero would stall this wait
		// forever; the scale is therefore restored to 1 first.
		if(Time.timeScale == 0) {
			Time.timeScale = 1;
		}
		yield return new WaitForSeconds(0.5F);
		if(data == "stage_select") {
			Application.LoadLevel("stage_select");
			print ("load scene " + data);
		}
	}
}
