// The start's builders for the legacy in-game pieces: the older stages (the field with InGameUIMg as the HUD and the
// enemies they place), InGameUIMg with its panels, labels and the managers it drives, the following camera, and the input
// (PlayerInput with its joystick and pad highlight, swipes, direction buttons).
using System;
using System.Collections.Generic;
using UnityEngine;
using Object = UnityEngine.Object;

public static partial class Scenes
{
	// The main camera, following the hero upwards between minY and maxY.
	public static CameraFallow FollowCamera(float minY, float maxY)
	{
		GameObject cam = new GameObject("Main Camera", typeof(Camera));
		cam.transform.position = new Vector3(0f, 0f, -10f);
		CameraFallow follow = cam.AddComponent<CameraFallow>();
		Set(follow, "minY", minY);
		Set(follow, "maxY", maxY);
		return follow;
	}

	// "Mission<a>_<n>" and the "TestScene*" stages: the in-game field with the legacy HUD and the direction buttons in
	// place of new_ingame_ui, which stays in the scene hidden, as the hero, the fill and the enemies report to it. The
	// player waits for Ready and Start, walks the three lines with the buttons and leaves the result by its exit. The
	// stage places a portal and a side patrol of its own in EnemyMG, which brings them on where they stand.
	static void OlderStage()
	{
		InGame();
		script.Clear();
		GameSystemMgr gsm = Object.FindObjectOfType<GameSystemMgr>();
		EnemyMG enemies = gsm.tileController.enemyMG;
		// The portal in the upper right, the patrol pacing across the middle line at half height.
		enemies.PlacedTrans = new[] { PlacedPortal(enemies, Cell(14, 18, -0.3f)), SidePatrol(enemies.transform, Cell(11, 11, -0.3f)) };
		gsm.ingameUI_Mgr.gameObject.SetActive(false);
		InGameUIMg ui = gsm.inGameUIMg = LegacyInGameUI(gsm);
		ButtonEvent[] buttons = DirectionButtons(ui.transform);
		string held = null;
		Action<string> press = way =>
		{
			if (way != held)
				foreach (ButtonEvent button in buttons)
					button.gameObject.SendMessage("OnPress", button.buttonType.ToString() == (way ?? "").ToUpper());
			held = way;
		};
		legacyShown = null;
		reviveWait = resultWait = 0;
		script.Add(new KeyValuePair<int, Action>(1, () => LegacyWatch(ui)));
		script.Add(new KeyValuePair<int, Action>(1, () => EnemyWatch(new Dictionary<EnemyBase, string>(), new Dictionary<pgch_aniplayer, int>())));
		Walk(gsm, 150, press, new Vector2(10, 23), new Vector2(5, 23), new Vector2(5, 0), new Vector2(5, 11), new Vector2(10, 11));
	}

	// A placed portal: PortalBase with its eight-way model (its effects through the scene's v1 manager), facing the hero
	// (the scene's "playerObj") from its Awake, and summoning EnemyMG's RecallData every two seconds on its summon clip's hit.
	static Transform PlacedPortal(EnemyMG enemies, Vector3 at)
	{
		PortalBase portal = Enemy<PortalBase>("Portal", 5);
		portal.transform.parent = enemies.transform;
		portal.transform.position = at;
		portal.myTrans = portal.transform;
		portal.TargetOb = GameObject.Find("playerObj").transform;
		portal.recallTime = 2f;
		Set(portal, "AngelAniplayer", EightWayCharacter(portal.transform, enemies.eff_Mgr));
		return portal.transform;
	}

	// A placed side patrol: SideMon_Base with its model, pacing left and right within two and a half cells of where it
	// stands.
	static Transform SidePatrol(Transform parent, Vector3 at)
	{
		SideMon_Base mon = Enemy<SideMon_Base>("SideMon", 3);
		mon.transform.parent = parent;
		mon.transform.position = at;
		mon.arrowNumber = SideMon_Base.ArrowNumber.LeftRight;
		mon.moveRange = 0.8f;
		Set(mon, "common_enemy_controller", AnimatedModel<common_enemy_con>(mon.transform, "model"));
		Set(mon, "speed", 1f);
		return mon.transform;
	}

