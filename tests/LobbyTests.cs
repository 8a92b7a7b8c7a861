// The lobby (planet ring, road map, stage menu, paid stage, lineup) and the older pickers, tapped as a player would,
// then the rules they rest on: the stage code's look, the star total, the lineup's save keys.
using System;
using System.Linq;
using Soomla.Store;
using UnityEngine;
using Xunit;
using Object = UnityEngine.Object;

/// <summary>
/// Opens the lobby through a helper that loads it twice with chosen ES2 keys saved in between, then
/// taps its widgets with Scenes.Tap plus a few frames and checks labels, sprite names, exchanger
/// presets and GlobalData2. EnterArea turns the ring and opens an area's road map, and Cell finds a
/// character list cell by id, so most tests chain Lobby, EnterArea and Tap. Older scenes are loaded
/// directly or built by Scenes helpers, and Post drives an nui_send_data button through its data
/// bank. The last tests set stage codes, star scores and slot data directly to check the rules
/// behind the screens.
/// </summary>
public class LobbyTests : GameTest
{
	/// <summary>
	/// xUnit builds a new instance for each test, so this reset runs before every test.
	/// </summary>
	public LobbyTests()
	{
		// GlobalData2 outlives scenes (and tests): each test's lobby starts from its own save.
		GlobalData2.stageInfos = null;
		GlobalData2.language = string.Empty;
	}

	// The lobby on the launch after the first, with these values put in the save that InitData reads.
	static area_total_manager Lobby(params (string key, object value)[] saved)
	{
		// The first load lets InitData run on the save as it stands; the keys saved afterwards are
		// in place for the second load.
		Engine.LoadLevel("lobby");
		foreach ((string key, object value) in saved)
			ES2.Save(value, key);
		// Cleared before the second load so that launch's stage table comes from the edited save.
		GlobalData2.stageInfos = null;
		Engine.LoadLevel("lobby");
		// Two frames let the scene's start-up run before the manager is looked up.
		Engine.Run(2);
		return Object.FindObjectOfType<area_total_manager>();
	}

	/// <summary>
	/// Two frames by default; callers waiting on tweens, fades or scene loads pass a larger count.
	/// </summary>
	static void Tap(Component button, int frames = 2)
	{
		Scenes.Tap(button);
		Engine.Run(frames);
	}

	// Turns the ring to the area and taps its enter button: the road map comes up.
	static area_stage_manager EnterArea(area_total_manager total, int area = 0)
	{
		// Each right tap turns the ring one area, so area n takes n taps from area 0.
		for (int i = 0; i < area; i++)
			Tap(total.area_area_manager.area_right_senddata);
		Tap(total.area_area_manager.bottom_button_senddata);
		return total.area_stage_manager;
	}

	static CharacterListItemParts Cell(string id)
	{
		// Single throws unless exactly one cell in the scene has the id, so a duplicate or missing
		// cell fails the test here.
		return Object.FindObjectsOfType(typeof(CharacterListItemParts)).Cast<CharacterListItemParts>().Single(c => c.id == id);
	}

	[Fact]
	public void TurningTheRingChangesTheAreaItsNameAndStars()
	{
		// unlockArea 1 opens the second area. The star label is three stars per stage: 000/150 for
		// area 1's 50 stages, and 002/120 for area 2's 40 stages with its one saved score of 2.
		area_area_manager ring = Lobby(("unlockArea", 1), ("StageInfo_StarScore_1_0", 2)).area_area_manager;
		Assert.Equal("Area 1", ring.bottom_button_label.text);
		Assert.Equal("000/150", ring.middle_txt_label1.text);
		Tap(ring.area_right_senddata);
		Assert.Equal("Area 2", ring.middle_txt_label2.text);
		Assert.Equal("002/120", ring.middle_txt_label1.text);
		Assert.Equal(1, GlobalData2.currentAreaNumber);
		// Two left taps from area 2 stop at area 1: the second has nowhere to go, and the left
		// arrow shows its off sprite.
		Tap(ring.area_left_senddata);
		Tap(ring.area_left_senddata);
		Assert.Equal("Area 1", ring.bottom_button_label.text);
		Assert.Equal(0, GlobalData2.currentAreaNumber);
		Assert.Equal("ui_left_arrow_off", ring.area_left_img.spriteName);
	}

