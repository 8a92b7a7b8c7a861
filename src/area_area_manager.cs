/*
 * Drives the area-selection screen. An arrow command shifts every planet marker one step. An
 * "open_check" pass then finds the planet at position 0 and makes it the selected area. It writes
 * that area's localized name and star count to the labels, then shows either the select panel or
 * the lock panel. exchanger_order is the single entry point for showing and hiding the area and
 * stage widgets, and several of its branches call its own "open_check" branch again so the
 * selection stays in step after each transition. The flags area_ui_open and area_ui_lock record
 * which panel is shown, so each show or hide tween plays only when that state changes.
 */
using UnityEngine;
using UnityEngine.UI;
using System.Linq;

/// <summary>
/// 컴포넌트
/// </summary>
public class area_area_manager : MonoBehaviour
{
    /// <summary>
    /// Link through which this class reaches the stage manager, the lobby manager and the
    /// area_all_data and area_data_01 arrays read during open_check.
    /// </summary>
    public area_total_manager area_total_manager;

    /// <summary>
    /// Planet markers in area order. The index into this array is also the index into area_no_lock
    /// and the area_no_name_* arrays, so those arrays need at least as many entries as there are
    /// planets.
    /// </summary>
    public planet_mover[] planets;
    /// <summary>
    /// True while the select panel and the blue bottom button are shown. It is checked before each
    /// show or hide, so the same tween is not played twice in a row.
    /// </summary>
    public bool area_ui_open = false;
    /// <summary>
    /// True while the lock panel is shown for a locked area. When main_scene is "area", open_check
    /// keeps this flag and area_ui_open from both being true.
    /// </summary>
    public bool area_ui_lock = false;

    /// <summary>
    /// Holds the first area_all_data entry while open_check formats the count label.
    /// </summary>
    int temp_int;
    /// <summary>
    /// Loop index reused by both move directions in planet_move_order.
    /// </summary>
    int i;
    
    /// <summary>
    /// Per-area lock flag. It is copied onto each planet before that planet moves, and open_check
    /// reads it to choose between the select panel and the lock panel.
    /// </summary>
    public bool[] area_no_lock; // 잠김
    public string[] area_no_name; // 지역명
    /// <summary>
    /// One name array per language. open_check picks the array by language code and indexes it by
    /// the selected planet's index.
    /// </summary>
    public string[] area_no_name_kr; // 지역명
    public string[] area_no_name_en; // 지역명
    public string[] area_no_name_jp; // 지역명
    public string[] area_no_name_cs; // 지역명
    public string[] area_no_name_ct; // 지역명

    /// <summary>
    /// Tween switches. The "on" and show paths below call exchage_01 and the "off" and hide paths
    /// call exchage_02, always in pairs per widget.
    /// </summary>
    public nui_tween3_exchanger area_left_exchanger;
    public nui_tween3_exchanger area_right_exchanger;
    public nui_tween3_exchanger area_left_shiny_exchanger;
    public nui_tween3_exchanger area_right_shiny_exchanger;
    public nui_tween3_exchanger area_select_exchanger;
    public nui_tween3_exchanger area_lock_exchanger;
    public nui_tween3_exchanger exit_button_exchanger;
    public nui_tween3_exchanger bottom_button_exchanger;
    public nui_tween3_exchanger bottom_shiny_exchanger;
    public nui_tween3_exchanger middle_txt_exchanger;
    public nui_tween3_exchanger middle_txt_label1_exchanger;
    public nui_tween3_exchanger middle_txt_label2_exchanger;
    public nui_tween3_exchanger left_chara_exchanger;
    public nui_tween3_exchanger right_chara_exchanger;

