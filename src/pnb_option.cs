/*
 * Runs the options panel for music, sound and vibration. Each setting is stored as an int through
 * ES2, 1 for on and 0 for off, under MusicVol, SoundVol and Vibrate. open_set must run first: it
 * finds or creates the SoundMgr, reads the stored values and redraws all three switches. The
 * toggle methods then flip one setting, save it and, for music and sound, apply the volume. Every
 * array is indexed 0 for music, 1 for sound and 2 for vibration.
 */
using UnityEngine;

public class pnb_option : MonoBehaviour {
	public bool music_on;
	public bool sound_on;
	public bool vibration_on;
	
	public UIButton[] button_bar_img;
		
	public UISprite[] button_bar_sprite;
	
	public nui_tween3_cross[] button_cross;
	public Transform[] button_trans;
	
	public UILabel[] button_on;
	public UILabel[] button_off;
	
	/// <summary>
	/// When true, the _now methods leave the alpha of the on and off labels unchanged.
	/// </summary>
	public bool label_off;
	
	/// <summary>
	/// Filled by open_set. The toggle methods call it directly, so they require open_set to have
	/// run.
	/// </summary>
	public SoundMgr soundMgr;
	
	public void open_set(){	
		if(soundMgr ==null){		
		  // Looks for an existing scene object named SoundMgr before loading a new one from
		  // Resources at sound/SoundMgr.
		  GameObject go = GameObject.Find("SoundMgr");					
			if(go == null){		
			   go = Instantiate(Resources.Load("sound/SoundMgr") as  GameObject) as GameObject;
				// Instantiate gives the copy a (Clone) suffix; this log prints the name without
				// it, but the object itself is not renamed.
				print(go.name.Replace("(Clone)",string.Empty));					
			}		
			soundMgr = go.GetComponent<SoundMgr>();
		}
		
		soundMgr.PlaySound("3_Button");
		 
		// Any stored value other than 1 reads as off.
		music_on = (ES2.Load<int>("MusicVol") ==1 ? true :false);
		sound_on = (ES2.Load<int>("SoundVol") ==1 ? true :false);
		vibration_on= (ES2.Load<int>("Vibrate") ==1 ? true :false);

		
		
		
		// Each _now call plays the button sound again, so opening the panel plays it four times.
		music_button_now(music_on);
		sound_button_now(sound_on);
		vibration_button_now(vibration_on);
		
	}
	
	
	/// <summary>
	/// Flips the music flag, swaps the bar sprite, saves 0 or 1 and sets the music volume to 0 or
	/// 1. MakePixelPerfect resizes the sprite to the pixel size of the new image.
	/// </summary>
	public void music_button(){
		soundMgr.PlaySound("3_Button");
		if(music_on){
			button_bar_sprite[0].spriteName = "botton_off_board";		
			button_bar_img[0].normalSprite = "botton_off_board";
			button_bar_sprite[0].MakePixelPerfect();
			music_on = false;
			
			ES2.Save(0, "MusicVol");
			soundMgr.SetMusicVol(0.0f);
		}else{
			button_bar_sprite[0].spriteName = "button_on_board";		
			button_bar_img[0].normalSprite = "button_on_board";
			button_bar_sprite[0].MakePixelPerfect();
			music_on = true;
			ES2.Save(1, "MusicVol");
			soundMgr.SetMusicVol(1.0f);
		}
	}
	
	public void sound_button(){
		soundMgr.PlaySound("3_Button");
		if(sound_on){
			button_bar_sprite[1].spriteName = "botton_off_board";		
			button_bar_img[1].normalSprite = "botton_off_board";
			button_bar_sprite[1].MakePixelPerfect();
			sound_on = false;
			ES2.Save(0, "SoundVol");
			soundMgr.SetSoundvol(0);
		}else{
			button_bar_sprite[1].spriteName = "button_on_board";		
			button_bar_img[1].normalSprite = "button_on_board";
			button_bar_sprite[1].MakePixelPerfect();	
			sound_on = true;
			ES2.Save(1, "SoundVol");
			soundMgr.SetSoundvol(1);
		}
	}
	
