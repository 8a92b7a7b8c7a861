using UnityEngine;
using Soomla.Store;
using System;

public class area_stage_manager : MonoBehaviour 
{
	public area_total_manager		area_total_manager;
	int i ;
	int temp_int;
	float temp_float;

	public nui_tween3_exchanger	back_button_exchanger		;
	public nui_tween3_exchanger	skip_button_exchanger		;
	public nui_tween3_exchanger	bg_map_exchanger			;
	public nui_tween3_exchanger	my_star_exchanger			;
	public nui_tween3_exchanger	my_juwel_exchanger			;
	public nui_send_data		back_button_senddata		;
	public BoxCollider			back_button_box				;
	public BoxCollider			skip_button_box				;
	public UILabel				my_star_label				;
	public UILabel				my_juwel_label				;
	
	public nui_tween3_exchanger	stage_menu_exchanger		;
	public nui_collider_changer	stage_menu_collider			;

	public UILabel				stage_menu_info_label		;
	public UILabel				stage_menu_data_label		;
	public UILabel				stage_menu_down_title_label	;
	public UISprite[]			stage_menu_star_img			;
	public UISprite[]			stage_menu_icon_img			;
	public Transform[]			stage_menu_icon_trans		;
	public UILabel				[]stage_menu_icon_no		;
	public UISprite				stage_menu_lock_img			;
	public GameObject			stage_menu_100per_obj		;

	public GameObject			stage_menu_enter_button		;
	
	public GameObject[]			stage_map_object			;
	public stage_point_total[]	stage_point_total			;
	public stage_point_manager[]stage_point_manager			;
	
	public int					stage_point_select			;
	public bool					new_stage					;
	public Transform			stage_arrow_trans			;
	public nui_tween3_exchanger	stage_arrow_exchanger		;
	public TweenPosition		arrow_position_tw			;

	public Transform			map_total_trans				;
	public pnb_lobby_ScrollMap	pnb_lobby_ScrollMap			;

	public int					now_area					;
	public int					now_stage					;
	public bool					im_open						;
	public bool					boss_lock					;
	public bool					for_sale					;
	public string				boss_lock_data				= string.Empty;
	public int					my_star						= 9;
	public int[]				boss_need_star				;

	public bool					map_on						;
	public UISprite[]			stage_number_sprite			;

	public GameObject			stage_menu_normal_obj		;
	public GameObject			stage_menu_lock_obj			;
	public GameObject			stage_menu_inapp_obj		;

	public UILabel				stage_menu_lock_number		;
	public InAppItem			inappItem					;
	private string				stage_menu_icon0_sprite		= null;
	
	void Start () 
	{
	}
	
	void Update () 
	{
#if UNITY_EDITOR
		if(Input.GetKeyDown(KeyCode.I))
		{
			inapp_accept();
		}
#endif
	}

	void check_boss_stage (int stars, int select)
	{
	}

	void checke_last_stage ()
	{
		int i = 00;
		stage_point_select = 00;

		for(i=0;i<area_total_manager.area_data_01.Length;i++)
		{
			if(area_total_manager.area_data_01[i] != 6 && area_total_manager.area_data_01[i] != 999)
			{
				stage_point_select = i;
			}
			else
			{
				break;
			}
		}
	}
	
	//함수 : 맵을 켜고 끈다.
	public void map_onoff ()
	{
		//눈에 보이는 객체를 끄기.
		if(map_on == false)
		{
			for(i=0; i<stage_map_object.Length; i++)
			{
				stage_map_object[i].SetActive(false);
			}
		}
		
		else if(map_on == true)
		{
		}
	}
	
