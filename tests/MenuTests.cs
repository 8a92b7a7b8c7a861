// The older menus and the NGUI widgets they rest on, run as a tap or the frame would run them.
using UnityEngine;
using Xunit;

/// <summary>
/// Loads the old start scene or an empty one, finds or builds menu components, and drives them by
/// direct calls, SendMessage or Scenes.Tap plus frame steps. The character menu, the test-scene
/// menu and the lobby top are checked for saved prefs, loaded scenes and shown dialogs. The NGUI
/// widgets (exchanger, cross, tween changer, slider colour) are checked for their presets and
/// values, and the quit popup for the break pref and the quit request.
/// </summary>
public class MenuTests : GameTest
{
	[Fact]
	public void CharacterMenuStoresTheShownCharacterAndGoesToStageSelect()
	{
		Load("01 start");
		Menu menu = Object.FindObjectOfType<Menu>();
		Engine.Run(3);
		float early = menu.BgColor.alpha;
		// Scenes.Play(70) runs the menu as a player would; the scene change destroys the menu
		// after it stores character 2 and loads the mission map, and its background alpha had
		// already dropped below 1 three frames in.
		Scenes.Play(70);
		Assert.True(menu == null);
		Assert.Equal(2, PlayerPrefs.GetInt("CharacterInfo"));
		Assert.Equal("02 Stage_select", Application.loadedLevelName);
		Assert.True(early < 1f);
	}

	[Theory]
	[InlineData("Angel", 1)]
	[InlineData("Reaper", 3)]
	[InlineData("Nobody", 1)]
	public void CharacterMenuMapsEachNameToItsId(string shown, int id)
	{
		Load("01 start");
		Menu menu = Object.FindObjectOfType<Menu>();
		menu.SelectLabel.text = shown;
		menu.CharacterSelect();
		Assert.Equal(id, PlayerPrefs.GetInt("CharacterInfo"));
	}

	[Fact]
	public void CharacterMenuBackgroundFadesOutThenBackIn()
	{
		Load("01 start");
		Menu menu = Object.FindObjectOfType<Menu>();
		Engine.Run(30);
		// After 30 frames the fade has turned (AlphaSwitch false) near its low point, and 60 more
		// bring it back above half.
		Assert.False(menu.AlphaSwitch);
		Assert.True(menu.BgColor.alpha < 0.2f);
		Engine.Run(60);
		Assert.True(menu.BgColor.alpha > 0.5f);
	}

	[Theory]
	[InlineData("map2_button", "TestScene_Size13_5")]
	[InlineData("start_button", "TestScene")]
	public void TestSceneMenuLoadsTheChosenSceneWhenTheFadeEnds(string button, string scene)
	{
		Load("01 start");
		MainUI main = Object.FindObjectOfType<MainUI>();
		Engine.Run(30);
		Scenes.Tap(main.transform.Find("ButtonPanel/" + button));
		// Ten frames after the tap the start scene is still loaded; 30 more, once the fade has
		// ended, the chosen scene is.
		Engine.Run(10);
		Assert.Equal("01 start", Application.loadedLevelName);
		Engine.Run(30);
		Assert.Equal(scene, Application.loadedLevelName);
	}

	[Fact]
	public void TestSceneMenuWithNoMapChosenLoadsNothingAndShowsTheButtons()
	{
		Load("01 start");
		MainUI main = Object.FindObjectOfType<MainUI>();
		GameObject panel = main.transform.Find("ButtonPanel").gameObject;
		// With the panel hidden and FadeFinished called while no map is chosen, no scene loads and
		// the panel is shown again.
		panel.SetActive(false);
		main.FadeFinished();
		Engine.Run(2);
		Assert.Equal("01 start", Application.loadedLevelName);
		Assert.True(panel.activeSelf);
	}

	[Fact]
	public void LobbyTopShowsOneDialogAtATime()
	{
		Load("empty");
		// Only one dialog is active at a time: opening the option dialog hides the area one and
		// returns it to UIInitPos, and a name with no dialog hides both.
		LobbyTopUIMgr top = Scenes.LobbyTop(null, "AreaSelectDlg", "OptionDlg");
		Engine.Run(1);
		GameObject area = top.Dlgs[0], option = top.Dlgs[1];
		top.OnClickAreaButton();
		Engine.Run(20);
		Assert.True(area.activeSelf);
		Assert.Equal(Vector3.zero, area.transform.localPosition);
		top.ActiveDlg("OptionDlg");
		Assert.False(area.activeSelf);
		Assert.Equal(top.UIInitPos, area.transform.position);
		Assert.True(option.activeSelf);
		top.CloseDlg();
		Assert.False(option.activeSelf);
		top.ActiveDlg("NoSuchDlg");
		Assert.False(area.activeSelf || option.activeSelf);
	}

	[Fact]
	public void PopupCloseButtonPostsItsOrderOnATap()
	{
		Load("empty");
		// The bank is created under the name nui_data_bank_char before the frame runs.
		nui_data_bank bank = new GameObject("nui_data_bank_char").AddComponent<nui_data_bank>();
		listPopupCloseBtn close = new GameObject("close").AddComponent<listPopupCloseBtn>();
		close.order = "info_close";
		Engine.Run(1);
		close.gameObject.SendMessage("OnClick");
		Assert.True(bank.work);
		Assert.Equal("popup", bank.data1);
		Assert.Equal("info_close", bank.data2);
	}

