// The start's builder for "InGame": the area-capture field (SystemMgr with GameSystemMgr, TileController and its Grid,
// StageMG/CharacterMG/EnemyMG/BulletMG/ItemMG/ItemCreateMgr, the hero under "playerObj", PlayerInput), new_ingame_ui
// with its nui_data_bank and widgets, SoundMgr and ResourceMgr under "SystemObjs", the effect managers; the stage comes
// from GlobalData2. The player starts the stage, draws three lines and claims the field.
using System;
using System.Collections.Generic;
using UnityEngine;
using Object = UnityEngine.Object;

public static partial class Scenes
{
	// The play field in cells of 0.32 world units.
	public const int FieldWidth = 20, FieldHeight = 24;

	// The pad's centre in PlayerInput's 480x854 touch space, and a touch 60 units off it in each direction.
	static readonly Vector3 padCentre = new Vector3(240f, 85.4f, 0f);
	static readonly Dictionary<string, Vector3> Touch = new Dictionary<string, Vector3> {
		{ "up", padCentre + new Vector3(0f, 60f, 0f) }, { "down", padCentre + new Vector3(0f, -60f, 0f) },
		{ "left", padCentre + new Vector3(-60f, 0f, 0f) }, { "right", padCentre + new Vector3(60f, 0f, 0f) } };

	// The field's world position of a cell's centre.
	public static Vector3 Cell(int x, int y, float z = 0f)
	{
		return new Vector3((x + 0.5f) * 0.32f, (y + 0.5f) * 0.32f, z);
	}

