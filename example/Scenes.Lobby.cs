// The start's builders for the lobby (planet ring, stage road map, paid stage, character lineup) and for the older
// pickers: the scenes "stage_select", "select_character" and "02 Stage_select", and the rings and menus tests build.
using System;
using System.Collections.Generic;
using System.Reflection;
using Soomla.Store;
using UnityEngine;

public static partial class Scenes
{
	// The lobby's areas, one planet and one road map each, with their stage counts (one mission-data file a stage).
	public static readonly int[] lobbyStages = { 50, 40, 40 };

	// The player's tap: it reaches a button only while the button is shown and its collider takes taps.
	public static void Tap(Component button)
	{
		Collider box = button.GetComponent<Collider>();
		if (button.gameObject.activeInHierarchy && (box == null || box.enabled))
			button.gameObject.SendMessage("OnClick", null, SendMessageOptions.DontRequireReceiver);
	}

	// "lobby": the mailboxes, the resources, the lobby controller with the ring, the road map and the lineup.
	static void Lobby()
	{
		// The start's run repeats (Unity seeds at random): the clouds.
		UnityEngine.Random.seed = 7;
		new GameObject("nui_data_bank").AddComponent<nui_data_bank>();
		new GameObject("nui_data_bank_char").AddComponent<nui_data_bank>();
		ResourceMgr resources = Characters();
		LoadingSceneData(resources);
		lobby_total_manager lobby = new GameObject("lobby_total_manager").AddComponent<lobby_total_manager>();
		Transform root = lobby.transform;
		area_total_manager total = Child<area_total_manager>(root, "area_total_manager");
		total.area_all_data = new int[1];
		total.area_data_01 = new int[0];
		total.lobby_total_manager = lobby;
		total.lobby_sky_color = LobbySky(root);
		LobbyClouds(root).work = true;
		GameObject weather = Weather(root);
		lobby.area_total_manager = total;
		lobby.quit_popup = QuitDialog();
		lobby.loding_exchanger = Panel(root, "loading");
		lobby.full_block_exchanger = Panel(root, "full_block");
		lobby.info_paid_exchanger = Panel(root, "info_paid", true);
		lobby.dummy_black_exchanger = Panel(root, "dummy_black");
		lobby.popup_exchanger = Panel(root, "popup");
		lobby.popup_title_label = Child<UILabel>(lobby.popup_exchanger.transform, "title");
		lobby.popup_body_label = Child<UILabel>(lobby.popup_exchanger.transform, "body");
		Button(lobby.popup_exchanger.transform, "close", lobby.popup_exchanger.gameObject, "exchage_02");
		LobbySettingMgr setting = lobby.lobbySettingMgr = Child<LobbySettingMgr>(root, "LobbySettingMgr");
		setting.lobbyTotalMgr = lobby;
		setting.areaTotalMgr = total;
		setting.areaAreaMgr = total.area_area_manager = AreaRing(total);
		setting.areaStageMgr = total.area_stage_manager = RoadMap(total);
		lobby_character_manager lineup = Lineup(lobby, resources);
		// The player taps the ring's exit and cancels the quit dialog, turns the ring to the next area and back, switches
		// the weather to night and back, then enters the first area, taps its first stage and enters it.
		area_area_manager ring = total.area_area_manager;
		area_stage_manager map = total.area_stage_manager;
		Func<string> sky = () => "sky: " + ring.bottom_button_label.text + " " + total.lobby_sky_color.my_mesh_filter.mesh.colors[0];
		script.Add(new KeyValuePair<int, Action>(20, () => Console.WriteLine("area: " + ring.bottom_button_label.text + ", stars " + ring.middle_txt_label1.text
			+ ", lineup: " + string.Join(", ", Array.ConvertAll(lineup.lineup_slots, s => s.characterName.text))
			+ ", list: " + string.Join(", ", Array.ConvertAll(lineup.list_items, i => i.name + " " + i.transform.localPosition)) + ", " + sky())));
		script.Add(new KeyValuePair<int, Action>(30, () => Tap(ring.exit_button_senddata)));
		script.Add(new KeyValuePair<int, Action>(35, () => Console.WriteLine("quit dialog: " + UnityEngine.Object.FindObjectOfType<QuitPopup>().name + ", break " + PlayerPrefs.GetInt("break"))));
		script.Add(new KeyValuePair<int, Action>(40, () => Tap(UnityEngine.Object.FindObjectOfType<QuitPopup>().transform.Find("cancel"))));
		script.Add(new KeyValuePair<int, Action>(45, () => Console.WriteLine("quit dialog closed: " + (UnityEngine.Object.FindObjectOfType<QuitPopup>() == null) + ", break " + PlayerPrefs.GetInt("break"))));
		script.Add(new KeyValuePair<int, Action>(50, () => Tap(ring.area_right_senddata)));
		script.Add(new KeyValuePair<int, Action>(150, () => Console.WriteLine(sky())));
		script.Add(new KeyValuePair<int, Action>(160, () => Tap(weather.transform)));
		script.Add(new KeyValuePair<int, Action>(260, () => Console.WriteLine(WeatherShown())));
		script.Add(new KeyValuePair<int, Action>(270, () => Tap(weather.transform)));
		script.Add(new KeyValuePair<int, Action>(370, () => Console.WriteLine(WeatherShown())));
		script.Add(new KeyValuePair<int, Action>(380, () => Tap(ring.area_left_senddata)));
		script.Add(new KeyValuePair<int, Action>(480, () => Console.WriteLine(sky() + ", lobby clouds flying: " + Array.FindAll(UnityEngine.Object.FindObjectOfType<lobby_cloud_con>().my_cloud_mover, c => c.cloud_work).Length)));
		script.Add(new KeyValuePair<int, Action>(490, () => Tap(ring.bottom_button_senddata)));
		script.Add(new KeyValuePair<int, Action>(520, () => Tap(map.stage_point_manager[0])));
		script.Add(new KeyValuePair<int, Action>(530, () => Console.WriteLine("stage menu: " + map.stage_menu_info_label.text + ", goal " + map.stage_menu_icon_no[0].text
			+ ", " + map.stage_menu_data_label.text + ", road scrolls down " + map.pnb_lobby_ScrollMap.maxPos_mY)));
		script.Add(new KeyValuePair<int, Action>(550, () => Tap(map.stage_menu_enter_button.transform)));
	}

