/*
 * Drives a three-character carousel on the area select screen and records which area is chosen.
 * Each frame, Update turns a left or right drag from InputControllerMgr into a "chara_change"
 * request in data_bank, then consumes any pending request in the same frame. A change plays the
 * outgoing and incoming face tweens, sets the stars, the name sprite and the start button, and
 * rotates the three face names. A "start_menu"/"start" request fades the blocker and loads the
 * next scene through the next_scene coroutine.
 */
using UnityEngine;
using System.Collections;

public class AreaSelectUIMgr : MonoBehaviour {

    /// <summary>
    /// Shared message slot: Update acts only while work is true; data1 holds the command and data2
    /// its argument.
    /// </summary>
    public nui_data_bank data_bank = null;
    private string temp_string;

    /// <summary>
    /// The three names form a ring that Update rotates on each change; the starting ring (bunny
    /// now, cat before, bear next) matches currentAreaNumber = 1 set in Start.
    /// </summary>
    private string face_now     = "bunny";
    private string face_before  = "cat";
    private string face_next    = "bear";

    public nui_tween3_exchanger face_bunny  = null;
    public nui_tween3_exchanger face_cat    = null;
    public nui_tween3_exchanger face_bear   = null;

    /// <summary>
    /// Star tweens: bunny calls exchage_01 on all three, cat calls exchage_02 on star3 only, and
    /// bear calls exchage_02 on star2 and star3.
    /// </summary>
    public nui_tween3_exchanger star1 = null;
    public nui_tween3_exchanger star2 = null;
    public nui_tween3_exchanger star3 = null;

    public nui_tween3_exchanger ch_name_script = null;
    public UISprite ch_name_sprite = null;
    public BoxCollider button_collider = null;
    public UISprite button_sprite = null;
    public TweenAlpha full_block = null;

    /// <summary>
    /// Static, so other scripts can read the selection without a reference: 1 for bunny, 2 for cat,
    /// 3 for bear.
    /// </summary>
    public static int currentAreaNumber;

    // Use this for initialization
    void Start () {
        currentAreaNumber = 1;
	}
	
