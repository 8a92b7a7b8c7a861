// The in-game field: claiming, lives and game over, enemies, shots, items and stars, the boss, the clear and the HUD, as
// the start plays them or a test steers the hero; then the rules they rest on (which side the fill takes, the percent,
// the item and star branches, a claimed or dropped bomb, the star spawner's reach, the sub quests, the stage unlock).
using System;
using System.Linq;
using System.Threading.Tasks;
using UnityEngine;
using Xunit;
using Object = UnityEngine.Object;

public class InGameTests : GameTest
{
	GameSystemMgr gsm;
	new_ingame_ui ui;

	EnemyMG Enemies => gsm.tileController.enemyMG;

	int Tile(int x, int y) => gsm.gridMap[x, y];

	void Find()
	{
		gsm = Object.FindObjectOfType<GameSystemMgr>();
		ui = gsm.ingameUI_Mgr;
	}

	// The stage as the start plays it, with its own three lines.
	void Play(int frames)
	{
		Load("InGame");
		Find();
		Scenes.Play(frames);
	}

	// The stage (a boss stage for 9) started, the hero in and its entry shield over; the start's lines left out, the
	// test steers.
	void Ready(int stage = 0)
	{
		gsm = Stage(0, stage);
		ui = gsm.ingameUI_Mgr;
		// a new run of the game: no heart lost yet
		GameLogMgr.life_miss_count = 0;
		GameLogMgr.life_miss_1 = null;
		Scenes.Play(100);
		PlayUntil(() => !gsm.playerBase.GetUnbeatableState());
	}

	// The monsters on the field stunned and out of the way, in the top right corner.
	Transform[] Calm()
	{
		Enemies.Update_allStun(60f);
		Transform[] live = Enemies.EnemyTrans.Where(e => e.position.y < 9999f).ToArray();
		foreach (Transform e in live)
			e.position = Scenes.Cell(16, 20, -0.3f);
		return live;
	}

	// The hero draws up the middle; a stunned monster waits where it touches the fourth cell of the line.
	void MonsterOnTheLine()
	{
		Transform monster = Calm()[0];
		Scenes.Walk(gsm, 0, new Vector2(10, 23));
		PlayUntil(() => gsm.playerPosition.position.y > Scenes.Cell(10, 5).y);
		monster.position = Scenes.Cell(12, 4, -0.3f);
	}

	#region jobs

	[Fact]
	public void ClosingALineClaimsTheSmallerSideAndRaisesPercentAndScore()
	{
		Play(230);
		Assert.Equal(50f, gsm.map_percent, 1);
		Assert.Equal("50/80%", ui.questLabel[0].text);
		Assert.True(gsm.totalScore > 0);
		Assert.Equal(gsm.totalScore.ToString(), ui.score.text);
		Assert.Equal(gsm.emptyImageNumber, Tile(15, 12));
		Assert.Equal(gsm.emptyImageNumber, Tile(10, 12));
		Assert.Equal(gsm.forgImageNumber, Tile(5, 12));
		Assert.Empty(Engine.errors);
	}

	[Fact]
	public void MonsterTouchingTheOpenLineCostsALifeAndTheLine()
	{
		Ready();
		MonsterOnTheLine();
		Assert.True(PlayUntil(() => gsm.playerBase.GetNowHP() == 2));
		Assert.Equal(1, PlayerPrefs.GetInt("break"));
		// the background flashes red
		Assert.True(PlayUntil(() => Object.FindObjectOfType<food_color_changer>().mode == 1, 2));
		Assert.True(PlayUntil(() => PlayerPrefs.GetInt("break") == 0));
		Assert.Equal(gsm.forgImageNumber, Tile(10, 2));
		Assert.Equal(Scenes.Cell(10, 0).y, gsm.playerPosition.position.y, 2);
		Assert.Equal("line crash", GameLogMgr.life_miss_1);
	}