    /// <summary>
    /// Both arrow sprites use the same names: "ui_left_arrow" for the active state and
    /// "ui_left_arrow_off" for the inactive state.
    /// </summary>
    public UISprite area_left_img;
    public UISprite area_right_img;
    public UISprite bottom_button_img;
    public UIButton area_left_button;
    public UIButton area_right_button;
    public nui_send_data area_left_senddata;
    public nui_send_data area_right_senddata;
    public nui_send_data area_select_senddata;
    public nui_send_data bottom_button_senddata;
    public nui_send_data exit_button_senddata;
    /// <summary>
    /// Each collider is enabled or disabled together with its widget's tween, so a hidden widget no
    /// longer receives touches.
    /// </summary>
    public BoxCollider area_left_box;
    public BoxCollider area_right_box;
    public BoxCollider area_select_box;
    public BoxCollider bottom_button_box;
    public BoxCollider exit_button_box;
    public UILabel area_select_label;
    public UILabel bottom_button_label;
    public UILabel middle_txt_label1;
    public UILabel middle_txt_label2;
    public Animation left_ui_chara_ani;
    public Animation right_ui_chara_ani;

    void Start()
    {

    }

    void Update()
    {

    }

    /// <summary>
    /// Moves every planet one step and then reselects the area. "left" sends each planet "back" and
    /// "right" sends it "front"; the arrows are updated afterwards. Any other string does nothing.
    /// Each planet's lock flag is set before planet_move, so the planet moves with its current lock
    /// state.
    /// </summary>
    public void planet_move_order( string order )
    {
        if( order == "left" )
        {
            for( i = 0; i < planets.Length; i++ )
            {
                if( area_no_lock[i] == true )
                {
                    planets[i].lock_area = true;
                }
                else
                {
                    planets[i].lock_area = false;
                }

                planets[i].planet_move( "back" );
            }
            // Reselects after the move, so the labels and panels describe the planet that has just
            // reached position 0.
            exchanger_order( "play", "area_select", "open_check" );
            
            // When the first planet reaches its back limit, no further left move is possible. The
            // left arrow is switched off only if it is still on, and its shine plays with that
            // change.
            if( planets[0].mypos >= planets[0].my_backlimit ) // 더 이상 뒤로 못감
            {
                if( area_left_img.spriteName == "ui_left_arrow" )
                {
                    area_left_img.spriteName = "ui_left_arrow_off";
                    area_left_button.normalSprite = "ui_left_arrow_off";
                    area_left_shiny_exchanger.exchage_01();
                }
                else
                {
                    // 들어올필요 없음 
                }
            }
            else
            {
                // Not at the back limit: if an earlier stop at the front end turned the right
                // arrow off, it is turned back on here. The left shine plays on every such move.
                if( area_right_img.spriteName == "ui_left_arrow_off" )
                {
                    area_right_img.spriteName = "ui_left_arrow";
                    area_right_button.normalSprite = "ui_left_arrow";
                }

                area_left_shiny_exchanger.exchage_01();
            }            
        }
        else if( order == "right" )
        {
            for( i = 0; i < planets.Length; i++ )
            {
                if( area_no_lock[i] == true )
                {
                    planets[i].lock_area = true;
                }
                else
                {
                    planets[i].lock_area = false;
                }

                planets[i].planet_move( "front" );
            }
            exchanger_order( "play", "area_select", "open_check" );
            // Same check on the last planet against its front limit, this time for the right
            // arrow.
            if( planets[planets.Length - 1].mypos <= planets[planets.Length - 1].my_frontlimit ) // 더 이상 앞으로 못감
            {
                if( area_right_img.spriteName == "ui_left_arrow" )
                {
                    area_right_img.spriteName = "ui_left_arrow_off";
                    area_right_button.normalSprite = "ui_left_arrow_off";
                    area_right_shiny_exchanger.exchage_01();
                }
                else
                {
                    // 들어올필요 없음
                }
            }
            else
            {
                // Moving right away from the left end turns the left arrow back on if it was off.
                if( area_left_img.spriteName == "ui_left_arrow_off" )
                {
                    area_left_img.spriteName = "ui_left_arrow";
                    area_left_button.normalSprite = "ui_left_arrow";
                }

                area_right_shiny_exchanger.exchage_01();
            }
        }
    }