	public void exchanger_order(string order, string order2, string order3)
	{
		//플레이 상황.
		if(order == "play")
		{
			//스테이지 선택화면의 실행이라면.
			if(order2 == "stage_select")
			{
				//계획상 화면을 보이게 한다면.
				if(order3 == "on")
				{
					checke_last_stage();
					//두개의 화면 요소를 온 - 페이드 인으로 보인다.
					bg_map_exchanger.exchage_01();
					back_button_exchanger.exchage_01();
					back_button_box.enabled = true;
					
					//스테이지 포인트 매니저들을 사용한다.
					stage_point_manager = stage_point_total[now_area].stage_point_manager;
					stage_point_manager[stage_point_select].my_turn = true;
					// The map scrolls between this road's first and last points.
					pnb_lobby_ScrollMap.maxPosY = -stage_point_manager[0].my_transform.localPosition.y;
					pnb_lobby_ScrollMap.maxPos_mY = stage_point_manager[stage_point_manager.Length - 1].my_transform.localPosition.y;
					
					//별의 개수를 센다.
					star_count();
					
					//스테이지 포인트들을 온 - 팝 업 시킨다.
					temp_float = 0.5f;
					for(i=0; i<stage_point_manager.Length; i++)
					{
						temp_float += 0.02f;
						stage_point_manager[i].body_exchanger.re_alpha_01[3] = temp_float;
						stage_point_manager[i].body_exchanger.re_scale_01[2] = new Vector3(0.2f, temp_float, 0f);
						if(area_total_manager.area_data_01.Length <= i)	break;
						//별의 개수 정보에 따라 포인트에 대한 정보를 색구별하여 보여준다.
						stage_point_manager[i].set_point(area_total_manager.area_data_01[i]);
					}
					
					//화살표를 온 - 팝업 시킨다.
					temp_float += 0.02f;
					stage_arrow_exchanger.re_alpha_01[3] = temp_float;
					stage_arrow_exchanger.re_scale_01[2] = new Vector3(0.2f, temp_float, 0f);
					if(new_stage == true)
					{
						//새 스테이지로만 이동한다.
						new_stage = false;
						
						temp_int = stage_point_select - 1;
						if(temp_int < 0)
						{
							temp_int = 0;
						}
						
						stage_arrow_trans.localPosition = new Vector3(stage_point_manager[temp_int].my_transform.localPosition.x, stage_point_manager[temp_int].my_transform.localPosition.y, stage_point_manager[temp_int].my_transform.localPosition.z);
						
						arrow_position_tw.from = new Vector3(stage_point_manager[temp_int].my_transform.localPosition.x, stage_point_manager[temp_int].my_transform.localPosition.y, stage_point_manager[temp_int].my_transform.localPosition.z);
						arrow_position_tw.to = new Vector3(stage_point_manager[stage_point_select].my_transform.localPosition.x, stage_point_manager[stage_point_select].my_transform.localPosition.y, stage_point_manager[stage_point_select].my_transform.localPosition.z);
						arrow_position_tw.duration = 1f;
						arrow_position_tw.delay = 2f;
						arrow_position_tw.PlayForward();
					}
					else
					{
						//애니메이션을 사망시켜서 곤란함을 피한다.
						arrow_position_tw.enabled = false;
						
						//화살표의 최종 위치를 정해준다.
						stage_arrow_trans.localPosition = new Vector3(stage_point_manager[stage_point_select].my_transform.localPosition.x, stage_point_manager[stage_point_select].my_transform.localPosition.y, stage_point_manager[stage_point_select].my_transform.localPosition.z);
					}
					
					{
						//현재 스테이지 선택해 있는 자리로 이동시킨다.
						float mapTargetPos = -stage_point_manager[stage_point_select].my_transform.localPosition.y;
					
					//한쪽으로 치우치지 않게 한다.
						if(mapTargetPos > pnb_lobby_ScrollMap.maxPosY)
						{
							mapTargetPos = pnb_lobby_ScrollMap.maxPosY;
						}
						else if(mapTargetPos < -pnb_lobby_ScrollMap.maxPos_mY)
						{
							mapTargetPos = -pnb_lobby_ScrollMap.maxPos_mY;
						}
						pnb_lobby_ScrollMap.targetpoint = new Vector3(0f, mapTargetPos,0f);
					}
					
					//화살표를 보이게 한다.
					stage_arrow_exchanger.exchage_01();
				}
				//계획상 화면을 꺼지게 한다면.
				else if(order3 == "off")
				{
					//두개의 화면 요소를 오프 - 페이드 아웃으로 안보이게 한다.
					bg_map_exchanger.exchage_02();
					back_button_exchanger.exchage_02();
					back_button_box.enabled = false;
					
					for(i=0; i<stage_point_manager.Length; i++)
					{
						stage_point_manager[i].set_point(444);
					}
	
					//화살표를 안보이게 한다.
					stage_arrow_exchanger.exchage_02();
				}
			}
			//스토리 모드의 실행이라면.
			else if(order2 == "story_mode")
			{
				//계획상 화면을 보이게 한다면.
				if(order3 == "on")
				{
					//뒤로 가는것은 막아놨다가 넘겨줌.
					back_button_box.enabled = false;
					back_button_exchanger.exchage_02();

					//스킵 버튼을 활성화한다.
					skip_button_exchanger.exchage_01();
					skip_button_box.enabled = true;

					//검은 화면을 켜준다.
					area_total_manager.lobby_total_manager.dummy_black_exchanger.exchage_01();
				}
				//계획상 화면을 꺼지게 한다면.
				else if(order3 == "off")
				{
					skip_button_box.enabled = false;
					skip_button_exchanger.exchage_02();

					//뒤로 가는것은 다시 활성화시킨다.
					back_button_box.enabled = true;
					back_button_exchanger.exchage_01();

					//검은 화면을 꺼준다.
					area_total_manager.lobby_total_manager.dummy_black_exchanger.exchage_02();
				}
			}
			//레시피의 실행이라면.
			else if(order2 == "recipe_button")
			{
			}
		}
		//데이터 상황.
		else if(order == "data")
		{
		}
	}
	
