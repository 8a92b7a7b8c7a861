// The visual-novel story of "Intro": the script's commands as the parser reads them and the interpreter plays them,
// frame by frame, with the player's clicks.
using System.Linq;
using UnityEngine;
using Xunit;

public class StoryTests : GameTest
{
	const string Other = "인물설정 베리 기본 berry\n등장 1 베리 기본\n위치 1 25% 50% 0\n대사창열기\n대사 1 베리 왔어요\n대사창닫기\n퇴장 1\n끝";

	// The interpreter of the shipped story (script null) or of the given script, started as NovelTest starts it.
	VisualNovelInterpreter Play(string script)
	{
		if (script == null)
		{
			Load("Intro");
			return Object.FindObjectOfType<VisualNovelInterpreter>();
		}
		Load("empty");
		VisualNovelInterpreter story = Scenes.Story();
		story.Load(new TextAsset(script));
		story.StartScript();
		return story;
	}

	// A tap holds the button a few frames; the interpreter reads it while it is held.
	static void Click()
	{
		Input.SetMouseButton(0, true);
		Engine.Run(4);
		Input.SetMouseButton(0, false);
		Engine.Step();
	}

	static UILabel Label(GameObject box, string name)
	{
		return box.transform.Find(name).GetComponent<UILabel>();
	}

	[Theory]
	[InlineData(null, 0, "블루", "story_blue", "안녕!\n나는 요리사 블루야.", 240f, 213.5f)]
	[InlineData(Other, 1, "베리", "berry", "베리 왔어요", 120f, 427f)]
	[InlineData("춤춰 1 빙글빙글\n" + Other, 1, "베리", "berry", "베리 왔어요", 120f, 427f)]
	public void TheStoryPlaysItsScriptToTheEndAsThePlayerClicks(string script, int index, string name, string texture, string line, float x, float y)
	{
		VisualNovelInterpreter story = Play(script);
		GameObject box = story.talkBoxObjs[index], character = story.characterObjs[index];
		Assert.True(Engine.RunUntil(() => Label(box, "Content").text == line, 300));
		Assert.Equal("[" + name + "]", Label(box, "Speaker").text);
		Assert.Equal(name, UserFunc.FindChildObject(character, "Label").GetComponent<UILabel>().text);
		Assert.Equal(new Vector3(x, y, 0f), character.transform.localPosition);
		UITexture face = character.GetComponent<UITexture>();
		Assert.Equal(Color.white, face.color);
		Assert.Equal(texture, face.mainTexture.name);
		// Only the shipped story flips its character.
		Assert.Equal(script == null ? UIBasicSprite.Flip.Horizontally : UIBasicSprite.Flip.Nothing, face.flip);
		Assert.Equal(new Vector3(-72f, -59.78f, 0f), story.talkBoxObjs[0].transform.localPosition);
		Engine.Run(20);
		Assert.True(story.Running);
		Click();
		Assert.True(Engine.RunUntil(() => !story.Running, 200));
		Assert.False(box.activeSelf || character.activeSelf);
		Assert.Empty(Engine.errors);
		// The story's own scene marks it seen and goes on to the loading.
		if (script == null)
		{
			Assert.True(Engine.RunUntil(() => Application.loadedLevelName == "LoadingScene", 10));
			Assert.True(ES2.Load<bool>("storyView"));
		}
	}

	[Fact]
	public void AClickWhileTheLineTypesShowsItWholeAndTheNextGoesOn()
	{
		VisualNovelInterpreter story = Play(null);
		UILabel content = Label(story.talkBoxObjs[0], "Content");
		Assert.True(Engine.RunUntil(() => content.text.Length == 3, 200));
		Click();
		Assert.Equal("안녕!\n나는 요리사 블루야.", content.text);
		Engine.Run(30);
		Assert.Equal("안녕!\n나는 요리사 블루야.", content.text);
		Click();
		Engine.Run(5);
		Assert.Equal("", content.text);
	}

	[Fact]
	public void AWaitWithSecondsHoldsTheScriptThatLong()
	{
		VisualNovelInterpreter story = Play("인물설정 베리 기본 berry\n등장 0 베리 기본\n대기 1\n대사창열기\n끝");
		Engine.Run(45);
		Assert.False(story.talkBoxObjs[0].activeSelf);
		Engine.Run(15);
		Assert.True(story.talkBoxObjs[0].activeSelf);
	}

	[Fact]
	public void TheParserReadsEachCommandAndStopsAtTheFirstBadLine()
	{
		VisualNovelScriptParser parser = new VisualNovelScriptParser();
		Assert.True(parser.ReadScript(Resources.Load<TextAsset>("Script")));
		Assert.Equal(new[] { "CmdAppear", "CmdPosition", "CmdWaitForTransition", "CmdReversal", "CmdExpression", "CmdOpenTalkBox",
			"CmdSay", "CmdCloseTalkBox", "CmdDisappear", "CmdEnd" }, parser.CommandBuf.Select(c => c.GetType().Name));
		Assert.Equal(new[] { "story_blue" }, parser.PreloadAssets);
		// A position without its percent sign, and a character never set up, stop the reading there.
		foreach (string bad in new[] { "위치 0 50 25% 1", "등장 0 누구 기본" })
		{
			parser = new VisualNovelScriptParser();
			Assert.False(parser.ReadScript(new TextAsset("대기 2\n" + bad + "\n끝")));
			Assert.Equal(2f, Assert.IsType<CmdWaitForSeconds>(Assert.Single(parser.CommandBuf)).Seconds);
		}
	}
}