	// What the loading scene leaves when the lobby starts without it: InitData's own save (made on a first launch,
	// read after) for the lobby's stage counts, and its characters from the hero prefabs.
	static void LoadingSceneData(ResourceMgr resources)
	{
		if (GlobalData2.stageInfos != null)
			return;
		InitData init = Engine.Asset(() => new GameObject("InitData", typeof(InitData))).GetComponent<InitData>();
		init.stageCountInArea = lobbyStages;
		init.resourceMgr = resources;
		init.Init();
		init.LoadData();
	}

	// The resources: the hero prefabs (those of the loading scene) and their lineup models.
	static ResourceMgr Characters()
	{
		ResourceMgr resources = new GameObject("ResourceMgr").AddComponent<ResourceMgr>();
		resources.PNB_Characters = CharacterPrefabs();
		resources.PNB_Origin_UI = resources.PNB_Characters.ConvertAll(hero => Engine.Asset(() =>
		{
			player_type1_con model = new GameObject(hero.name).AddComponent<player_type1_con>();
			model.my_ani = model.gameObject.AddComponent<Animator>();
			model.my_mesh = Child<SkinnedMeshRenderer>(model.transform, "mesh");
			model.my_mesh.sharedMesh = new Mesh { vertices = new Vector3[4] };
			model.my_dark_mesh = Child<SkinnedMeshRenderer>(model.transform, "outline");
			model.my_dark_mesh2 = Child<SkinnedMeshRenderer>(model.transform, "outline2");
			return model.gameObject;
		}));
		return resources;
	}