	static void InGame()
	{
		// The start's run repeats (Unity seeds at random).
		UnityEngine.Random.seed = 7;
		Camera cam = new GameObject("Main Camera").AddComponent<Camera>();
		cam.tag = "MainCamera";
		cam.orthographic = true;
		cam.transform.position = new Vector3(FieldWidth * 0.16f, FieldHeight * 0.16f, -10f);
		// The background, whose colour flashes on a lost heart (red), a monster (yellow) or an item claimed (green).
		Child<food_color_changer>(null, "BG").gameObject.AddComponent<MeshRenderer>().sharedMaterial = new Material { name = "bg_food" };

		Transform systemObjs = new GameObject("SystemObjs").transform;
		// One SoundMgr, named as the options find it: the one the title or the lobby keeps, or the scene's own.
		GameObject kept = GameObject.Find("SoundMgr");
		SoundMgr sound = (kept ?? (GameObject)Object.Instantiate(Resources.Load("sound/SoundMgr"))).GetComponent<SoundMgr>();
		if (kept == null)
		{
			sound.name = "SoundMgr";
			sound.transform.parent = systemObjs;
		}
		ResourceMgr resources = Child<ResourceMgr>(systemObjs, "ResourceMgr");
		resources.PNB_Characters = CharacterPrefabs();
		resources.PNB_Origin_Ingame = resources.PNB_Characters.ConvertAll(hero => HeroModel(hero.name));
		// Started directly: what the loading scene would have left in GlobalData2.
		LoadingSceneData(resources);

		Transform effects = new GameObject("Effects").transform;
		D3eff_manager d3eff = D3EffectManager(effects);
		eff_manager eff = EffectManager(effects);
		Deff_manager deff = DEffectManager(effects);

		GameSystemMgr gsm = new GameObject("SystemMgr").AddComponent<GameSystemMgr>();
		Transform sys = gsm.transform;
		gsm.soundMgr = sound;
		gsm.resourceMgr = resources;
		TileController tiles = Child<TileController>(sys, "TileController");
		tiles._grid = tiles.gameObject.AddComponent<Grid>();
		tiles._grid.width = FieldWidth;
		tiles._grid.height = FieldHeight;
		tiles.gameSystemMgr = gsm;
		tiles.gainDistance = 1f;
		gsm.tileController = tiles;

		new_ingame_ui ui = InGameUI(gsm);
		gsm.ingameUI_Mgr = ui;

		ItemMG itemMg = Child<ItemMG>(sys, "ItemMG");
		itemMg.ItemData = new[] { GoldDrop() };
		EnemyMG enemyMg = Child<EnemyMG>(sys, "EnemyMG");
		enemyMg.gameSystemMgr = gsm;
		enemyMg.ItemMg = itemMg;
		enemyMg.eff_Mgr = eff;
		enemyMg.d3eff_Mgr = d3eff;
		enemyMg.deff_Mgr = deff;
		// The stage's kinds A-D, as the scene's StageInit counts them: the cat, two kinds of the stage and, every tenth
		// stage, its boss.
		int area = GlobalData2.currentAreaNumber, stage = GlobalData2.currentStageNumber;
		bool boss = (stage + 1) % 10 == 0;
		Transform[] kinds = boss ? new Transform[2] : StageKinds(area, stage);
		enemyMg.EnemyData = new[] { Monster("Mon_cat"), kinds[0], kinds[1], boss ? StageBoss(area, stage) : null };
		enemyMg.RecallData = new[] { Monster("Mon_dog") };
		enemyMg.BombData = new[] { Bomb("DeleteItemBomb", true), Bomb("DynamiteBomb", false) };
		int sasins = boss ? StageSasin(area, stage) : 0;
		enemyMg.SasinData = sasins > 0 ? Sasin(eff) : null;
		tiles.enemyMG = enemyMg;
		BulletMG bulletMg = Child<BulletMG>(sys, "BulletMG");
		bulletMg.eff_Mgr = eff;
		bulletMg.d3eff_Mgr = d3eff;
		bulletMg.bulletNum = 24;
		bulletMg.BulletData = Shot();
		bulletMg.GBulletData = Comet();
		Set(bulletMg, "BulletTexture", new Texture2D[] { new Texture2D(), new Texture2D(), new Texture2D(), new Texture2D(), new Texture2D() });
		Child<ItemCreateMgr>(sys, "ItemCreateMgr").SpawnTime = 8f;

		// The stage's spawn settings, as the scene's StageInit holds them: two cats and the stage's kinds on the field, or
		// the boss alone; from the third stage on a comet crosses the field every four seconds.
		StageInit init = Child<StageInit>(sys, "StageInit");
		int kindCount = Array.FindAll(kinds, k => k != null).Length;
		init.StageInfo = new[] { new StageDate { maxEnemyNum = boss ? 0 : 2 + kindCount, wisANum = boss ? 0 : 2,
			wisBNum = kinds[0] != null ? 1 : 0, wisCNum = kinds[1] != null ? 1 : 0, wisDNum = boss ? 1 : 0,
			sasin = new SasinData { maxNum = sasins }, gbullet = new GBulletsData { Num = stage >= 2 ? 1 : 0, AppearTime = 4f } } };
		StageMG stageMg = Child<StageMG>(sys, "StageMG");
		CharacterMG charMg = Child<CharacterMG>(sys, "CharacterMG");
		// The three heroes the old "CharacterInfo" pick chooses from: the same hero, whose model SetCharacter swaps.
		GameObject heroPrefab = Hero();
		charMg.CharacterData = new[] { heroPrefab.transform, heroPrefab.transform, heroPrefab.transform };
		charMg.gameSystmeMgr = gsm;
		charMg.InGameUIBase = ui;
		charMg.EffMgBase = eff;
		charMg.D3EffMgBase = d3eff;
		charMg.Cook_controller = Child<cook_controller>(sys, "cook");
		Set(charMg, "BGtrans", GameObject.Find("BG").transform);
		Set(charMg, "StageMg", stageMg);
		Set(charMg, "InputMg", Child<InputMG>(sys, "InputMG"));
		Set(stageMg, "Stageinfo", init);
		Set(stageMg, "CharacterMg", charMg);
		Set(stageMg, "EnemyMg", enemyMg);
		Set(stageMg, "BulletMg", bulletMg);
		Set(stageMg, "ItemMg", itemMg);
		stageMg.gameSystemMgr = gsm;
		stageMg.InGameUIBase = ui;
		Controls(sys);

		// The hero enters at the middle of the bottom edge, at the monsters' depth (CharacterMG puts it 0.8 before this).
		GameObject playerObj = new GameObject("playerObj");
		playerObj.transform.position = Cell(FieldWidth / 2, 0, 0.5f);
		// The field's pick-ups, where the player's lines will claim them.
		Transform items = new GameObject("Items").transform;
		string[] itemNames = { "SpeedItem", "HealthItem", "AddTimeItem", "StunItem", "ProtectItem" };
		for (int i = 0; i < itemNames.Length; i++)
		{
			GameObject item = new GameObject(itemNames[i]);
			item.transform.parent = items;
			item.transform.position = Cell(i == 0 ? 14 : 2, 4 + 4 * i, -0.1f);
			gsm.items.Add(item);
		}
		// From the third stage on, a trap of each kind.
		if (stage >= 2)
			foreach (SlowObj_Base.TrapType type in Enum.GetValues(typeof(SlowObj_Base.TrapType)))
				gsm.trapObject.Add(Trap(items, type, Cell(14 + (int)type, 16 - 4 * (int)type, -0.1f)));
		InGameScript(ui);
		if (boss)
			BossStageWalk(gsm);
	}

