using UnityEngine;
using System.Collections;

using System.Collections.Generic;
using LitJson;

public class new_ingame_ui : MonoBehaviour {
	
	public ClientLog				clientLog;

	public	bool					only_ui_work = false;
	public	bool					pause_busy = false;
	//	1.19. UI제작 - UI 생성 관련
	public	Transform				ScreenSizeTrans;
	private Vector2					ScreenFactor;
	public	bool					test_key = false;
	public	nui_data_bank			data_bank;

	public	TweenAlpha				full_block;
	//	1.19. UI제작 - stack
	public	UISprite[]				heart_img;
	public	TweenPosition[]			heart_tw;
	//	1.19. UI제작 - score
	public	UILabel					score;
	public	UILabel					best_score;
	public	GameObject				best_score_img;
	public	Transform[]				star_bar_point;
	public	UISprite[]				star_bar_img;
	public	UILabel[]				star_bar_label;
	public	TweenScale[]			star_bar_tw;
	public	nui_tween3_exchanger[]	star_bar_ex;
	private float					star_bar_no_1 = 0;
	private float					star_bar_no_2 = 0;
	private bool					star_bar_on_1 = false;
	private bool					star_bar_on_2 = false;
	private float					star_bar_no_max = 100;
	private float					star_bar_no_max_print = 100;
	private float					star_bar_no_now = 0;
	private Color					star_bar_col_1 = new Color(220.0f / 255.0f, 1.0f, 0);
	private Color					star_bar_col_2 = new Color(0, 171.0f / 255.0f, 1);
	private Color					star_bar_col_now = new Color(220.0f / 255.0f, 1.0f, 0);
	private Color					star_bar_col_target = new Color(220.0f / 255.0f, 1.0f, 0);
	public	int						score_print_int = 0;
	private float					star_bar_value_now = 0;
	private float					star_bar_value_target = 0;
	public	UILabel[]				score_print_label;
	//	1.19. UI제작 - result ani
	public	GameObject				result_obj;
	public	GameObject				result_obj_up;
	public	UIPanel					result_panel;
	public	nui_tween3_exchanger	result_ani;
	public	nui_tween3_exchanger	result_up_ani;
	public	nui_tween3_exchanger	result_score_ani;
	public	nui_tween3_exchanger	result_parts_ani;
	public	nui_tween3_exchanger	result_100_ani;
	public	nui_tween3_cross		result_parts_cross;
	private bool					result_cross_check = false;
	public	nui_collider_changer	result_buttons_collider;
	public	nui_tween3_cross[]		result_star_cross;
	public	UISprite[]				result_star;
	public	UISprite[]				result_icons;
	public	Transform[]				result_icons_trans;
	public	UISprite[]				result_x_icons;
	public	GameObject[]			result_sub_obj;
	//	1.19. UI제작 - parts set
	public	nui_tween3_exchanger[]	parts_set_ani;
	//	1.19. UI제작 - check_score
	public	GameObject				score_check_obj;
	public	UILabel					score_check_label;
	public	UILabel					peace_label;
	//	1.19. UI제작 - pause ani
	public	GameObject				pause_obj;
	public	UIPanel					pause_panel;
	public	nui_tween3_exchanger	pause_ani;
	public	UILabel					pause_stage_info;
	public	UILabel					pause_stage_name;
	public	nui_tween3_cross		pause_sound;
	public	nui_tween3_cross		pause_bgm;
	public	pnb_option				pnb_option_script;
	//	1.19. UI제작 - game over ani
	public	GameObject				over_obj;
	public	GameObject				over_obj2;
	public	UILabel					over_data_label;
	public	UILabel					over_label;
	public	UIPanel					over_panel;
	public	UISprite[]				over_icons;
	public	Transform[]				over_icons_trans;
	public	UISprite[]				over_x_icons;
	public	nui_tween3_exchanger	over_ani;
	public	nui_tween3_exchanger	over_ani2;
	public	nui_tween3_exchanger	over_detail_ani;
	public	nui_collider_changer	over_box;
	//	1.19. UI제작 - bar
	public	UISlider				check_bar;
	public	UISlider				now_bar;
	public	Transform				now_bar_trans;
	public	UISlider				score_bar;
	public	UILabel					now_bar_label;
	public	UISprite				now_bar_overlay;
	//	1.19. UI제작 - info popup
	public	GameObject				info_obj;
	public	nui_tween3_exchanger	info_ani;
	public	nui_tween3_exchanger	info_ani_sub;
	public	nui_tween3_exchanger	info_button_ani;
	public	BoxCollider				info_button_box;
	public	UISprite[]				info_icon;
	public	Transform[]				info_icon_trans;
	public	nui_send_data			info_data;
	public	UILabel					info_label1;
	//	1.19. UI제작 - clear info popup
	public	GameObject				clear_info_obj;
	public	nui_tween3_exchanger	clear_info_ani;
	public	nui_tween3_exchanger	clear_info_ani_sub;
	public	nui_send_data			clear_info_data;
	public	UISprite[]				info_result_icon;
	public	Transform[]				info_result_icon_trans;
	public	UILabel					down_info_label1;
	//	1.19. UI제작 - 정지 버튼 확률 삭제 - 핵 기능
	public	BoxCollider				pause_on;
	public	nui_collider_changer	pause_collider_changer;
	public	bool					pause = false;
	//	1.19. UI제작 - normal_ui
	public	nui_tween3_exchanger	top_left;
	public	nui_tween3_exchanger	top_right;
	public	nui_tween3_exchanger	bottom;
	public	nui_tween3_exchanger	bottom_left;
	public	nui_tween3_exchanger	bottom_right;
	public	nui_tween3_exchanger	right;
	public	nui_tween3_exchanger	cook;
	//	1.19. UI제작 - txts
	public	int						txt_num = 0;
	public	int						txt_max = 5;
	public	Transform[]				txt1;
	public	UILabel[]				txt1_label;
	public	nui_tween3_exchanger[]	txt1_ani;
	//	1.19. UI제작 - clock
	public	float					_time = 99;
	public	UILabel					game_time;
	public	GameSystemMgr			gameSystemMgr;
	//
	private	float					StartGameTime = 0;
	public static float				CurrentGameTime;
	private bool					isGameOver = false;

	public	Transform				controllerLeft;
	public	Transform				controllerRight;
	public GameObject[] 			controller1Obj;
	public GameObject[] 			controller2Obj;
	public Transform 				controller1Trans;	//	1p
	public Transform 				controller2Trans;	//	2p~
	public Transform 				openfoodTrans;
	public Transform 				openfoodBackImage;
	public Transform[] 				foodImages;
	public Transform[] 				cockImages;
	public	UILabel						scoreLabel;
	public	UILabel						normalScoreLabel;
	public	Transform					recipeUnlockImage;
	public	TweenScale					tweenScale_percentLabel;
	public	Transform					hurryLabel;
	private bool					isPlayingHurry = false;

	//	2014.06.18. - 임무중 획득한 점수 보여주기
	public 	TweenScale[]				big_point_ani;
	public 	UILabel[]					big_point_txt;

	//	2014.06.25. - 인게임내에서 사용하는 ui 에니메이션
	public	pnb_ball_control			under_ball_con;	//	재화 획득 연출 (별, 체력, 지팡이)
	public	nui_tween3_exchanger		black_block_ani;//	게임 시작과 죽는 연출시 필드 어둡게 만들기
	public	nui_tween3_exchanger		chara_box_left;	//	1p 캐릭터 이미지가 있는 창
	public	nui_tween3_exchanger		chara_box_right;//	2p 캐릭터 이미지가 있는 창
	public	Animation					chara_alpha_left;//	1p 캐릭터 이미지 에니메이션
	public	Animation					chara_alpha_right;//	2p 캐릭터 이미지 에니메이션
	public	alice_ani_con				alice_ui;		//	1p 앨리스 ui 애니메이션 툴
	public	hero_01_ani_con				alice_ingame;	//	1p 앨리스 인게임 애니메이션 툴
	public	puding_cat_con				cat_ui;			//	2p 푸딩 고양이 ui 애니메이션 툴
	public	UISprite[]					questSprite;
	public	Transform[]					questSprite_trans;
	public	UISprite[]					questCheckSprite;
	public	UILabel[]					questLabel;

	//	2014.06.26. - nui에 대한 sendding, receiving 에러 해결
	public	two_buttons_type1_con		control_select;
	public	nui_tween3_exchanger		message_win_ex;
	public	nui_tween3_exchanger		dpad_win_ex;

	//	2014.07.04. - 자잘한 메세지들
	public	pnb_top_message[]			top_message;
	public	pnb_top_message[]			top_message_sub;
	private int							top_message_no = 0;
	private	int							top_message_sub_no = 0;
	public  pnb_top_message[]           top_star_message;
	private int							top_star_message_no = 0;

	private	int							i;

	//	2014.09.03. - 엑셀 좌표와 매칭 부분 수정
	private	float						sc_width;
	private	float						sc_height;

	//	161012, 리스트 메신저
	public	Transform					resultListItemTrans;
	public	Transform					resultListGridTrans;

