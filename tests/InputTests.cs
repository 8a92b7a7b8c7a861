// The legacy in-game UI of the older stages (ready and start, options kept in PlayerPrefs, pause, percent, hp and the
// result), the following camera and the input: PlayerInput's joystick, touch pad and keys, swipes, the direction buttons
// and what InputMG hands the hero.
using UnityEngine;
using Xunit;
using Object = UnityEngine.Object;

/// <summary>
/// Each test starts from the input's shared state reset below and the "empty" level, then builds
/// only the controls it needs, or loads the "TestScene" round through Round.
/// </summary>
public class InputTests : GameTest
{
	/// <summary>
	/// Runs after GameTest's constructor, which has already cleared PlayerInput's public statics;
	/// this sets the input data, the last arrow and the swipe state to the values the tests read
	/// before any input arrives.
	/// </summary>
	public InputTests()
	{
		// The input's shared state as a fresh run of the game has it.
		PlayerInput._inputData = new PlayerInput.inputData();
		PlayerInput._inputArrow = null;
		InputControllerMgr.dragState = "none";
		Load("empty");
	}

	/// <summary>
	/// A control below zero leaves "control_check" unsaved, so the round picks its own default; the
	/// -1 case expects that default to show as "1" and to be saved.
	/// </summary>
	InGameUIMg Round(int control = 1)
	{
		if (control >= 0)
			PlayerPrefs.SetInt("control_check", control);
		Load("TestScene");
		return Object.FindObjectOfType<InGameUIMg>();
	}

	/// <summary>
	/// The HUD line where the round writes "Ready", then "Start", then nothing.
	/// </summary>
	static UILabel Message(InGameUIMg ui)
	{
		return ui.transform.Find("InGameUIPanel/message").GetComponent<UILabel>();
	}

	[Theory]
	[InlineData(1, "1")]
	[InlineData(2, "2")]
	[InlineData(-1, "1")]
	public void TheRoundFadesInSaysReadyThenStartAndUnlocksTheSavedControls(int control, string shown)
	{
		InGameUIMg ui = Round(control);
		Transform hero = ui.SystemMgr.playerPosition;
		float startY = hero.position.y;
		Assert.Equal(shown, ui.control_label.text);
		Assert.Equal(int.Parse(shown), PlayerPrefs.GetInt("control_check"));
		// UP is held from the first frame: the hero must not move while "Ready" and "Start" show
		// (85 frames), and must have climbed by frame 140, once the message clears and the lock is
		// off.
		ui.transform.Find("UP").gameObject.SendMessage("OnPress", true);
		Engine.Run(30);
		Assert.Equal("Ready", Message(ui).text);
		Assert.False(ui.transform.Find("FadePanel").gameObject.activeSelf);
		Engine.Run(55);
		Assert.Equal("Start", Message(ui).text);
		Assert.Equal(startY, hero.position.y);
		Engine.Run(55);
		Assert.Equal("", Message(ui).text);
		Assert.False(PlayerInput.unlockInput);
		Assert.True(hero.position.y > startY);
		Assert.Empty(Engine.errors);
	}

	[Theory]
	[InlineData(1, "OFF", 2)]
	[InlineData(2, "ON", 1)]
	[InlineData(0, "OFF", 2)]
	public void OptionTogglesFlipAndSaveTheirSetting(int saved, string after, int stored)
	{
		// Each toggle flips between 1 and 2: a saved 1 becomes "OFF" and 2, a saved 2 becomes "ON"
		// and 1, and a saved 0 behaves like 1.
		foreach (string key in new[] { "startslow_check", "speedup_check", "AttackGrid" })
			PlayerPrefs.SetInt(key, saved);
		InGameUIMg ui = Round();
		ui.click_startslow();
		ui.click_speedup();
		ui.click_safetyzone();
		// Round saved control 1, so one click gives 2.
		ui.click_control();
		Assert.Equal(new[] { after, after, after, "2" },
			new[] { ui.startslow_label.text, ui.speedup_label.text, ui.safetyzone_label.text, ui.control_label.text });
		Assert.Equal(new[] { stored, stored, stored, 2 }, new[] { PlayerPrefs.GetInt("startslow_check"),
			PlayerPrefs.GetInt("speedup_check"), PlayerPrefs.GetInt("AttackGrid"), PlayerPrefs.GetInt("control_check") });
		// Slow-time mode follows only the start-slow toggle ending on 1.
		Assert.Equal(after == "ON", ui.SystemMgr.isSlowTimeMode);
		Assert.Empty(Engine.errors);
	}

