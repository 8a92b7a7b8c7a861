// The start: builds the first scene (or the one named), runs the player loop for the given frames with the scripted
// input, follows the game's own level loads and prints what the game shows.
using System;
using System.Linq;
using UnityEngine;

public static class Program
{
	public static void Main(string[] args)
	{
		string first = args.Length > 0 ? args[0] : "logo";
		int frames = args.Length > 1 ? int.Parse(args[1]) : 3000;
		Scenes.Register();
		GameServer.Server server = null;
		if (string.IsNullOrEmpty(Environment.GetEnvironmentVariable("GAME_SERVER")))
		{
			server = GameServer.Server.Start();
			Environment.SetEnvironmentVariable("GAME_SERVER", server.Address);
		}
		Engine.SceneBuilder = name =>
		{
			bool built = Scenes.Build(name);
			Console.WriteLine(built ? "level: " + name : "level: " + name + " (not built by the start: an empty scene)");
		};
		Engine.LoadLevel(first);
		Scenes.Play(frames);
		if (server != null)
		{
			// The requests travel in real time while frames don't: give them a moment to arrive.
			System.Threading.Thread.Sleep(300);
			// They arrive in no set order: printed sorted by path and collection.
			foreach (string r in server.Received.Select(q => q.Path + (q.Fields.ContainsKey("collection") ? " " + q.Fields["collection"] : "")).OrderBy(q => q, StringComparer.Ordinal))
				Console.WriteLine("server received: " + r);
		}
		string inGame = Scenes.InGameReport();
		if (inGame != null)
			Console.WriteLine(inGame);
		Console.WriteLine("frames: " + Time.frameCount + ", time: " + Time.time.ToString("F2") + " s, level: " + Application.loadedLevelName);
	}
}