	//함수 : 별의 실시간 개수를 센다.
	void star_count ()
	{
		//실시간 별의 개수 체크를 초기화시킨다.
		my_star = 0;
		
		//반복한다.
		for(i=0; i<stage_point_manager.Length; i++)
		{
			//데이터가 감소되면 멈춘다.
			if(area_total_manager.area_data_01.Length <= i)	break;
			
			//스테이지의 별의 상태를 변수로 받는다.
			temp_int = area_total_manager.area_data_01[i];
			
			//스테이지가 적정라인이면.
			if(temp_int <= 3 && temp_int >= 0)
			{
				//별 개수를 센다.
				my_star += temp_int;
			}
		}
	}

	public void point_box_order (bool order)
	{
		for(i=0; i<stage_point_manager.Length; i++)
		{
			if(order == false)
			{
				stage_point_manager[i].body_box.enabled = false;
			}
			else if(order == true)
			{
				stage_point_manager[i].body_box.enabled = true;
			}
		}
	}

	void stage_menu_data_setting ()
	{
		area_total_manager.lobby_total_manager.soundMgr.PlaySound("3_Button");
		stage_menu_100per_obj.SetActive(false);
		if(stage_menu_icon0_sprite == null)
		{
			stage_menu_icon0_sprite = stage_menu_icon_img[0].spriteName;
		}

		bool	bossData = false;
		if(now_stage == 09 || now_stage == 19 || now_stage == 29 || now_stage == 39 || now_stage == 49)
		{
			bossData = true;
		}

		int	starData = area_total_manager.area_data_01[now_stage];
		if(starData == 1)
		{
			stage_menu_star_img[0].spriteName = "result_star_on";
			stage_menu_star_img[1].spriteName = "result_star_off";
			stage_menu_star_img[2].spriteName = "result_star_off";
		}
		else if(starData == 2)
		{
			stage_menu_star_img[0].spriteName = "result_star_on";
			stage_menu_star_img[1].spriteName = "result_star_on";
			stage_menu_star_img[2].spriteName = "result_star_off";
		}
		else if(starData == 3)
		{
			stage_menu_star_img[0].spriteName = "result_star_on";
			stage_menu_star_img[1].spriteName = "result_star_on";
			stage_menu_star_img[2].spriteName = "result_star_on";
		}
		else if(starData == 7)
		{
			stage_menu_star_img[0].spriteName = "result_star_on";
			stage_menu_star_img[1].spriteName = "result_star_on";
			stage_menu_star_img[2].spriteName = "result_star_on";
		}
		else
		{
			stage_menu_star_img[0].spriteName = "result_star_off";
			stage_menu_star_img[1].spriteName = "result_star_off";
			stage_menu_star_img[2].spriteName = "result_star_off";
		}

		int	number10	= (now_stage + 1)/10	;
		int	number1		= (now_stage + 1)%10	;
		stage_number_sprite[0].spriteName = "num_" + number10.ToString();
		stage_number_sprite[1].spriteName = "num_" + number1.ToString();

		if(im_open)
		{
			stage_menu_normal_obj.SetActive(true);
			stage_menu_lock_obj.SetActive(false);
			stage_menu_inapp_obj.SetActive(false);
		}
		else
		{
			stage_menu_normal_obj.SetActive(false);
			stage_menu_lock_obj.SetActive(true);
			stage_menu_inapp_obj.SetActive(false);

			if(now_stage+1 < 10)
			{
				stage_menu_lock_number.text = "STAGE 0" + (now_stage + 01);
			}
			else
			{
				stage_menu_lock_number.text = "STAGE " + (now_stage + 01);
			}
		}

		TextAsset 	MissionDataText 	= Resources.Load("PNB/PNB_MissionData/area_" + (now_area + 1) + "/stage_" + (now_stage + 1)) as TextAsset;
		string[] T_line 				= MissionDataText.text.Split("\n"[0]);
		string[] T_spC 					;

		string J_text = string.Empty;
		T_spC = T_line[1].Split(","[0]);
		J_text = "[" + T_spC[0] + "] 스테이지";
		T_spC = T_line[3].Split(","[0]);
		J_text += T_spC[0];
		stage_menu_info_label.text = J_text;


		if(im_open)
		{
			stage_menu_enter_button.SetActive(true);
		}
		else
		{
			stage_menu_enter_button.SetActive(false);
		}

		if(im_open)
		{
			stage_menu_lock_img.enabled = false;
			stage_menu_icon_img[0].spriteName = stage_menu_icon0_sprite;
	
			T_spC = T_line[5].Split(","[0]);
			if(T_spC[0] == "MPCT")
			{
				stage_menu_icon_no[0].text = T_spC[1] + "%";
			}
			else
			{
				stage_menu_icon_no[0].text = T_spC[1];
			}
	
			T_spC = T_line[11].Split(","[0]);
			stage_menu_icon_img[1].spriteName = T_spC[0];
			stage_menu_icon_no[1].text = T_spC[1];
			stage_menu_icon_img[1].MakePixelPerfect();
			stage_menu_icon_trans[1].localScale = new Vector3(0.7f,0.7f,0.7f);

			T_spC = T_line[13].Split(","[0]);
			stage_menu_icon_img[2].spriteName = T_spC[0];
			stage_menu_icon_no[2].text = T_spC[1];
			stage_menu_icon_img[2].MakePixelPerfect();
			stage_menu_icon_trans[2].localScale = new Vector3(0.7f,0.7f,0.7f);
		}
		else
		{
			stage_menu_lock_img.enabled = true;

			stage_menu_icon_img[0].spriteName = string.Empty;
			stage_menu_icon_img[1].spriteName = string.Empty;
			stage_menu_icon_img[2].spriteName = string.Empty;
			stage_menu_icon_no[0].text = string.Empty;
			stage_menu_icon_no[1].text = string.Empty;
			stage_menu_icon_no[2].text = string.Empty;

			T_spC = T_line[5].Split(","[0]);
			stage_menu_icon_no[0].text = T_spC[1] + "%";
		}

		if(im_open)
		{
			if(area_total_manager.area_data_01[now_stage] == 0)
			{
				T_spC = T_line[7].Split(","[0]);
				if (GlobalData2.language.Contains("ko_KR") == true) {
					stage_menu_down_title_label.text = "스테이지 클리어 조건";
					J_text = "[505050]점유율 [ff1a35]80% [505050]달성";
				}
				else if (GlobalData2.language.Contains("ja_JP") == true) {
					stage_menu_down_title_label.text = "ステージクリア条件";
					J_text = "[505050]占有率 [ff1a35]80% [505050]達成";
				}
				else if (GlobalData2.language.Contains("zh_CN") == true) {
					stage_menu_down_title_label.text = "过关条件";
					J_text = "[505050]占有率到达 [ff1a35]80%";
				}
				else if (GlobalData2.language.Contains("zh_TW") == true) {
					stage_menu_down_title_label.text = "通關條件";
					J_text = "[505050]達到 [ff1a35]80% [505050]佔有率";
				}
				else {
					stage_menu_down_title_label.text = "Stage Clear Condition";
					J_text = "[505050]Claimed [ff1a35]80%";
				}
				stage_menu_data_label.text = J_text;
			}
			else
			{
				if (GlobalData2.language.Contains("ko_KR")) {
					stage_menu_down_title_label.text = "최고 기록";
					J_text = "[505050]점유율 [ff1a35]" + GlobalData2.stageInfos[now_area][now_stage].bestPercent + "% [505050]달성" + "\n";
					J_text += "[2b8baf]SCORE " + GlobalData2.stageInfos[now_area][now_stage].bestTotalScore;
				}
				else if (GlobalData2.language.Contains("ja_JP")) {
					stage_menu_down_title_label.text = "最高記録";
					J_text = "[505050]占有率 [ff1a35]" + GlobalData2.stageInfos[now_area][now_stage].bestPercent + "% [505050]達成" + "\n";
					J_text += "[2b8baf]SCORE " + GlobalData2.stageInfos[now_area][now_stage].bestTotalScore;
				}
				else if (GlobalData2.language.Contains("zh_CN")) {
					stage_menu_down_title_label.text = "最高纪录";
					J_text = "[505050]占有率到达 [ff1a35]" + GlobalData2.stageInfos[now_area][now_stage].bestPercent + "%" + "\n";
					J_text += "[2b8baf]SCORE " + GlobalData2.stageInfos[now_area][now_stage].bestTotalScore;
				}
				else if (GlobalData2.language.Contains("zh_TW")) {
					stage_menu_down_title_label.text = "最高紀錄";
					J_text = "[505050]達到 [ff1a35]" + GlobalData2.stageInfos[now_area][now_stage].bestPercent + "% [505050]佔有率" + "\n";
					J_text += "[2b8baf]SCORE " + GlobalData2.stageInfos[now_area][now_stage].bestTotalScore;
				}
				else {
					stage_menu_down_title_label.text = "Best Record";
					J_text = "[505050]Claimed [ff1a35]" + GlobalData2.stageInfos[now_area][now_stage].bestPercent + "%" + "\n";
					J_text += "[2b8baf]SCORE " + GlobalData2.stageInfos[now_area][now_stage].bestTotalScore;
				}
			
				if(GlobalData2.stageInfos[now_area][now_stage].starScore == 3)
				{
					stage_menu_100per_obj.SetActive(true);
				}
				else
				{
					stage_menu_100per_obj.SetActive(false);
				}
			}
			
			stage_menu_data_label.text = J_text;
		}
		else
		{
			J_text = string.Empty;
			
			if(bossData == true && boss_lock == true)
			{	
				J_text += "언락하려면 별이 " + boss_lock_data + "개 필요해요\n";
				if(area_total_manager.area_data_01[now_stage-1] > 0 && area_total_manager.area_data_01[now_stage-1] <= 3)
				{
				}
				else
				{
					J_text = "[ff1a35]" + J_text + "스테이지 " + now_stage + "를 클리어 하세요";
				}
			}
			else
			{
				J_text = "[ff1a35]" + J_text + "스테이지 " + now_stage + "를 클리어 하세요";
			}
			
			stage_menu_data_label.text = J_text;
		}
	}