	// Update is called once per frame
	void Update () {

        // Resetting dragState to "none" makes one drag produce exactly one change, and the request
        // written here is consumed by the block below in the same frame.
        if(InputControllerMgr.dragState == "left")
        {
            data_bank.work = true;
            data_bank.data1 = "chara_change";
            data_bank.data2 = "left";
            InputControllerMgr.dragState = "none";
        }
        else if(InputControllerMgr.dragState == "right")
        {
            data_bank.work = true;
            data_bank.data1 = "chara_change";
            data_bank.data2 = "right";
            InputControllerMgr.dragState = "none";
        }

        
        if (data_bank.work)
        {
            // Cleared before handling, so each request is processed once even if data1 matches
            // nothing.
            data_bank.work = false;

            if(data_bank.data1 == "chara_change")
            {
                if(data_bank.data2 == "left")
                {                   
                    // On a left change the current face leaves with exchage_04 and the face in
                    // face_before comes in with exchage_01.
                    if(face_now == "bunny")
                    {
                        face_bunny.exchage_04();
                    }
                    else if(face_now == "cat")
                    {
                        face_cat.exchage_04();
                    }
                    else if(face_now == "bear")
                    {
                        face_bear.exchage_04();
                    }             
                    
                    // Only the bunny selection enables the button collider at full alpha; cat and
                    // bear disable it and draw the button at alpha 0.3.
                    if(face_before == "bunny")
                    {
                        button_collider.enabled = true;
                        button_sprite.color = new Color(1.0f, 1.0f, 1.0f, 1.0f);

                        face_bunny.exchage_01();

                        star1.exchage_01();
                        star2.exchage_01();
                        star3.exchage_01();

                        ch_name_script.exchage_01();
                        ch_name_sprite.spriteName = "name_rabbit";
                        ch_name_sprite.MakePixelPerfect();
                        currentAreaNumber = 1;
                    }
                    else if(face_before == "cat")
                    {
                        button_collider.enabled = false;
                        button_sprite.color = new Color(1.0f, 1.0f, 1.0f, 0.3f);

                        face_cat.exchage_01();

                        star1.exchage_01();
                        star2.exchage_01();
                        star3.exchage_02();

                        ch_name_script.exchage_01();
                        ch_name_sprite.spriteName = "name_cat";
                        ch_name_sprite.MakePixelPerfect();
                        currentAreaNumber = 2;
                    }
                    else if(face_before == "bear")
                    {
                        button_collider.enabled = false;
                        button_sprite.color = new Color(1.0f, 1.0f, 1.0f, 0.3f);

                        face_bear.exchage_01();

                        star1.exchage_01();
                        star2.exchage_02();
                        star3.exchage_02();

                        ch_name_script.exchage_01();
                        ch_name_sprite.spriteName = "name_bear";
                        ch_name_sprite.MakePixelPerfect();
                        currentAreaNumber = 3;
                    }

                    // Left rotation, traced from the start: now bunny, before cat, next bear
                    // becomes now cat, before bear, next bunny, and cat's branch above set
                    // currentAreaNumber to 2.
                    temp_string = face_now;
                    face_now    = face_before;
                    face_before = face_next;
                    face_next   = temp_string;
                }
                else if(data_bank.data2 == "right")
                {
                    // On a right change the current face leaves with exchage_02 and the face in
                    // face_next comes in with exchage_03.
                    if(face_now == "bunny")
                    {
                        face_bunny.exchage_02();
                    }
                    else if(face_now == "cat")
                    {
                        face_cat.exchage_02();
                    }
                    else if(face_now == "bear")
                    {
                        face_bear.exchage_02();
                    }  

                    if(face_next == "bunny")
                    {
                        button_collider.enabled = true;
                        button_sprite.color = new Color(1.0f, 1.0f, 1.0f, 1.0f);

                        face_bunny.exchage_03();

                        star1.exchage_01();
                        star2.exchage_01();
                        star3.exchage_01();

                        ch_name_script.exchage_01();
                        ch_name_sprite.spriteName = "name_rabbit";
                        ch_name_sprite.MakePixelPerfect();
                        currentAreaNumber = 1;
                    }
                    else if(face_next == "cat")
                    {
                        button_collider.enabled = false;
                        button_sprite.color = new Color(1.0f, 1.0f, 1.0f, 0.3f);

                        face_cat.exchage_03();
                        
                        star1.exchage_01();
                        star2.exchage_01();
                        star3.exchage_02();

                        ch_name_script.exchage_01();
                        ch_name_sprite.spriteName = "name_cat";
                        ch_name_sprite.MakePixelPerfect();
                        currentAreaNumber = 2;
                    }
                    else if(face_next == "bear")
                    {
                        button_collider.enabled = false;
                        button_sprite.color = new Color(1.0f, 1.0f, 1.0f, 0.3f);

                        face_bear.exchage_03();

                        star1.exchage_01();
                        star2.exchage_02();
                        star3.exchage_02();

                        ch_name_script.exchage_01();
                        ch_name_sprite.spriteName = "name_bear";
                        ch_name_sprite.MakePixelPerfect();
                        currentAreaNumber = 3;
                    }

                    // Right rotation, traced from the start: now bunny, before cat, next bear
                    // becomes now bear, next cat, before bunny, and bear's branch above set
                    // currentAreaNumber to 3.
                    temp_string = face_now;
                    face_now    = face_next;
                    face_next   = face_before;
                    face_before = temp_string;
                } 

            }
            
            if(data_bank.data1 == "start_menu" && data_bank.data2 == "start")
            {
                // The collider is disabled before the fade, so the button cannot start a second
                // transition while the scene loads.
                button_collider.enabled = false;
                full_block.PlayReverse();
                StartCoroutine(next_scene("stage_select")); 
            }
        }      
	}

    //씬이동
    IEnumerator next_scene(string data)
    {
        // WaitForSeconds counts scaled time, so with timeScale at 0 the 0.5 second wait below
        // would never end.
        if (Time.timeScale == 0)
        {
            Time.timeScale = 1;
        }

        yield return new WaitForSeconds(0.5f);

        if (data == "stage_select")
        {
            // The current scene name is stored before loading, so the next scene can read where it
            // was entered from.
            PlayerPrefs.SetString("BeforeSceneName", Application.loadedLevelName);
            Application.LoadLevel("stage_select");
            print("load scene " + data);
        }
        
    }
}