	[Fact]
	public void MonsterWalkingIntoTheHeroCostsALife()
	{
		Ready();
		foreach (Transform e in Enemies.EnemyTrans)
			e.position = Scenes.Cell(16, 20, -0.3f);
		Scenes.Walk(gsm, 0, new Vector2(10, 23));
		PlayUntil(() => gsm.playerPosition.position.y > Scenes.Cell(10, 4).y);
		// beside the hero at the monsters' depth, clear of the line behind it
		Vector3 hero = gsm.playerBase.transform.position;
		Enemies.EnemyTrans[0].position = new Vector3(hero.x + 0.2f, hero.y, -0.3f);
		Assert.True(PlayUntil(() => gsm.playerBase.GetNowHP() == 2, 5));
		Assert.Equal("mon crash", GameLogMgr.life_miss_1);
	}

	[Fact]
	public void LastLifeEndsInGameOverLoggedToTheServer()
	{
		GameServer.Server server = Server;
		// the title keeps the device id; the game over comes 36 minutes later
		Load("new_start");
		Engine.Run(107400);
		string id = PlayerPrefs.GetString("ID");
		Ready();
		Scenes.Set(gsm.playerBase, "nowHp", 1f);
		MonsterOnTheLine();
		Assert.True(PlayUntil(() => ui.over_obj.activeSelf));
		Assert.Equal("[5c2008]SCORE [ffd518]0", ui.over_label.text);
		Assert.Equal(1f, ES2.Load<float>("gameoverCount"));
		Assert.True(RunUntil(() => server.Received.Any(r => r.Path.EndsWith("/saveCommonLog") && r.Fields["collection"] == "gameover")));
		Assert.Contains("0-0", server.Received.Last().Fields["log"]);
		Assert.Contains("\"nid\":\"" + id + "\"", server.Received.Last().Fields["log"]);
	}

	[Fact]
	public void MonstersKeepToUnclaimedCellsDieScoredWhenClaimedAndComeBack()
	{
		Play(0);
		for (int frame = 0; frame < 430; frame++)
		{
			Scenes.Play(1);
			foreach (EnemyBase e in Enemies.EnemyBase.Where(e => e.ImAlive() && !e.ImDead() && e.transform.position.y < 9999f))
				Assert.Contains(Tile((int)(e.transform.position.x * 3.125f), (int)(e.transform.position.y * 3.125f)), new[] { gsm.forgImageNumber, gsm.gridLineImageNumber });
		}
		Assert.True(gsm.currentMonsterState > 0);
		Assert.Equal(3 * gsm.currentMonsterState, gsm._monsterScore);
		Assert.Equal(gsm.currentMonsterState, gsm.resultScoreListData["Mon_cat"]);
		Assert.Contains(Enemies.EnemyTrans, e => e.position.y < 9999f);
	}

	[Fact]
	public void AClaimedMonsterFlashesTheBackgroundYellowAndDropsGoldThatBlinksAndExpires()
	{
		Play(218);
		food_color_changer bg = GameObject.Find("BG").GetComponent<food_color_changer>();
		Assert.Equal(2, bg.mode);
		Assert.True(PlayUntil(() => Vector4.Distance(bg.my_mat.GetColor("_RenderBehindColor"), Color.yellow) < 0.25f, 20));
		Assert.True(PlayUntil(() => bg.mode == 11, 30));
		GoldItem[] drops = Object.FindObjectsOfType(typeof(GoldItem)).Cast<GoldItem>().Where(g => g.GetActive()).ToArray();
		Assert.Equal(gsm.currentMonsterState, drops.Length);
		Assert.All(drops, g => Assert.Contains(Enemies.EnemyTrans, e => e.position == g.transform.position));
		Renderer shown = drops[0].GetComponent<Renderer>();
		Assert.True(PlayUntil(() => !shown.enabled, 60) && PlayUntil(() => shown.enabled, 5));
		Assert.True(PlayUntil(() => !drops[0].GetActive(), 100));
		Assert.True(shown.enabled && drops[0].transform.position.y == 10000f);
	}