	[Fact]
	public void TheSkyOpensOnTheColoursOfTheAreaLastPlayed()
	{
		// currentAreaNumber 2 is the third area, so the sky mesh opens with area_03_color: vertex
		// 0 takes its first colour and vertex 12 its third.
		lobby_sky_color sky = Lobby(("unlockArea", 2), ("currentAreaNumber", 2)).lobby_sky_color;
		Assert.Equal(sky.area_03_color[0], sky.my_mesh_filter.mesh.colors[0]);
		Assert.Equal(sky.area_03_color[2], sky.my_mesh_filter.mesh.colors[12]);
	}

	[Fact]
	public void TheSkyFadesToTheColoursOfTheAreaTheRingTurnsTo()
	{
		area_total_manager total = Lobby();
		lobby_sky_color sky = total.lobby_sky_color;
		Assert.Equal(sky.area_01_color[0], sky.my_mesh_filter.mesh.colors[0]);
		// Each tap gets 100 frames so the colour fade has finished before the vertices are read.
		Tap(total.area_area_manager.area_right_senddata, 100);
		Assert.Equal(sky.area_02_color[0], sky.my_mesh_filter.mesh.colors[0]);
		Tap(total.area_area_manager.area_left_senddata, 100);
		Assert.Equal(sky.area_01_color[1], sky.my_mesh_filter.mesh.colors[3]);
	}

	[Fact]
	public void TheRingsExitOpensTheQuitDialogWhoseCancelResumes()
	{
		area_total_manager total = Lobby();
		Tap(total.area_area_manager.exit_button_senddata);
		QuitPopup quit = Object.FindObjectOfType<QuitPopup>();
		// Opening the quit dialog sets the break pref to 1; cancel closes it and puts break back
		// to 0.
		Assert.Equal(1, PlayerPrefs.GetInt("break"));
		Tap(quit.transform.Find("cancel"));
		// A destroyed Unity object compares equal to null, which is how the closed dialog is
		// detected.
		Assert.True(quit == null);
		Assert.Equal(0, PlayerPrefs.GetInt("break"));
		Tap(total.area_area_manager.exit_button_senddata);
		Tap(Object.FindObjectOfType<QuitPopup>().transform.Find("exit"));
		Assert.True(Application.quitRequested);
	}

	[Fact]
	public void TheCatBesideTheBirdPlaysTheHubsMoodAndItsAnswers()
	{
		Lobby();
		graphic_event_controller hub = Object.FindObjectOfType<graphic_event_controller>();
		cat_ani_base cat = Object.FindObjectOfType<cat_ani_base>();
		Assert.Equal(hub.graphic_colors.all_sunny, cat.my_mesh_filter.sharedMesh.colors[0]);
		Assert.True(cat.my_ani.IsPlaying("idle_normal"));
		// A new emotion plus a raised ok_number is the hub's correct answer; the cat answers with
		// bingo.
		hub.emotion = "sorrowful";
		hub.ok_number++;
		Engine.Run(1);
		// a wrong answer while bingo plays is dropped; the clip's end event goes back to the hub's mood
		hub.no_number++;
		Engine.Run(2);
		Assert.True(cat.my_ani.IsPlaying("bingo"));
		// Sends the clip's end event directly instead of waiting for the clip to finish.
		cat.gameObject.SendMessage("ani_ok_end");
		Assert.True(cat.my_ani.IsPlaying("idle_sorrowful") && !cat.my_ani.IsPlaying("bingo"));
		hub.emotion = "big_happy";
		Engine.Run(2);
		// big_happy idles pick one of four numbered clips, so any of them passes.
		Assert.Contains(new[] { 1, 2, 3, 4 }, i => cat.my_ani.IsPlaying("idle_big_happy_" + i));
	}

	[Fact]
	public void ALockedAreaStaysLocked()
	{
		area_total_manager total = Lobby();
		area_area_manager ring = total.area_area_manager;
		// Area 2 is locked by default: the ring shows it with a grey button and lock preset 1,
		// while the star label and currentAreaNumber stay on area 1.
		Tap(ring.area_right_senddata);
		Assert.Equal("Area 2", ring.bottom_button_label.text);
		Assert.Equal("ui_grey_button", ring.bottom_button_img.spriteName);
		Assert.Equal(1, ring.area_lock_exchanger.last_play_ex);
		Assert.Equal("000/150", ring.middle_txt_label1.text);
		Assert.Equal(0, GlobalData2.currentAreaNumber);
		// A tap and a direct send_data on the grey button both leave sub_scene at area, so the
		// road map does not open.
		Tap(ring.bottom_button_senddata);
		ring.bottom_button_senddata.send_data();
		Engine.Run(2);
		Assert.Equal("area", total.lobby_total_manager.sub_scene);
	}