	static string legacyShown;
	static int resultWait;

	// Each frame: prints what the legacy HUD shows when it changes; brings the hero back after a lost heart as the
	// alive animation's end does; taps the result's exit a second after the result shows.
	static void LegacyWatch(InGameUIMg ui)
	{
		GameSystemMgr gsm = ui.SystemMgr;
		UILabel result = ui.transform.Find("ResultPanel/result").GetComponent<UILabel>();
		bool ended = result.gameObject.activeInHierarchy;
		reviveWait = gsm.playerBase != null && gsm.playerBase.GetNowHP() > 0 && PlayerPrefs.GetInt("break") == 1 ? reviveWait + 1 : 0;
		if (reviveWait == 80)
			gsm.ingameUI_Mgr.player_alive();
		resultWait = ended ? resultWait + 1 : 0;
		if (resultWait == 50)
			Tap(ui.transform.Find("ResultPanel/exit"));
		string shown = "\"" + ui.transform.Find("InGameUIPanel/message").GetComponent<UILabel>().text + "\", hp " + ui.hp_real.ToString("F0") + "%"
			+ ", map " + ui.percent_ui_01.text + (ended ? ", result " + result.text : "");
		if (shown != legacyShown)
			Console.WriteLine("frame " + sceneFrame + ": legacy HUD " + (legacyShown = shown));
		script.Add(new KeyValuePair<int, Action>(sceneFrame + 1, () => LegacyWatch(ui)));
	}

	// The legacy in-game UI over the scene's rules, enemies and shots: a fade panel that opens the round, the HUD
	// (message, hp and percent bars, stars, speed, pause button), the option panel shown in a pause with its toggles and
	// the result panel with replay and exit; with the following camera.
	public static InGameUIMg LegacyInGameUI(GameSystemMgr system)
	{
		FollowCamera(0f, 10f);
		BulletMG shots = system.GetComponentInChildren<BulletMG>();
		// The scene holds the shot pool empty until the stage fills it; the HUD's Awake goes over it.
		Set(shots, "BulletTrans", new Transform[0]);
		Set(shots, "BulletBase", new BulletBase[0]);
		return WiredPiece<InGameUIMg>(null, "UI Root", ui =>
		{
			Transform root = ui.transform;
			// Scaled to the screen as its AutoResolution scales it.
			ui.gameObject.AddComponent<AutoResolution>();
			ui.SystemMgr = system;
			Set(ui, "EnemyMg", system.tileController.enemyMG);
			Set(ui, "BulletMG", shots);
			TweenAlpha fade = Child<TweenAlpha>(root, "FadePanel");
			fade.gameObject.AddComponent<UISprite>();
			fade.from = 1f;
			fade.to = 0f;
			fade.duration = 0.5f;
			fade.onFinished.Add(new EventDelegate(ui, "FadeInEnd"));
			Set(ui, "FadePanel", fade.gameObject);
			Set(ui, "FadeAlpha", fade);
			Transform hud = Child<UIPanel>(root, "InGameUIPanel").transform;
			hud.gameObject.SetActive(false);
			Set(ui, "InGameUIPanel", hud.gameObject);
			Set(ui, "Label_Message", Child<UILabel>(hud, "message"));
			ui.hp_slider = Child<UISlider>(hud, "hp");
			ui.per_slider = Child<UISlider>(hud, "percent");
			ui.percent_ui_01 = Child<UILabel>(hud, "percent_01");
			ui.percent_ui_02 = Child<UILabel>(hud, "percent_02");
			ui.star_ui_01 = Child<UISprite>(hud, "star_01");
			ui.star_ui_02 = Child<UISprite>(hud, "star_02");
			ui.star_ui_01.spriteName = ui.star_ui_02.spriteName = "star_off";
			string[] panels = { "OptionPanel", "ResultPanel" }, ends = { "Update_OptionAlpha", "Result_Finished" };
			Transform[] shown = new Transform[2];
			for (int i = 0; i < 2; i++)
			{
				TweenAlpha alpha = Child<TweenAlpha>(root, panels[i]);
				alpha.gameObject.AddComponent<UIPanel>();
				alpha.from = 0f;
				alpha.duration = 0.3f;
				alpha.onFinished.Add(new EventDelegate(ui, ends[i]));
				alpha.enabled = i == 1;
				alpha.gameObject.SetActive(false);
				Set(ui, panels[i], alpha.gameObject);
				Set(ui, i == 0 ? "OptionAlpha" : "ResultAlpha", alpha);
				shown[i] = alpha.transform;
			}
			Transform option = shown[0];
			ui.control_label = Child<UILabel>(option, "control");
			ui.startslow_label = Child<UILabel>(option, "startslow");
			ui.speedup_label = Child<UILabel>(option, "speedup");
			ui.safetyzone_label = Child<UILabel>(option, "safetyzone");
			ui.playerSpeed_label = Child<UILabel>(option, "playerSpeed");
			Set(ui, "Result_Label", Child<UILabel>(shown[1], "result"));
			Button(hud, "pause", ui.gameObject, "Click_PauseOn");
			foreach (string toggle in new[] { "control", "startslow", "speedup", "safetyzone", "exit" })
				Button(option, toggle + "_button", ui.gameObject, "click_" + toggle);
			Button(option, "resume", ui.gameObject, "Click_PauseOff");
			Button(shown[1], "replay", ui.gameObject, "Click_RePlayOn");
			Button(shown[1], "exit", ui.gameObject, "Click_ExitOn");
		});
	}