    /// <summary>
    /// Numeric form of planet_move_order. 0 moves left, 1 moves right, and any other value, such as
    /// 2, moves right twice. Each of those moves runs its own open_check and arrow update.
    /// </summary>
    public void planet_move_no_order( int order )
    {
        if( order == 0 ) // 이전지역으로
        {
            planet_move_order( "left" );
        }
        else if( order == 1 ) // 다음지역으로
        {
            planet_move_order( "right" );
        }
        else // 2일때  2칸 뒤로감
        {
            planet_move_order( "right" );
            planet_move_order( "right" );
        }
    }

    /// <summary>
    /// Dispatches widget transitions by three keys. order is the action ("play"), order2 is the
    /// widget group ("area_select" or "stage_select") and order3 is the step. Key combinations not
    /// handled below have no effect.
    /// </summary>
    public void exchanger_order( string order, string order2, string order3 )
    {
        // select_int stays 0 when no planet sits at position 0. open_check then treats area 0 as
        // selected without updating the name labels.
        int check_int = 0;
        int select_int = 0;

        if( order == "play" )
        {
            if( order2 == "area_select" )
            {
                // Shows the arrows, exit button, bottom button, centre text and both characters.
                // open_check runs partway through to show the select or lock panel for the current
                // planet.
                if( order3 == "on" )
                {
                    area_left_exchanger.exchage_01();
                    area_right_exchanger.exchage_01();
                    area_left_box.enabled = true;
                    area_right_box.enabled = true;
                    exchanger_order( "play", "area_select", "open_check" );

                    middle_txt_exchanger.exchage_01();
                    bottom_button_exchanger.exchage_01();
                    left_chara_exchanger.exchage_01();
                    right_chara_exchanger.exchage_01();
                    exit_button_exchanger.exchage_01();
                    exit_button_box.enabled = true;
                }
                else if( order3 == "off" )
                {
                    // Hides the same widgets as "on", plus whichever of the select and lock panels
                    // is open. It clears that panel's flag so a later open_check opens it again.
                    area_left_exchanger.exchage_02();
                    area_right_exchanger.exchage_02();
                    area_left_box.enabled = false;
                    area_right_box.enabled = false;
                    // The select and lock widgets are hidden only if they are showing.
                    if( area_ui_open == true )
                    {
                        area_ui_open = false;
                        area_select_exchanger.exchage_02();
                        area_select_box.enabled = false;
                    }
                    if( area_ui_lock == true )
                    {
                        area_ui_lock = false;
                        area_lock_exchanger.exchage_02();
                    }
                    middle_txt_exchanger.exchage_02();
                    bottom_button_exchanger.exchage_02();
                    left_chara_exchanger.exchage_02();
                    right_chara_exchanger.exchage_02();
                    exit_button_exchanger.exchage_02();
                    exit_button_box.enabled = false;
                }
                else if( order3 == "open_check" )
                {
                    // Scans every planet; if several sit at position 0, the last one wins. The
                    // chosen index is written as text into both send-data objects, so area 2
                    // becomes "2".
                    for( check_int = 0; check_int < planets.Length; check_int++ )
                    {
                        if( planets[check_int].mypos == 0 )
                        {
                            select_int = check_int;
                            area_select_senddata.data3 = select_int.ToString();
                            bottom_button_senddata.data3 = select_int.ToString();

                            // Matching uses Contains, so a code embedded in a longer string still
                            // selects its language. Any value that matches none of the four codes
                            // gets the English names.
                            if( GlobalData2.language.Contains( "ko_KR" ) ) // 한글
                            {
                                bottom_button_label.text = area_no_name_kr[select_int];
                                middle_txt_label2.text = area_no_name_kr[select_int];
                            }
                            else if( GlobalData2.language.Contains( "ja_JP" ) ) // 일본어
                            {
                                bottom_button_label.text = area_no_name_jp[select_int];
                                middle_txt_label2.text = area_no_name_jp[select_int];
                            }
                            else if( GlobalData2.language.Contains( "zh_CN" ) ) // 중국어 간체
                            {
                                bottom_button_label.text = area_no_name_cs[select_int];
                                middle_txt_label2.text = area_no_name_cs[select_int];
                            }
                            else if( GlobalData2.language.Contains( "zh_TW" ) ) // 중국어 번체
                            {
                                bottom_button_label.text = area_no_name_ct[select_int];
                                middle_txt_label2.text = area_no_name_ct[select_int];
                            }
                            else // 영어 또는 기타
                            {
                                bottom_button_label.text = area_no_name_en[select_int];
                                middle_txt_label2.text = area_no_name_en[select_int];
                            }
                        }
                    }

                    // Runs for locked and unlocked areas alike, before the lock check.
                    area_total_manager.lobby_total_manager.lobbySettingMgr.SetRoadMapData(select_int);

                    if( area_no_lock[select_int] == false )
                    {
                        // Unlocked area: it becomes the current area both globally and in the
                        // stage manager before the count label is built.
                        GlobalData2.currentAreaNumber = select_int;
                        area_total_manager.area_stage_manager.now_area = GlobalData2.currentAreaNumber;
                        area_total_manager.lobby_total_manager.star_count();

                        // If area_all_data is empty, the label shows 0 instead of indexing an
                        // empty array.
                        if( area_total_manager.area_all_data.Length >= 1 )
                        {
                            temp_int = area_total_manager.area_all_data[0];
                        }
                        else
                        {
                            temp_int = 0;
                        }
                        // 10 단위로 숫자가 늘어나면서 자릿수를 하나씩 늘림
                        if( temp_int < 10 )
                        {
                            // Pads the count to three digits. With temp_int 7 and 12 entries in
                            // area_data_01 the text is "007/36"; with 45 it is "045/36". From 100
                            // upward no padding is added. The total is three times the length of
                            // area_data_01.
                            middle_txt_label1.text = "00" + temp_int + "/" + ( area_total_manager.area_data_01.Length * 3 );
                        }
                        else if( temp_int < 100 )
                        {
                            middle_txt_label1.text = "0" + temp_int + "/" + ( area_total_manager.area_data_01.Length * 3 );
                        }
                        else
                        {
                            middle_txt_label1.text = temp_int + "/" + ( area_total_manager.area_data_01.Length * 3 );
                        }

                        // Panels are toggled only while the lobby's main_scene is "area". In other
                        // scenes the selection, labels and star data still update, but both flags
                        // stay as they are.
                        if( area_total_manager.lobby_total_manager.main_scene == "area" )
                        {
                            if( area_ui_lock == true )
                            {
                                area_ui_lock = false;
                                area_lock_exchanger.exchage_02();
                            }

                            if( area_ui_open == false )
                            {
                                area_ui_open = true;

                                area_select_exchanger.exchage_01();
                                area_select_box.enabled = true;

                                // Selectable state: the bottom button gets the blue sprite, its
                                // outline colour and an enabled collider, and the count label is
                                // shown.
                                bottom_button_label.effectColor = new Color( 0.090f, 0.373f, 0.604f );
                                bottom_button_img.spriteName = "ui_blue_button";
                                middle_txt_label1_exchanger.exchage_01();

                                bottom_button_box.enabled = true;
                            }
                        }
                    }
                    else if( area_no_lock[select_int] == true )
                    {
                        print( select_int + " is locked" );
                        // Locked area: the select panel, count label and blue button are hidden,
                        // and the button is greyed out and made untouchable. The lock panel is
                        // then shown.
                        if( area_total_manager.lobby_total_manager.main_scene == "area" )
                        {
                            if( area_ui_open == true )
                            {
                                area_ui_open = false;
                                area_select_exchanger.exchage_02();
                                area_select_box.enabled = false;

                                bottom_button_label.effectColor = new Color( 0.3f, 0.3f, 0.3f );
                                bottom_button_img.spriteName = "ui_grey_button";
                                bottom_button_box.enabled = false;
                                middle_txt_label1_exchanger.exchage_02();
                            }
                            if( area_ui_lock == false )
                            {
                                area_ui_lock = true;
                                area_lock_exchanger.exchage_01();
                            }
                        }
                    }
                    else
                    {
                        if( area_ui_open == true || area_ui_lock == true )
                        {
                            if( area_total_manager.lobby_total_manager.main_scene == "area" )
                            {
                                if( area_ui_open == true )
                                {
                                    area_ui_open = false;
                                    area_select_exchanger.exchage_02();
                                    area_select_box.enabled = false;                                 

                                    bottom_button_label.effectColor = new Color(0.3f,0.3f,0.3f);
                                    bottom_button_img.spriteName = "ui_grey_button";
                                    bottom_button_box.enabled = false;
                                    middle_txt_label1_exchanger.exchage_02();
                                }
                                if( area_ui_lock == true )
                                {
                                    area_ui_lock = false;
                                    area_lock_exchanger.exchage_02();
                                }
                            }
                        }
                    }                   
                }
            }

            else if( order2 == "stage_select" )
            {
                // Entering stage selection hides the area arrows, bottom button, select and lock
                // panels and exit button. The area name label is brought in only when the select
                // panel was open and the scene is "area".
                if( order3 == "on" )
                {
                    area_left_exchanger.exchage_02();
                    area_right_exchanger.exchage_02();
                    
                    area_left_box.enabled = false;
                    area_right_box.enabled = false;
                    bottom_button_box.enabled = false;
                    bottom_button_exchanger.exchage_02();

                    if( area_ui_open == true )
                    {
                        area_ui_open = false;
                        area_select_exchanger.exchage_02();
                        area_select_box.enabled = false;
                        bottom_button_box.enabled = false;
                        middle_txt_label1_exchanger.exchage_02();

                        if( area_total_manager.lobby_total_manager.main_scene == "area" )
                        {
                            middle_txt_label2_exchanger.exchage_01();
                        }
                    }
                    if( area_ui_lock == true )
                    {
                        area_ui_lock = false;
                        area_lock_exchanger.exchage_02();
                    }

                    exit_button_exchanger.exchage_02();
                    exit_button_box.enabled = false;
                }
                else if( order3 == "fast_on" )
                {
                    // Shows only the name label and centre text. It leaves the area widgets and
                    // both flags untouched.
                    middle_txt_label2_exchanger.exchage_01();
                    middle_txt_exchanger.exchage_01();
                }
                else if( order3 == "off" )
                {
                    // Leaving stage selection restores the arrows, bottom button and exit button.
                    // It runs open_check so the select or lock panel again matches the planet at
                    // position 0.
                    area_left_exchanger.exchage_01();
                    area_right_exchanger.exchage_01();
                    area_left_box.enabled = true;
                    area_right_box.enabled = true;

                    if( area_total_manager.lobby_total_manager.main_scene == "area" )
                    {
                        middle_txt_label2_exchanger.exchage_02();
                    }
                    bottom_button_exchanger.exchage_01();
                    exchanger_order( "play", "area_select", "open_check" );

                    exit_button_exchanger.exchage_01();
                    exit_button_box.enabled = true;
                }
                else if( order3 == "enter" )
                {
                    // Starting a stage turns on the lobby's full-screen block, hides the exit
                    // button and plays a button sound.
                    area_total_manager.lobby_total_manager.exchanger_order( "play", "full_block", "on" );
                    exit_button_exchanger.exchage_02();
                    exit_button_box.enabled = false;
                    area_total_manager.lobby_total_manager.soundMgr.PlaySound( "3_Button" );
                }
            }
        }
        else if( order == "data" )
        {
        }
    }

    public void senddata_order( string order, string order2, string order3 )
    {
    }

    public void boxcollider_order( string order, string order2 )
    {
    }
}