	[Fact]
	public void ShotCrossingTheOpenLineCostsALife()
	{
		Ready();
		Calm();
		Scenes.Walk(gsm, 0, new Vector2(10, 23));
		PlayUntil(() => gsm.playerPosition.position.y > Scenes.Cell(10, 5).y);
		Object.FindObjectOfType<BulletMG>().Shoot_Bullet(Scenes.Cell(15, 3), 0f, Scenes.Cell(5, 3));
		Assert.True(PlayUntil(() => gsm.playerBase.GetNowHP() == 2, 100));
		Assert.Equal("line crash", GameLogMgr.life_miss_1);
	}

	[Fact]
	public void ItemsAndStarsOnAClaimedSideAreTaken()
	{
		Load("InGame");
		Find();
		Object.FindObjectOfType<ItemCreateMgr>().SpawnTime = 0f;
		Assert.True(PlayUntil(() => gsm.map_percent > 70f, 900));
		Assert.All(gsm.items, i => Assert.Equal(10000f, i.transform.position.y));
		Assert.Equal(10, gsm._itemScore);
		Assert.All(gsm.items, i => Assert.Equal(1, gsm.resultScoreListData[i.name]));
		Assert.NotEmpty(gsm.stars);
		Assert.All(gsm.stars, s => Assert.True(s.tag == "Star" && s.transform.parent.name == "Items"));
		Assert.All(gsm.stars, s => Assert.True(gsm.AddStarPositions.Contains(s)
			|| Tile((int)(s.transform.position.x * 3.125f), (int)(s.transform.position.y * 3.125f)) == gsm.forgImageNumber));
		Assert.True(gsm._starScore > 0);
	}

	[Fact]
	public void BossFiresRingsThroughBulletMGAndCallsMonstersThroughEnemyMG()
	{
		Ready(9);
		EnemyBase boss = Enemies.EnemyBase.Single();
		Assert.True(boss.imBoss && boss.ImAlive());
		BulletBase[] shots = Object.FindObjectsOfType(typeof(BulletBase)).Cast<BulletBase>().ToArray();
		Assert.True(PlayUntil(() => shots.Any(s => s.Active()), 1500));
		Assert.True(PlayUntil(() => Enemies.GEnemyBases.Any(e => e.ImAlive() && e.name == "Mon_dog"), 1500));
	}

	// A comet stage: the comet sweeps across with its loop on; after its ten seconds it leaves the field, then readies
	// again with an arrow at a side or the top and fires anew.
	[Fact]
	public void CometFiresAcrossLeavesAndReadiesAgainWithAnArrow()
	{
		Ready(2);
		GBulletBase comet = Object.FindObjectOfType<GBulletBase>();
		commet_control shows = comet.GetComponentInChildren<commet_control>();
		Vector3 from = comet.transform.position;
		Assert.True(PlayUntil(() => Vector3.Distance(from, comet.transform.position) > 1f, 200));
		Assert.True(shows.comet_eff.work && shows.comet_eff.ani_roop);
		Assert.True(PlayUntil(() => !shows.comet_eff.work));
		Assert.Equal(10000f, comet.transform.position.y);
		Assert.True(PlayUntil(() => shows.arrow_side.work || shows.arrow_down.work, 300));
		Assert.True(shows.comet_eff.work);
		from = comet.transform.position;
		Assert.True(PlayUntil(() => Vector3.Distance(from, comet.transform.position) > 1f, 200));
		Assert.Empty(Engine.errors);
	}