	// The planet ring: one planet an area, the arrows, the area name and stars, the enter button.
	static area_area_manager AreaRing(area_total_manager total)
	{
		area_area_manager area = Child<area_area_manager>(total.transform, "area_area_manager");
		Transform t = area.transform;
		area.area_total_manager = total;
		int n = lobbyStages.Length;
		area.planets = new planet_mover[n];
		for (int i = 0; i < n; i++)
		{
			// The ring starts at the first area: planet i stands i steps behind, and none turns past the ends.
			planet_mover planet = area.planets[i] = Planet(t, i);
			planet.my_backlimit = i;
			planet.my_frontlimit = i - (n - 1);
		}
		area.area_no_lock = new bool[n];
		area.area_no_name = area.area_no_name_en = new[] { "Area 1", "Area 2", "Area 3" };
		area.area_no_name_kr = new[] { "지역1", "지역2", "지역3" };
		area.area_no_name_jp = new[] { "エリア1", "エリア2", "エリア3" };
		area.area_no_name_cs = new[] { "区域1", "区域2", "区域3" };
		area.area_no_name_ct = new[] { "區域1", "區域2", "區域3" };
		area.area_left_senddata = Sender(t, "area_left", "area_select", "left");
		area.area_right_senddata = Sender(t, "area_right", "area_select", "right");
		area.area_select_senddata = Sender(t, "area_select", "area_select", "enter");
		area.bottom_button_senddata = Sender(t, "bottom_button", "area_select", "enter");
		area.exit_button_senddata = Sender(t, "exit_button", "exit", "none");
		area.area_left_exchanger = Of<nui_tween3_exchanger>(area.area_left_senddata);
		area.area_right_exchanger = Of<nui_tween3_exchanger>(area.area_right_senddata);
		area.area_select_exchanger = Of<nui_tween3_exchanger>(area.area_select_senddata);
		area.bottom_button_exchanger = Of<nui_tween3_exchanger>(area.bottom_button_senddata);
		area.exit_button_exchanger = Of<nui_tween3_exchanger>(area.exit_button_senddata);
		area.area_left_box = Of<BoxCollider>(area.area_left_senddata);
		area.area_right_box = Of<BoxCollider>(area.area_right_senddata);
		area.area_select_box = Of<BoxCollider>(area.area_select_senddata);
		area.bottom_button_box = Of<BoxCollider>(area.bottom_button_senddata);
		area.exit_button_box = Of<BoxCollider>(area.exit_button_senddata);
		area.area_left_img = Of<UISprite>(area.area_left_senddata);
		area.area_right_img = Of<UISprite>(area.area_right_senddata);
		area.bottom_button_img = Of<UISprite>(area.bottom_button_senddata);
		area.area_left_img.spriteName = area.area_right_img.spriteName = "ui_left_arrow";
		area.area_left_button = area.area_left_img.gameObject.AddComponent<UIButton>();
		area.area_right_button = area.area_right_img.gameObject.AddComponent<UIButton>();
		area.area_select_label = Child<UILabel>(area.area_select_exchanger.transform, "label");
		area.bottom_button_label = Child<UILabel>(area.bottom_button_exchanger.transform, "label");
		area.area_left_shiny_exchanger = Panel(area.area_left_img.transform, "shiny");
		area.area_right_shiny_exchanger = Panel(area.area_right_img.transform, "shiny");
		area.bottom_shiny_exchanger = Panel(area.bottom_button_img.transform, "shiny");
		area.area_lock_exchanger = Panel(t, "area_lock");
		area.middle_txt_exchanger = Panel(t, "middle_txt");
		area.middle_txt_label1_exchanger = Panel(area.middle_txt_exchanger.transform, "stars");
		area.middle_txt_label2_exchanger = Panel(area.middle_txt_exchanger.transform, "name");
		area.middle_txt_label1 = Child<UILabel>(area.middle_txt_label1_exchanger.transform, "label");
		area.middle_txt_label2 = Child<UILabel>(area.middle_txt_label2_exchanger.transform, "label");
		area.left_chara_exchanger = Panel(t, "left_chara");
		area.right_chara_exchanger = Panel(t, "right_chara");
		area.left_ui_chara_ani = area.left_chara_exchanger.gameObject.AddComponent<Animation>();
		area.right_ui_chara_ani = area.right_chara_exchanger.gameObject.AddComponent<Animation>();
		return area;
	}