	public void stage_menu_on ()
	{
		area_total_manager.lobby_total_manager.main_scene = "area";
		area_total_manager.lobby_total_manager.sub_scene = "stage_menu";

		if(for_sale == true)
		{
			stage_menu_normal_obj.SetActive(false);
			stage_menu_lock_obj.SetActive(false);
			stage_menu_inapp_obj.SetActive(true);
		}
		else
		{
			stage_menu_data_setting();
		}
		
		stage_menu_exchanger.exchage_01();
		stage_menu_collider.buttons_on(true);
	}
	
	public void stage_menu_off ()
	{
		area_total_manager.lobby_total_manager.main_scene = "area";
		area_total_manager.lobby_total_manager.sub_scene = "stage";

		stage_menu_exchanger.exchage_02();
		stage_menu_collider.buttons_on(false);
		point_box_order(true);
		
		area_total_manager.lobby_total_manager.soundMgr.PlaySound("3_Button");
	}
	
	public void stage_menu_enter ()
	{
		stage_menu_collider.buttons_on(false);
		area_total_manager.enter_stage_order(now_area, now_stage);
		area_total_manager.lobby_total_manager.soundMgr.PlaySound("3_Button");
	}

	public void inapp_enter ()
	{
		inappItem.BuyItem();
	}
	