	// The player's part: the start button, the touch pad on the control select, then three lines (up the middle, down at
	// x=5, across at y=11), steering the touch pad towards each corner; the hero comes back when the alive animation ends.
	static void InGameScript(new_ingame_ui ui)
	{
		reviveWait = 0;
		lastShown = null;
		script.Add(new KeyValuePair<int, Action>(40, () => Tap(ui.info_button_box)));
		script.Add(new KeyValuePair<int, Action>(90, ui.player_alive));
		script.Add(new KeyValuePair<int, Action>(92, () => Tap(ui.control_select.button_box[0])));
		script.Add(new KeyValuePair<int, Action>(93, () => Console.WriteLine("frame 93: control_check " + PlayerPrefs.GetInt("control_check"))));
		// The pause, the sound bar, resume; the back key pauses and resumes; the "s" test key shows a top message.
		script.Add(new KeyValuePair<int, Action>(93, () => Tap(ui.pause_on)));
		script.Add(new KeyValuePair<int, Action>(94, () => Tap(ui.pnb_option_script.button_bar_img[1])));
		script.Add(new KeyValuePair<int, Action>(95, () => Tap(ui.pause_collider_changer.buttons[0])));
		foreach (var key in new[] { (96, KeyCode.Escape), (98, KeyCode.Escape), (99, KeyCode.S) })
		{
			script.Add(new KeyValuePair<int, Action>(key.Item1, () => Input.SetKey(key.Item2, true)));
			script.Add(new KeyValuePair<int, Action>(key.Item1 + 1, () => Input.SetKey(key.Item2, false)));
		}
		script.Add(new KeyValuePair<int, Action>(91, () => InGameWatch(ui)));
		script.Add(new KeyValuePair<int, Action>(91, () => Array.ForEach(Object.FindObjectsOfType(typeof(GBulletBase)),
			c => CometWatch((GBulletBase)c, null))));
		script.Add(new KeyValuePair<int, Action>(91, () => EnemyWatch(new Dictionary<EnemyBase, string>(), new Dictionary<pgch_aniplayer, int>())));
		Walk(ui.gameSystemMgr, 100, new Vector2(10, 23), new Vector2(5, 23), new Vector2(5, 0), new Vector2(5, 11), new Vector2(10, 11));
	}

	// From the given frame (or the next), holds the touch pad towards each corner in turn (the hero stands on the first's
	// line), and turns when the hero is under a cell from the corner, as a player would; lets go after the last.
	public static void Walk(GameSystemMgr gsm, int frame, params Vector2[] corners)
	{
		Walk(gsm, frame, way =>
		{
			Input.SetMouseButton(0, way != null);
			if (way != null)
				Input.SetMousePosition(Touch[way]);
		}, corners);
	}

	// The same with the given control, told the way to go ("up", "left", ...) each frame, or null to let go.
	public static void Walk(GameSystemMgr gsm, int frame, Action<string> steer, params Vector2[] corners)
	{
		Queue<Vector2> path = new Queue<Vector2>(corners);
		Action step = null;
		step = () =>
		{
			Vector2 at = new Vector2(gsm.playerPosition.position.x / 0.32f - 0.5f, gsm.playerPosition.position.y / 0.32f - 0.5f);
			while (path.Count > 0 && Vector2.Distance(at, path.Peek()) < 0.9f)
				path.Dequeue();
			if (path.Count == 0)
			{
				steer(null);
				return;
			}
			Vector2 way = path.Peek() - at;
			steer(Mathf.Abs(way.x) > Mathf.Abs(way.y) ? (way.x > 0 ? "right" : "left") : (way.y > 0 ? "up" : "down"));
			script.Add(new KeyValuePair<int, Action>(sceneFrame + 1, step));
		};
		script.Add(new KeyValuePair<int, Action>(Math.Max(frame, sceneFrame), step));
	}

	// Each frame: prints what the HUD shows when the claim, the sub quests, the hearts, the result, the background's flash
	// or the gold drops change; and the alive animation's end brings the hero back (new_ingame_ui.player_alive, an
	// animation event in the scene), a second and a half after a lost heart hid it, while play is not paused.
	static void InGameWatch(new_ingame_ui ui)
	{
		GameSystemMgr gsm = ui.gameSystemMgr;
		food_color_changer bg = GameObject.Find("BG").GetComponent<food_color_changer>();
		int drops = Array.FindAll(Object.FindObjectsOfType(typeof(GoldItem)), g => ((GoldItem)g).GetActive()).Length;
		bool waiting = gsm.playerBase.GetNowHP() > 0 && PlayerPrefs.GetInt("break") == 1 && !ui.pause && !ui.now_bar_trans.gameObject.activeSelf;
		reviveWait = waiting ? reviveWait + 1 : 0;
		if (reviveWait == 80)
			ui.player_alive();
		string lost = new[] { "", GameLogMgr.life_miss_1, GameLogMgr.life_miss_2, GameLogMgr.life_miss_3, GameLogMgr.life_miss_4,
			GameLogMgr.life_miss_5 }[Mathf.Min(GameLogMgr.life_miss_count, 5)];
		string shown = ui.questLabel[0].text + " (sub quests " + ui.questLabel[1].text + (ui.questCheckSprite[1].gameObject.activeSelf ? " met, " : ", ")
			+ ui.questLabel[2].text + (ui.questCheckSprite[2].gameObject.activeSelf ? " met)" : ")") + ", score " + ui.score.text + "00, lives " + gsm.playerBase.GetNowHP() + (lost != "" ? " (" + lost + ")" : "")
			+ (ui.result_obj.activeSelf ? ", result " + ui.scoreLabel.text : "") + (ui.over_obj.activeSelf ? ", game over" : "")
			+ (ui.pause ? ", paused" : "") + (gsm.soundMgr.targetAudios[0].volume == 0f ? ", effects silent" : "")
			+ (ui.top_message[0].my_label.enabled ? ", top message " + ui.top_message[0].my_label.text : "")
			+ (bg.mode >= 1 && bg.mode <= 3 ? ", background " + new[] { "red", "yellow", "green" }[bg.mode - 1] : "")
			+ (drops > 0 ? ", gold drops " + drops : "");
		if (shown != lastShown)
			Console.WriteLine("frame " + sceneFrame + ": " + ui.game_time.text + " s, map " + (lastShown = shown));
		script.Add(new KeyValuePair<int, Action>(sceneFrame + 1, () => InGameWatch(ui)));
	}