	// The road maps (one an area, their stage points up the map), the stage menu and the paid stage's offer.
	static area_stage_manager RoadMap(area_total_manager total)
	{
		area_stage_manager stage = Widgets(Child<area_stage_manager>(total.transform, "area_stage_manager"));
		Transform t = stage.transform;
		GameObject self = stage.gameObject;
		stage.area_total_manager = total;
		stage.back_button_senddata = Sender(t, "back", "stage_select", "back");
		stage.back_button_exchanger = Of<nui_tween3_exchanger>(stage.back_button_senddata);
		stage.back_button_box = Of<BoxCollider>(stage.back_button_senddata);
		stage.skip_button_exchanger = Of<nui_tween3_exchanger>(Button(t, "skip", null, null));
		stage.skip_button_box = Of<BoxCollider>(stage.skip_button_exchanger);
		stage.bg_map_exchanger = Panel(t, "bg_map");
		stage.my_star_exchanger = Panel(t, "my_star");
		stage.my_juwel_exchanger = Panel(t, "my_juwel");
		stage.stage_menu_exchanger = Panel(t, "stage_menu");
		Transform menu = stage.stage_menu_exchanger.transform;
		stage.stage_menu_star_img = Sprites(menu, "star", 3);
		stage.stage_menu_icon_img = Sprites(menu, "icon", 3);
		stage.stage_menu_icon_trans = Array.ConvertAll(stage.stage_menu_icon_img, s => s.transform);
		stage.stage_menu_icon_no = Array.ConvertAll(stage.stage_menu_icon_img, s => Child<UILabel>(s.transform, "no"));
		stage.stage_number_sprite = Sprites(menu, "num", 2);
		stage.stage_menu_100per_obj = Child<UISprite>(menu, "100per").gameObject;
		stage.stage_menu_normal_obj = Child<Transform>(menu, "normal").gameObject;
		stage.stage_menu_lock_obj = Child<Transform>(menu, "lock").gameObject;
		stage.stage_menu_inapp_obj = Child<Transform>(menu, "inapp").gameObject;
		stage.stage_menu_enter_button = Button(stage.stage_menu_normal_obj.transform, "enter", self, "stage_menu_enter");
		stage.stage_menu_collider = menu.gameObject.AddComponent<nui_collider_changer>();
		stage.stage_menu_collider.buttons = new Collider[] {
			Of<BoxCollider>(stage.stage_menu_enter_button.transform), Of<BoxCollider>(Button(menu, "close", self, "stage_menu_off")),
			Of<BoxCollider>(Button(stage.stage_menu_inapp_obj.transform, "buy", self, "inapp_enter")),
			Of<BoxCollider>(Button(stage.stage_menu_inapp_obj.transform, "cancel", self, "inapp_menu_off")) };
		stage.stage_menu_collider.buttons_on(false);
		stage.inappItem = Child<InAppItem>(t, "InAppItem");
		stage.map_total_trans = Child<Transform>(t, "map");
		stage.pnb_lobby_ScrollMap = stage.map_total_trans.gameObject.AddComponent<pnb_lobby_ScrollMap>();
		stage.stage_point_total = new stage_point_total[lobbyStages.Length];
		for (int a = 0; a < lobbyStages.Length; a++)
		{
			stage_point_total road = stage.stage_point_total[a] = Child<stage_point_total>(stage.map_total_trans, "area_" + (a + 1));
			road.my_area = a;
			road.stage_point_manager = new stage_point_manager[lobbyStages[a]];
			for (int s = 0; s < lobbyStages[a]; s++)
				road.stage_point_manager[s] = StagePoint(road.transform, total, s);
		}
		stage.stage_point_manager = stage.stage_point_total[0].stage_point_manager;
		stage.boss_need_star = new int[5];
		stage.stage_map_object = new GameObject[0];
		stage.stage_arrow_exchanger = Panel(stage.map_total_trans, "arrow");
		stage.stage_arrow_trans = stage.stage_arrow_exchanger.transform;
		stage.arrow_position_tw = stage.stage_arrow_exchanger.gameObject.AddComponent<TweenPosition>();
		stage.arrow_position_tw.enabled = false;
		return stage;
	}

	// A stage point: its picture ("point_body/bg"), number and stars; a tap calls call_stage. Every tenth is a boss.
	static stage_point_manager StagePoint(Transform road, area_total_manager total, int s)
	{
		stage_point_manager point = Child<stage_point_manager>(road, "stage_" + (s + 1));
		point.transform.localPosition = new Vector3((s % 2) * 160f - 80f, s * 150f, 0f);
		point.area_total_manager = total;
		point.my_transform = point.transform;
		point.boss_stage = (s + 1) % 10 == 0;
		point.boss_stage_no = s / 10;
		point.body_exchanger = Panel(point.transform, "point_body");
		Child<UISprite>(point.body_exchanger.transform, "bg");
		point.shiny_exchanger = Panel(point.transform, "shiny");
		point.my_no = Child<UILabel>(point.transform, "no");
		point.my_star = Sprites(point.transform, "star", 3);
		point.body_box = point.gameObject.AddComponent<BoxCollider>();
		point.body_box.enabled = false;
		point.my_uibutton = point.gameObject.AddComponent<UIButton>();
		point.gameObject.AddComponent<UIButtonMessage>().functionName = "call_stage";
		return point;
	}