	[Fact]
	public void ExchangerFadesInAndOutAndHidesItselfAfterTheSecond()
	{
		Load("empty");
		nui_tween3_exchanger ex = Scenes.Exchanger(null, "window");
		// With auto_obj_off_ex2 set, the second preset deactivates the object once its fade to
		// alpha 0 ends.
		ex.auto_obj_off_ex2 = true;
		UIPanel panel = ex.GetComponent<UIPanel>();
		Engine.Run(1);
		ex.exchage_01();
		Engine.Run(20);
		Assert.Equal(1f, panel.alpha, 3);
		ex.exchage_02();
		Engine.Run(20);
		Assert.Equal(0f, panel.alpha, 3);
		Assert.False(ex.gameObject.activeSelf);
	}

	[Fact]
	public void ExchangerStaysShownWhenTheFirstPresetComesBeforeTheSecondHides()
	{
		Load("empty");
		nui_tween3_exchanger ex = Scenes.Exchanger(null, "window");
		ex.auto_obj_off_ex2 = true;
		Engine.Run(1);
		// Preset 1 started five frames into preset 2's fade cancels the pending hide, leaving the
		// object active at alpha 1.
		ex.exchage_02();
		Engine.Run(5);
		ex.exchage_01();
		Engine.Run(30);
		Assert.True(ex.gameObject.activeSelf);
		Assert.Equal(1f, ex.GetComponent<UIPanel>().alpha, 3);
	}

	[Fact]
	public void CrossSwitchesEveryExchangerTogether()
	{
		Load("empty");
		nui_tween3_cross cross = new GameObject("cross").AddComponent<nui_tween3_cross>();
		cross.tween3 = new[] { Scenes.Exchanger(null, "a"), Scenes.Exchanger(null, "b") };
		Engine.Run(1);
		// cross alternates every exchanger between presets 2 and 1 starting from 2; must_cross(3)
		// leaves now_status at 1 and all of them on preset 1.
		cross.cross();
		Assert.Equal(2, cross.now_status);
		Assert.All(cross.tween3, ex => Assert.Equal(2, ex.last_play_ex));
		cross.cross();
		Assert.All(cross.tween3, ex => Assert.Equal(1, ex.last_play_ex));
		cross.must_cross(3);
		Assert.Equal(1, cross.now_status);
		Assert.All(cross.tween3, ex => Assert.Equal(1, ex.last_play_ex));
	}

	[Fact]
	public void TweenChangerPlaysItsPresetOnceOnly()
	{
		Load("empty");
		nui_tweenchanger changer = new GameObject("arrow").AddComponent<nui_tweenchanger>();
		changer.t_position = changer.gameObject.AddComponent<TweenPosition>();
		changer.t_position.enabled = false;
		changer.change_position = true;
		changer.mode_position = "pingpong";
		changer.re_position = new[] { Vector3.zero, new Vector3(10f, 0f, 0f), new Vector3(0.2f, 0f, 0f) };
		Engine.Run(1);
		// Ten frames of ping-pong reach re_position[1].x of 10; a second call with the tween
		// disabled and a new target does not restart it.
		changer.tweenchanger();
		Engine.Run(10);
		Assert.Equal(UITweener.Style.PingPong, changer.t_position.style);
		Assert.Equal(10f, changer.transform.localPosition.x, 1);
		changer.t_position.enabled = false;
		changer.re_position[1] = new Vector3(50f, 0f, 0f);
		changer.tweenchanger();
		Assert.False(changer.t_position.enabled);
	}

	[Theory]
	[InlineData(0f, 1f, 0f)]
	[InlineData(1f, 0f, 1f)]
	[InlineData(0.5f, 1f, 0.92f)]
	public void SliderColourFollowsItsValue(float value, float red, float green)
	{
		Load("empty");
		UISlider slider = new GameObject("stamina").AddComponent<UISlider>();
		slider_color_changer changer = slider.gameObject.AddComponent<slider_color_changer>();
		changer.sprite = Scenes.Child<UISprite>(slider.transform, "bar");
		slider.value = value;
		Engine.Run(1);
		Assert.Equal(red, changer.sprite.color.r, 2);
		Assert.Equal(green, changer.sprite.color.g, 2);
	}

	[Fact]
	public void QuitPopupQuitsOrClosesAndResumes()
	{
		Load("empty");
		QuitPopup popup = new GameObject("QuitPopup").AddComponent<QuitPopup>();
		PlayerPrefs.SetInt("break", 1);
		// Cancel destroys the popup after a frame and resets break to 0 without quitting; exit
		// requests the quit at once.
		popup.OnClilckCancleBtn();
		Engine.Run(1);
		Assert.True(popup == null);
		Assert.Equal(0, PlayerPrefs.GetInt("break"));
		Assert.False(Application.quitRequested);
		new GameObject("QuitPopup").AddComponent<QuitPopup>().OnClilckExitBtn();
		Assert.True(Application.quitRequested);
	}
}