	// Each frame: prints a comet's turn (standby, ready, fire) when it changes, with where it is and what it shows.
	static void CometWatch(GBulletBase comet, string last)
	{
		string turn = typeof(GBulletBase).GetField("myGBulletState", System.Reflection.BindingFlags.Instance
			| System.Reflection.BindingFlags.NonPublic).GetValue(comet).ToString();
		commet_control shows = comet.GetComponentInChildren<commet_control>();
		Vector3 at = comet.transform.position;
		if (turn != last)
			Console.WriteLine("frame " + sceneFrame + ": " + comet.name + " " + turn + " at " + at.x.ToString("F1") + ", " + at.y.ToString("F1")
				+ (shows.arrow_side.work ? ", side arrow" : "") + (shows.arrow_down.work ? ", down arrow" : "") + (shows.comet_eff.work ? ", comet loop" : ""));
		script.Add(new KeyValuePair<int, Action>(sceneFrame + 1, () => CometWatch(comet, turn)));
	}

	static readonly System.Reflection.FieldInfo enemyTurn = typeof(EnemyBase).GetField("actionState", System.Reflection.BindingFlags.Instance
		| System.Reflection.BindingFlags.NonPublic);

	// The turn an enemy is in (its action state: idle, move, attack, a skill, dead).
	public static string Turn(EnemyBase enemy)
	{
		return enemyTurn.GetValue(enemy).ToString();
	}

	static readonly System.Reflection.FieldInfo enemyModel = typeof(EnemyBase).GetField("AngelAniplayer", System.Reflection.BindingFlags.Instance
		| System.Reflection.BindingFlags.NonPublic);

	// Each frame: prints an enemy's coming onto the field and its leaving, and its turns besides idling and moving
	// (attacks, skills, stun, death), with where it is. An eight-way model's attack clip calls its events: the hit
	// (anitime_attack) a fifth of a second in, the end half a second in.
	static void EnemyWatch(Dictionary<EnemyBase, string> last, Dictionary<pgch_aniplayer, int> attacks)
	{
		foreach (EnemyBase enemy in Object.FindObjectsOfType(typeof(EnemyBase)))
		{
			Vector3 at = enemy.transform.position;
			string turn = Turn(enemy);
			turn = !enemy.ImAlive() || at.y > 9999f ? "off" : turn == "idle" || turn.StartsWith("move") || turn == "bmove" || turn == "hurt" ? "on" : turn;
			last.TryGetValue(enemy, out string was);
			if (turn != (was ?? "off"))
				Console.WriteLine("frame " + sceneFrame + ": " + enemy.name + (turn == "off" ? " leaves the field" : turn == "on" && (was ?? "off") == "off"
					? " comes at " : turn == "on" ? " moves on at " : " " + turn + " at ") + (turn == "off" ? "" : at.x.ToString("F1") + ", " + at.y.ToString("F1")));
			last[enemy] = turn;
			pgch_aniplayer model = (pgch_aniplayer)enemyModel.GetValue(enemy);
			if (model == null || !model.attack_busy)
			{
				if (model != null)
					attacks.Remove(model);
				continue;
			}
			if (!attacks.TryGetValue(model, out int from))
				attacks[model] = from = sceneFrame;
			if (sceneFrame - from == 10)
				model.gameObject.SendMessage("anitime_attack");
			else if (sceneFrame - from == 25)
				model.gameObject.SendMessage(model.busy ? "anitime_idleattackend" : "anitime_attackend");
		}
		script.Add(new KeyValuePair<int, Action>(sceneFrame + 1, () => EnemyWatch(last, attacks)));
	}

	static int reviveWait;
	static string lastShown;