	[Fact]
	public void ReachingTheGoalClearsSavesTheStageAndUnlocksTheNext()
	{
		Play(470);
		Assert.True(gsm.isMissionClear);
		Assert.True(ui.result_obj.activeSelf);
		Assert.Equal("[5c2008]SCORE [ffd518]" + gsm.totalScore, ui.scoreLabel.text);
		// the main goal and the score goal (5000) met, the combo goal (5) not
		Assert.Equal(2, ES2.Load<int>("StageInfo_StarScore_0_0"));
		Assert.Equal(gsm.totalScore, ES2.Load<int>("StageInfo_BestTotalScore_0_0"));
		Assert.Equal(88, ES2.Load<int>("StageInfo_BestPercent_0_0"));
		Assert.Equal(1, GlobalData2.unlockStage);
		Assert.Equal(1, ES2.Load<int>("unlockStage"));
		Assert.Equal(0, ES2.Load<int>("StageInfo_StarScore_0_1"));
	}

	// Area 3 stage 40, the game's last (a boss stage): the stunned boss shut in the top right corner, the rest claimed.
	[Fact]
	public void ClearingTheGamesLastStageShowsTheResultAndKeepsTheUnlockOnIt()
	{
		Load("InGame");
		GlobalData2.currentAreaNumber = GlobalData2.unlockArea = 2;
		GlobalData2.currentStageNumber = GlobalData2.unlockStage = 39;
		Ready(39);
		Calm();
		Scenes.Walk(gsm, 0, new Vector2(10, 23), new Vector2(10, 19), new Vector2(19, 19));
		Assert.True(PlayUntil(() => ui.result_obj.activeSelf, 1500));
		Assert.True(gsm.map_percent >= 80f);
		Assert.Empty(Engine.errors);
		Assert.True(ES2.Load<int>("StageInfo_StarScore_2_39") >= 1);
		Assert.Equal((2, 39), (GlobalData2.unlockArea, GlobalData2.unlockStage));
	}

	// A replay in area 1 with the unlock already in area 2: the result's buttons go on to the unlock's stage and area.
	[Theory]
	[InlineData("next", "InGame")]
	[InlineData("exit", "lobby")]
	public void ResultButtonsTakeTheUnlocksAreaAsWellAsItsStage(string button, string level)
	{
		Load("InGame");
		GlobalData2.unlockArea = 1;
		GlobalData2.unlockStage = 0;
		Find();
		Scenes.Play(470);
		Scenes.Tap(ui.result_obj.transform.Find(button));
		Scenes.Play(40);
		Assert.Equal(level, Application.loadedLevelName);
		Assert.Equal((1, 0), (GlobalData2.currentAreaNumber, GlobalData2.currentStageNumber));
		Assert.Equal(1, ES2.Load<int>("currentAreaNumber"));
	}

	// A first launch's save, then a clear that brings the monster count to the puppy's 30.
	[Fact]
	public void StarterHeroStaysSavedAndAHeroWonByAnAchievementJoinsIt()
	{
		Load("InGame");
		GlobalData2.achievementInfo.monsterCount = 28;
		Find();
		Scenes.Play(470);
		Assert.True(gsm.isMissionClear);
		Assert.Equal("Area1_BlackCat_Normal,Area2_Dog_Normal", ES2.Load<string>("haveCharacters"));
	}

	[Fact]
	public void HudCountsTimeAndPauseStopsPlayUntilResumed()
	{
		Play(150);
		Assert.True(float.Parse(ui.game_time.text) > 0.5f);
		Scenes.Tap(ui.pause_on);
		Scenes.Play(1);
		Assert.True(ui.pause && ui.pause_obj.activeSelf);
		Vector3 at = gsm.playerPosition.position;
		Scenes.Play(20);
		Assert.Equal(at, gsm.playerPosition.position);
		Scenes.Tap(ui.pause_collider_changer.buttons[0]);
		Scenes.Play(20);
		Assert.False(ui.pause);
		Assert.Equal(0, PlayerPrefs.GetInt("break"));
		Assert.NotEqual(at, gsm.playerPosition.position);
	}