	// The lineup: three slots, the character list (a cell a character), the info, condition and lock dialogs.
	static lobby_character_manager Lineup(lobby_total_manager lobby, ResourceMgr resources)
	{
		lobby_character_manager chars = Child<lobby_character_manager>(lobby.transform, "lobby_character_manager");
		Transform t = chars.transform;
		chars.total_manager = lobby;
		chars.resourceMgr = resources;
		chars.currentCharacterCover = Panel(t, "current_cover");
		chars.dogam_event = Child<dogam_ui_eventer>(t, "dogam");
		chars.dogam_event.empty_img = new nui_tween3_exchanger[3];
		chars.lineup_slots = new CharacterLineUpItem[3];
		GameObject effect = Prefab("create_eff");
		for (int i = 0; i < 3; i++)
		{
			CharacterLineUpItem slot = chars.lineup_slots[i] = Child<CharacterLineUpItem>(t, "slot_" + (i + 1));
			slot.gameObject.AddComponent<BoxCollider>();
			slot.character_manager = chars;
			slot.characterName = Child<UILabel>(slot.transform, "name");
			slot.CharacterNameObj = slot.characterName.transform;
			slot.get_alpha_widget = Child<UISprite>(slot.transform, "bg");
			slot.create_eff = effect;
			chars.dogam_event.empty_img[i] = Panel(slot.transform, "empty");
		}
		UIScrollView view = Child<UIScrollView>(t, "Scroll View");
		view.gameObject.AddComponent<UIPanel>();
		UIWrapContent2 grid = chars.list_grid = Child<UIWrapContent2>(view.transform, "Grid");
		grid.perLine = 3;
		grid.itemWidth = 160f;
		grid.itemHeight = 200f;
		chars.list_items = resources.PNB_Characters.ConvertAll(hero =>
		{
			CharacterListItemParts cell = Widgets(Child<CharacterListItemParts>(grid.transform, hero.name));
			cell.id = hero.name;
			cell.character.spriteName = "ui_" + hero.name;
			cell.gradeMark.spriteName = "grade_" + hero.GetComponent<BasicHero>().grade;
			cell.new_mark = Child<UISprite>(cell.transform, "new").gameObject;
			cell.white_cover = Panel(cell.transform, "white_cover");
			cell.gameObject.AddComponent<BoxCollider>();
			cell.gameObject.AddComponent<CharacterListItemPartsClick>().parts = cell;
			CharacterListItem item = cell.gameObject.AddComponent<CharacterListItem>();
			item.parts = new[] { cell };
			return item;
		}).ToArray();
		chars.conditionDlg = Dialog<charConditionDlg>(t, "conditionDlg");
		chars.normalCharInfoDlg = Dialog<normalCharacterInfoDlg>(t, "normalCharInfoDlg");
		chars.greatCharInfoDlg = Dialog<greatCharacterInfoDlg>(t, "greatCharInfoDlg");
		chars.lockDlg = Dialog<UISprite>(t, "lockDlg").gameObject;
		return chars;
	}

	// The quit dialog's prefab: its Exit and Cancel buttons.
	static GameObject QuitDialog()
	{
		return Engine.Asset(() =>
		{
			QuitPopup quit = new GameObject("QuitPopup").AddComponent<QuitPopup>();
			Button(quit.transform, "exit", quit.gameObject, "OnClilckExitBtn");
			Button(quit.transform, "cancel", quit.gameObject, "OnClilckCancleBtn");
			return quit.gameObject;
		});
	}

	// A dialog of the lineup, hidden, with its widgets and a close button that posts ("popup", "close").
	static T Dialog<T>(Transform parent, string name) where T : Component
	{
		T dialog = Widgets(Child<T>(parent, name));
		listPopupCloseBtn close = Child<listPopupCloseBtn>(dialog.transform, "close");
		close.gameObject.AddComponent<BoxCollider>();
		close.order = "close";
		dialog.gameObject.SetActive(false);
		return dialog;
	}