	//	2016.10.12. - 리디자인 피버스코어
	public	UISprite[]					resultScoreImageFont;
	public	UILabel						resultScoreFontLabel;

	//2015.7.17 tutorial
	public  TutorialMgr tutorialMgr;

	//	2015.7.23 캐릭터 획득 팝업
	public GameObject 					characterGetPopupObj;
	public nui_tween3_exchanger			characterGetPopupEx;
	public	UISprite					characterGetPopupSprite;

	public float						staminaTick = 0.06f;
	float								_staminaTick = 0;
	public	nui_tween3_exchanger		boomExchanger;
	public	nui_tween3_exchanger		bonusExchanger;

	//=================================================================================================
	void Start(){
		PlayerPrefs.SetInt("break", 0);
		//	2014.09.03. - 엑셀 좌표와 매칭 부분 수정
		ScreenFactor	= new Vector2(ScreenSizeTrans.localPosition.x * -2, ScreenSizeTrans.localPosition.y * -2);
		ScreenFactor.x	= ScreenFactor.x / Screen.width;
		ScreenFactor.y	= ScreenFactor.y / Screen.height;

		sc_width  = Screen.width * ScreenFactor.x;
		sc_height = Screen.height * ScreenFactor.y;
		//
		ui_order("target_bar", "0.8");
		
		StartGameTime = Time.time;

		//	2014.06.26. - nui에 대한 sendding, receiving 에러 해결
		control_select.button_click_order(0);
		message_win_ex.exchage_02();
		dpad_win_ex.exchage_01();

	}

