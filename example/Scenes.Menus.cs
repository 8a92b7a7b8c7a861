// The start's builders for the older menus: the character menu of "01 start", the test-scene menu, the lobby's top
// dialogs and the quit popup.
using System;
using System.Collections.Generic;
using UnityEngine;

public static partial class Scenes
{
	// "01 start": a start panel and a character panel over a fading background, and the test-scene menu (the test stages
	// leave for this scene).
	static void StartMenu()
	{
		Menu menu = new GameObject("Menu").AddComponent<Menu>();
		menu.BgColor = Child<UISprite>(menu.transform, "Bg");
		menu.StartPanel = Child<UIPanel>(menu.transform, "StartPanel").gameObject;
		menu.CharacterPanel = Child<UIPanel>(menu.transform, "CharacterPanel").gameObject;
		menu.CharacterPanel.SetActive(false);
		menu.SelectLabel = Child<UILabel>(menu.CharacterPanel.transform, "SelectLabel");
		menu.SelectLabel.text = "Exorcist";
		TestSceneMenu();
		// The player taps start, then the character shown.
		script.Add(new KeyValuePair<int, Action>(30, menu.Click_StartButton));
		script.Add(new KeyValuePair<int, Action>(60, menu.CharacterSelect));
	}

	// The test-scene menu: the start and map buttons fade the panel out and its end loads the chosen test scene.
	public static MainUI TestSceneMenu()
	{
		MainUI main = new GameObject("MainUI").AddComponent<MainUI>();
		GameObject panel = Child<UIPanel>(main.transform, "ButtonPanel").gameObject;
		// The panel fades in when the scene starts.
		TweenAlpha fade = panel.AddComponent<TweenAlpha>();
		fade.duration = 0.5f;
		fade.onFinished.Add(new EventDelegate(main, "FadeFinished"));
		Set(main, "TweenAlphaBase", fade);
		Set(main, "ButtonPanel", panel);
		Button(panel.transform, "start_button", main.gameObject, "Click_StartButton");
		for (int i = 1; i <= 6; i++)
			Button(panel.transform, "map" + i + "_button", main.gameObject, "Click_Start_map" + i);
		return main;
	}

	// The lobby's top dialogs: each slides in with its position tween.
	public static LobbyTopUIMgr LobbyTop(Transform parent, params string[] dialogs)
	{
		LobbyTopUIMgr top = Child<LobbyTopUIMgr>(parent, "LobbyTopUIMgr");
		top.UIInitPos = new Vector3(0f, 2f, 0f);
		top.Dlgs = new GameObject[dialogs.Length];
		for (int i = 0; i < dialogs.Length; i++)
		{
			TweenPosition slide = Child<TweenPosition>(top.transform, dialogs[i]);
			slide.from = top.UIInitPos;
			slide.to = Vector3.zero;
			slide.duration = 0.3f;
			slide.enabled = false;
			slide.gameObject.SetActive(false);
			top.Dlgs[i] = slide.gameObject;
		}
		return top;
	}
}
