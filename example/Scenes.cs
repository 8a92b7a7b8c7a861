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
			case "01 start":
				StartMenu();
				return true;
		}
		return false;
	}

	// What the build gives beside the scenes: the prefabs loaded by path and the Java plug-in.
	public static void Register()
	{
		RegisterSounds();
		Android.LingoPluginTest.Register();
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

	// The logo scene: its animation ends by calling next_scene.
	static void Logo()
	{
		logo_controller logo = new GameObject("logo").AddComponent<logo_controller>();
		script.Add(new KeyValuePair<int, Action>(60, logo.next_scene));
	}
}