	[Fact]
	public void StagePointsShowTheSavedProgress()
	{
		// Scores 3, 2 and 0 add up to 5 of 150 stars and give the gold, cleared and current looks;
		// stage 3, not saved here, shows disabled and closed.
		area_total_manager total = Lobby(("StageInfo_StarScore_0_0", 3), ("StageInfo_StarScore_0_1", 2), ("StageInfo_StarScore_0_2", 0));
		area_stage_manager map = EnterArea(total);
		stage_point_manager[] points = map.stage_point_manager;
		Assert.Equal("005/150", total.area_area_manager.middle_txt_label1.text);
		Assert.Equal(new[] { "ui_middle_stage_gold", "ui_middle_stage_cleared", "ui_middle_stage_current", "ui_middle_stage_disable" },
			points.Take(4).Select(p => p.transform.Find("point_body/bg").GetComponent<UISprite>().spriteName));
		Assert.Equal(new[] { 3, 2, 0, 0 }, points.Take(4).Select(p => p.my_star.Count(s => s.enabled)));
		Assert.Equal(new[] { true, true, true, false }, points.Take(4).Select(p => p.im_open));
		Assert.True(points[30].for_sale);
		// The arrow sits on the current stage, point 2, and the scroll target of -300 matches 150
		// units per stage times that index.
		Assert.Equal(points[2].transform.localPosition, map.stage_arrow_trans.localPosition);
		Assert.Equal(-300f, map.pnb_lobby_ScrollMap.targetpoint.y);
	}

	[Theory]
	[InlineData(0, "[지역1] 스테이지1")]
	[InlineData(1, "[지역2] 스테이지1")]
	public void AnOpenStageShowsItsMissionAndEnteringItLoadsInGame(int area, string info)
	{
		area_stage_manager map = EnterArea(Lobby(("unlockArea", 1)), area);
		// The scroll range is 150 per gap between first and last point, e.g. 50 stages give 49 ×
		// 150 = 7350.
		Assert.Equal((Scenes.lobbyStages[area] - 1) * 150f, map.pnb_lobby_ScrollMap.maxPos_mY);
		Tap(map.stage_point_manager[0]);
		Assert.Equal(info, map.stage_menu_info_label.text);
		Assert.Equal(new[] { "80%", "5000", "5" }, map.stage_menu_icon_no.Select(l => l.text));
		Assert.Equal(new[] { "SSC", "SCB" }, map.stage_menu_icon_img.Skip(1).Select(s => s.spriteName));
		Assert.Equal("num_1", map.stage_number_sprite[1].spriteName);
		// The enter tap plays out in the lobby first; InGame loads only after more frames, with
		// the chosen area and stage 0 stored in GlobalData2.
		Tap(map.stage_menu_enter_button.transform, 10);
		Assert.Equal("lobby", Application.loadedLevelName);
		Engine.Run(10);
		Assert.Equal("InGame", Application.loadedLevelName);
		Assert.Equal((area, 0), (GlobalData2.currentAreaNumber, GlobalData2.currentStageNumber));
	}

	[Fact]
	public void ALockedStageSaysWhatOpensItAndCannotBeEntered()
	{
		area_stage_manager map = EnterArea(Lobby());
		// Stage 2 stays locked until stage 1 is cleared, so its menu shows the lock panel and the
		// requirement in [ff1a35], and 30 frames after the enter tap the lobby is still loaded.
		Tap(map.stage_point_manager[1]);
		Assert.True(map.stage_menu_lock_obj.activeSelf);
		Assert.Equal("STAGE 02", map.stage_menu_lock_number.text);
		Assert.Equal("[ff1a35]스테이지 1를 클리어 하세요", map.stage_menu_data_label.text);
		Tap(map.stage_menu_enter_button.transform, 30);
		Assert.Equal("lobby", Application.loadedLevelName);
		// buttons[1] closes the menu back to the stage map, where the first point takes taps
		// again.
		Tap(map.stage_menu_collider.buttons[1]);
		Assert.Equal("stage", map.area_total_manager.lobby_total_manager.sub_scene);
		Assert.True(map.stage_point_manager[0].body_box.enabled);
	}