	// "stage_select": the food stage select of the older lobby, four areas a page and six stages an area.
	static void StageSelect()
	{
		nui_data_bank bank = new GameObject("nui_data_bank").AddComponent<nui_data_bank>();
		pnb_ui_stage_select ui = new GameObject("UI Root").AddComponent<pnb_ui_stage_select>();
		ui.data_bank = bank;
		new GameObject("StageSelectMgr").AddComponent<StageSelectMgr>().stageSelectUI = ui;
		ui.test_key = true;
		ui.food_atlas = new UIAtlas[10];
		ui.food_obj = Child<Transform>(ui.transform, "food").gameObject;
		ui.food_bg = Sprites(ui.food_obj.transform, "bg", 4);
		ui.food_img = Sprites(ui.food_obj.transform, "img", 4);
		ui.food_img_trans = Array.ConvertAll(ui.food_img, s => s.transform);
		ui.food_star = Sprites(ui.food_obj.transform, "star", 4);
		ui.food_label = Array.ConvertAll(ui.food_bg, s => Child<UILabel>(s.transform, "label"));
		ui.food_button = Array.ConvertAll(ui.food_bg, s => Sender(s.transform, "button", "area_select", "none"));
		ui.food_collider = Changer(ui.food_obj, ui.food_button);
		ui.in_food_obj = Child<Transform>(ui.transform, "in_food").gameObject;
		ui.in_food_obj.SetActive(false);
		Transform inFood = ui.in_food_obj.transform;
		ui.in_food_bg = Sprites(inFood, "bg", 6);
		ui.in_food_img = Sprites(inFood, "img", 6);
		ui.in_food_img_trans = Array.ConvertAll(ui.in_food_img, s => s.transform);
		ui.in_food_button = Array.ConvertAll(ui.in_food_bg, s => Sender(s.transform, "button", "stage_select", "none"));
		ui.in_food_collider = Changer(ui.in_food_obj, ui.in_food_button);
		for (int i = 1; i <= 6; i++)
		{
			Set(ui, "in_food_star_" + i, Sprites(ui.in_food_bg[i - 1].transform, "star", i == 6 ? 5 : 3));
			Set(ui, "in_food_name_" + i, Child<UILabel>(ui.in_food_bg[i - 1].transform, "name"));
		}
		ui.in_food_title_6 = Child<UILabel>(ui.in_food_bg[5].transform, "title");
		ui.exit_back_button = Sender(ui.transform, "exit_back", "exit_back", "exit");
		ui.exit_back_img = Of<UISprite>(ui.exit_back_button);
		Sender(ui.transform, "page_left", "area_move", "left");
		nui_send_data right = Sender(ui.transform, "page_right", "area_move", "right");
		// The first page is drawn by the test key; then the player turns to the next page.
		Action page = () => Console.WriteLine("stage select page " + ui.now_page + ": " + string.Join(", ", Array.ConvertAll(ui.food_img, f => f.spriteName))
			+ ", area buttons " + string.Join(", ", Array.ConvertAll(ui.food_button, b => b.data2)));
		script.Add(new KeyValuePair<int, Action>(10, () => Input.SetKey(KeyCode.Q, true)));
		script.Add(new KeyValuePair<int, Action>(11, () => Input.SetKey(KeyCode.Q, false)));
		script.Add(new KeyValuePair<int, Action>(20, page));
		script.Add(new KeyValuePair<int, Action>(30, () => Tap(right)));
		script.Add(new KeyValuePair<int, Action>(40, page));
		// The older stage menu of the food this select draws.
		FoodStageMenu();
	}

	static nui_collider_changer Changer(GameObject group, nui_send_data[] buttons)
	{
		nui_collider_changer changer = group.AddComponent<nui_collider_changer>();
		changer.buttons = Array.ConvertAll(buttons, b => (Collider)Of<BoxCollider>(b));
		return changer;
	}

	// "select_character": the pooled slot list (ScrollViewUI over a wrapped grid) that Show fills from the slot template.
	static void SelectCharacter()
	{
		SelectCharacterUI ui = new GameObject("SelectCharacterUI").AddComponent<SelectCharacterUI>();
		ScrollViewUI list = Child<ScrollViewUI>(ui.transform, "ScrollViewUI");
		UIScrollView view = Child<UIScrollView>(list.transform, "Scroll View");
		// Its clip scrolls down the three rows and no further, nor sideways.
		ScrollViewRange range = view.gameObject.AddComponent<ScrollViewRange>();
		range.panel = view.gameObject.AddComponent<UIPanel>();
		range.min_Y = -480f;
		UIWrapContent2 grid = Child<UIWrapContent2>(view.transform, "Grid");
		grid.perLine = 2;
		grid.itemWidth = 200f;
		grid.itemHeight = 240f;
		Child<Transform>(list.transform, "Backup Spot");
		Child<UIDragScrollView>(list.transform, "Container");
		Set(ui, "slotResourceObject", Child<SelectChracterSlot>(ui.transform, "slot").gameObject);
		Set(ui, "scrollViewUI", list);
		Set(ui, "showTween", Child<TweenScale>(ui.transform, "show"));
		Set(ui, "closeTween", Child<TweenScale>(ui.transform, "close"));
		GameObject show = Button(null, "select_button", ui.gameObject, "Show");
		script.Add(new KeyValuePair<int, Action>(10, () => Tap(show.transform)));
		script.Add(new KeyValuePair<int, Action>(20, () => Console.WriteLine("slot list: " + string.Join(", ", Array.ConvertAll(grid.GetComponentsInChildren<SelectChracterSlot>(), s => s.name + " " + s.transform.localPosition)))));
	}