	// What the HUD shows at the end of a run in the field, or null outside it (and in the older stages, whose HUD the
	// start prints as it goes).
	public static string InGameReport()
	{
		GameSystemMgr gsm = Object.FindObjectOfType<GameSystemMgr>();
		if (gsm == null || gsm.ingameUI_Mgr == null || gsm.playerBase == null || gsm.inGameUIMg != null)
			return null;
		new_ingame_ui ui = gsm.ingameUI_Mgr;
		string result = gsm.isMissionClear ? "clear, " + ui.scoreLabel.text : ui.over_obj.activeSelf ? "game over" : "playing";
		return "in-game: map " + gsm.map_percent.ToString("F1") + "% (" + ui.questLabel[0].text + "), score " + ui.score.text + "00, lives "
			+ gsm.playerBase.GetNowHP() + ", time " + ui.game_time.text + " s, result: " + result;
	}

	// The star ItemCreateMgr loads as "Temp/Star" and scatters on the unclaimed field; a claim around it scores it.
	static GameObject StarPrefab()
	{
		return Engine.Asset(() => new GameObject("Star", typeof(MeshRenderer)) { tag = "Star" });
	}

	// The gold an enemy drops where it is caught (ItemMG's pool): it blinks its last two seconds and is gone after three.
	static Transform GoldDrop()
	{
		return Engine.Asset(() =>
		{
			GoldItem gold = new GameObject("GoldItem", typeof(BoxCollider)).AddComponent<GoldItem>();
			Set(gold, "myMeshRenderer", gold.gameObject.AddComponent<MeshRenderer>());
			Set(gold, "liveTime", 3f);
			return gold.gameObject;
		}).transform;
	}

	// The hero prefab CharacterMG spawns: BasicHero with its eight-way animation player and effects, the character model
	// it swaps and its v3 effect caller; tagged Player, with a collider for the contacts.
	static GameObject Hero()
	{
		return Engine.Asset(() =>
		{
			BasicHero hero = new GameObject("Hero", typeof(BoxCollider)).AddComponent<BasicHero>();
			hero.tag = "Player";
			hero.hero_skills = new HEROSKILL[0];
			hero.hero_skills_value = new string[0];
			hero.hero_skill_conditions = new HEROSKILLCONDITION[0];
			hero.hero_skill_conditions_value = new string[0];
			Set(hero, "unbeatableTime", 3f);
			hero.AngelAniplayer = EightWayCharacter(hero.transform, null);
			hero.pgch_eff4charaBase = hero.AngelAniplayer.eff4chara;
			hero.body_transform = Child<Transform>(hero.transform, "body");
			hero.PlayerAniplayer = InGameModel(hero.body_transform, "Area1_BlackCat_Normal");
			Set(hero, "myMeshRenderer", hero.PlayerAniplayer.my_mesh);
			hero.d3new_eff4charaBase = D3Effects(hero.transform, null);
			return hero.gameObject;
		});
	}

	// A character's in-game model (ResourceMgr's PNB_Origin_Ingame, which SetCharacter swaps in).
	static GameObject HeroModel(string name)
	{
		return Engine.Asset(() => InGameModel(null, name).gameObject);
	}

	static player_type1_con InGameModel(Transform parent, string name)
	{
		player_type1_con model = AnimatedModel<player_type1_con>(parent, name);
		model.ingame_player = true;
		return model;
	}

	// The parts every enemy has: its body and effect callers (EnemyMG gives them their managers); tagged Enemy.
	static T Enemy<T>(string name, int score) where T : EnemyBase
	{
		T enemy = new GameObject(name, typeof(BoxCollider)).AddComponent<T>();
		enemy.tag = "Enemy";
		enemy.resultScore = score;
		enemy.maxHp = enemy.nowHp = 1;
		enemy.attackDistance = 0.3f;
		Transform body = Child<Transform>(enemy.transform, "body");
		Set(enemy, "BodayTrans", body);
		Set(enemy, "myMaterial", body.gameObject.AddComponent<MeshRenderer>());
		Set(enemy, "D3newEff4charaBase", D3Effects(enemy.transform, null));
		Set(enemy, "DnewEff4charaBase", DEffects(enemy.transform, null));
		Set(enemy, "moveSize", 0.2f);
		// The gold it drops where it is caught.
		Set(enemy, "myGold", 10);
		return enemy;
	}

	// A circle monster (bounces about the unclaimed field).
	static Transform Monster(string name)
	{
		return Engine.Asset(() =>
		{
			CirclleMon_Base mon = Enemy<CirclleMon_Base>(name, 3);
			Set(mon, "common_enemy_controller", AnimatedModel<common_enemy_con>(mon.transform, "model"));
			Set(mon, "speed", 2f);
			return mon.gameObject;
		}).transform;
	}

	// A bomb a boss drops (its one-second countdown, the fuse Mon_BombBase runs out): one clears the items near it, the
	// other hurts the hero; claimed, it counts as a bomb.
	static Transform Bomb(string name, bool clearsItems)
	{
		return Engine.Asset(() =>
		{
			Mon_BombBase bomb = Enemy<Mon_BombBase>(name, 2);
			bomb.explosionItem = clearsItems;
			bomb.attackDistance = 1f;
			bomb.text = Child<tk2dTextMesh>(bomb.transform, "count");
			Set(bomb, "explosionTime", 1f);
			return bomb.gameObject;
		}).transform;
	}

