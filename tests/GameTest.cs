// The base of the tests: each starts a fresh run of the game, with its saved data in a folder of its own and the
// start's scene builders.
using System;
using System.Collections.Generic;
using System.IO;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

public abstract class GameTest : IDisposable
{
	protected readonly List<string> levels = new List<string>();
	GameServer.Server server;
	readonly string folder = Path.Combine(Path.GetTempPath(), "game-test-" + Guid.NewGuid().ToString("N"));

	protected GameTest()
	{
		Application.persistentDataPath = folder;
		Engine.Reset();
		// a new run of the game starts with its shared state as the program starts it
		foreach (Type t in new[] { typeof(GlobalData2), typeof(PlayerInput) })
			foreach (System.Reflection.FieldInfo f in t.GetFields(System.Reflection.BindingFlags.Public | System.Reflection.BindingFlags.Static))
				f.SetValue(null, f.FieldType.IsValueType ? Activator.CreateInstance(f.FieldType) : null);
		GlobalData2.language = string.Empty;
		Scenes.Register();
		Engine.SceneBuilder = name =>
		{
			levels.Add(name);
			Scenes.Build(name);
		};
	}

	// Loads a scene as the start does, then runs the given frames.
	protected void Load(string scene, int frames = 1)
	{
		Engine.LoadLevel(scene);
		Engine.Run(frames);
	}

	// The in-game stage of the area and stage a save picks, built as the start builds it, with the start's lines taken
	// out (the test steers); its GameSystemMgr.
	protected static GameSystemMgr Stage(int area, int stage)
	{
		Engine.LoadLevel("InGame");
		GlobalData2.currentAreaNumber = area;
		GlobalData2.currentStageNumber = stage;
		UnityEngine.Object.DestroyImmediate(GameObject.Find("SystemObjs"));
		Engine.LoadLevel("InGame");
		Engine.Run(1);
		Scenes.script.RemoveAll(s => s.Key == 100);
		return UnityEngine.Object.FindObjectOfType<GameSystemMgr>();
	}

	// Plays the start's frames until the condition holds, at most the given frames.
	protected static bool PlayUntil(Func<bool> condition, int frames = 600)
	{
		for (int i = 0; i < frames && !condition(); i++)
			Scenes.Play(1);
		return condition();
	}

	// The game-server stand-in for this test, on a free port of this machine; the game reaches it through GAME_SERVER.
	protected GameServer.Server Server
	{
		get
		{
			if (server == null)
			{
				server = GameServer.Server.Start();
				Environment.SetEnvironmentVariable("GAME_SERVER", server.Address);
			}
			return server;
		}
	}

	// Runs frames until the condition holds, letting real time pass for the requests in flight.
	protected bool RunUntil(Func<bool> condition, int seconds = 5)
	{
		DateTime end = DateTime.Now.AddSeconds(seconds);
		while (!condition())
		{
			if (DateTime.Now > end)
				return false;
			Engine.Step();
			System.Threading.Thread.Sleep(2);
		}
		return true;
	}

	public void Dispose()
	{
		if (server != null)
		{
			server.Dispose();
			Environment.SetEnvironmentVariable("GAME_SERVER", null);
		}
		Engine.Reset();
		if (Directory.Exists(folder))
			Directory.Delete(folder, true);
	}
}