	[Fact]
	public void PauseStopsTimeUnderTheOptionsAndResumeReadsTheSpeed()
	{
		InGameUIMg ui = Round();
		GameObject option = ui.transform.Find("OptionPanel").gameObject, hud = ui.transform.Find("InGameUIPanel").gameObject;
		Engine.Run(150);
		ui.Click_PauseOn();
		Engine.Run(20);
		Assert.Equal(0f, Time.timeScale);
		Assert.True(option.activeSelf && !hud.activeSelf);
		// Resume reads the speed from this label's text, so writing it chooses the speed that must
		// reach the system and PlayerPrefs.
		ui.playerSpeed_label.text = "4.5";
		ui.Click_PauseOff();
		Assert.Equal(1f, Time.timeScale);
		Assert.Equal(4.5f, ui.SystemMgr.moveSpeed);
		Assert.Equal(4.5f, PlayerPrefs.GetFloat("playerspeed_check"));
		// Time scale returns as soon as resume is clicked, but the panels swap back only once
		// frames run.
		Engine.Run(20);
		Assert.True(hud.activeSelf && !option.activeSelf);
	}

	[Theory]
	[InlineData(85f, "85%", "star_on", "star_off")]
	[InlineData(93.7f, "93%", "star_on", "star_on")]
	[InlineData(12f, "12%", "star_off", "star_off")]
	public void TheClaimedPercentShowsOnTheLabelsAndStars(float percent, string text, string star1, string star2)
	{
		InGameUIMg ui = Round();
		Engine.Run(150);
		// The labels truncate rather than round: 93.7 shows "93%". The first star lights at 85 but
		// not at 12, the second at 93.7 but not at 85.
		ui.SystemMgr.map_percent = percent;
		Engine.Run(2);
		Assert.Equal(text, ui.percent_ui_01.text);
		Assert.Equal(text, ui.percent_ui_02.text);
		Assert.Equal(new[] { star1, star2 }, new[] { ui.star_ui_01.spriteName, ui.star_ui_02.spriteName });
	}

	// GameSystemMgr hands the HUD the hero's hp and the result: a lost heart lowers the hp; the stage's goal
	// reached, or the last heart lost, shows the result, whose exit leaves for "01 start".
	[Theory]
	[InlineData(1, 80f, 67f, "Stage Clear")]
	[InlineData(3, 0f, 0f, "Game Over")]
	public void TheHudShowsTheHerosHpAndTheResultAndItsExitLeaves(int damage, float claimed, float hp, string result)
	{
		InGameUIMg ui = Round();
		GameObject hud = ui.transform.Find("InGameUIPanel").gameObject, panel = ui.transform.Find("ResultPanel").gameObject;
		Engine.Run(150);
		ui.SystemMgr.playerBase.ImHurt(damage);
		Engine.Run(100);
		// With three hearts, one lost leaves 66.7, which a comparison to zero decimals rounds to
		// 67; three lost leave 0.
		Assert.Equal(hp, ui.hp_real, 0);
		// Setting 80 meets the goal in the clear case; in the game-over case the result already
		// comes from the lost hearts.
		ui.SystemMgr.map_percent = claimed;
		Engine.Run(30);
		Assert.Equal(result, panel.transform.Find("result").GetComponent<UILabel>().text);
		Assert.True(panel.activeSelf && !hud.activeSelf);
		Scenes.Tap(panel.transform.Find("exit"));
		Engine.Run(60);
		Assert.Equal("01 start", Application.loadedLevelName);
	}

