// The start's scene builders: Unity would load these scenes from scene files, which are not here. Each builds the named
// scene's root objects with the game's own classes, wired as the scene wires them, with blank placeholders for art.
using System;
using System.Collections.Generic;
using UnityEngine;

public static class Scenes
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
		}
		return false;
	}

	// The logo scene: its animation ends by calling next_scene.
	static void Logo()
	{
		logo_controller logo = new GameObject("logo").AddComponent<logo_controller>();
		script.Add(new KeyValuePair<int, Action>(60, logo.next_scene));
	}
}