	// "02 Stage_select": the mission map of "01 start", a button a mission (tagged "Mission") and the player's flag.
	static void MissionMap()
	{
		MissionSelectUIMg map = new GameObject("MissionSelectUIMg").AddComponent<MissionSelectUIMg>();
		map.playerFlag = Child<UISprite>(map.transform, "flag").transform;
		map.full_block = Child<TweenAlpha>(map.transform, "full_block");
		map.full_block.enabled = false;
		// A mission button sends UISendEvent to its own MissionSelectUIMg, which holds the button's event.
		for (int a = 1; a <= 2; a++)
			for (int m = 1; m <= 3; m++)
			{
				GameObject button = Button(map.transform, "Button_mission_" + a + "_" + m, null, "UISendEvent");
				button.tag = "Mission";
				button.transform.localPosition = new Vector3(m * 200f, a * -300f, 0f);
				MissionSelectUIMg send = button.AddComponent<MissionSelectUIMg>();
				send.buttonEvent = "mission," + a + "," + m;
				send.playerFlag = map.playerFlag;
				send.full_block = map.full_block;
			}
		script.Add(new KeyValuePair<int, Action>(20, () => Console.WriteLine("mission map: flag at " + map.playerFlag.localPosition)));
		script.Add(new KeyValuePair<int, Action>(30, () => Tap(map.transform.Find("Button_mission_1_1"))));
	}

	// The older character ring (AreaSelectUIMgr or new_start_ui, which have the same fields): bunny, cat and bear faces,
	// their stars and name, the arrows, the start button and the fade that covers the screen on the way out.
	public static MonoBehaviour FaceRing(Type type)
	{
		nui_data_bank bank = new GameObject("nui_data_bank").AddComponent<nui_data_bank>();
		MonoBehaviour ring = (MonoBehaviour)new GameObject("UI Root").AddComponent(type);
		Transform t = ring.transform;
		Set(ring, "data_bank", bank);
		foreach (string face in new[] { "face_bunny", "face_cat", "face_bear", "star1", "star2", "star3", "ch_name_script" })
			Set(ring, face, Panel(t, face, face != "face_cat" && face != "face_bear"));
		Set(ring, "ch_name_sprite", Child<UISprite>(t, "ch_name"));
		nui_send_data start = Sender(t, "start", "start_menu", "start");
		Set(ring, "button_collider", Of<BoxCollider>(start));
		Set(ring, "button_sprite", Of<UISprite>(start));
		TweenAlpha block = Child<TweenAlpha>(t, "full_block");
		block.gameObject.AddComponent<UISprite>().alpha = 0f;
		block.enabled = false;
		Set(ring, "full_block", block);
		Sender(t, "left", "chara_change", "left");
		Sender(t, "right", "chara_change", "right");
		return ring;
	}

	// The older stage menu of the food stage select: five stage minis, the fight button, the big stars.
	public static new_stageselect_ui FoodStageMenu()
	{
		new_stageselect_ui ui = Widgets(new GameObject("new_stageselect_ui").AddComponent<new_stageselect_ui>());
		ui.data_bank = Child<nui_data_bank>(ui.transform, "nui_data_bank");
		for (int i = 1; i <= 6; i++)
		{
			nui_send_data button = Sender(ui.transform, "stage_" + i, "stage", i.ToString());
			button.data_bank = ui.data_bank;
			Set(ui, "sub_tw_0" + i, Of<nui_tween3_exchanger>(button));
			Set(ui, "sub_collider_0" + i, Of<BoxCollider>(button));
		}
		ui.food_tw = Panel(ui.food_img.transform, "tween");
		ui.big_star = Sprites(ui.transform, "big_star", 5);
		ui.full_block = Child<TweenAlpha>(ui.transform, "full_block");
		ui.full_block.enabled = false;
		return ui;
	}

	// "lobby_scene": the older lobby the recipe book leaves for: the menus, the face ring that a swipe turns and the
	// swipes. The player swipes the ring to the cat and back to the bunny and opens the area dialog; then reads the
	// recipe book, and back from it taps start.
	static void OldLobby()
	{
		LobbyUIMgr menu = OldLobbyMenu();
		MonoBehaviour ring = FaceRing(typeof(AreaSelectUIMgr));
		Swipes(ring.transform);
		UISprite face = ring.transform.Find("ch_name").GetComponent<UISprite>();
		Action<int, float, float> swipe = (at, from, to) =>
		{
			script.Add(new KeyValuePair<int, Action>(at, () => { Input.SetMousePosition(new Vector3(from, 400f, 0f)); Input.SetMouseButton(0, true); }));
			script.Add(new KeyValuePair<int, Action>(at + 5, () => Input.SetMousePosition(new Vector3(to, 400f, 0f))));
			script.Add(new KeyValuePair<int, Action>(at + 6, () => Input.SetMouseButton(0, false)));
			script.Add(new KeyValuePair<int, Action>(at + 8, () => Console.WriteLine("old lobby: swipe, face " + face.spriteName)));
		};
		swipe(20, 400f, 100f);
		swipe(40, 100f, 400f);
		script.Add(new KeyValuePair<int, Action>(70, () => Tap(menu.transform.Find("area_button"))));
		script.Add(new KeyValuePair<int, Action>(90, () => Console.WriteLine("old lobby: area dialog shown " + menu.topUIMgr.Dlgs[0].activeSelf)));
		script.Add(new KeyValuePair<int, Action>(100, () => Tap(recipeRead ? ring.transform.Find("start") : menu.transform.Find("recipe_button"))));
		script.Add(new KeyValuePair<int, Action>(101, () => recipeRead = true));
	}