	/// <summary>
	/// Saves only the vibration flag; nothing in this method triggers or sets vibration.
	/// </summary>
	public void vibration_button(){
		soundMgr.PlaySound("3_Button");
		if(vibration_on){
			button_bar_sprite[2].spriteName = "botton_off_board";		
			button_bar_img[2].normalSprite = "botton_off_board";
			button_bar_sprite[2].MakePixelPerfect();
			vibration_on = false;
			
			ES2.Save(0, "Vibrate");			
		}else{
			button_bar_sprite[2].spriteName = "button_on_board";		
			button_bar_img[2].normalSprite = "button_on_board";
			button_bar_sprite[2].MakePixelPerfect();
			vibration_on = true;
			
			ES2.Save(1, "Vibrate");			
		
		}
	}
	
	/// <summary>
	/// Draws a switch for the given state without saving it. On uses cross status 2 and puts the
	/// knob at x -44; off uses status 1 and puts it at x 44.
	/// </summary>
	void music_button_now(bool order){
		soundMgr.PlaySound("3_Button");
		if(order){
			button_bar_sprite[0].spriteName = "button_on_board";		
			button_bar_img[0].normalSprite = "button_on_board";
			button_cross[0].now_status = 2;
			button_cross[0].cross();
			button_trans[0].localPosition = new Vector3(-44,0,0);
			if(label_off){
			}
			else{			
				button_on[0].alpha = 1;
				button_off[0].alpha = 0;	
			}
		}else{
			button_bar_sprite[0].spriteName = "botton_off_board";		
			button_bar_img[0].normalSprite = "botton_off_board";
			button_cross[0].now_status = 1;
			button_cross[0].cross();
			button_trans[0].localPosition = new Vector3(44,0,0);
			if(label_off){
			}
			else{			
				button_on[0].alpha = 0;
				button_off[0].alpha = 1;	
			}
		}
	}	

	void sound_button_now(bool order){
		soundMgr.PlaySound("3_Button");
		if(order){
			button_bar_sprite[1].spriteName = "button_on_board";		
			button_bar_img[1].normalSprite = "button_on_board";
			button_cross[1].now_status = 2;
			button_cross[1].cross();
			button_trans[1].localPosition = new Vector3(-44,0,0);
			if(label_off){
			}
			else{			
				button_on[1].alpha = 1;
				button_off[1].alpha = 0;	
			}
		}else{
		
			button_bar_sprite[1].spriteName = "botton_off_board";		
			button_bar_img[1].normalSprite = "botton_off_board";
			button_cross[1].now_status = 1;
			button_cross[1].cross();
			button_trans[1].localPosition = new Vector3(44,0,0);
			if(label_off){
			}
			else{			
				button_on[1].alpha = 0;
				button_off[1].alpha = 1;	
			}
		}
	}	
	
	void vibration_button_now(bool order){
		soundMgr.PlaySound("3_Button");
		if(order){
			button_bar_sprite[2].spriteName = "button_on_board";		
			button_bar_img[2].normalSprite = "button_on_board";
			button_cross[2].now_status = 2;
			button_cross[2].cross();
			button_trans[2].localPosition = new Vector3(-44,0,0);
						if(label_off){
			}
			else{			
				button_on[2].alpha = 1;
				button_off[2].alpha = 0;	
			}
		}else{
		
			button_bar_sprite[2].spriteName = "botton_off_board";		
			button_bar_img[2].normalSprite = "botton_off_board";
			button_cross[2].now_status = 1;
			button_cross[2].cross();
			button_trans[2].localPosition = new Vector3(44,0,0);
						if(label_off){
			}
			else{			
				button_on[2].alpha = 0;
				button_off[2].alpha = 1;	
			}
		}
	}	
}
