// The title scene: its server logs, the way on to the story or the loading, the popup and the language.
using System.Globalization;
using System.Linq;
using UnityEngine;
using Xunit;

public class TitleTests : GameTest
{
	pnb_new_start_ui Title()
	{
		// Server is read only for its effect, before the scene loads, so whatever it sets up is in
		// place before the title's first requests.
		_ = Server;
		Load("new_start");
		return Object.FindObjectOfType<pnb_new_start_ui>();
	}

	[Fact]
	public void StartLogsTheLoginAndRegisterWithTheKeptDeviceId()
	{
		Title();
		// Start sends two logs whose order is not fixed, so their collections are sorted before
		// comparing.
		Assert.True(RunUntil(() => Server.Received.Count >= 2));
		string id = PlayerPrefs.GetString("ID");
		// The kept ID begins with the system language and "-Android-", and every log carries it as
		// its nid.
		Assert.StartsWith(Application.systemLanguage + "-Android-", id);
		string[] collections = Server.Received.Select(r => r.Fields["collection"]).OrderBy(c => c).ToArray();
		Assert.Equal(new[] { "common_login", "common_register" }, collections);
		Assert.All(Server.Received, r =>
		{
			Assert.Equal("/bridge/api/mongo/saveCommonLog", r.Path);
			Assert.Equal("YP", r.Fields["gameCd"]);
			Assert.Contains("\"nid\":\"" + id + "\"", r.Fields["log"]);
		});
		Assert.True(RunUntil(() => HttpWebHelper.Instance.Result_Send_Login == HttpWebHelper.HttpResult.SUCCESS));
		Assert.Equal(id, HttpWebHelper.GetUniqueID());
		Assert.Contains("2_BGM_Lobby", GameObject.Find("SoundMgr").GetComponent<SoundMgr>().targetBGMAudio.clip.name);
	}

	[Fact]
	public void StartGameGoesToTheStoryFirstAndToTheLoadingOnceItWasSeen()
	{
		pnb_new_start_ui ui = Title();
		Engine.Run(2);
		Scenes.Tap(ui.button_box);
		// The tap disables the button box at once; with storyView still false, the scene is Intro
		// 40 frames later.
		Assert.False(ui.button_box.enabled);
		Engine.Run(40);
		Assert.Equal("Intro", Application.loadedLevelName);
		Assert.False(ES2.Load<bool>("storyView"));
		// Once storyView is saved as true, a fresh title's start_game leads to LoadingScene
		// instead.
		ES2.Save(true, "storyView");
		ui = Title();
		Engine.Run(2);
		ui.start_game();
		Engine.Run(40);
		Assert.Equal("LoadingScene", Application.loadedLevelName);
	}

	[Fact]
	public void PopupShowsItsTextAndBlocksTheButtonsUntilClosed()
	{
		pnb_new_start_ui ui = Title();
		Engine.Run(2);
		Assert.False(ui.popup_box.enabled);
		ui.popup_on("server is busy");
		// After 60 frames the popup panel's alpha is 1 to two decimals, and the button box and ID
		// input are disabled.
		Engine.Run(60);
		Assert.Equal("server is busy", ui.popup_label.text);
		Assert.Equal(1f, ui.popup_alpha.GetComponent<UIPanel>().alpha, 2);
		Assert.True(ui.popup_box.enabled);
		Assert.False(ui.button_box.enabled || ui.id_input.enabled);
		Scenes.Tap(ui.popup_alpha.transform.Find("close"));
		// Closing fades the panel back to 0 and re-enables the button box and both inputs.
		Engine.Run(60);
		Assert.Equal(0f, ui.popup_alpha.GetComponent<UIPanel>().alpha, 2);
		Assert.True(ui.button_box.enabled && ui.id_input.enabled && ui.pass_input.enabled);
	}