	[Fact]
	public void BuyingTheStageOnTheUnpaidStoreLeavesItLocked()
	{
		area_stage_manager map = EnterArea(Lobby());
		// Counting the attempts first lets Skip isolate the one purchase this test makes.
		int attempts = StoreInventory.BuyAttempts.Count;
		Tap(map.stage_point_manager[30]);
		Assert.True(map.stage_menu_inapp_obj.activeSelf);
		// buttons[2] is the purchase button of the for-sale menu: the store records the product
		// id, but stage 30 keeps code 999, nothing is saved as unlocked and the paid-info
		// exchanger does not end on preset 2.
		Tap(map.stage_menu_collider.buttons[2], 30);
		Assert.Equal("yp_unlock_stage", StoreInventory.BuyAttempts.Skip(attempts).Single());
		Assert.Equal(999, GlobalData2.stageInfos[0][30].starScore);
		Assert.False(GlobalData2.inapp_unlockStage || ES2.Load<bool>("inapp_unlockStage"));
		Assert.True(map.stage_point_manager[30].for_sale);
		Assert.NotEqual(2, map.area_total_manager.lobby_total_manager.info_paid_exchanger.last_play_ex);
	}

	[Fact]
	public void AReceiptTheServerRefusesUnlocksNothing()
	{
		_ = Server;
		EnterArea(Lobby());
		HttpWebHelper.Instance.checkReceipt("YP", "android", "yp_unlock_stage", "1.0", "signature", "receipt");
		HttpWebHelper.Instance.checkReceipt("YP", "android", "yp_unlock_stage", "1.0", "signature", "receipt");
		// RunUntil steps frames until the helper leaves RCV_WAIT; the two identical calls still
		// yield one verify request, as Single requires.
		Assert.True(RunUntil(() => HttpWebHelper.Instance.Result_Send_Test != HttpWebHelper.HttpResult.RCV_WAIT));
		GameServer.ReceivedRequest check = Server.Received.Single(r => r.Path.EndsWith("/purchase/receipt/verify"));
		Assert.Equal("yp_unlock_stage", check.Fields["product"]);
		Engine.Run(5);
		Assert.Equal(999, GlobalData2.stageInfos[0][30].starScore);
		Assert.False(GlobalData2.inapp_unlockStage || ES2.Load<bool>("inapp_unlockStage"));
	}

	[Fact]
	public void TheCharacterListIsLaidOutWhenTheLobbyOpens()
	{
		Lobby();
		// The grid spaces its three cells 160 apart along x, starting at 0.
		Assert.Equal(new[] { new Vector3(0f, 0f, 0f), new Vector3(160f, 0f, 0f), new Vector3(320f, 0f, 0f) },
			GameObject.Find("Grid").transform.Cast<Transform>().Select(t => t.localPosition));
	}

	[Fact]
	public void TappingAFilledSlotTakesItsCharacterOut()
	{
		Lobby();
		// Slot 2 holds the black cat by default; tapping it empties the slot, removes its
		// character model, puts the cat back to HAVE and plays preset 1 on the second empty image
		// of dogam_event.
		CharacterLineUpItem slot = GameObject.Find("slot_2").GetComponent<CharacterLineUpItem>();
		Assert.Equal("Black Cat", slot.characterName.text);
		Tap(slot, 20);
		Assert.Equal("empty", slot.characterName.text);
		Assert.Null(slot.GetComponentInChildren<player_type1_con>());
		Assert.Equal(GameCharacterInfo.HOLDSTATE.HAVE, GlobalData2.characters["Area1_BlackCat_Normal"].state);
		Assert.Equal(1, slot.character_manager.dogam_event.empty_img[1].last_play_ex);
	}

