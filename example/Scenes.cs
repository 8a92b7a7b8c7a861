// The start's scene builders: Unity would load these scenes from scene files, which are not here. Each builds the named
// scene's root objects with the game's own classes, wired as the scene wires them, with blank placeholders for art.
using System;
using System.Collections.Generic;
using UnityEngine;

public static partial class Scenes
{
	// What the player does in a scene: after so many frames, an action (a tap, the end of an animation).
	public static List<KeyValuePair<int, Action>> script = new List<KeyValuePair<int, Action>>();

	static int sceneFrame;

	// Runs the player loop for the given frames, doing the player's part of the script as its frames come.
	public static void Play(int frames)
	{
		for (int frame = 0; frame < frames && !Application.quitRequested; frame++)
		{
			foreach (KeyValuePair<int, Action> step in script.ToArray())
				if (step.Key == sceneFrame)
					step.Value();
			sceneFrame++;
			Engine.Step();
		}
	}

	// Builds the named scene; false for a scene the start doesn't build, which stays empty.
	public static bool Build(string name)
	{
		script.Clear();
		sceneFrame = 0;
		switch (name)
		{
			case "logo":
				Logo();
				return true;
			case "new_start":
				Title();
				return true;
			case "LoadingScene":
				Loading();
				return true;
			case "01 start":
				StartMenu();
				return true;
			case "Intro":
				Intro();
				return true;
			case "recipe_scene":
				Recipe();
				return true;
			case "lobby":
				Lobby();
				return true;
			case "InGame":
				InGame();
				return true;
			case "stage_select":
				StageSelect();
				return true;
			case "select_character":
				SelectCharacter();
				return true;
			case "02 Stage_select":
				MissionMap();
				return true;
			case "lobby_scene":
				OldLobby();
				return true;
			case string older when older.StartsWith("Mission") || older.StartsWith("TestScene"):
				OlderStage();
				return true;
		}
		return false;
	}

	// What the build gives beside the scenes: the prefabs loaded by path and the Java plug-in.
	public static void Register()
	{
		RegisterSounds();
		Android.LingoPluginTest.Register();
		Resources.Register("Temp/Star", StarPrefab);
	}

	// An object of the scene, under parent, with the given component.
	public static T Child<T>(Transform parent, string name) where T : Component
	{
		GameObject go = new GameObject(name);
		go.transform.parent = parent;
		return go.GetComponent<T>() ?? go.AddComponent<T>();
	}

	// Sets a field the scene file sets, public or not.
	public static void Set(object target, string field, object value)
	{
		target.GetType().GetField(field, System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.Public | System.Reflection.BindingFlags.NonPublic).SetValue(target, value);
	}

	// A prefab: an object that is not in the scene until it is instantiated.
	static GameObject Prefab(string name, params Type[] components)
	{
		return Engine.Asset(() => new GameObject(name, components));
	}

	// A panel that slides or fades in and out with nui_tween3_exchanger's first and second presets.
	public static nui_tween3_exchanger Exchanger(Transform parent, string name)
	{
		nui_tween3_exchanger ex = Child<nui_tween3_exchanger>(parent, name);
		ex.gameObject.AddComponent<UIPanel>();
		ex.change_alpha = true;
		ex.t_alpha = ex.gameObject.AddComponent<TweenAlpha>();
		ex.re_alpha_01 = new float[] { 0f, 1f, 0.3f, 0f };
		ex.re_alpha_02 = new float[] { 1f, 0f, 0.3f, 0f };
		return ex;
	}

	// The title: the UI root with pnb_new_start_ui and its widgets, the AndroidManager and ClientLog the scene holds.
	static void Title()
	{
		new GameObject("AndroidManager").AddComponent<AndroidManager>();
		pnb_new_start_ui ui = new GameObject("UI Root").AddComponent<pnb_new_start_ui>();
		Transform root = ui.transform;
		ui.clientLog = ui.client = Child<ClientLog>(root, "ClientLog");
		ui.client.url = "http://game-api.example/bridge/api/mongo/saveCommonLog";
		ui.my_particle = new[] { Prefab("title_particle_1", typeof(ParticleSystem)).transform, Prefab("title_particle_2", typeof(ParticleSystem)).transform };
		ui.eff_target = Child<Transform>(root, "eff_target");
		ui.start_exchange = Exchanger(root, "start_window");
		ui.exit_exchange = Exchanger(root, "exit_window");
		ui.exit_obj = ui.exit_exchange.gameObject;
		ui.exit_obj.SetActive(false);
		Button(ui.exit_obj.transform, "exit_button", ui.gameObject, "game_exit");
		ui.block_alpha = Child<TweenAlpha>(root, "block");
		ui.block_alpha.gameObject.AddComponent<UISprite>();
		ui.button_box = Child<BoxCollider>(ui.start_exchange.transform, "start_button");
		UIButtonMessage startMessage = ui.button_box.gameObject.AddComponent<UIButtonMessage>();
		startMessage.target = ui.gameObject;
		startMessage.functionName = "start_game";
		LocalizingLabel start = Child<UILabel>(ui.button_box.transform, "Label").gameObject.AddComponent<LocalizingLabel>();
		start.kr = "시작";
		start.en = "START";
		start.jp = "スタート";
		start.cs = "开始";
		start.ct = "開始";
		LocalizingImage logo = Child<UISprite>(root, "title_logo").gameObject.AddComponent<LocalizingImage>();
		logo.kr = "title_kr";
		logo.en = "title_en";
		logo.jp = "title_jp";
		logo.cs = "title_cs";
		logo.ct = "title_ct";
		ui.popup_alpha = Child<TweenAlpha>(root, "popup");
		ui.popup_alpha.gameObject.AddComponent<UIPanel>().alpha = 0f;
		ui.popup_alpha.from = 0f;
		ui.popup_alpha.enabled = false;
		ui.popup_scale = ui.popup_alpha.gameObject.AddComponent<TweenScale>();
		ui.popup_scale.from = new Vector3(0.8f, 0.8f, 1f);
		ui.popup_scale.enabled = false;
		ui.popup_box = ui.popup_alpha.gameObject.AddComponent<BoxCollider>();
		ui.popup_box.enabled = false;
		Button(ui.popup_alpha.transform, "close", ui.gameObject, "popup_off");
		ui.popup_label = Child<UILabel>(ui.popup_alpha.transform, "popup_label");
		ui.id_pass_obj = new GameObject("id_pass");
		ui.id_pass_obj.transform.parent = root;
		ui.id_input = Child<UIInput>(ui.id_pass_obj.transform, "id");
		ui.pass_input = Child<UIInput>(ui.id_pass_obj.transform, "pass");
		// The title animation calls start_effect and, at its end, start_check; the player taps start.
		script.Add(new KeyValuePair<int, Action>(20, () =>
		{
			ui.start_effect();
			Console.WriteLine("title: particles " + string.Join(", ", Array.ConvertAll(ui.eff_target.GetComponentsInChildren<ParticleSystem>(), p => p.name)));
		}));
		script.Add(new KeyValuePair<int, Action>(30, ui.start_check));
		script.Add(new KeyValuePair<int, Action>(100, () => Tap(ui.button_box)));
	}

	// The logo scene: its animation ends by calling next_scene.
	static void Logo()
	{
		logo_controller logo = new GameObject("logo").AddComponent<logo_controller>();
		script.Add(new KeyValuePair<int, Action>(60, logo.next_scene));
	}
}