	void Update(){
		if(!PlayerInput.unlockInput)
			CurrentGameTime = Time.time - StartGameTime;
		ui_order("game_time", string.Format("{0:0.0}",CurrentGameTime));
		if(!only_ui_work){
			ui_order("now_bar", (((float)gameSystemMgr._dotCount/(float)gameSystemMgr.dotCount)*100.0f).ToString());
			ui_order("score", (gameSystemMgr.totalScore).ToString());
		}

		if(star_bar_value_target != star_bar_value_now){
			star_bar_value_now = Mathf.Lerp(star_bar_value_now, star_bar_value_target, Time.time * 0.07f);
			if(star_bar_value_target > star_bar_value_now){
				if(star_bar_value_target - star_bar_value_now < 0.01f){
					star_bar_value_now = star_bar_value_target;
				}
			}
			else{
				if(star_bar_value_now - star_bar_value_target < 0.01f){
					star_bar_value_now = star_bar_value_target;
				}

			}
			if(star_bar_value_now <= 1){
				star_bar_img[4].width = (int)(star_bar_value_now * 258 + 30);
			}
			else{
				star_bar_img[4].width = 288;
			}
			score_bar.value = star_bar_value_now;
			if(!star_bar_on_1){
				if(star_bar_value_now >= star_bar_no_1){
					if(!only_ui_work){
						gameSystemMgr.soundMgr.PlaySound("13_GetStar");
					}
					star_bar_on_1 = true;
					star_bar_ex[0].exchage_01();
					star_bar_tw[0].PlayForward();
					star_bar_img[0].spriteName = "score_percent_bar_star_on";
					star_bar_img[0].depth = 31;
					star_bar_img[1].depth = 30;
					star_bar_label[0].effectColor = new Color(200.0f / 255.0f, 75.0f / 255.0f, 0);
					star_bar_label[0].depth = 33;
					star_bar_img[2].depth = 21;
					star_bar_img[3].depth = 20;
					star_bar_label[1].depth = 23;
				}
			}
			if(!star_bar_on_2){
				if(star_bar_value_now >= star_bar_no_2){
					if(!only_ui_work){
						gameSystemMgr.soundMgr.PlaySound("13_GetStar");
					}
					star_bar_on_2 = true;
					star_bar_ex[1].exchage_01();
					star_bar_tw[1].PlayForward();
					star_bar_img[0].depth = 21;
					star_bar_img[1].depth = 20;
					star_bar_label[0].depth = 23;
					star_bar_img[2].spriteName = "score_percent_bar_star_on";
					star_bar_img[2].depth = 31;
					star_bar_img[3].depth = 30;
					star_bar_label[1].effectColor = new Color(200.0f / 255.0f, 75.0f / 255.0f, 0);
					star_bar_label[1].depth = 33;
				}
			}
		}
		//==============================================================================================
		//	테스트키
		if(test_key){
			if(Input.GetKeyDown("q")){
				ui_order("normal_ui", "on");
			}
			else if(Input.GetKeyDown("w")){
				ui_order("normal_ui", "off");
			}
			else if(Input.GetKeyDown("e")){
				ui_order("clear_popup", "on");
			}
			else if(Input.GetKeyDown("r")){
				ui_order("star_message", "Life Bonus");
			}
			else if(Input.GetKeyDown("t")){
				ui_order("result_star3", "star3", "11223");
				ui_order("star_bar_data", "40", "80", "100");
			}
			else if(Input.GetKeyDown("y")){
				ui_order("result_star3", "star3", "11223", "none");
			}
			else if(Input.GetKeyDown("u")){
				ui_order("score_bar", "40");
			}
			else if(Input.GetKeyDown("i")){
				ui_order("score_bar", "80");
			}
			else if(Input.GetKeyDown("o")){
				//	2014.06.23. - score_bar_plus 테스트
				ui_order("score_bar_plus", "1");
			}
			else if(Input.GetKeyDown("s")){
				//	2014.07.04. - 자잘한 메세지들 - (파티클 테스트)
				ui_order("top_message", "25", "5000");
			}
			else if(Input.GetKeyDown("d")){
				//	2014.07.04. - 자잘한 메세지들 - (파티클 테스트)
				ui_order("top_message", "12", "2000");
			}
		}
		if (Input.GetKeyDown(KeyCode.Escape)){
			if (data_bank.data1 == "pause" && data_bank.data2 == "on" && data_bank.data3 == "none"){
				data_bank.data1 = "pause";
				data_bank.data2 = "off";
				data_bank.data3 = "none";
				data_bank.work = true;
			}
			else if (data_bank.data1 == "pause" && data_bank.data2 == "off" && data_bank.data3 == "none"){
				data_bank.data1 = "pause";
				data_bank.data2 = "on";
				data_bank.data3 = "none";
				data_bank.work = true;
			}
			else if (data_bank.data1 == "info_popup" && data_bank.data2 == "start_3"){
				data_bank.data1 = "pause";
				data_bank.data2 = "on";
				data_bank.data3 = "none";
				data_bank.work = true;
			}
		}
		//
		if (Input.GetKeyDown(KeyCode.F6)){		
			print(data_bank.data1 + "," + data_bank.data2 + "," + data_bank.data3);
		}
		//==============================================================================================
		if(data_bank.work){
			data_bank.work = false;
			//==============================================================================================
			//	result
			if(data_bank.data1 == "result"){

				Dictionary<string, object> dic = new Dictionary<string, object>();
				
				dic.Add("name", GameLogMgr.name);
				dic.Add("date", GameLogMgr.date);
				dic.Add("stage", GameLogMgr.stage);
				dic.Add("type", GameLogMgr.type);
				dic.Add("stage_play_time", GameLogMgr.stage_play_time);
				dic.Add("score", GameLogMgr.score);
				dic.Add("star", GameLogMgr.star);
				dic.Add("main", GameLogMgr.main);
				dic.Add("sub1", GameLogMgr.sub1);
				dic.Add("sub2", GameLogMgr.sub2);
				dic.Add("fail_type", GameLogMgr.fail_type);
				dic.Add("life_miss_count", GameLogMgr.life_miss_count);
				dic.Add("life_miss_1", GameLogMgr.life_miss_1);
				dic.Add("life_miss_2", GameLogMgr.life_miss_2);
				dic.Add("life_miss_3", GameLogMgr.life_miss_3);
				dic.Add("life_miss_4", GameLogMgr.life_miss_4);
				dic.Add("life_miss_5", GameLogMgr.life_miss_5);
				
				StartCoroutine(clientLog.ClientResult (dic));

				gameSystemMgr.soundMgr.PlaySound("3_Button");
				if(data_bank.data2 == "restart"){
					result_buttons_collider.buttons_on(false);
					Time.timeScale		= 1;
					full_block.PlayReverse();
					
					StartCoroutine(next_scene("restart"));
				}
				else if(data_bank.data2 == "next"){
					result_buttons_collider.buttons_on(false);
					Time.timeScale		= 1;
					full_block.PlayReverse();
					GlobalData2.currentAreaNumber = GlobalData2.unlockArea;
					GlobalData2.currentStageNumber = GlobalData2.unlockStage;
					ES2.Save<int>(GlobalData2.currentAreaNumber, "currentAreaNumber");
					ES2.Save<int>(GlobalData2.currentStageNumber, "currentStageNumber");

					StartCoroutine(next_scene("next"));
				}
				else if(data_bank.data2 == "exit"){
					result_buttons_collider.buttons_on(false);
					Time.timeScale		= 1;
					full_block.PlayReverse();
					GlobalData2.currentAreaNumber = GlobalData2.unlockArea;
					GlobalData2.currentStageNumber = GlobalData2.unlockStage;
					ES2.Save(GlobalData2.currentAreaNumber, "currentAreaNumber");
					ES2.Save(GlobalData2.currentStageNumber, "currentStageNumber");
					PlayerPrefs.SetString("nextSceneState", "lobby");

					StartCoroutine(next_scene("exit"));
				}
				else if(data_bank.data2 == "map"){
					result_buttons_collider.buttons_on(false);
					Time.timeScale		= 1;
					full_block.PlayReverse();
					GlobalData2.currentAreaNumber = GlobalData2.unlockArea;
					GlobalData2.currentStageNumber = GlobalData2.unlockStage;
					ES2.Save(GlobalData2.currentAreaNumber, "currentAreaNumber");
					ES2.Save(GlobalData2.currentStageNumber, "currentStageNumber");
					PlayerPrefs.SetString("nextSceneState", "stage");
					StartCoroutine(next_scene("exit"));
				}
				else if(data_bank.data2 == "check_score_set"){
					string	debug_info_str = string.Empty;
					if(!only_ui_work){
						debug_info_str = "별 : " + gameSystemMgr._starScore.ToString() + "\n" +
						"몬스터 : " + gameSystemMgr._monsterScore.ToString() + "\n" +
						"아이템 : " + gameSystemMgr._itemScore.ToString() + "\n" +
						"잔여 라이프 : " + gameSystemMgr._lifeScore.ToString() + "\n" +
						"클리어 시간 : " + gameSystemMgr._timeScore.ToString() + "\n" +
						"점유율 : " + gameSystemMgr._percentScore.ToString() + "\n" +
						"\n" + "합계 : " + gameSystemMgr.totalScore.ToString();
					}
					else{
						debug_info_str = "별 : " + 12 + "\n" +
						"몬스터 : " + 4 + "\n" +
						"아이템 : " + 112 + "\n" +
						"잔여 라이프 : " + 4556 + "\n" +
						"클리어 시간 : " + 12 + "\n" +
						"점유율 : " + 76 + "\n" +
						"\n" + "합계 : " + 11223;
					}
					
					ui_order("check_score_set", data_bank.data3, debug_info_str);
				}
			}
			//==============================================================================================
			//	over
			if(data_bank.data1 == "over"){
				gameSystemMgr.soundMgr.PlaySound("3_Button");
				if(data_bank.data2 == "restart"){
					over_box.buttons_on(false);
					Time.timeScale		= 1;
					full_block.PlayReverse();
					StartCoroutine(next_scene("restart"));
				}
				else if(data_bank.data2 == "exit"){
					over_box.buttons_on(false);
					Time.timeScale		= 1;
					full_block.PlayReverse();

					if(data_bank.data3 == "map"){
						PlayerPrefs.SetString("nextSceneState", "stage");
					}
					else if(data_bank.data3 == "lobby"){
						PlayerPrefs.SetString("nextSceneState", "lobby");
					}
					
					StartCoroutine(next_scene("exit"));
				}
			}
			//==============================================================================================
			//	info_popup
			if(data_bank.data1 == "info_popup"){
				if(data_bank.data2 == "start_1"){
					info_ani_sub.exchage_01();
					under_ball_con.ball_stop_order(2, new Vector3(0, 0, 0), 0, 0, "start_star");
					info_button_ani.exchage_01();
					info_button_box.enabled		= true;
					if(!only_ui_work){
						gameSystemMgr.soundMgr.PlaySound("22_MissionPopup");
					}
				}
				else if(data_bank.data2 == "start_2"){
					gameSystemMgr.soundMgr.PlaySound("3_Button");
					info_button_box.enabled = false;
					info_button_ani.exchage_02();
					info_data.data2 = "start_3";
					info_ani.exchage_02();
				}
				else if(data_bank.data2 == "start_3"){
					ui_order("normal_ui", "on");
					info_obj.SetActive(false);
					if(!only_ui_work){
						//	161017, 문구가 규칙에 따르도록 수정
						gameSystemMgr.ingameUI_Mgr.ui_effect_order("alive", new Vector3(gameSystemMgr.playerPosition.position.x,gameSystemMgr.playerPosition.position.y,gameSystemMgr.playerPosition.position.z));
						
						//	2014.06.23. - Start버튼을 누르면 적 생성 시작
						gameSystemMgr.tileController.enemyMG.StartGame();
						
						StartGameTime = Time.time;
					}
				}
			}
			//==============================================================================================
			//	clear_info_popup
			if(data_bank.data1 == "clear_info_popup"){
				if(data_bank.data2 == "start_1"){
					clear_info_ani_sub.exchage_01();
					under_ball_con.ball_stop_order(2, new Vector3(0, 0, 0), 0, 0, "start_star");
					clear_info_data.data2 = "start_2";
					clear_info_ani.exchage_02();
					if(!only_ui_work){
						gameSystemMgr.soundMgr.PlaySound("25_MissionClear");
					}
				}
				else if(data_bank.data2 == "start_2"){
					clear_info_obj.SetActive(false);
					if(!only_ui_work){
						StartCoroutine(gameSystemMgr.missionClear());
					}
				}
			}
			//==========================================================================================================
			//	character_get_popup
			if(data_bank.data1 == "character_get_popup"){
				if(data_bank.data2 == "on"){
					characterGetPopupSprite.spriteName = data_bank.data3;//	이미지 교체
					characterGetPopupObj.SetActive(true);
					characterGetPopupEx.exchage_01();
					gameSystemMgr.soundMgr.PlaySound("5_GetCharacter");
				}
				else if(data_bank.data2 == "off"){
					characterGetPopupEx.exchage_02();
				}
			}
			//==============================================================================================
			//	control_select
			if(data_bank.data1 == "control_select"){
				if(data_bank.data2 == "0"){
					control_select.button_click_order(0);
	    			if(PlayerPrefs.GetInt("control_check") != 2){
	    				PlayerPrefs.SetInt("control_check", 2);
						gameSystemMgr.SetInputMode(PlayerPrefs.GetInt("control_check"));
						message_win_ex.exchage_02();
						dpad_win_ex.exchage_01();
					}
				}
				else if (data_bank.data2 == "1"){
					control_select.button_click_order(1);
		    		if(PlayerPrefs.GetInt("control_check") != 1){
	    				PlayerPrefs.SetInt("control_check", 1);
						gameSystemMgr.SetInputMode(PlayerPrefs.GetInt("control_check"));
						message_win_ex.exchage_01();
						dpad_win_ex.exchage_02();
	    			}
				}
			}
			//==============================================================================================
			//	pause
			if (data_bank.data1 == "pause"){
				gameSystemMgr.soundMgr.PlaySound("3_Button");
				if (data_bank.data2 == "off"){
					pause			= false;
					pause_on.enabled= true;
					black_block_ani.exchage_02();
					pause_collider_changer.buttons_on(false);
					ui_order("pause", "off");
					top_left.exchage_01();
					top_right.exchage_01();
					bottom.exchage_01();
					bottom_left.exchage_01();
					bottom_right.exchage_01();
					right.exchage_01();
					//	2014.06.26. - nui에 대한 sendding, receiving 에러 해결
					control_select.button_onoff_order(true);
					print("pause off");
					PlayerPrefs.SetInt("break", 0);
				}
				else if (data_bank.data2 == "on"){
					if(PlayerPrefs.GetInt("break") != 1){
						pause			= true;
						pause_on.enabled= false;
						black_block_ani.exchage_01();
						pause_collider_changer.buttons_on(true);
						ui_order("pause", "on");
						top_left.exchage_02();
						top_right.exchage_02();
						bottom.exchage_02();
						bottom_left.exchage_02();
						bottom_right.exchage_02();
						right.exchage_02();
						//	2014.06.26. - nui에 대한 sendding, receiving 에러 해결
						control_select.button_onoff_order(false);
						print("pause on");
						PlayerPrefs.SetInt("break", 1);
					}
				}
				else if (data_bank.data2 == "restart"){
					Time.timeScale		= 1;
					pause_collider_changer.buttons_on(false);
					full_block.PlayReverse();
					StartCoroutine(next_scene("restart"));
				}
				else if (data_bank.data2 == "exit"){
					Time.timeScale		= 1;
					pause_collider_changer.buttons_on(false);
					full_block.PlayReverse();
					GlobalData2.currentAreaNumber = GlobalData2.unlockArea;
					GlobalData2.currentStageNumber = GlobalData2.unlockStage;
					ES2.Save(GlobalData2.currentAreaNumber, "currentAreaNumber");
					ES2.Save(GlobalData2.currentStageNumber, "currentStageNumber");
					PlayerPrefs.SetString("nextSceneState", "lobby");
					StartCoroutine(next_scene("exit"));
				}
				else if (data_bank.data2 == "map"){
					Time.timeScale		= 1;
					pause_collider_changer.buttons_on(false);
					full_block.PlayReverse();
					GlobalData2.currentAreaNumber = GlobalData2.unlockArea;
					GlobalData2.currentStageNumber = GlobalData2.unlockStage;
					ES2.Save(GlobalData2.currentAreaNumber, "currentAreaNumber");
					ES2.Save(GlobalData2.currentStageNumber, "currentStageNumber");
					PlayerPrefs.SetString("nextSceneState", "stage");
					StartCoroutine(next_scene("exit"));
				}
				else if (data_bank.data2 == "controller_position"){
					if(data_bank.data3 == "left"){
						controllerRight.localScale		= new Vector3(0.9f, 0.9f, 0.9f);
						controllerLeft.localScale		= new Vector3(1.1f, 1.1f, 1.1f);
						PlayerPrefs.SetInt("control_position", 1);
						controller1Trans.localPosition	= new Vector3(480F,controller1Trans.localPosition.y,controller1Trans.localPosition.z);
						controller2Trans.localPosition	= new Vector3(480F,controller2Trans.localPosition.y,controller2Trans.localPosition.z);
					}
					else{
						controllerRight.localScale		=  new Vector3(1.1f, 1.1f, 1.1f);
						controllerLeft.localScale		=  new Vector3(0.9f, 0.9f, 0.9f);
						PlayerPrefs.SetInt("control_position", 2);
						controller1Trans.localPosition	= new Vector3(140F,controller1Trans.localPosition.y,controller1Trans.localPosition.z);
						controller2Trans.localPosition	= new Vector3(140F,controller2Trans.localPosition.y,controller2Trans.localPosition.z);
					}
				}
			}
		}
		//==============================================================================================
		if(!only_ui_work){
			Vector3 tempVector3;
			tempVector3			= Camera.main.WorldToScreenPoint(gameSystemMgr.playerPosition.position);
			//	2014.09.03. - 엑셀 좌표와 매칭 부분 수정
			float	sc_pos_x	= tempVector3.x * ScreenFactor.x;
			float	sc_pos_y	= tempVector3.y * ScreenFactor.y;
			tempVector3			= new Vector3(sc_pos_x + 10.0f, sc_pos_y + 70.0f, 0);
			now_bar_trans.localPosition	= tempVector3;
		}
	}
	//==================================================================================================================
	//	result ani sequence
	public void peace_all_plus(){
		if(!result_cross_check){
			result_cross_check = true;
			under_ball_con.ball_stop_order(2, new Vector3(0, 0, 0), 3, 0, "get_part2");
			result_parts_cross.cross();
		}
	}