	static bool recipeRead;

	// The older lobby menus (LobbyUIMgr with its top dialogs, LobbyUIMgr2): their scene loads fade the screen out. The
	// page buttons send SceneLoad with their page to LobbyUIMgr (the scene's delegates hold the page); the area button
	// sends OnClickAreaButton to the menus.
	public static LobbyUIMgr OldLobbyMenu()
	{
		LobbyUIMgr menu = new GameObject("LobbyUIMgr").AddComponent<LobbyUIMgr>();
		menu.full_block = Child<TweenAlpha>(menu.transform, "full_block");
		menu.full_block.gameObject.AddComponent<UISprite>().alpha = 0f;
		menu.full_block.enabled = false;
		menu.topUIMgr = LobbyTop(menu.transform, "AreaSelectDlg", "OptionDlg");
		menu.option_Dlg = menu.topUIMgr.Dlgs[1];
		Child<LobbyUIMgr2>(menu.transform, "LobbyUIMgr2").full_block = menu.full_block;
		foreach (string page in new[] { "stage", "recipe", "store" })
			Button(menu.transform, page + "_button", null, null).AddComponent<UIButton>().onClick.Add(new EventDelegate(() => menu.gameObject.SendMessage("SceneLoad", page)));
		Button(menu.transform, "area_button", menu.gameObject, "OnClickAreaButton").GetComponent<UIButtonMessage>().includeChildren = true;
		return menu;
	}

	// A panel shown and hidden by its exchanger's presets (all four), shown or not at the start.
	static nui_tween3_exchanger Panel(Transform parent, string name, bool shown = false)
	{
		nui_tween3_exchanger ex = Exchanger(parent, name);
		ex.t_alpha.enabled = false;
		ex.GetComponent<UIPanel>().alpha = shown ? 1f : 0f;
		ex.re_alpha_03 = ex.re_alpha_01;
		ex.re_alpha_04 = ex.re_alpha_02;
		ex.re_scale_01 = new Vector3[3];
		return ex;
	}

	// A shown button: a tap sends its message (function) to the target, or to itself.
	static GameObject Button(Transform parent, string name, GameObject target, string function)
	{
		GameObject button = Panel(parent, name, true).gameObject;
		button.AddComponent<UISprite>();
		button.AddComponent<BoxCollider>();
		UIButtonMessage message = button.AddComponent<UIButtonMessage>();
		message.target = target;
		message.functionName = function;
		return button;
	}

	// A button that posts its data to the mailbox on a tap.
	static nui_send_data Sender(Transform parent, string name, string data1, string data2)
	{
		nui_send_data send = Button(parent, name, null, "send_data").AddComponent<nui_send_data>();
		send.data1 = data1;
		send.data2 = data2;
		send.data3 = "none";
		return send;
	}

	static UISprite[] Sprites(Transform parent, string name, int count)
	{
		UISprite[] sprites = new UISprite[count];
		for (int i = 0; i < count; i++)
			sprites[i] = Child<UISprite>(parent, name + "_" + (i + 1));
		return sprites;
	}

	static T Of<T>(Component c) where T : Component
	{
		return c.GetComponent<T>();
	}

	static T Of<T>(GameObject go) where T : Component
	{
		return go.GetComponent<T>();
	}

	// Gives each label and sprite field of a holder that the scene leaves unset a widget of its own, named after it.
	static T Widgets<T>(T holder) where T : Component
	{
		foreach (FieldInfo f in typeof(T).GetFields())
			if ((f.FieldType == typeof(UILabel) || f.FieldType == typeof(UISprite)) && f.GetValue(holder) == null)
			{
				GameObject widget = new GameObject(f.Name, f.FieldType);
				widget.transform.parent = holder.transform;
				f.SetValue(holder, widget.GetComponent(f.FieldType));
			}
		return holder;
	}
}