	// The developers' "s" and "d" keys (test_key is on in the scene) show the score's top messages in turn, each for two
	// seconds; a message shown again while it shows counts its time again from its start.
	[Fact]
	public void TestKeysShowTheTopMessagesInTurnForTwoSeconds()
	{
		Play(101);
		UILabel first = ui.top_message[0].my_label, second = ui.top_message[1].my_label;
		Assert.True(first.enabled);
		Assert.Equal("25", first.text);
		Action<KeyCode> press = key =>
		{
			Input.SetKey(key, true);
			Scenes.Play(1);
			Input.SetKey(key, false);
			Scenes.Play(1);
		};
		press(KeyCode.D);
		Assert.Equal("12", second.text);
		Scenes.Play(70);
		press(KeyCode.S);
		Scenes.Play(70);
		Assert.True(first.enabled);
		Assert.False(second.enabled);
		Scenes.Play(40);
		Assert.False(first.enabled);
	}

	// The start's player turns the sound off in the pause: the options drive the scene's one SoundMgr, so the stage's
	// effects go silent; a second tap on the bar brings them back.
	[Fact]
	public void SoundOffInThePauseSilencesTheStagesEffects()
	{
		Play(100);
		Assert.Single(Object.FindObjectsOfType(typeof(SoundMgr)));
		Assert.Same(gsm.soundMgr, ui.pnb_option_script.soundMgr);
		Assert.All(gsm.soundMgr.targetAudios, a => Assert.Equal(0f, a.volume));
		Scenes.Tap(ui.pause_on);
		Scenes.Play(1);
		Scenes.Tap(ui.pnb_option_script.button_bar_img[1]);
		Assert.All(gsm.soundMgr.targetAudios, a => Assert.Equal(1f, a.volume));
	}

	[Theory]
	[InlineData("restart", "InGame")]
	[InlineData("exit", "lobby")]
	public void PauseMenuRetriesTheStageOrGoesBackToTheLobby(string button, string level)
	{
		Play(120);
		Scenes.Tap(ui.pause_on);
		Scenes.Play(1);
		Scenes.Tap(ui.pause_obj.transform.Find(button));
		Scenes.Play(40);
		Assert.Equal(level, Application.loadedLevelName);
		Assert.Equal(new[] { "InGame", level }, levels);
	}

	#endregion

	#region rules

	[Fact]
	public void FillLeavesTheSideWithTheBossOpenEvenWhenItIsTheSmaller()
	{
		Ready(9);
		Enemies.Update_allStun(30f);
		Enemies.EnemyTrans[0].position = Scenes.Cell(15, 12, -0.3f);
		Scenes.Walk(gsm, 0, new Vector2(10, 23));
		Assert.True(PlayUntil(() => gsm.map_percent > 0));
		Assert.Equal(gsm.forgImageNumber, Tile(15, 12));
		Assert.Equal(gsm.emptyImageNumber, Tile(5, 12));
		Assert.True(Enemies.EnemyBase[0].ImAlive() && !Enemies.EnemyBase[0].ImDead());
	}

	[Fact]
	public void PercentIsTheClaimedShareOfTheCellsInsideTheBorder()
	{
		Ready();
		Calm();
		Scenes.Walk(gsm, 0, new Vector2(10, 0), new Vector2(10, 23));
		Assert.True(PlayUntil(() => gsm.map_percent > 0));
		Assert.Equal(198 * 100f / (18 * 22), gsm.map_percent, 3);
		Assert.Equal((int)gsm.map_percent + "/80%", ui.questLabel[0].text);
	}

	[Fact]
	public void TurningBackOntoTheOpenLineStopsTheHeroHarmlessly()
	{
		Ready();
		Calm();
		Scenes.Walk(gsm, 0, new Vector2(10, 5), new Vector2(10, 2));
		Scenes.Play(60);
		Assert.Equal(Scenes.Cell(10, 5).y, gsm.playerPosition.position.y, 2);
		Assert.Equal(gsm.gridLineImageNumber, Tile(10, 3));
		Assert.Equal(3f, gsm.playerBase.GetNowHP());
		Assert.Equal(0f, gsm.map_percent);
	}