	public void sub_tw_restart(){
		restart_tw_work();
	}

	public void point_tw_restart(){
		big_point_ani[0].ResetToBeginning();
		big_point_ani[1].ResetToBeginning();
		big_point_ani[2].ResetToBeginning();
		big_point_ani[3].ResetToBeginning();
		big_point_ani[4].ResetToBeginning();
		big_point_ani[5].ResetToBeginning();
		big_point_ani[0].PlayForward();
		big_point_ani[1].PlayForward();
		big_point_ani[2].PlayForward();
		big_point_ani[3].PlayForward();
		big_point_ani[4].PlayForward();
		big_point_ani[5].PlayForward();
	}

	private void restart_tw_work(){
		heart_tw[0].ResetToBeginning();
		heart_tw[1].ResetToBeginning();
		heart_tw[2].ResetToBeginning();
		heart_tw[3].ResetToBeginning();
		heart_tw[4].ResetToBeginning();
		heart_tw[0].PlayForward();
		heart_tw[1].PlayForward();
		heart_tw[2].PlayForward();
		heart_tw[3].PlayForward();
		heart_tw[4].PlayForward();
	}
	//==============================================================================================
	private IEnumerator next_scene(string data){
		yield return new WaitForSeconds(0.5f);
		if(data == "restart"){
			Time.timeScale		= 1;
			print("load scene - stage " + data);

			GameObject	systemObj = null;
			systemObj = GameObject.Find("SystemObjs");
			Destroy(systemObj);
			
			Application.LoadLevel("InGame");
		}
		else if(data == "next"){
			Time.timeScale		= 1;
			print("load scene - stage " + data);
			
			GameObject	systemObj = null;
			systemObj = GameObject.Find("SystemObjs");
			Destroy(systemObj);
			
			Application.LoadLevel("InGame");
		}
		else if(data == "exit"){
			Time.timeScale		= 1;
			GameObject	systemObj = null;
			systemObj = GameObject.Find("SystemObjs");
			Destroy(systemObj);
			Application.LoadLevel("lobby");
		}
	}
	//==============================================================================================
	//	dead
	public void player_alive(){
		if(!only_ui_work){
			//	1. 플레이어가 생겨났다고 알려준다.
			gameSystemMgr.soundMgr.PlaySound("7_PlayerComing");

			//	1.5. 캐릭터를 리플레쉬한다.
            string temp = "currentCharacters_";
            string characterID;
            int index = 4 - (int)gameSystemMgr.playerBase.GetNowHP();
            characterID =  ES2.Load<string>(temp + index.ToString());
			gameSystemMgr.playerBase.SetCharacter(characterID);
			
			//	2014.06.25. - 캐릭터 생성시 이펙트 적용
			gameSystemMgr.playerBase.d3new_eff4charaBase.special_eff_order("player", "good_get_enter", new Vector3(gameSystemMgr.playerBase.transform.localPosition.x + 0.15f, 
			                                                                                                       gameSystemMgr.playerBase.transform.localPosition.y + 0.5f, 
			                                                                                                       gameSystemMgr.playerBase.transform.localPosition.z), 1, 0, 2.5f , 0, 0);
			
			gameSystemMgr.playerBase.PlayerAniplayer.ingame_character_ani_order("alive");
			
			//	2. 점유율을 원상복귀한다.
			gameSystemMgr.Fill();
			
			//	3. 플레이어는 짧은 시간 무적상태가 된다.
			gameSystemMgr.playerBase.Update_UnbeatableState(true);
			
			gameSystemMgr.addDot(10000);

			//	2015.8.5 - read character speed info from serv.
			if(GlobalData2.characters != null){
				gameSystemMgr.moveSpeed = GlobalData2.characters[characterID].speed;
				gameSystemMgr._dotCount = gameSystemMgr.dotCount = GlobalData2.characters[characterID].dotcount;
			}
			if(GlobalData2.currentAreaNumber == 0 && GlobalData2.currentStageNumber == 1 && gameSystemMgr.playerBase.GetNowHP() == 3) gameSystemMgr._dotCount = 40;

			ui_order("now_bar_on", "none");
			
			PlayerPrefs.SetInt("break", 0);
		}
	}
	//==============================================================================================
	//	1.19. UI효과 - 기본 CB 2자성 UI
	public void ui_effect_order(string order, Vector3 target_pos, int order_int = 0){
		if(order == "alive"){
			alice_ingame.ingame_magic_pos = target_pos;
			alice_ingame.lobby_action(33);
		}
		else if(order == "last_Alive"){
			if(!only_ui_work){
				gameSystemMgr.soundMgr.PlaySound("23_LifeWarning");
			}
			cook.exchage_01();
			alice_ingame.ingame_magic_pos = target_pos;
			alice_ingame.lobby_action(3);
		}
		else if(order == "to_stemina"){
			under_ball_con.ball_order(1, target_pos, 4, "sprite", order, order_int, 1);
		}
		else if(order == "to_player"){
			under_ball_con.ball_order(1, target_pos, 5, "sprite", order, order_int, 1);
		}
		else if(order == "score_plus"){
			under_ball_con.ball_order(1, target_pos, 1, "sprite", order, order_int, 1);
		}
		else if(order == "star_plus_01"){
			if(!only_ui_work){
				under_ball_con.ball_order(1, gameSystemMgr.playerPosition.position, 1, "sprite", "score_plus", order_int, 1);
				//	2014.06.25. - 별을 획득했을 경우, 캐릭터에 에니메이션을 표시하게 한다.
				gameSystemMgr.playerBase.d3new_eff4charaBase.special_eff_order("player", "good_get_score", new Vector3(0,0,-1), 1, 0, 2.5f , 1, 0);
			}
		}
		else if(order == "star_plus_02"){
			if(!only_ui_work){
				under_ball_con.ball_order(1, gameSystemMgr.playerPosition.position, 1, "sprite", "score_plus", order_int, 1);
				//	2014.06.25. - 별을 획득했을 경우, 캐릭터에 에니메이션을 표시하게 한다.
				gameSystemMgr.playerBase.d3new_eff4charaBase.special_eff_order("player", "good_get_score", new Vector3(0,0,-1), 1, 0, 2.5f , 1, 0);
			}
		}
		else if(order == "star_plus_03"){
			if(!only_ui_work){
				under_ball_con.ball_order(1, gameSystemMgr.playerPosition.position, 1, "sprite", "score_plus", order_int, 1);
				//	2014.06.25. - 별을 획득했을 경우, 캐릭터에 에니메이션을 표시하게 한다.
				gameSystemMgr.playerBase.d3new_eff4charaBase.special_eff_order("player", "good_get_score", new Vector3(0,0,-1), 1, 0, 2.5f , 1, 0);
			}
		}
		else if(order == "bomber"){
			gameSystemMgr.soundMgr.PlaySound("14_Explosion");
			under_ball_con.ball_stop_order(1, target_pos, 0, 0, "bomber");
		}
		else if(order == "week_bomber"){
			gameSystemMgr.soundMgr.PlaySound("14_Explosion");
			under_ball_con.ball_stop_order(1, target_pos, 0, 0, "week_bomber");
		}
	}
	