	// An enemy shot (BulletMG's pool).
	static Transform Shot()
	{
		return Engine.Asset(() =>
		{
			BulletBase shot = new GameObject("Bullet", typeof(BoxCollider)).AddComponent<BulletBase>();
			Set(shot, "d3new_eff", D3Effects(shot.transform, null));
			Set(shot, "myMaterial", shot.gameObject.AddComponent<MeshRenderer>());
			Set(shot, "speed", 0.1f);
			Set(shot, "attack", 1);
			Set(shot, "attack2", 1);
			return shot.gameObject;
		}).transform;
	}

	// A trap of the field: SlowObj_Base, whose aura pulses once its effect has played.
	static GameObject Trap(Transform parent, SlowObj_Base.TrapType type, Vector3 at)
	{
		SlowObj_Base trap = Child<SlowObj_Base>(parent, "Trap_" + type);
		trap.type = type;
		trap.transform.position = at;
		trap.auraTrans = Child<Transform>(trap.transform, "aura");
		trap.speed = 0.01f;
		trap.minScale = 0.8f;
		trap.maxScale = 1.2f;
		Set(trap, "D3newEff4charaBase", D3Effects(trap.transform, null));
		return trap.gameObject;
	}

	// The comet (BulletMG's GBulletData): GBulletBase, which comes in from a side or the top of the field, and its
	// commet_control with the comet loop, the side and down arrows and the three direction texts.
	static Transform Comet()
	{
		return Engine.Asset(() =>
		{
			GBulletBase comet = new GameObject("GBullet").AddComponent<GBulletBase>();
			Set(comet, "speed", 0.5f);
			Set(comet, "attack", 1);
			Set(comet, "posMinX", -1f);
			Set(comet, "posMaxX", FieldWidth * 0.32f + 1f);
			Set(comet, "range_PosY", 2f);
			commet_control control = Child<commet_control>(comet.transform, "commet_control");
			eff_play[] plays = Array.ConvertAll(new[] { "comet", "arrow_side", "arrow_down" }, name =>
			{
				eff_play play = EffectQuad<eff_play>(name, p => { }).GetComponent<eff_play>();
				play.transform.parent = control.transform;
				return play;
			});
			control.comet_eff = plays[0];
			control.arrow_side = plays[1];
			control.arrow_down = plays[2];
			control.comet_trans = plays[0].transform;
			control.arrow_side_trans = plays[1].transform;
			control.arrow_down_trans = plays[2].transform;
			string frames = "0.1,0,1,0,0,0.5,1,0.5,0,0,1,1,1,0,0,0,0,0,0,0,0\n0.1,0.5,1,0.5,0,1,1,1,0,0,1,1,1,0,0,0,0,0,0,0,0";
			control.arrow_side.ani_frame_data = control.arrow_down.ani_frame_data = frames.Split('\n');
			control.comet_right = new TextAsset(frames) { name = "comet_right" };
			control.comet_left = new TextAsset(frames) { name = "comet_left" };
			control.comet_down = new TextAsset(frames) { name = "comet_down" };
			Set(comet, "commetControl", control);
			return comet.gameObject;
		}).transform;
	}

	// Widgets of one kind named name0, name1, ...
	static T[] Widgets<T>(Transform parent, string name, int count) where T : Component
	{
		T[] made = new T[count];
		for (int i = 0; i < count; i++)
			made[i] = Child<T>(parent, name + i);
		return made;
	}

	static Transform[] Transforms<T>(T[] widgets) where T : Component
	{
		return Array.ConvertAll(widgets, w => w.transform);
	}

	// A panel whose fade's end hands its nui_send_data to the bank, as the scene's popups do: the start popup sends
	// "start_1" when it has faded in and "start_3" when it has faded out.
	static nui_tween3_exchanger Popup(Transform parent, string name, string data1, out nui_send_data send)
	{
		nui_tween3_exchanger ex = Exchanger(parent, name);
		ex.t_alpha.enabled = false;
		send = ex.gameObject.AddComponent<nui_send_data>();
		send.data1 = data1;
		ex.t_alpha.onFinished.Add(new EventDelegate(send, "send_data"));
		return ex;
	}