	[Theory]
	[InlineData(5f, 5f)]
	[InlineData(30f, 10f)]
	[InlineData(-5f, 0f)]
	public void TheCameraFollowsItsTargetUpAndDownWithinItsLimits(float targetY, float cameraY)
	{
		// The camera is limited to y between 0 and 10: a target at 30 stops it at 10, one at -5 at
		// 0. Its x stays 0 and z -10 whatever the target's x.
		CameraFallow follow = Scenes.FollowCamera(0f, 10f);
		Transform target = new GameObject("hero").transform;
		target.position = new Vector3(3f, targetY, 0f);
		Engine.Run(20);
		Assert.Equal(0f, follow.transform.position.y);
		follow.Update_Target(target);
		Engine.Run(300);
		// The camera is compared within 0.01 per VectorNear, not exactly.
		Assert.Equal(new Vector3(0f, cameraY, -10f), follow.transform.position, new VectorNear());
	}

	[Theory]
	[InlineData(1, 240f, 145.4f, "up", 0)]
	[InlineData(2, 290f, 85.4f, "right", 3)]
	[InlineData(2, 700f, 85.4f, null, -1)]
	public void JoystickOrTouchPadGivesOneDirectionAndLightsItsPad(int control, float x, float y, string arrow, int lit)
	{
		PlayerPrefs.SetInt("control_check", control);
		PlayerInput input = Scenes.Controls(null);
		way4_control_pad_type1_con pad = input.pad_ani_con;
		// The press is held for two frames before the pointer moves, and the result comes from
		// where it moves: 60 up with the joystick gives "up" and lights pad 0, 50 right with the
		// touch pad gives "right" and pad 3, 460 right gives no direction and no lit pad.
		Input.SetMousePosition(new Vector3(240f, 85.4f, 0f));
		Input.SetMouseButton(0, true);
		Engine.Run(2);
		Input.SetMousePosition(new Vector3(x, y, 0f));
		Engine.Run(2);
		Assert.Equal(arrow, PlayerInput._inputArrow);
		Assert.Equal(arrow == "up", PlayerInput._inputData.up);
		Assert.Equal(arrow == "right" ? 1f : 0f, PlayerInput.JoyX);
		for (int i = 0; i < 4; i++)
			Assert.Equal(i == lit, pad.pad_img[i].color == pad.pad_color_on);
		// Releasing the button turns every pad back off.
		Input.SetMouseButton(0, false);
		Engine.Run(2);
		Assert.All(pad.pad_img, img => Assert.NotEqual(pad.pad_color_on, img.color));
	}

	[Fact]
	public void ArrowKeysSteerOnlyInTheEditorAndALockClearsEverything()
	{
		PlayerPrefs.SetInt("control_check", 1);
		Scenes.Controls(null);
		// The key is ignored while isKeyboard is off; once it is set, left reaches both the input
		// data and JoyX (-1), and setting unlockInput clears both.
		Input.SetKey(KeyCode.LeftArrow, true);
		Engine.Run(2);
		Assert.False(PlayerInput.isKeyboard || PlayerInput._inputData.left);
		PlayerInput.isKeyboard = true;
		Engine.Run(1);
		Assert.True(PlayerInput._inputData.left);
		Assert.Equal(-1f, PlayerInput.JoyX);
		PlayerInput.unlockInput = true;
		Engine.Run(1);
		Assert.False(PlayerInput._inputData.left);
		Assert.Equal(0f, PlayerInput.JoyX);
	}