	[Theory]
	[InlineData("Area1_WhiteCat_Great", "White Cat")]
	[InlineData("Area1_BlackCat_Normal", "Black Cat")]
	public void SelectModePutsAnOwnedCharacterInTheEmptySlot(string id, string name)
	{
		Lobby(("haveCharacters", "Area1_BlackCat_Normal,Area1_WhiteCat_Great"));
		CharacterLineUpItem slot = GameObject.Find("slot_3").GetComponent<CharacterLineUpItem>();
		// Two taps on empty slot 3 enter select mode for that slot.
		Tap(slot);
		Tap(slot);
		Assert.Equal(lobby_character_manager.SELECTSTATE.SELECTMODE, lobby_character_manager.selectState);
		Assert.Equal(3, lobby_character_manager.currentSlotNumber);
		// The dog is not owned, so its cell ends select mode without filling the slot.
		Tap(Cell("Area2_Dog_Normal"));
		Assert.Equal(lobby_character_manager.SELECTSTATE.NONE, lobby_character_manager.selectState);
		Assert.Equal("empty", slot.characterName.text);
		Tap(slot);
		// An owned cell fills the slot, saves its id under currentCharacters_3, marks it LINEUP
		// and plays preset 1 on its cell's white cover, even for the black cat already in slots 1
		// and 2.
		Tap(Cell(id));
		Assert.Equal(name, slot.characterName.text);
		Assert.Equal(id, ES2.Load<string>("currentCharacters_3"));
		Assert.Equal(GameCharacterInfo.HOLDSTATE.LINEUP, GlobalData2.characters[id].state);
		Assert.Equal(1, Cell(id).white_cover.last_play_ex);
	}

	[Theory]
	[InlineData("Area1_BlackCat_Normal", "normalCharInfoDlg", "Black Cat")]
	[InlineData("Area1_WhiteCat_Great", "greatCharInfoDlg", "White Cat")]
	[InlineData("Area2_Dog_Normal", "lockDlg", null)]
	public void ListCellsOpenTheirInfoOrLockDialog(string id, string dialog, string name)
	{
		Lobby(("haveCharacters", "Area1_WhiteCat_Great"));
		// Normal and great characters open different info dialogs showing their name, and the
		// unowned dog opens the lock dialog; each closes from its close child.
		Tap(Cell(id));
		GameObject shown = GameObject.Find(dialog);
		Assert.NotNull(shown);
		if (name != null)
			Assert.Contains(shown.GetComponentsInChildren<UILabel>(), l => l.text == name);
		Tap(shown.transform.Find("close"));
		Assert.False(shown.activeSelf);
	}

	[Fact]
	public void TheSlotListLaysOutItsItemsAndReusesThem()
	{
		Load("select_character");
		SelectCharacterUI ui = Object.FindObjectOfType<SelectCharacterUI>();
		UIWrapContent2 grid = GameObject.Find("Grid").GetComponent<UIWrapContent2>();
		ui.Show();
		Transform[] items = grid.transform.Cast<Transform>().ToArray();
		// Five items in two columns 200 apart and rows 240 apart put the last row at -480, which
		// is also endPostion.
		Assert.Equal(new[] { new Vector3(0f, 0f, 0f), new Vector3(200f, 0f, 0f), new Vector3(0f, -240f, 0f), new Vector3(200f, -240f, 0f), new Vector3(0f, -480f, 0f) },
			items.Select(t => t.localPosition));
		Assert.Equal(480f, grid.endPostion);
		// Close deactivates the UI, so it is reactivated before the second Show; the same
		// transforms come back in the same order, so the items are reused.
		ui.Close();
		ui.gameObject.SetActive(true);
		ui.Show();
		Assert.Equal(items, grid.transform.Cast<Transform>());
	}

	[Theory]
	[InlineData(typeof(AreaSelectUIMgr))]
	[InlineData(typeof(new_start_ui))]
	public void TheOldRingTurnsBetweenFacesAndOnlyTheBunnyStarts(Type type)
	{
		Load("empty");
		// Both ring classes are built on an empty scene and pass the same checks.
		MonoBehaviour ring = Scenes.FaceRing(type);
		Engine.Run(1);
		UISprite name = ring.transform.Find("ch_name").GetComponent<UISprite>();
		// Faces run cat, rabbit, bear: right from the rabbit gives the bear, whose start leaves
		// the scene empty, and only the rabbit's start loads stage_select, saving the scene it
		// left as BeforeSceneName.
		Tap(ring.transform.Find("right"));
		Assert.Equal("name_bear", name.spriteName);
		Tap(ring.transform.Find("start"), 40);
		Assert.Equal("empty", Application.loadedLevelName);
		Tap(ring.transform.Find("left"));
		Tap(ring.transform.Find("left"));
		Assert.Equal("name_cat", name.spriteName);
		Tap(ring.transform.Find("right"));
		Assert.Equal("name_rabbit", name.spriteName);
		Tap(ring.transform.Find("start"), 40);
		Assert.Equal("stage_select", Application.loadedLevelName);
		Assert.Equal("empty", PlayerPrefs.GetString("BeforeSceneName"));
	}