	// An item alone on the field, claimed with it: the branch of its name, +2 (shown +200) for the five kinds.
	[Theory]
	[InlineData("SpeedItem", 2)]
	[InlineData("HealthItem", 2)]
	[InlineData("AddTimeItem", 2)]
	[InlineData("StunItem", 2)]
	[InlineData("ProtectItem", 2)]
	[InlineData("Mushroom", 0)]
	public void EachClaimedItemDoesTheBranchOfItsName(string name, int score)
	{
		Ready();
		GameObject item = gsm.items[0];
		item.name = name;
		gsm.items.RemoveAll(i => i != item);
		gsm._dotCount = 10;
		float clock = new_ingame_ui.CurrentGameTime;
		gsm.tileController.FillDrawArea(1, 1);
		Scenes.Play(1);
		Assert.Equal(10000f, item.transform.position.y);
		Assert.Equal(score, gsm._itemScore);
		Assert.Equal(name == "SpeedItem", gsm.isSpeedUpMode);
		Assert.Equal(name == "HealthItem", gsm._dotCount == gsm.dotCount);
		Assert.Equal(name == "AddTimeItem", new_ingame_ui.CurrentGameTime < clock);
		Assert.Equal(name == "StunItem", (float)typeof(EnemyBase).GetField("stunTime", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance).GetValue(Enemies.EnemyBase[0]) > 0f);
		Assert.Equal(name == "ProtectItem", gsm.playerBase.shield);
	}

	[Fact]
	public void EachStarCaughtScoresHalfAPointMoreThanTheOneBefore()
	{
		Ready();
		GameObject star = (GameObject)Resources.Load("Temp/Star");
		for (int i = 0; i < 5; i++)
			gsm.stars.Add((GameObject)Object.Instantiate(star, Scenes.Cell(3 + 3 * i, 10), Quaternion.identity));
		gsm.tileController.FillDrawArea(1, 1);
		Assert.Equal(1 + 1 + 2 + 2 + 3, gsm._starScore);
		Assert.Equal(5, gsm.AddStarPositions.Count);
		Assert.Equal(5, gsm.resultScoreListData["Star"]);
	}

	[Fact]
	public void ClaimedBombCountsAsABombNotAMonster()
	{
		Ready();
		Enemies.BombData = new[] { Enemies.BombData[0] };
		Enemies.Apper_BoobmEnemy(Scenes.Cell(15, 12, -0.3f));
		int monsters = Enemies.EnemyBase.Count(e => e.ImAlive() && e.transform.position.y < 9999f);
		gsm.tileController.FillDrawArea(1, 1);
		Assert.Equal(1, gsm.currentBomberState);
		Assert.Equal(monsters, gsm.currentMonsterState);
		Assert.Equal(1, gsm.resultScoreListData["DeleteItemBomb"]);
		Assert.Equal(1f, GlobalData2.achievementInfo.bombCount);
	}

	// A bomb dropped beside the health item, set to three seconds: a second to land, the count with its warnings, then the blast.
	[Fact]
	public void DroppedBombCountsDownWarnsAndClearsTheItemsNearIt()
	{
		Ready();
		Enemies.BombData = new[] { Enemies.BombData[0] };
		Enemies.Apper_BoobmEnemy(Scenes.Cell(3, 8, -0.3f));
		EnemyBase bomb = Enemies.GEnemyBases.Single(e => e.name == "DeleteItemBomb");
		Scenes.Set(bomb, "explosionTime", 3f);
		Assert.False(PlayUntil(() => bomb.transform.position.y > 9999f, 150));
		Assert.True(PlayUntil(() => bomb.transform.position.y > 9999f, 100));
		Assert.Equal(10000f, gsm.items.Single(i => i.name == "HealthItem").transform.position.y);
		Assert.True(gsm.items.Single(i => i.name == "AddTimeItem").transform.position.y < 9999f);
		Assert.Contains(gsm.soundMgr.targetAudios, a => a.clip != null && a.clip.name == "28_BombWarning");
	}