	public void ui_order(string order, string order2, string order3 = "none", string order4 = "none"){
		//	1.19. UI제작 - result ani
		if(order == "result_star3"){
			black_block_ani.exchage_01();
			//	161012, 리디자인 스코어 집어넣는 부분
			scoreLabel.text			= "[5c2008]SCORE [ffd518]" + order3;
			//	집어 넣고자 하는 스코어를 새로 연산한다.
			string		scoreString	= order3 + "00";
			int			scoreInt	= int.Parse(scoreString);
			int			scoreCount	= 7 - scoreString.Length;
			for(i=0; i<scoreString.Length && scoreString.Length + scoreCount - (i+1) >= 0; i++){
				resultScoreImageFont[scoreString.Length + scoreCount - (i+1)].spriteName = "num2_" + scoreString[i];
			}
			//	별 획득 숫자표시.
			result_star[0].enabled	= true;
			result_star[1].enabled	= true;
			result_star[2].enabled	= true;
			for(i=0; i<scoreString.Length && i<resultScoreImageFont.Length; i++){
				resultScoreImageFont[i].MakePixelPerfect();
			}
			resultScoreFontLabel.text	= scoreString;
			//	2014.07.23. - 주력구슬 - 1,4,5 3자성
			if(order4 == "parts"){
				result_icons_trans[0].localScale		= new Vector3(0.6f, 0.6f, 0.6f);
				result_icons_trans[1].localScale		= new Vector3(0.6f, 0.6f, 0.6f);
				result_icons_trans[2].localScale		= new Vector3(0.6f, 0.6f, 0.6f);
				result_obj.transform.localPosition		= new Vector3(0,50,0);
				result_obj_up.transform.localPosition	= new Vector3(0,50,0);
				result_up_ani.re_position_01[1]			= new Vector3(0,50,0);
				result_sub_obj[0].SetActive(true);
				result_sub_obj[1].transform.localPosition = new Vector3(0,-110,0);
				result_sub_obj[2].transform.localPosition = new Vector3(0,-220,0);
				result_sub_obj[3].transform.localPosition = new Vector3(0,0,0);
				result_sub_obj[4].SetActive(true);
				result_sub_obj[5].SetActive(true);
			}
			//	185번 예외사항
			top_left.exchage_02();
			top_right.exchage_02();
			bottom.exchage_02();
			bottom_left.exchage_02();
			bottom_right.exchage_02();
			right.exchage_02();
			//	2014.06.26. - nui에 대한 sendding, receiving 에러 해결
			control_select.button_onoff_order(false);
			result_obj.SetActive(true);
			result_obj_up.SetActive(true);
			result_panel.enabled		= true;
			result_buttons_collider.buttons_on(true);
			result_ani.exchage_01();
			result_up_ani.exchage_01();
			if(order2 == "star0"){
				result_star[0].spriteName = "result_star_off";
				result_star[1].spriteName = "result_star_off";
				result_star[2].spriteName = "result_star_off";
				result_star_cross[0].must_cross(2);
				result_star_cross[1].must_cross(2);
				result_star_cross[2].must_cross(2);
			}
			else if(order2 == "star1"){
				result_star[0].spriteName = "result_star_on";
				result_star[1].spriteName = "result_star_off";
				result_star[2].spriteName = "result_star_off";
				result_star_cross[0].must_cross(1);
				result_star_cross[1].must_cross(2);
				result_star_cross[2].must_cross(2);
			}
			else if(order2 == "star2"){
				result_star[0].spriteName = "result_star_on";
				result_star[1].spriteName = "result_star_on";
				result_star[2].spriteName = "result_star_off";
				result_star_cross[0].must_cross(1);
				result_star_cross[1].must_cross(1);
				result_star_cross[2].must_cross(2);
			}
			else if(order2 == "star3"){
				result_star[0].spriteName = "result_star_on";
				result_star[1].spriteName = "result_star_on";
				result_star[2].spriteName = "result_star_on";
				result_star_cross[0].must_cross(1);
				result_star_cross[1].must_cross(1);
				result_star_cross[2].must_cross(1);
				result_100_ani.gameObject.SetActive(true);
				result_100_ani.exchage_01();
			}
			under_ball_con.ball_stop_order(2, new Vector3(0, 0, 0), 0, 0, "clear_eff");

			//	스코어 집계 - 각각의 스코어 종류를 조정
			//	161011, 스코어 집계 부분
			//	score_type: 점수 종류 - Boss, Mon, Item 구분
			bool		white_back		= false;
			if(only_ui_work){return;}			//	리디자인 ui 테스트용 - 배경에 이미지가 나오는 부분
			foreach(KeyValuePair<string,int> pair in gameSystemMgr.resultScoreListData){
				//			
				GameObject	itemObj			= Instantiate(resultListItemTrans.gameObject) as GameObject;
				itemObj.transform.parent	= resultListGridTrans;
				itemObj.transform.localScale= new Vector3(1, 1, 1);
		
				ResultListItem	item		= itemObj.GetComponent<ResultListItem>();

				//	상금을 획득한 아이템들에 대한 점수 넣기
				int	scoreLight				= 0;
				switch(pair.Key)
				{
					case "Boss_BlackPig":
					case "Boss_CreamPig":
					case "Boss_GreenPig":
					case "Boss_StrawberryPig":
					case "Boss_Test":
						scoreLight		= 500;
						break;
					
					case "Mon_cat":
					case "Mon_dog":
					case "Mon_Star_Bread":
					case "BurningCandy":
					case "Mon_sub01":
					case "Mon_sub02":
					case "Mon_sub03":
					case "Mon_sub04":
					case "Mon_sub05":
						scoreLight		= 300;
						break;
					
					default:
						scoreLight		= 100;
						break;
				}

				item.icon.spriteName		= pair.Key;
				item.count.text				= pair.Value.ToString();	//	리스트 값면 넣을 수 있게끔, 보상의 5종류의 아이템(★제외, 99, 체력포함), 아이템 변경으로 넣을 수 있게끔
				item.score.text				= "x " + scoreLight.ToString();
				item.totalScore.text		= (pair.Value * scoreLight).ToString();
				if(white_back){
					item.back.GetComponent<UISprite>().color = Color.white;
				}
				white_back = !white_back;
			}

			GameObject	comboObj			= Instantiate(resultListItemTrans.gameObject) as GameObject;
			comboObj.transform.parent	= resultListGridTrans;
			comboObj.transform.localScale= new Vector3(1, 1, 1);
	
			ResultListItem	comboItem		= comboObj.GetComponent<ResultListItem>();
			
			comboItem.icon.spriteName		= "Bonus";
			comboItem.count.text			= 1.ToString();
			comboItem.score.text			= "x " + (gameSystemMgr._comboScore * 100 + gameSystemMgr._lifeScore * 100).ToString();
			comboItem.totalScore.text		= (gameSystemMgr._comboScore * 100 + gameSystemMgr._lifeScore * 100).ToString();
		}
		else if(order == "result_parts_set"){
			//	2014.07.23. - 주력구슬 - 1,4,5 3자성
			//	2014.05.14. - 주력구슬 여부에 따른 이펙트 변화
			if(order2 == "parts0"){
				result_score_ani.exchage_01();
			}
			else if(order2 == "parts1"){
				peace_label.text = "01/05";
				result_score_ani.exchage_02();
				parts_set_ani[0].exchage_03();
				parts_set_ani[1].exchage_04();
				parts_set_ani[2].exchage_04();
				parts_set_ani[3].exchage_04();
				parts_set_ani[4].change_position = false;
				parts_set_ani[4].exchage_04();
				result_parts_ani.exchage_01();
				under_ball_con.ball_stop_order(2, new Vector3(0, 0, 0), 3, 0, "get_part");
			}
			else if(order2 == "parts2"){
				peace_label.text = "02/05";
				result_score_ani.exchage_02();
				parts_set_ani[0].exchage_03();
				parts_set_ani[1].exchage_03();
				parts_set_ani[2].exchage_04();
				parts_set_ani[3].exchage_04();
				parts_set_ani[4].change_position = false;
				parts_set_ani[4].exchage_04();
				result_parts_ani.exchage_01();
				under_ball_con.ball_stop_order(2, new Vector3(0, 0, 0), 3, 0, "get_part");
			}
			else if(order2 == "parts3"){
				peace_label.text = "03/05";
				result_score_ani.exchage_02();
				parts_set_ani[0].exchage_03();
				parts_set_ani[1].exchage_03();
				parts_set_ani[2].exchage_03();
				parts_set_ani[3].exchage_04();
				parts_set_ani[4].change_position = false;
				parts_set_ani[4].exchage_04();
				result_parts_ani.exchage_01();
				under_ball_con.ball_stop_order(2, new Vector3(0, 0, 0), 3, 0, "get_part");
			}
			else if(order2 == "parts4"){
				peace_label.text = "04/05";
				result_score_ani.exchage_02();
				parts_set_ani[0].exchage_03();
				parts_set_ani[1].exchage_03();
				parts_set_ani[2].exchage_03();
				parts_set_ani[3].exchage_03();
				parts_set_ani[4].change_position = false;
				parts_set_ani[4].exchage_04();
				result_parts_ani.exchage_01();
				under_ball_con.ball_stop_order(2, new Vector3(0, 0, 0), 3, 0, "get_part");
			}
			else if(order2 == "parts5"){
				peace_label.text = "05/05";
				result_score_ani.exchage_03();
				result_parts_ani.exchage_01();
				result_parts_cross.cross();
			}
		}
		//==============================================================================================
		//	1.19. UI제작 - check_score
		else if(order == "check_score_set"){
			if(order2 == "on"){
				score_check_obj.SetActive(true);
				score_check_label.text						= order3;
			}
			else if(order2 == "off"){
				score_check_obj.SetActive(false);
			}
		}
		//==============================================================================================
		//	1.19. UI제작 - top message
		else if(order == "top_message"){
			//	2014.09.15. - 스코어에 관한 텍스트.
			if(int.Parse(order3) >= 5000){
				top_message[top_message_no].start_text(2, order2);
			}
			else{
				top_message[top_message_no].start_text(2, order2);
			}
			if(top_message_no >= top_message.Length - 1){
				top_message_no = 0;
			}
			else{
				top_message_no++;
			}
		}
		//==============================================================================================
		//	1.19. UI제작 - star top message
		else if(order == "star_message"){
			//	15년 9월 10일. - star를 획득했다고 할떄 나타나는 이미지변경.
			top_star_message[top_star_message_no].start_text(3, order2);
			if(top_star_message_no >= top_star_message.Length - 1){
				top_star_message_no = 0;
			}
			else{
				top_star_message_no++;
			}
		}
		//==============================================================================================
		//	1.19. UI제작 - stack
		else if(order == "heart"){
			if(order2 == "max3"){
				heart_img[0].enabled = true;
				heart_img[1].enabled = true;
				heart_img[2].enabled = true;
				heart_img[3].enabled = false;
				heart_img[4].enabled = false;
			}
			else if(order2 == "max5"){
				heart_img[0].enabled = true;
				heart_img[1].enabled = true;
				heart_img[2].enabled = true;
				heart_img[3].enabled = true;
				heart_img[4].enabled = true;
			}
			else if(order2 == "life0"){
				heart_img[0].spriteName = "";
				heart_img[1].spriteName = "";
				heart_img[2].spriteName = "";
				heart_img[3].spriteName = "";
				heart_img[4].spriteName = "";
			}
			else if(order2 == "life1"){
				heart_img[0].spriteName = ES2.Load<string>("currentCharacters_3");
				heart_img[1].spriteName = "";
				heart_img[2].spriteName = "";
				heart_img[3].spriteName = "";
				heart_img[4].spriteName = "";
			}
			else if(order2 == "life2"){
				heart_img[0].spriteName = ES2.Load<string>("currentCharacters_3");
				heart_img[1].spriteName = ES2.Load<string>("currentCharacters_2");
				heart_img[2].spriteName = "";
				heart_img[3].spriteName = "";
				heart_img[4].spriteName = "";
			}
			else if(order2 == "life3"){
				heart_img[0].spriteName = ES2.Load<string>("currentCharacters_3");
				heart_img[1].spriteName = ES2.Load<string>("currentCharacters_2");
				heart_img[2].spriteName = ES2.Load<string>("currentCharacters_1");
				heart_img[3].spriteName = "";
				heart_img[4].spriteName = "";
			}
			else if(order2 == "life4"){
				heart_img[0].spriteName = "heart";
				heart_img[1].spriteName = "heart";
				heart_img[2].spriteName = "heart";
				heart_img[3].spriteName = "heart";
				heart_img[4].spriteName = "";
			}
			else if(order2 == "life5"){
				heart_img[0].spriteName = "heart";
				heart_img[1].spriteName = "heart";
				heart_img[2].spriteName = "heart";
				heart_img[3].spriteName = "heart";
				heart_img[4].spriteName = "heart";
			}
		}
		//==============================================================================================
		//	1.19. UI제작 - score - 5종류
		else if(order == "star_bar_data"){
			star_bar_no_max					= float.Parse(order4);;
			star_bar_no_max_print			= float.Parse(order3);;
			star_bar_no_1					= float.Parse(order2) / star_bar_no_max;
			star_bar_no_2					= float.Parse(order3) / star_bar_no_max;
			star_bar_label[0].text			= order2;
			star_bar_label[1].text			= order3;
			star_bar_label[2].text			= star_bar_no_now + "/" + star_bar_no_max_print;
			star_bar_point[0].localPosition = new Vector3(star_bar_no_1 * 420 + 70, 0, 0);
			star_bar_point[1].localPosition = new Vector3(star_bar_no_2 * 420 + 70, 0, 0);
		}
		else if(order == "print_score"){
			if(order2 == "change"){
				if(!only_ui_work){
					gameSystemMgr.soundMgr.PlaySound("11_ScoreEffect");
				}
				score_print_int			= int.Parse(order3);
				ui_order("score_bar", order3);
			}
			else if(order2 == "plus"){
				if(!only_ui_work){
					gameSystemMgr.soundMgr.PlaySound("11_ScoreEffect");
				}
				score_print_int		+= int.Parse(order3);
				star_bar_ex[2].exchage_01();
				ui_order("score_bar_plus", order3);
			}
		}
		else if(order == "score"){
			score.text				= order2;
		}
		else if(order == "bestscore"){
			best_score.text			= order2;
		}
		else if(order == "target_bar"){
			check_bar.value			= float.Parse(order2);
		}
		else if(order == "now_bar"){
			now_bar_label.text		= ((int)float.Parse(order2)).ToString() + "%";
			now_bar.value			= float.Parse(order2) / 100;
			if(staminaTick + _staminaTick < Time.time){
				//	2016.09.18. - 수정
				if(now_bar.value < 0.3f){
					if(now_bar_overlay.spriteName == "bg_stamina_bar_green"){
						gameSystemMgr.playerBase.d3new_eff4charaBase.special_eff_order("player", "eff_tired_on", new Vector3(0,0,-1), -1, 0, 5 , 0, 0);
					}
					if(now_bar_overlay.spriteName != "bg_stamina_bar_red"){
						now_bar_overlay.spriteName = "bg_stamina_bar_red";
					}
					else{
						now_bar_overlay.spriteName = "bg_stamina_bar_white";
					}
				}
				else{
					if(now_bar_overlay.spriteName != "bg_stamina_bar_green"){
						gameSystemMgr.playerBase.d3new_eff4charaBase.special_eff_order("player", "eff_tired_off", new Vector3(0,0,-1), -1, 0, 5 , 0, 0);
					}
					now_bar_overlay.spriteName = "bg_stamina_bar_green";
				}
				_staminaTick = Time.time;
			}
		}
		else if(order == "now_bar_off"){
			now_bar_trans.gameObject.SetActive(false);
		}
		else if(order == "now_bar_on"){
			now_bar_trans.gameObject.SetActive(true);
		}
		else if(order == "score_bar"){
			star_bar_value_target		= float.Parse(order2) / star_bar_no_max;
			if(star_bar_value_target <= 1){
				star_bar_col_target			= star_bar_col_1 * (1 - star_bar_value_target) + star_bar_col_2 * star_bar_value_target;
			}
			star_bar_label[2].text		= order2 + "/" + star_bar_no_max_print;
		}
		else if(order == "score_bar_plus"){
			star_bar_no_now				+= float.Parse(order2);
			ui_order("score_bar", star_bar_no_now.ToString());
		}
		else if(order == "game_time"){
			game_time.text		= order2;
		}
		//==============================================================================================
		//	1.19. UI제작 - info type ui
		else if(order == "pause"){
			if(order2 == "on"){
				pause_obj.SetActive(true);
				pause_panel.enabled		= true;
				pnb_option_script.open_set();
				pause_ani.exchage_01();
			}
			else if(order2 == "off"){
				pause_ani.exchage_02();
			}
		}
		else if(order == "game_over"){
			if(order2 == "on"){
				if(!only_ui_work){
					gameSystemMgr.soundMgr.PlaySound("18_Gameover");
				}
				black_block_ani.exchage_01();
				top_left.exchage_02();
				top_right.exchage_02();
				bottom.exchage_02();
				bottom_left.exchage_02();
				bottom_right.exchage_02();
				right.exchage_02();
				//	2014.06.26. - nui에 대한 sendding, receiving 에러 해결
				control_select.button_onoff_order(false);
				over_obj.SetActive(true);
				over_obj2.SetActive(true);
				over_panel.enabled		= true;
				over_ani.exchage_01();
				over_ani2.exchage_01();
				over_detail_ani.exchage_01();
				over_box.buttons_on(true);
				isGameOver				= true;
				under_ball_con.ball_stop_order(2, new Vector3(0, 0, 0), 0, 0, "over_rain");
				
				gameSystemMgr.CheckAchivementInfo();
				
				string mainURL = "YP", sendType = "gameover";
				Dictionary<string, string> mainParams = new Dictionary<string, string>();
				
				string nid = HttpWebHelper.GetUniqueID();
				string os = "Android";
				#if UNITY_ANDROID
				os = "Android";
				#elif UNITY_IOS
				os = "iOS";
				#endif
				
				string lang = Application.systemLanguage.ToString();
				string v = "1.0";

				string rsn = GlobalData2.currentAreaNumber.ToString() + "-" + GlobalData2.currentStageNumber.ToString();
				mainParams.Add("nid", nid);
				mainParams.Add("os", os);
				mainParams.Add("lang", lang);
				mainParams.Add("v", v);
				mainParams.Add("rsn", rsn);
				
				string writeData = HttpWebHelper.Instance.WriterJson(mainParams);
				HttpWebHelper.Instance.Http_Send_Log(mainURL, sendType, writeData);
			}
			else if(order2 == "data"){
				//	161013, 방해되는 OX표시를 삭제
				if(order3 == "MCD"){
					over_icons[3].color			= new Color(0, 0, 0, 0);
					over_icons[0].spriteName	= order3;
					over_x_icons[0].enabled		= true;
					over_data_label.text		= GlobalTextData.OverMessageFailedMCD;
				}
				else if(order3 == "MBM"){
					over_icons[3].color			= new Color(0, 0, 0, 0);
					over_icons[0].spriteName	= order3;
					over_x_icons[0].enabled		= true;
					over_data_label.text		= GlobalTextData.OverMessageFailedMBM;
				}
				else{
					over_icons[0].color			= new Color(0, 0, 0, 0);
					over_data_label.text		= GlobalTextData.OverMessageFailedDEAD;
				}
				over_label.text			= "[5c2008]SCORE [ffd518]" + order4;
			}
		}
		//==============================================================================================
		//	normal_ui
		else if(order == "normal_ui"){
			if(order2 == "on"){
				top_left.exchage_01();
				top_right.exchage_01();
				pause_on.enabled= true;
				right.exchage_01();
				bottom.exchage_01();
				bottom_left.exchage_01();
				bottom_right.exchage_01();
				//	2014.06.26. - nui에 대한 sendding, receiving 에러 해결
				control_select.button_onoff_order(true);
			}
			else if(order2 == "off"){
				top_left.exchage_02();
				top_right.exchage_02();
				pause_on.enabled= false;
				right.exchage_02();
				bottom.exchage_02();
				bottom_left.exchage_02();
				bottom_right.exchage_02();
				//	2014.06.26. - nui에 대한 sendding, receiving 에러 해결
				control_select.button_onoff_order(false);
			}
		}
		//
		//	1.19. UI제작 - start popup
		else if(order == "start_popup"){
			if(order2 == "on"){
				if(!only_ui_work){
					gameSystemMgr.soundMgr.PlaySound("6_Popup");
				}
				info_obj.SetActive(true);
				info_data.data2		= "start_1";
				info_ani.exchage_01();
			}
			else if(order2 == "gametype"){
				if(order3 == "cb"){
					info_icon[0].spriteName 				= "candle_icon";
					info_icon[0].MakePixelPerfect();
					info_icon_trans[0].localScale			= new Vector3(0.4f, 0.4f, 0.4f);
					info_icon_trans[0].localPosition		= new Vector3(-30, 42, 0);
					info_icon[1].spriteName 				= "bomb_icon";
					info_icon[1].MakePixelPerfect();
					info_icon_trans[1].localScale			= new Vector3(0.4f, 0.4f, 0.4f);
					info_icon_trans[1].localPosition		= new Vector3(30, 42, 0);
					info_result_icon[0].spriteName			= "candle_icon";
					info_result_icon[0].MakePixelPerfect();
					info_result_icon_trans[0].localScale	= new Vector3(0.7f, 0.7f, 0.7f);
					info_result_icon_trans[0].localPosition	= new Vector3(-60, -70, 0);
					info_result_icon[1].spriteName			= "bomb_icon";
					info_result_icon[1].MakePixelPerfect();
					info_result_icon_trans[1].localScale	= new Vector3(0.7f, 0.7f, 0.7f);
					info_result_icon_trans[1].localPosition	= new Vector3(60, -70, 0);
				}
			}
			else if(order2 == "load_stage"){
				TextAsset		file1;
				file1			= Resources.Load("PNB/PNB_MissionData/area_" + (int.Parse(order3) + 1) + "/stage_" + (int.Parse(order4) + 1)) as TextAsset;
				string[]		temp1_list;
				temp1_list		= file1.text.Split(new char[]{'\n'});
				string[]		temp2_list;
				temp2_list		= temp1_list[1].Split(new char[]{','});
				if(GlobalData2.language.Contains("ko_KR"))
					pause_stage_name.text = temp2_list[0];
				else if(GlobalData2.language.Contains("ja_JP"))
					pause_stage_name.text = temp2_list[2];
				else if(GlobalData2.language.Contains("zh_CN"))
					pause_stage_name.text = temp2_list[3];
				else if(GlobalData2.language.Contains("zh_TW"))
					pause_stage_name.text = temp2_list[4];
				else 
					pause_stage_name.text = temp2_list[1];
				temp2_list				= temp1_list[3].Split(new char[]{','});
				string	stage_name		= "Stage " + temp2_list[0];
				pause_stage_info.text	= stage_name;
				//
				temp2_list				= temp1_list[5].Split(new char[]{','});
				info_icon[0].spriteName = temp2_list[0];
				info_icon[0].MakePixelPerfect();
				info_icon_trans[0].localScale		= new Vector3(0.6f, 0.6f, 0.6f);
				over_icons[0].spriteName			= temp2_list[0];
				over_icons[0].MakePixelPerfect();
				over_icons_trans[0].localScale		= new Vector3(0.7f, 0.7f, 0.7f);
				result_icons[0].spriteName			= temp2_list[0];
				result_icons[0].MakePixelPerfect();
				result_icons_trans[0].localScale	= new Vector3(0.7f, 0.7f, 0.7f);
				ui_order("questSprite", "main", temp2_list[0]);
				if(temp2_list[0] == "MPCT")		ui_order("questLabel", "main", "0/" + temp2_list[1] + "%");
				else ui_order("questLabel", "main", "0/" + temp2_list[1]);
				
				temp2_list				= temp1_list[11].Split(new char[]{','});
				info_icon[1].spriteName = temp2_list[0];
				info_icon[1].MakePixelPerfect();
				info_icon_trans[1].localScale		= new Vector3(0.45f, 0.45f, 0.45f);
				over_icons[1].spriteName			= temp2_list[0];
				over_icons[1].MakePixelPerfect();
				over_icons_trans[1].localScale		= new Vector3(0.7f, 0.7f, 0.7f);
				result_icons[1].spriteName			= temp2_list[0];
				result_icons[1].MakePixelPerfect();
				result_icons_trans[1].localScale	= new Vector3(0.7f, 0.7f, 0.7f);
				ui_order("questSprite", "sub01", temp2_list[0]);
				//	170121
				if(temp2_list[0] == "SLF"){
					ui_order("questLabel", "sub01", temp2_list[1] + "/" + temp2_list[1]);
					ui_order("questCheckSprite", "sub01");
				} else if(temp2_list[0] == "SSC" || temp2_list[0] == "SCB"){
					ui_order("questLabel", "sub01", temp2_list[1]);
				} else ui_order("questLabel", "sub01", "0/" + temp2_list[1]);
				
				temp2_list				= temp1_list[13].Split(new char[]{','});
				info_icon[2].spriteName = temp2_list[0];
				info_icon[2].MakePixelPerfect();
				info_icon_trans[2].localScale		= new Vector3(0.45f, 0.45f, 0.45f);
				over_icons[2].spriteName			= temp2_list[0];
				over_icons[2].MakePixelPerfect();
				over_icons_trans[2].localScale		= new Vector3(0.7f, 0.7f, 0.7f);
				result_icons[2].spriteName			= temp2_list[0];
				result_icons[2].MakePixelPerfect();
				result_icons_trans[2].localScale	= new Vector3(0.7f, 0.7f, 0.7f);
				ui_order("questSprite", "sub02", temp2_list[0]);
				if(temp2_list[0] == "SLF"){
					ui_order("questLabel", "sub02", temp2_list[1] + "/" + temp2_list[1]);
					ui_order("questCheckSprite", "sub02");
				} else if(temp2_list[0] == "SSC" || temp2_list[0] == "SCB"){
					ui_order("questLabel", "sub02", temp2_list[1]);
				} else ui_order("questLabel", "sub02", "0/" + temp2_list[1]);
				//	170113
				temp2_list				= temp1_list[7].Split(new char[]{','});
				stage_name				= temp2_list[0] + "\n";
				temp2_list				= temp1_list[9].Split(new char[]{','});
				stage_name				= stage_name + temp2_list[0] + "\n" + temp2_list[1] + "\n" + temp2_list[2];

			}
			else if(order2 == "data"){
				info_label1.text		= order3;
			}
		}
		//==============================================================================================
		//	1.19. UI제작 - info to game ui
		else if(order == "clear_popup"){
			if(order2 == "on"){
				if(!only_ui_work){
					gameSystemMgr.soundMgr.PlaySound("6_Popup");
				}
				clear_info_obj.SetActive(true);
				clear_info_data.data2																		= "start_1";
				clear_info_ani.exchage_01();
				bottom_right.exchage_02();
				bottom_right.enabled																		= false;
			}
		}
		//
		//==============================================================================================
		//	2014.06.18. -
		else if(order == "open_cock"){
			if(order2 == "box"){
				if(order3 == "true"){
					openfoodTrans.gameObject.SetActive(true);
					openfoodBackImage.gameObject.SetActive(true);
					cockImages[0].gameObject.SetActive(true);
				}
				else{
					openfoodTrans.gameObject.SetActive(false);
					openfoodBackImage.gameObject.SetActive(false);
					cockImages[0].gameObject.SetActive(false);
				}
			}
			else if (order2 == "cock"){
				if(order3 == "true"){
					openfoodTrans.gameObject.SetActive(true);
					openfoodBackImage.gameObject.SetActive(true);
					cockImages[1].gameObject.SetActive(true);
				}
				else{
					openfoodTrans.gameObject.SetActive(false);
					openfoodBackImage.gameObject.SetActive(false);
					cockImages[1].gameObject.SetActive(false);
				}
			}
		}
		else if(order == "open_food"){
			if(order2 == "box"){
				if(order3 == "true"){
					openfoodTrans.gameObject.SetActive(true);
					openfoodBackImage.gameObject.SetActive(true);
					foodImages[0].gameObject.SetActive(true);
				}
				else{
					openfoodTrans.gameObject.SetActive(false);
					openfoodBackImage.gameObject.SetActive(false);
					foodImages[0].gameObject.SetActive(false);
				}
			}
			else if (order2 == "food"){
				if(order3 == "true"){
					openfoodTrans.gameObject.SetActive(true);
					openfoodBackImage.gameObject.SetActive(true);
					foodImages[1].gameObject.SetActive(true);
				}
				else{
					openfoodTrans.gameObject.SetActive(false);
					openfoodBackImage.gameObject.SetActive(false);
					foodImages[1].gameObject.SetActive(false);
				}
			}
		}
		else if(order == "recipe_unlock"){
			if(order2 == "true"){
				recipeUnlockImage.gameObject.SetActive(true);
				PlayerPrefs.SetInt("popup",2);
			}
			else{
				recipeUnlockImage.gameObject.SetActive(false);
			}
		}
		else if(order == "percent_scale"){
			if(order2 == "true"){
				tweenScale_percentLabel.ResetToBeginning();
				tweenScale_percentLabel.Play();
			}
			else{
				tweenScale_percentLabel.ResetToBeginning();
				tweenScale_percentLabel.Play();
			}
		}
		else if(order == "light"){
			if(order2 == "true"){
				full_block.ResetToBeginning();
				full_block.Play();
			}
			else{
				full_block.ResetToBeginning();
				full_block.Play();
			}
		}
		else if(order == "questSprite"){
			if(order2 == "main"){
				questSprite[0].spriteName 				= order3;
				questSprite[0].MakePixelPerfect();
				questSprite_trans[0].localScale			= new Vector3(1.4f,1.4f,1.4f);
			}
			else if(order2 == "sub01"){
				questSprite[1].spriteName 				= order3;
				questSprite[1].MakePixelPerfect();
				questSprite_trans[1].localScale			= new Vector3(0.8f,0.8f,0.8f);
			}
			else if(order2 == "sub02"){
				questSprite[2].spriteName 				= order3;
				questSprite[2].MakePixelPerfect();
				questSprite_trans[2].localScale			= new Vector3(0.8f,0.8f,0.8f);
			}
		}
		else if(order == "questCheckSprite"){
			if(order2 == "main"){
				questCheckSprite[0].gameObject.SetActive(true);
				over_x_icons[0].enabled = false;
				result_x_icons[0].spriteName = "check";
				result_x_icons[0].MakePixelPerfect();
			}
			else if(order2 == "sub01"){
				questCheckSprite[1].gameObject.SetActive(true);
				over_x_icons[1].enabled = false;
				result_x_icons[1].spriteName = "check";
				result_x_icons[1].MakePixelPerfect();
			}
			else if(order2 == "sub02"){
				questCheckSprite[2].gameObject.SetActive(true);
				over_x_icons[2].enabled = false;
				result_x_icons[2].spriteName = "check";
				result_x_icons[2].MakePixelPerfect();
			}
		} else if(order == "failedCheckSprite"){
			if(order2 == "main"){
				questCheckSprite[0].gameObject.SetActive(false);
				over_x_icons[0].enabled = true;
				result_x_icons[0].spriteName = "x_img";
				result_x_icons[0].MakePixelPerfect();
			}
			else if(order2 == "sub01"){
				questCheckSprite[1].gameObject.SetActive(false);
				over_x_icons[1].enabled = true;
				result_x_icons[1].spriteName = "x_img";
				result_x_icons[1].MakePixelPerfect();
			}
			else if(order2 == "sub02"){
				questCheckSprite[2].gameObject.SetActive(false);
				over_x_icons[2].enabled = true;
				result_x_icons[2].spriteName = "x_img";
				result_x_icons[2].MakePixelPerfect();
			}
		}
		else if(order == "questLabel"){
			if(order2 == "main"){
				questLabel[0].text				= order3;
			}
			else if(order2 == "sub01"){
				questLabel[1].text				= order3;
			}
			else if(order2 == "sub02"){
				questLabel[2].text				= order3;
			}
		}
		//	2015.05.25. - boom and bonus expression
		else if (order == "boom"){
			boomExchanger.gameObject.SetActive(true);
			if(order2 == "on"){
				boomExchanger.exchage_01();
			}
			else if(order2 == "off"){
				boomExchanger.exchage_02();
			}
		}
		else if (order == "bonus"){
			if(order2 == "on"){
				bonusExchanger.exchage_01();
			}
			else if(order2 == "off"){
				bonusExchanger.exchage_02();
			}
		}
	}
	//==============================================================================================
	public void txt_order(Vector3 pos, string color, int fontsize, string data){
		txt_num = txt_num + 1;
		if(txt_num >= txt_max){
			txt_num				= 0;
		}
		int temp_num			= txt_num;
		//
		Vector3	temp_v			= Camera.main.WorldToScreenPoint(pos);
		//	2014.09.03. - 엑셀 좌표와 매칭 부분 수정
		float	sc_pos_x	= temp_v.x * ScreenFactor.x;
		float	sc_pos_y	= temp_v.y * ScreenFactor.y;

		if(sc_pos_x < 50){
			sc_pos_x = 50;
		}
		else if(sc_pos_x > sc_width - 50){
			sc_pos_x = sc_width - 50;
		}
		
		temp_v							= new Vector3(sc_pos_x, sc_pos_y, 0);
		
		txt1[temp_num].localPosition	= temp_v;
		txt1_label[temp_num].fontSize	= fontsize;
		txt1_label[temp_num].text		= data;
		txt1_ani[temp_num].exchage_01();
		
	}
	//
	public void fast_txt_order(Vector3 pos, string color, int fontsize, string data){
		txt_num = txt_num + 1;
		if(txt_num >= txt_max){
			txt_num				= 0;
		}
		int temp_num			= txt_num;
		//
		Vector3	temp_v			= Camera.main.WorldToScreenPoint(pos);
		//	2014.09.03. - 엑셀 좌표와 매칭 부분 수정
		float	sc_pos_x	= temp_v.x * ScreenFactor.x;
		float	sc_pos_y	= temp_v.y * ScreenFactor.y;
		
		if(sc_pos_x < 45.0f){
			sc_pos_x = 45.0f;
		}
		else if(sc_pos_x > sc_width - 45.0f){
			sc_pos_x = sc_width - 45.0f;
		}
		
		temp_v							= new Vector3(sc_pos_x, sc_pos_y, 0);
		txt1[temp_num].localPosition	= temp_v;
		txt1_label[temp_num].fontSize			= fontsize;
		//
		txt1_label[temp_num].text				= data;
		txt1_ani[temp_num].exchage_02();
		
	}

	public void AddTime(float val){
		StartGameTime -= val;
	}

	private static void DoManualAnimationCleanup()
	{
		foreach (Animation a in GameObject.FindObjectsOfType(typeof(Animation)))
		{
			a.Stop();
		
			var clips = new HashSet<AnimationClip>();
			foreach (AnimationState state in a) clips.Add(state.clip);
			foreach (AnimationClip clip in clips) a.RemoveClip(clip);
		}
	}

}
