// The start's builder for the story scene "Intro": the visual-novel system (interpreter and binder) with its talk boxes
// and character slots, and NovelTest, which plays Resources/Script; the player clicks through the dialogue.
using System;
using System.Collections.Generic;
using UnityEngine;

public static partial class Scenes
{
	// The root "/VisualNovelSystem" with the binder and the interpreter, and under the UI root two talk boxes (with
	// "Speaker" and "Content" labels) and two characters, each its own face texture with a "Label" for the name.
	public static VisualNovelInterpreter Story()
	{
		Transform root = new GameObject("UI Root").transform;
		List<GameObject> boxes = new List<GameObject>(), characters = new List<GameObject>();
		List<UITexture> faces = new List<UITexture>();
		for (int i = 0; i < 2; i++)
		{
			UISprite box = Child<UISprite>(root, "TalkBox" + i);
			Child<UILabel>(box.transform, "Speaker");
			Child<UILabel>(box.transform, "Content");
			boxes.Add(box.gameObject);
			UITexture face = Child<UITexture>(root, "Character" + i);
			Child<UILabel>(face.transform, "Label");
			characters.Add(face.gameObject);
			faces.Add(face);
		}
		GameObject system = new GameObject("VisualNovelSystem");
		// The binder's class is internal to the game: it is added by its type's name.
		Component binder = system.AddComponent(typeof(VisualNovelInterpreter).Assembly.GetType("VisualNovelBinder"));
		Set(binder, "TalkBoxs", boxes);
		Set(binder, "Characters", characters);
		Set(binder, "CharacterFaces", faces);
		return system.AddComponent<VisualNovelInterpreter>();
	}

	// "Intro": the story plays at once. The player taps (holding four frames) once while the line types out, which shows
	// it whole, and once to go on; the start prints the line as it stands, and at the end whether the story still runs.
	static void Intro()
	{
		VisualNovelInterpreter story = Story();
		story.gameObject.AddComponent<NovelTest>();
		UILabel speaker = GameObject.Find("UI Root/TalkBox0/Speaker").GetComponent<UILabel>();
		UILabel content = GameObject.Find("UI Root/TalkBox0/Content").GetComponent<UILabel>();
		foreach (int frame in new[] { 100, 115 })
		{
			script.Add(new KeyValuePair<int, Action>(frame, () =>
			{
				Console.WriteLine("story: " + speaker.text + " " + content.text.Replace("\n", " / "));
				Input.SetMouseButton(0, true);
			}));
			script.Add(new KeyValuePair<int, Action>(frame + 4, () => Input.SetMouseButton(0, false)));
		}
		script.Add(new KeyValuePair<int, Action>(300, () => Console.WriteLine(story.Running ? "story: still running" : "story: ended")));
	}
}
