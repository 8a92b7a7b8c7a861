// The start's builders for the legacy in-game pieces: InGameUIMg with its panels, labels and the managers it drives,
// the following camera, and the input (PlayerInput with its joystick and pad highlight, swipes, direction buttons).
using UnityEngine;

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

	// The legacy in-game UI: a fade panel that opens the round, the HUD (message, hp and percent bars, stars, speed),
	// the option panel shown in a pause and the result panel; with the camera and the rule, enemy and shot managers.
	public static InGameUIMg LegacyInGameUI()
	{
		FollowCamera(0f, 10f);
		GameSystemMgr system = new GameObject("SystemMgr").AddComponent<GameSystemMgr>();
		// No grid in the old scene: the rules keep an empty map.
		system.gridMap = new int[0, 0];
		EnemyMG enemies = new GameObject("EnemyMG").AddComponent<EnemyMG>();
		BulletMG shots = WiredPiece<BulletMG>(null, "BulletMG", b =>
		{
			Set(b, "BulletTrans", new Transform[0]);
			Set(b, "BulletBase", new BulletBase[0]);
		});
		return WiredPiece<InGameUIMg>(null, "UI Root", ui =>
		{
			Transform root = ui.transform;
			ui.SystemMgr = system;
			Set(ui, "EnemyMg", enemies);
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