	[Theory]
	[InlineData(300f, 400f, 100f, 400f, 1, "left")]
	[InlineData(100f, 400f, 100f, 700f, 3, "up")]
	[InlineData(100f, 400f, 150f, 420f, 0, "none")]
	public void ASwipeLongerThanATenthOfTheScreenGivesItsDirection(float x0, float y0, float x1, float y1, int where, string state)
	{
		InputControllerMgr swipes = Scenes.Swipes(null);
		Engine.Run(1);
		Input.SetMousePosition(new Vector3(x0, y0, 0f));
		Input.SetMouseButton(0, true);
		Engine.Run(3);
		Input.SetMousePosition(new Vector3(x1, y1, 0f));
		Engine.Run(3);
		// The swipe is judged only on release; while held, dragState stays "none". A 200-pixel
		// move left gives where 1, 300 up gives 3, and a 50-by-20 move gives 0 and no work.
		Assert.Equal("none", InputControllerMgr.dragState);
		Input.SetMouseButton(0, false);
		Engine.Run(1);
		Assert.Equal(where, swipes.where);
		Assert.Equal(where != 0, swipes.work);
		Assert.Equal(state, InputControllerMgr.dragState);
	}

	[Fact]
	public void DirectionButtonsHoldTheirDirectionWhilePressed()
	{
		ButtonEvent[] buttons = Scenes.DirectionButtons(null);
		// Button 0 is up and button 3 right; each holds its direction until its own release
		// message, so releasing up leaves right set.
		buttons[0].gameObject.SendMessage("OnPress", true);
		buttons[3].gameObject.SendMessage("OnPress", true);
		Engine.Run(1);
		Assert.True(PlayerInput._inputData.up && PlayerInput._inputData.right);
		buttons[0].gameObject.SendMessage("OnPress", false);
		Engine.Run(1);
		Assert.False(PlayerInput._inputData.up);
		Assert.True(PlayerInput._inputData.right && !PlayerInput._inputData.down && !PlayerInput._inputData.left);
	}

	[Theory]
	[InlineData("UP RIGHT", 0, 4)]
	[InlineData("DOWN LEFT", 2, 99)]
	[InlineData("UP", 5, 1)]
	public void TheHeroGetsThePressedDirectionsPackedInOneNumber(string pressed, int inputType, int direction)
	{
		// Each case saves its own "InType" before InputMG is created.
		PlayerPrefs.SetInt("InType", inputType);
		InputMG input = new GameObject("InputMG").AddComponent<InputMG>();
		GameObject hero = new GameObject("hero");
		// Kept inactive so the hero's own frame updates never run and only InputMG's call can
		// change given.
		hero.SetActive(false);
		Heading heading = hero.AddComponent<Heading>();
		// A button is pressed when the case's text contains its type's name, and released
		// otherwise.
		foreach (ButtonEvent button in Scenes.DirectionButtons(null))
			button.gameObject.SendMessage("OnPress", pressed.Contains(button.buttonType.ToString()));
		Engine.Run(2);
		// Before Update_PlayerInfo hands the hero to InputMG, nothing reaches it.
		Assert.Equal(99, heading.given);
		input.Update_PlayerInfo(heading);
		Engine.Run(1);
		Assert.Equal(direction, heading.given);
	}

	// The hero, as far as the input reaches it: the direction it was last given.
	class Heading : CharacterBase
	{
		/// <summary>
		/// 99 is the starting value, checked before the hero is handed over.
		/// </summary>
		public int given = 99;
		public override void Update_Direction(int _direct) { given = _direct; }
	}

	class VectorNear : System.Collections.Generic.IEqualityComparer<Vector3>
	{
		public bool Equals(Vector3 a, Vector3 b) { return Vector3.Distance(a, b) < 0.01f; }
		/// <summary>
		/// Every vector hashes alike, so lookups fall through to Equals, whose distance test can't
		/// give matching hashes to near vectors.
		/// </summary>
		public int GetHashCode(Vector3 v) { return 0; }
	}
}
