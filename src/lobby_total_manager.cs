using UnityEngine;

/// <summary>
/// The lobby's controller: reads the area and stage buttons from the "nui_data_bank" mailbox, drives
/// area_area_manager and area_stage_manager, and shows the loading, full-block, paid and popup screens.
/// Bank events: ("area_select", "left"|"right") turns the planet ring, ("area_select", "enter", area)
/// opens that area's stage map, ("stage_select", "back") goes back to the ring, ("exit", ...) opens the quit dialog.
/// </summary>
public class lobby_total_manager : MonoBehaviour
{
	public nui_data_bank			data_bank;
	public area_total_manager		area_total_manager;
	public LobbySettingMgr			lobbySettingMgr;
	public SoundMgr					soundMgr;

	public nui_tween3_exchanger		loding_exchanger;
	public nui_tween3_exchanger		full_block_exchanger;
	public nui_tween3_exchanger		info_paid_exchanger;		// the offer of the paid stage, hidden once paid
	public nui_tween3_exchanger		dummy_black_exchanger;		// black screen of the story mode
	public nui_tween3_exchanger		popup_exchanger;
	public UILabel					popup_title_label;
	public UILabel					popup_body_label;
	public GameObject				quit_popup;					// the quit dialog's prefab, opened by the ring's exit

	// "area" while the lobby shows the planets; sub_scene "area", "stage" or "stage_menu".
	public string					main_scene					= "area";
	public string					sub_scene					= "area";
	// Set while a level loads: stage points ignore taps.
	public bool						nui_data_off;
	public bool						not_paid					= true;
	public int						selected_planet_no;

	void Awake ()
	{
		if(data_bank == null)
		{
			data_bank = GameObject.Find("nui_data_bank").GetComponent<nui_data_bank>();
		}
		// The sound manager lives across scenes; the title made it, or the lobby makes it.
		if(soundMgr == null)
		{
			GameObject soundMgrObj = GameObject.Find("SoundMgr");
			if(soundMgrObj == null)
			{
				soundMgrObj = (GameObject)Instantiate(Resources.Load("sound/SoundMgr") as GameObject);
				soundMgrObj.name = soundMgrObj.name.Replace("(Clone)", string.Empty);
			}
			soundMgr = soundMgrObj.GetComponent<SoundMgr>();
		}
	}

	void Start ()
	{
		// Areas past the unlocked one stay locked.
		area_area_manager area = area_total_manager.area_area_manager;
		for(int i = 0; i < area.area_no_lock.Length; i++)
		{
			area.area_no_lock[i] = i > GlobalData2.unlockArea;
		}
		// The ring comes back to the area last played (1: one step, 2: two steps).
		if(GlobalData2.currentAreaNumber > 0)
		{
			area.planet_move_no_order(GlobalData2.currentAreaNumber);
		}
		start_where("area");
		// The sky shows the colours of the area at the front at once.
		area_total_manager.lobby_sky_color.sky_color_order_now("area_0" + (int.Parse(area.area_select_senddata.data3) + 1) + "_color");

		// Only the store's unlock (inapp_unlockStage) hides the offer.
		not_paid = !GlobalData2.inapp_unlockStage;
		exchanger_order("play", "info_paid", "paid");
	}

	void Update ()
	{
		if(data_bank.work)
		{
			data_bank.work = false;

			if(nui_data_off)
			{
				return;
			}

			if(data_bank.data1 == "area_select" && sub_scene == "area")
			{
				if(data_bank.data2 == "left" || data_bank.data2 == "right")
				{
					area_total_manager.area_area_manager.planet_move_order(data_bank.data2);
					// The sky takes the colours of the area now at the front.
					area_total_manager.lobby_sky_color.sky_color_order("area_0" + (int.Parse(area_total_manager.area_area_manager.area_select_senddata.data3) + 1) + "_color");
					soundMgr.PlaySound("3_Button");
				}
				else if(data_bank.data2 == "enter")
				{
					// data3 is the planet at the front, written by open_check; a locked one has no map.
					int planet_no = int.Parse(data_bank.data3);
					if(area_total_manager.area_area_manager.area_no_lock[planet_no] == false)
					{
						selected_planet_no = planet_no;
						soundMgr.PlaySound("3_Button");
						start_where("stage");
					}
				}
			}
			else if(data_bank.data1 == "stage_select" && data_bank.data2 == "back" && sub_scene == "stage")
			{
				soundMgr.PlaySound("3_Button");
				area_total_manager.area_stage_manager.exchanger_order("play", "stage_select", "off");
				area_total_manager.area_area_manager.exchanger_order("play", "stage_select", "off");
				sub_scene = "area";
			}
			else if(data_bank.data1 == "exit")
			{
				// The quit dialog pauses with "break" until its Cancel clears it.
				PlayerPrefs.SetInt("break", 1);
				Instantiate(quit_popup);
			}
		}
	}

	/// <summary>
	/// "area": the planet ring. "stage": the road map of selected_planet_no. "stage_reflash": the road
	/// map again, after its data changed.
	/// </summary>
	public void start_where (string order)
	{
		if(order == "area")
		{
			main_scene = "area";
			sub_scene = "area";
			area_total_manager.area_area_manager.exchanger_order("play", "area_select", "on");
		}
		else if(order == "stage")
		{
			main_scene = "area";
			sub_scene = "stage";
			area_total_manager.area_stage_manager.now_area = selected_planet_no;
			area_total_manager.area_area_manager.exchanger_order("play", "stage_select", "on");
			area_total_manager.area_stage_manager.exchanger_order("play", "stage_select", "on");
		}
		else if(order == "stage_reflash")
		{
			area_total_manager.area_stage_manager.exchanger_order("play", "stage_select", "on");
		}
	}

	public void exchanger_order (string order, string order2, string order3)
	{
		if(order == "play")
		{
			if(order2 == "loding" && order3 == "on")
			{
				nui_data_off = true;
				loding_exchanger.exchage_01();
			}
			else if(order2 == "full_block" && order3 == "on")
			{
				full_block_exchanger.exchage_01();
			}
			else if(order2 == "info_paid" && order3 == "paid")
			{
				if(not_paid == false && info_paid_exchanger.last_play_ex != 2)
				{
					info_paid_exchanger.exchage_02();
				}
			}
		}
	}

	/// <summary>
	/// The area's stars (0 to 3 a stage; locked and for-sale stages count none) into area_all_data[0].
	/// </summary>
	public void star_count ()
	{
		int[] stars = area_total_manager.area_data_01;
		area_total_manager.area_all_data[0] = 0;
		for(int i = 0; i < stars.Length; i++)
		{
			if(stars[i] >= 0 && stars[i] <= 3)
			{
				area_total_manager.area_all_data[0] += stars[i];
			}
		}
	}

	/// <summary>
	/// A message box; its close button plays popup_exchanger.exchage_02.
	/// </summary>
	public void ShowPopup (string title, string body)
	{
		popup_title_label.text = title;
		popup_body_label.text = body;
		popup_exchanger.gameObject.SetActive(true);
		popup_exchanger.exchage_01();
	}
}