	// new_ingame_ui with the widgets its paths use: HUD (hearts, timer, percent, score, stamina bar), start and clear
	// popups, pause, game over and result panels, score pop-ups, the pad select and the ball effects.
	static new_ingame_ui InGameUI(GameSystemMgr gsm)
	{
		new_ingame_ui ui = new GameObject("UI Root").AddComponent<new_ingame_ui>();
		Transform root = ui.transform;
		ui.gameSystemMgr = gsm;
		ui.data_bank = Child<nui_data_bank>(root, "nui_data_bank");
		nui_data_bank bank = ui.data_bank;
		ui.clientLog = Child<ClientLog>(root, "ClientLog");
		ui.clientLog.url = "http://game-api.example/bridge/api/mongo/saveCommonLog";
		ui.ScreenSizeTrans = new GameObject("screen_size").transform;
		ui.ScreenSizeTrans.parent = root;
		ui.ScreenSizeTrans.localPosition = new Vector3(-240f, -427f, 0f);
		ui.full_block = Child<TweenAlpha>(root, "full_block");
		ui.full_block.gameObject.AddComponent<UISprite>();
		ui.full_block.enabled = false;
		ui.heart_img = Widgets<UISprite>(root, "heart", 5);
		ui.score = Child<UILabel>(root, "score");
		ui.game_time = Child<UILabel>(root, "game_time");
		ui.check_bar = Child<UISlider>(root, "check_bar");
		ui.now_bar = Child<UISlider>(root, "now_bar");
		ui.now_bar_trans = ui.now_bar.transform;
		ui.now_bar_label = Child<UILabel>(ui.now_bar_trans, "now_bar_label");
		ui.now_bar_overlay = Child<UISprite>(ui.now_bar_trans, "now_bar_overlay");
		ui.questSprite = Widgets<UISprite>(root, "quest", 3);
		ui.questSprite_trans = Transforms(ui.questSprite);
		ui.questLabel = Widgets<UILabel>(root, "quest_label", 3);
		ui.questCheckSprite = Widgets<UISprite>(root, "quest_check", 3);
		foreach (UISprite check in ui.questCheckSprite)
			check.gameObject.SetActive(false);
		ui.top_left = Exchanger(root, "top_left");
		ui.top_right = Exchanger(root, "top_right");
		ui.bottom = Exchanger(root, "bottom");
		ui.bottom_left = Exchanger(root, "bottom_left");
		ui.bottom_right = Exchanger(root, "bottom_right");
		ui.right = Exchanger(root, "right");
		ui.cook = Exchanger(root, "cook");
		ui.black_block_ani = Exchanger(root, "black_block");
		ui.message_win_ex = Exchanger(root, "message_win");
		ui.dpad_win_ex = Exchanger(root, "dpad_win");
		ui.txt1_label = Widgets<UILabel>(root, "txt", 5);
		ui.txt1 = Transforms(ui.txt1_label);
		ui.txt1_ani = Array.ConvertAll(ui.txt1_label, l => Exchanger(l.transform, "ani"));
		// The score and star messages at the top; the developers' test keys on (keyboard keys, which a phone has not).
		ui.top_message = new[] { TopMessage(root, "top_message0"), TopMessage(root, "top_message1") };
		ui.top_star_message = new[] { TopMessage(root, "top_star_message") };
		// The red boom over the screen when a bomb hurts the hero.
		ui.boomExchanger = Exchanger(root, "boom");
		ui.test_key = true;
		ui.control_select = Child<two_buttons_type1_con>(root, "control_select");
		ui.control_select.button_box = new Collider[] { Sender(ui.control_select.transform, "touch_pad", "control_select", "0").GetComponent<Collider>(),
			Sender(ui.control_select.transform, "joystick", "control_select", "1").GetComponent<Collider>() };

		// The start popup: the mission and the start button.
		ui.info_ani = Popup(root, "info_popup", "info_popup", out ui.info_data);
		ui.info_obj = ui.info_ani.gameObject;
		ui.info_ani_sub = Exchanger(ui.info_obj.transform, "info_sub");
		ui.info_button_ani = Exchanger(ui.info_obj.transform, "info_button");
		ui.info_button_box = Sender(ui.info_obj.transform, "start_button", "info_popup", "start_2").GetComponent<BoxCollider>();
		ui.info_icon = Widgets<UISprite>(ui.info_obj.transform, "info_icon", 3);
		ui.info_icon_trans = Transforms(ui.info_icon);
		ui.info_obj.SetActive(false);
		// The clear popup, then the result.
		ui.clear_info_ani = Popup(root, "clear_popup", "clear_info_popup", out ui.clear_info_data);
		ui.clear_info_obj = ui.clear_info_ani.gameObject;
		ui.clear_info_ani_sub = Exchanger(ui.clear_info_obj.transform, "clear_sub");
		ui.clear_info_obj.SetActive(false);
		ui.result_ani = Exchanger(root, "result");
		ui.result_obj = ui.result_ani.gameObject;
		ui.result_panel = ui.result_obj.GetComponent<UIPanel>();
		ui.result_up_ani = Exchanger(root, "result_up");
		ui.result_obj_up = ui.result_up_ani.gameObject;
		ui.result_100_ani = Exchanger(ui.result_obj.transform, "result_100");
		ui.result_star = Widgets<UISprite>(ui.result_obj.transform, "star", 3);
		ui.result_star_cross = Array.ConvertAll(ui.result_star, s => s.gameObject.AddComponent<nui_tween3_cross>());
		foreach (nui_tween3_cross cross in ui.result_star_cross)
			cross.tween3 = new nui_tween3_exchanger[0];
		ui.result_icons = Widgets<UISprite>(ui.result_obj.transform, "result_icon", 3);
		ui.result_icons_trans = Transforms(ui.result_icons);
		ui.result_x_icons = Widgets<UISprite>(ui.result_obj.transform, "result_x", 3);
		ui.scoreLabel = Child<UILabel>(ui.result_obj.transform, "score");
		ui.resultScoreImageFont = Widgets<UISprite>(ui.result_obj.transform, "digit", 7);
		ui.resultScoreFontLabel = Child<UILabel>(ui.result_obj.transform, "score_font");
		ui.resultListGridTrans = new GameObject("list").transform;
		ui.resultListGridTrans.parent = ui.result_obj.transform;
		ui.resultListItemTrans = Engine.Asset(() =>
		{
			ResultListItem item = new GameObject("ResultListItem").AddComponent<ResultListItem>();
			item.icon = Child<UISprite>(item.transform, "icon");
			item.count = Child<UILabel>(item.transform, "count");
			item.score = Child<UILabel>(item.transform, "score");
			item.totalScore = Child<UILabel>(item.transform, "total");
			item.back = Child<UISprite>(item.transform, "back");
			return item.gameObject;
		}).transform;
		ui.result_buttons_collider = ui.result_obj.AddComponent<nui_collider_changer>();
		ui.result_buttons_collider.buttons = new Collider[] {
			Sender(ui.result_obj.transform, "restart", "result", "restart").GetComponent<Collider>(),
			Sender(ui.result_obj.transform, "next", "result", "next").GetComponent<Collider>(),
			Sender(ui.result_obj.transform, "exit", "result", "exit").GetComponent<Collider>() };
		ui.result_obj.SetActive(false);
		ui.result_obj_up.SetActive(false);
		// Game over.
		ui.over_ani = Exchanger(root, "over");
		ui.over_obj = ui.over_ani.gameObject;
		ui.over_panel = ui.over_obj.GetComponent<UIPanel>();
		ui.over_ani2 = Exchanger(root, "over2");
		ui.over_obj2 = ui.over_ani2.gameObject;
		ui.over_detail_ani = Exchanger(ui.over_obj.transform, "over_detail");
		ui.over_icons = Widgets<UISprite>(ui.over_obj.transform, "over_icon", 3);
		ui.over_icons_trans = Transforms(ui.over_icons);
		ui.over_x_icons = Widgets<UISprite>(ui.over_obj.transform, "over_x", 3);
		ui.over_data_label = Child<UILabel>(ui.over_obj.transform, "over_data");
		ui.over_label = Child<UILabel>(ui.over_obj.transform, "over_score");
		ui.over_box = ui.over_obj.AddComponent<nui_collider_changer>();
		ui.over_box.buttons = new Collider[] {
			Sender(ui.over_obj.transform, "restart", "over", "restart").GetComponent<Collider>(),
			Sender(ui.over_obj.transform, "lobby", "over", "exit").GetComponent<Collider>() };
		ui.over_box.buttons[1].GetComponent<nui_send_data>().data3 = "lobby";
		ui.over_obj.SetActive(false);
		ui.over_obj2.SetActive(false);
		// Pause: the pause button, the panel with its options and buttons.
		ui.pause_on = Sender(root, "pause_button", "pause", "on").GetComponent<BoxCollider>();
		ui.pause_ani = Exchanger(root, "pause");
		ui.pause_obj = ui.pause_ani.gameObject;
		ui.pause_panel = ui.pause_obj.GetComponent<UIPanel>();
		ui.pause_stage_info = Child<UILabel>(ui.pause_obj.transform, "stage_info");
		ui.pause_stage_name = Child<UILabel>(ui.pause_obj.transform, "stage_name");
		ui.pnb_option_script = OptionPanel(ui.pause_obj.transform);
		ui.pause_collider_changer = ui.pause_obj.AddComponent<nui_collider_changer>();
		ui.pause_collider_changer.buttons = new Collider[] {
			Sender(ui.pause_obj.transform, "resume", "pause", "off").GetComponent<Collider>(),
			Sender(ui.pause_obj.transform, "restart", "pause", "restart").GetComponent<Collider>(),
			Sender(ui.pause_obj.transform, "exit", "pause", "exit").GetComponent<Collider>() };
		ui.pause_obj.SetActive(false);
		// The Alice at the side that brings the hero in, and the flying balls.
		ui.alice_ingame = Child<hero_01_ani_con>(root, "alice");
		ui.alice_ingame.my_ani = ui.alice_ingame.gameObject.AddComponent<Animator>();
		ui.alice_ingame.new_ingame_ui = ui;
		ui.under_ball_con = BallControl(root);
		ui.under_ball_con.new_ingame_ui = ui;
		// The buttons and popups post to the scene's bank.
		foreach (nui_send_data send in ui.gameObject.GetComponentsInChildren<nui_send_data>(true))
			send.data_bank = bank;
		return ui;
	}
}