	[Fact]
	public void TheOldStageSelectPagesAreasAndOpensAnAreasFirstStage()
	{
		Load("stage_select");
		pnb_ui_stage_select ui = Object.FindObjectOfType<pnb_ui_stage_select>();
		nui_send_data exit = ui.exit_back_button;
		// Q is held for exactly one frame and then released.
		Input.SetKey(KeyCode.Q, true);
		Engine.Run(1);
		Input.SetKey(KeyCode.Q, false);
		Assert.Equal("0", ui.food_button[0].data2);
		// From the first page, page_left gives page 1 and page_right page 2, whose first food
		// shows st_img_5_5 and whose button carries none.
		Tap(ui.transform.Find("page_left"));
		Assert.Equal(1, ui.now_page);
		Tap(ui.transform.Find("page_right"));
		Assert.Equal(2, ui.now_page);
		Assert.Equal("st_img_5_5", ui.food_img[0].spriteName);
		Assert.Equal("none", ui.food_button[0].data2);
		// Posts area_select to the exit button's bank as a tap would; afterwards st_data_work is
		// false.
		Post(exit, "area_select", "none");
		Assert.False(ui.st_data_work);
		// Opening area 0's food menu and tapping its first button fills st_data_1 to _3 with
		// stage_select, 0, 0, while the second in-food button's collider stays off.
		ui.in_food_menu(0);
		Engine.Run(1);
		Assert.Equal(0, ui.area_data_01[0]);
		Tap(ui.in_food_button[0]);
		Assert.Equal(("stage_select", "0", "0"), (ui.st_data_1, ui.st_data_2, ui.st_data_3));
		Assert.False(ui.in_food_button[1].GetComponent<BoxCollider>().enabled);
	}

	static void Post(nui_send_data button, string data1, string data2)
	{
		button.data_bank.data1 = data1;
		button.data_bank.data2 = data2;
		button.data_bank.work = true;
		Engine.Run(1);
	}

	[Fact]
	public void TheOldStageMenuShowsStarsAndAStageTapLocksItsButtons()
	{
		Load("empty");
		new_stageselect_ui ui = Scenes.FoodStageMenu();
		Engine.Run(1);
		// ui_order takes a target and a star text: mini_01 with star2 shows mini_star_02, and food
		// with star4 lights four big stars.
		ui.ui_order("mini_01", "star2");
		ui.ui_order("food", "star4");
		ui.ui_order("mini_09", "star3");
		Assert.Equal("mini_star_02", ui.mini01_star.spriteName);
		Assert.Equal(4, ui.big_star.Count(s => s.spriteName == "middle_star_on"));
		// A stage tap turns off the other sub colliders, such as 1 and 6.
		Tap(ui.sub_collider_03);
		Assert.False(ui.sub_collider_01.enabled || ui.sub_collider_06.enabled);
	}

	[Fact]
	public void TheMissionMapLoadsTheChosenMissionAndWalksTheFlag()
	{
		Load("02 Stage_select");
		MissionSelectUIMg map = Object.FindObjectOfType<MissionSelectUIMg>();
		Engine.Run(20);
		Assert.True(map.playerFlag.localPosition.x > 0f);
		// With mission 1_1's buttonEvent set to a shop order its tap stays on the map, while
		// mission 2_3 loads its own scene.
		map.missions["Button_mission_1_1"].GetComponent<MissionSelectUIMg>().buttonEvent = "shop,1,1";
		Tap(map.missions["Button_mission_1_1"], 40);
		Assert.Equal("02 Stage_select", Application.loadedLevelName);
		Tap(map.missions["Button_mission_2_3"], 40);
		Assert.Equal("Mission2_3", Application.loadedLevelName);
	}