	// The player's controls: the joystick, the D-pad, the touch pad's centre and the four-way highlight.
	public static PlayerInput Controls(Transform parent)
	{
		PlayerInput input = Child<PlayerInput>(parent, "PlayerInput");
		input.moveJoystick = Child<VCAnalogJoystickBase>(input.transform, "joystick");
		input.moveDPad = Child<VCDPadWithButtons>(input.transform, "dpad");
		input.analogStickImage = Child<UISprite>(input.transform, "stick").transform;
		input.startControllerPos = Child<Transform>(input.transform, "controller");
		way4_control_pad_type1_con pad = Child<way4_control_pad_type1_con>(input.transform, "pad");
		string[] ways = { "up", "left", "down", "right" };
		pad.pad_img = new UISprite[4];
		pad.pad_eff_ex = new nui_tween3_exchanger[4];
		for (int i = 0; i < 4; i++)
		{
			pad.pad_img[i] = Child<UISprite>(pad.transform, ways[i]);
			pad.pad_eff_ex[i] = Exchanger(pad.pad_img[i].transform, ways[i] + "_eff");
			// The flash fades out again when it has faded in (its fade's end calls call_next).
			auto_call_exchange next = pad.pad_eff_ex[i].gameObject.AddComponent<auto_call_exchange>();
			next.call_1_to_2 = true;
			next.my_ex = pad.pad_eff_ex[i];
			pad.pad_eff_ex[i].t_alpha.onFinished.Add(new EventDelegate(next, "call_next"));
		}
		pad.pad_color_off = new Color(0.5f, 0.5f, 0.5f, 1f);
		pad.pad_color_on = new Color(1f, 0.9f, 0.3f, 1f);
		input.pad_ani_con = pad;
		return input;
	}

	public static InputControllerMgr Swipes(Transform parent)
	{
		return Child<InputControllerMgr>(parent, "InputControllerMgr");
	}

	// The four direction buttons, up, down, left and right.
	public static ButtonEvent[] DirectionButtons(Transform parent)
	{
		ButtonEvent[] buttons = new ButtonEvent[4];
		for (int i = 0; i < 4; i++)
		{
			buttons[i] = Child<ButtonEvent>(parent, ((ButtonEvent.ButtonType)i).ToString());
			buttons[i].buttonType = (ButtonEvent.ButtonType)i;
		}
		return buttons;
	}
}