	public void inapp_accept ()
	{
		GlobalData2.inapp_unlockStage = true;
		ES2.Save(true, "inapp_unlockStage");
		area_total_manager.lobby_total_manager.not_paid = false;
		area_total_manager.lobby_total_manager.exchanger_order("play", "info_paid", "paid");

		if(GlobalData2.unlockArea == 00 && GlobalData2.unlockStage == 30)
		{
			GlobalData2.stageInfos[00][30].starScore = 00;
			ES2.Save(GlobalData2.stageInfos[00][30].starScore, "StageInfo_StarScore_0_30");
		}
		else
		{
			GlobalData2.stageInfos[0][30].starScore = 6;
			ES2.Save(GlobalData2.stageInfos[0][30].starScore, "StageInfo_StarScore_0_30");
		}
		area_total_manager.lobby_total_manager.lobbySettingMgr.SetRoadMapData(area_total_manager.lobby_total_manager.selected_planet_no);
		
		inapp_menu_off();
		area_total_manager.lobby_total_manager.start_where("stage_reflash");
		area_total_manager.lobby_total_manager.exchanger_order("play", "info_paid", "paid");
	}
	
	public void inapp_menu_on ()
	{
	}
	
	public void inapp_menu_off ()
	{
		area_total_manager.lobby_total_manager.main_scene = "area";
		area_total_manager.lobby_total_manager.sub_scene = "stage";

		stage_menu_exchanger.exchage_02();
		stage_menu_collider.buttons_on(false);
		point_box_order(true);
		
		area_total_manager.lobby_total_manager.soundMgr.PlaySound("3_Button");
	}
}