	[Theory]
	[InlineData("stage", "stage_select")]
	[InlineData("recipe", "recipe_scene")]
	[InlineData("store", "select_character")]
	[InlineData("shop", "select_character")]
	public void TheOldLobbyMenusLoadTheirSceneAfterTheFade(string order, string scene)
	{
		Load("empty");
		LobbyUIMgr menu = Scenes.OldLobbyMenu();
		// SceneLoad runs through the fade: the scene is still empty 20 frames on and switched by
		// frame 30; the LobbyUIMgr2 coroutine is started directly and checked after the same 30
		// frames. Store and shop both lead to select_character.
		menu.gameObject.SendMessage("SceneLoad", order);
		Engine.Run(20);
		Assert.Equal("empty", Application.loadedLevelName);
		Engine.Run(10);
		Assert.Equal(scene, Application.loadedLevelName);
		Load("empty");
		LobbyUIMgr2 menu2 = Scenes.OldLobbyMenu().GetComponentInChildren<LobbyUIMgr2>();
		menu2.StartCoroutine(menu2.SceneLoad(order));
		Engine.Run(30);
		Assert.Equal(scene, Application.loadedLevelName);
	}

	// The rules under the jobs.

	[Theory]
	[InlineData(0, "ui_middle_stage_cleared", 0, true, false, true)]
	[InlineData(2, "ui_middle_stage_cleared", 2, true, false, true)]
	[InlineData(3, "ui_middle_stage_gold", 3, true, false, true)]
	[InlineData(6, "ui_middle_stage_disable", 0, false, false, true)]
	[InlineData(999, "ui_middle_stage_locked", 0, false, true, true)]
	[InlineData(444, "ui_middle_stage_disable", 0, false, false, false)]
	public void TheStageCodeGivesThePointItsLook(int code, string sprite, int stars, bool open, bool forSale, bool touchable)
	{
		stage_point_manager point = EnterArea(Lobby()).stage_point_manager[3];
		// set_point alone turns 0 into cleared; the current look a 0-scored stage gets on the road
		// map does not come from the code by itself. 1 to 3 light that many stars, 3 also gold; 6
		// is disabled, 999 locked and for sale, and 444 also takes away touch.
		point.set_point(code);
		Assert.Equal(sprite, point.transform.Find("point_body/bg").GetComponent<UISprite>().spriteName);
		Assert.Equal((stars, open, forSale, touchable), (point.my_star.Count(s => s.enabled), point.im_open, point.for_sale, point.body_box.enabled));
	}

	[Fact]
	public void TheStarTotalCountsPlayedStagesOnly()
	{
		area_total_manager total = Lobby();
		// Forty stages at 3 make 120 and the sum stays 120 with stage 40 at 999 and later stages
		// at their defaults, so only played codes count; the total is kept in area_all_data too.
		for (int s = 0; s < 40; s++)
			GlobalData2.stageInfos[0][s].starScore = 3;
		GlobalData2.stageInfos[0][40].starScore = 999;
		// Calls the ring's open_check order directly to recount the stars.
		total.area_area_manager.exchanger_order("play", "area_select", "open_check");
		Assert.Equal("120/150", total.area_area_manager.middle_txt_label1.text);
		Assert.Equal(120, total.area_all_data[0]);
	}

	[Fact]
	public void TheSlotSaveKeysCarryTheLineupToTheNextLaunch()
	{
		Lobby(("haveCharacters", "Area1_WhiteCat_Great"));
		nui_data_bank bank = GameObject.Find("nui_data_bank_char").GetComponent<nui_data_bank>();
		// insertSlot with data2 1 writes currentCharacters_2, so the bank's slot index is
		// zero-based while save keys are one-based; slot 1 keeps the black cat.
		bank.data1 = "insertSlot";
		bank.data2 = "1";
		bank.data3 = "Area1_WhiteCat_Great";
		bank.work = true;
		Engine.Run(1);
		Assert.Equal("Area1_WhiteCat_Great", ES2.Load<string>("currentCharacters_2"));
		Assert.Equal("Area1_BlackCat_Normal", ES2.Load<string>("currentCharacters_1"));
		// A fresh Lobby() shows the saved lineup with the white cat in slot 2 and in LINEUP state.
		Lobby();
		Assert.Equal(new[] { "Black Cat", "White Cat", "Black Cat" },
			new[] { "slot_1", "slot_2", "slot_3" }.Select(s => GameObject.Find(s).GetComponent<CharacterLineUpItem>().characterName.text));
		Assert.Equal(GameCharacterInfo.HOLDSTATE.LINEUP, GlobalData2.characters["Area1_WhiteCat_Great"].state);
	}
}