	[Theory]
	[InlineData("ko-KR", "시작", "title_kr")]
	[InlineData("ja-JP", "スタート", "title_jp")]
	[InlineData("fr-FR", "START", "title_en")]
	public void TheLanguageComesFromTheAndroidPlugInAndPicksTheText(string culture, string text, string sprite)
	{
		CultureInfo before = CultureInfo.CurrentCulture;
		// The culture is swapped before the title loads; language is the culture name with an
		// underscore, and fr-FR falls back to the English text and sprite.
		CultureInfo.CurrentCulture = new CultureInfo(culture);
		try
		{
			Title();
			Engine.Run(2);
			Assert.Equal(culture.Replace('-', '_'), GlobalData2.language);
			Assert.Equal(text, GameObject.Find("Label").GetComponent<UILabel>().text);
			Assert.Equal(sprite, GameObject.Find("title_logo").GetComponent<UISprite>().spriteName);
		}
		finally
		{
			// Restored in finally so a failed assertion does not leave the culture changed for
			// later tests.
			CultureInfo.CurrentCulture = before;
		}
	}

	[Fact]
	public void NoInternetShowsTheExitWindowInsteadOfStart()
	{
		pnb_new_start_ui ui = Title();
		Engine.Run(2);
		// start_check puts the title in start mode; losing reachability switches it to exit within
		// two frames, showing the exit window and setting last_play_ex to 2.
		ui.start_check();
		Engine.Run(2);
		Assert.Equal("start", ui.now_mode);
		Application.internetReachability = NetworkReachability.NotReachable;
		Engine.Run(2);
		Assert.Equal("exit", ui.now_mode);
		Assert.True(ui.exit_obj.activeSelf);
		Assert.Equal(2, ui.start_exchange.last_play_ex);
	}

	[Fact]
	public void ALogWhileTheSameKindWaitsIsDroppedAndGoesOnceAnswered()
	{
		Title();
		Assert.True(RunUntil(() => Server.Received.Count >= 2));
		HttpWebHelper web = HttpWebHelper.Instance;
		web.Http_Send_Log("YP", "gameover", "[{\"rsn\":\"0-1\"}]");
		// This second gameover log is sent while the first awaits its answer and is dropped, so
		// only 0-1 and 0-3 arrive, four requests with the two from start.
		web.Http_Send_Log("YP", "gameover", "[{\"rsn\":\"0-2\"}]");
		Assert.Equal(HttpWebHelper.HttpResult.RCV_WAIT, web.Result_Send_Log);
		Assert.True(RunUntil(() => web.Result_Send_Log == HttpWebHelper.HttpResult.SUCCESS));
		web.Http_Send_Log("YP", "gameover", "[{\"rsn\":\"0-3\"}]");
		Assert.True(RunUntil(() => Server.Received.Count == 4));
		string[] logs = Server.Received.Where(r => r.Fields["collection"] == "gameover").Select(r => r.Fields["log"]).ToArray();
		Assert.Equal(new[] { "[{\"rsn\":\"0-1\"}]", "[{\"rsn\":\"0-3\"}]" }, logs);
	}

	[Fact]
	public void UserLoginLogsTheNameAndGoesOnWhenTheServerAnswers()
	{
		pnb_new_start_ui ui = Title();
		Engine.Run(2);
		ui.id_input.value = "marie";
		ui.client.StartCoroutine(ui.client.UserLogin("marie"));
		Assert.True(RunUntil(() => Application.loadedLevelName == "Intro"));
		// The user login goes out under gameCd PNB, unlike the YP logs, and exactly one such
		// request must exist.
		GameServer.ReceivedRequest login = Server.Received.Single(r => r.Fields.ContainsKey("gameCd") && r.Fields["gameCd"] == "PNB");
		Assert.Contains("\"name\":\"marie\"", login.Fields["log"]);
		Assert.True(GlobalData2.userLogin);
		Assert.Equal("marie", PlayerPrefs.GetString("userid"));
	}

	[Fact]
	public void UserLoginWithNoServerShowsTheFailurePopup()
	{
		pnb_new_start_ui ui = Title();
		Engine.Run(2);
		// With the server disposed the login fails: the failure popup text shows, userLogin stays
		// false and the scene stays new_start.
		Server.Dispose();
		ui.client.StartCoroutine(ui.client.UserLogin("marie"));
		Assert.True(RunUntil(() => ui.popup_label.text == "서버 연결에 실패하였습니다."));
		Assert.False(GlobalData2.userLogin);
		Assert.Equal("new_start", Application.loadedLevelName);
	}
}