	// The dynamite goes off with the red boom and costs the hero a heart; dropped again, without its label, it counts down again.
	[Fact]
	public void DynamiteHurtsTheHeroAndDroppedAgainCountsDownAgain()
	{
		Ready();
		Enemies.BombData = new[] { Enemies.BombData[1] };
		Enemies.Apper_BoobmEnemy(Scenes.Cell(15, 20, -0.3f));
		EnemyBase bomb = Enemies.GEnemyBases.Single(e => e.name == "DynamiteBomb");
		Assert.True(PlayUntil(() => bomb.transform.position.y > 9999f, 200));
		Assert.Equal(2, gsm.playerBase.GetNowHP());
		Assert.True(ui.boomExchanger.gameObject.activeSelf);
		Assert.True(PlayUntil(() => PlayerPrefs.GetInt("break") == 0));
		((Mon_BombBase)bomb).text = null;
		Enemies.Apper_BoobmEnemy(Scenes.Cell(15, 20, -0.3f));
		Assert.Same(bomb, Enemies.GEnemyBases.Single());
		Scenes.Play(75);
		Assert.True(bomb.transform.position.y < 9999f);
		Assert.True(PlayUntil(() => bomb.transform.position.y > 9999f, 100));
	}

	// Cuts at y 16, 11, 4 and 8 leave rows 5-7 open (86%): no cell the spawner reaches is open; its waves still end.
	[Fact]
	public async Task StarWavesGoOnAfterAClearLeavesNoCellInTheSpawnersReach()
	{
		Ready();
		Calm();
		Scenes.Walk(gsm, 0, new Vector2(0, 0), new Vector2(0, 16), new Vector2(19, 16), new Vector2(19, 11), new Vector2(0, 11),
			new Vector2(0, 4), new Vector2(19, 4), new Vector2(19, 8), new Vector2(0, 8));
		Assert.True(PlayUntil(() => gsm.isMissionClear, 1500));
		Assert.Equal(86.4f, gsm.map_percent, 1);
		Object.FindObjectOfType<ItemCreateMgr>().SpawnTime = 0f;
		int stars = gsm.stars.Count;
		Task waves = Task.Run(() => Scenes.Play(300));
		Assert.Same(waves, await Task.WhenAny(waves, Task.Delay(20000)));
		Assert.Equal(stars, gsm.stars.Count);
		Assert.True(ui.result_obj.activeSelf);
	}

	// Stage 3's first sub quest keeps the 3 lives: a lost heart shows on its label and takes its check.
	[Fact]
	public void LostHeartShowsOnTheKeepTheLivesSubQuest()
	{
		Ready(2);
		Assert.Equal("3/3", ui.questLabel[1].text);
		Assert.True(ui.questCheckSprite[1].gameObject.activeSelf);
		MonsterOnTheLine();
		Assert.True(PlayUntil(() => gsm.playerBase.GetNowHP() == 2));
		Assert.Equal("2/3", ui.questLabel[1].text);
		Assert.False(ui.questCheckSprite[1].gameObject.activeSelf);
	}

	// Clearing the stage at the unlock front moves the unlock on (to the next area after its last stage) and saves it;
	// replaying an earlier stage leaves it.
	[Theory]
	[InlineData(5, 5, 0, 6)]
	[InlineData(49, 49, 1, 0)]
	[InlineData(2, 5, 0, 5)]
	public void StageClearMovesTheUnlockOnOnlyFromItsFront(int played, int unlocked, int area, int stage)
	{
		Load("InGame");
		GlobalData2.currentStageNumber = played;
		GlobalData2.unlockStage = unlocked;
		InitData.UnlockAreaData();
		Assert.Equal(area, GlobalData2.unlockArea);
		Assert.Equal(stage, GlobalData2.unlockStage);
		Assert.Equal(played == unlocked ? stage : 0, ES2.Load<int>("unlockStage"));
		Assert.Equal(played == unlocked ? 0 : 6, ES2.Load<int>("StageInfo_StarScore_" + area + "_" + stage));
	}

	#endregion
}
