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
	readonly string folder = Path.Combine(Path.GetTempPath(), "game-test-" + Guid.NewGuid().ToString("N"));

	protected GameTest()
	{
		Application.persistentDataPath = folder;
		Engine.Reset();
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

	public void Dispose()
	{
		Engine.Reset();
		if (Directory.Exists(folder))
			Directory.Delete(folder, true);
	}
}
