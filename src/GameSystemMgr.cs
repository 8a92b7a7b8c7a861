using UnityEngine;
using System.Collections;
using System.Collections.Generic;

/// <summary>
/// The in-game rules, on the object named "SystemMgr": the grid map, the hero's moves and line,
/// closing an area through TileController's fill, the scores, stamina, the mission goal and the clear.
/// A cell is 0.32 world units, so a world position maps to cell (int)(pos*3.125).
/// </summary>
public class GameSystemMgr : MonoBehaviour {

	// Main quest codes of the stage's mission data: claim a percent, catch monsters, catch bombs.
	public enum Quest { MPCT, MCD, MBM }
	// Sub quest codes: keep the lives, reach a score, reach a combo.
	public enum SubQuest { SLF, SSC, SCB }

	// One cell of the grid.
	public struct gridLine {
		public int x;
		public int y;

		public gridLine(int _x, int _y) {
			x = _x;
			y = _y;
		}
	}

	public TileController	tileController;
	public SoundMgr			soundMgr;
	public ResourceMgr		resourceMgr;
	public new_ingame_ui	ingameUI_Mgr;
	public InGameUIMg		inGameUIMg;			// the legacy HUD of the older stages, where the scene has one

	public BasicHero		playerBase;
	public Transform		playerPosition;		// "playerObj", the hero's parent

	// gridMap[x,y] holds a tile code per cell, the size of tileController._grid.map. 0 is outside the field.
	public int[,]			gridMap;
	public int[,]			checkShadowAreaMap;

	public int				emptyImageNumber = 1;		// claimed
	public int				forgImageNumber = 2;		// not claimed yet
	public int				gridLineImageNumber = 3;	// the hero's open line
	public int				holeImageNumber = 4;
	public int				blockImageNumber = 5;

	public List<GameObject>	items = new List<GameObject>();
	public List<GameObject>	stars = new List<GameObject>();
	public List<GameObject>	flags = new List<GameObject>();
	public List<GameObject>	trapObject = new List<GameObject>();
	public List<GameObject>	AddStarPositions = new List<GameObject>();		// stars already scored
	public List<GameObject>	AddCheckFlagLists = new List<GameObject>();		// flags already scored

	// Scores are in hundreds: the screens add "00".
	public int				totalScore;
	public int				_starScore;
	public int				_monsterScore;
	public int				_itemScore;
	public int				_lifeScore;
	public int				_timeScore;
	public int				_percentScore;
	public int				_comboScore;
	public Dictionary<string,int>	resultScoreListData = new Dictionary<string,int>();	// name -> count caught

	public int				currentMonsterState;	// monsters caught
	public int				currentBomberState;		// bombs caught
	public int				allSafetyTileCount;

	// Stamina: each new line cell costs one dot.
	public int				dotCount = 100;
	public int				_dotCount = 100;

	public float			map_percent;			// share of the field claimed, 0-100
	public float			moveSpeed = 3.5f;		// world units a second

	public bool				isMissionClear;
	public bool				isLineHit;
	public bool				isSlowTimeMode;
	public bool				isSpeedUpMode;
	public string			currentCharacterName;

	int						mapWidth;
	int						mapHeight;
	int						startClaimed;			// claimed cells at the start (the border)
	int						playCells;				// cells to claim

	int						cellX, cellY;			// the hero's cell
	int						nextX, nextY;			// the cell it walks to
	bool					moving;
	bool					inputOn;
	List<gridLine>			line = new List<gridLine>();
	gridLine				lineStart;				// the claimed cell the line left from
	float					speedUpEnd;
	int						bestCombo;
	string					lifeLogCause = string.Empty;

	Quest					quest = Quest.MPCT;
	float					questValue = 80;		// without mission data: 80 percent, the HUD's target bar
	bool[]					hasSubQuest = new bool[2];
	SubQuest[]				subQuest = new SubQuest[2];
	float[]					subQuestValue = new float[2];

	static readonly int[]	stepX = { 1, -1, 0, 0 };
	static readonly int[]	stepY = { 0, 0, 1, -1 };

	void Start () {
		InitMap();
		bool missionFound = LoadMission();
		// Input stays locked until play starts: SetInputMode(1|2) or the hero's first Fill().
		PlayerInput.unlockInput = true;
		if(ingameUI_Mgr != null) {
			if(missionFound)
				ingameUI_Mgr.ui_order("start_popup", "load_stage", GlobalData2.currentAreaNumber.ToString(), GlobalData2.currentStageNumber.ToString());
			ingameUI_Mgr.ui_order("start_popup", "on");
		}
	}

	/// <summary>
	/// The border ring starts claimed and the rest unclaimed; every cell is drawn on the grid.
	/// </summary>
	void InitMap () {
		if(gridMap != null)
			return;
		tileController._grid.Init();
		mapWidth = tileController._grid.map.width;
		mapHeight = tileController._grid.map.height;
		gridMap = new int[mapWidth, mapHeight];
		checkShadowAreaMap = new int[mapWidth, mapHeight];
		startClaimed = 0;
		for(int x = 0; x < mapWidth; x++) {
			for(int y = 0; y < mapHeight; y++) {
				bool border = x == 0 || y == 0 || x == mapWidth - 1 || y == mapHeight - 1;
				gridMap[x,y] = border ? emptyImageNumber : forgImageNumber;
				if(border)
					startClaimed++;
				tileController._grid.insertTile(x, y, gridMap[x,y], 1);
			}
		}
		playCells = mapWidth * mapHeight - startClaimed;
	}

	/// <summary>
	/// The goal comes from the stage's mission data (line 5 main, lines 11 and 13 sub), the file the HUD reads.
	/// </summary>
	bool LoadMission () {
		TextAsset data = Resources.Load("PNB/PNB_MissionData/area_" + (GlobalData2.currentAreaNumber + 1) + "/stage_" + (GlobalData2.currentStageNumber + 1)) as TextAsset;
		if(data == null)
			return false;
		string[] lines = data.text.Split('\n');
		string[] main = Row(lines, 5);
		if(main != null && System.Enum.IsDefined(typeof(Quest), main[0])) {
			quest = (Quest)System.Enum.Parse(typeof(Quest), main[0]);
			questValue = ToFloat(main[1]);
		}
		for(int i = 0; i < hasSubQuest.Length; i++) {
			string[] sub = Row(lines, i == 0 ? 11 : 13);
			hasSubQuest[i] = sub != null && System.Enum.IsDefined(typeof(SubQuest), sub[0]);
			if(hasSubQuest[i]) {
				subQuest[i] = (SubQuest)System.Enum.Parse(typeof(SubQuest), sub[0]);
				subQuestValue[i] = ToFloat(sub[1]);
			}
		}
		return true;
	}

	string[] Row (string[] lines, int row) {
		if(row >= lines.Length)
			return null;
		string[] cells = lines[row].Trim().Split(',');
		return cells.Length < 2 ? null : cells;
	}

	static bool TryFloat (string text, out float value) {
		return float.TryParse(text, System.Globalization.NumberStyles.Float, System.Globalization.CultureInfo.InvariantCulture, out value);
	}

	static float ToFloat (string text) {
		float value;
		TryFloat(text, out value);
		return value;
	}

	/// <summary>
	/// Called by CharacterMG once the hero is under "playerObj". The hero starts on the claimed cell under
	/// it, else on the middle of the bottom edge.
	/// </summary>
	public void InitChar () {
		InitMap();
		playerPosition = GameObject.Find("playerObj").transform;
		playerBase = playerPosition.GetComponentInChildren<BasicHero>();
		playerBase.gameSystemMgr = this;

		cellX = Mathf.Clamp((int)(playerPosition.position.x * 3.125f), 0, mapWidth - 1);
		cellY = Mathf.Clamp((int)(playerPosition.position.y * 3.125f), 0, mapHeight - 1);
		if(gridMap[cellX,cellY] != emptyImageNumber) {
			cellX = mapWidth / 2;
			cellY = 0;
		}
		moving = false;
		PlaceHero();
	}

	void PlaceHero () {
		playerPosition.position = new Vector3((cellX + 0.5f) * 0.32f, (cellY + 0.5f) * 0.32f, playerPosition.position.z);
	}

	void Update () {
		if(gridMap == null || playerBase == null)
			return;
		if(inGameUIMg != null && playerBase.getMaxHp() > 0)
			inGameUIMg.Update_Hp(playerBase.GetNowHP() * 100f / playerBase.getMaxHp());
		CheckMission();
		// No moves before play starts, in a pause or a death ("break"), after the clear or the last heart.
		if(!inputOn || isMissionClear || playerBase.GetNowHP() <= 0 || PlayerPrefs.GetInt("break") == 1)
			return;
		if(!moving && !StartStep())
			return;

		Vector3 pos = playerPosition.position;
		float targetX = (nextX + 0.5f) * 0.32f;
		float targetY = (nextY + 0.5f) * 0.32f;
		float step = Speed() * Time.deltaTime;
		pos.x = Mathf.MoveTowards(pos.x, targetX, step);
		pos.y = Mathf.MoveTowards(pos.y, targetY, step);
		playerPosition.position = pos;
		if(pos.x == targetX && pos.y == targetY)
			Arrive();
	}

	/// <summary>
	/// Takes PlayerInput's direction (up, right, down, left first) and starts a step to the next cell.
	/// Claimed cells are free; an unclaimed one becomes part of the line; anything else stops the hero.
	/// </summary>
	bool StartStep () {
		int dx = 0, dy = 0;
		if(PlayerInput._inputData.up)			dy = 1;
		else if(PlayerInput._inputData.right)	dx = 1;
		else if(PlayerInput._inputData.down)	dy = -1;
		else if(PlayerInput._inputData.left)	dx = -1;
		else return false;

		int x = cellX + dx;
		int y = cellY + dy;
		if(x < 0 || y < 0 || x >= mapWidth || y >= mapHeight)
			return false;
		int value = gridMap[x,y];
		if(value == forgImageNumber) {
			if(line.Count == 0)
				lineStart = new gridLine(cellX, cellY);
			gridMap[x,y] = gridLineImageNumber;
			tileController._grid.insertTile(x, y, gridLineImageNumber, 1);
			line.Add(new gridLine(x, y));
			if(_dotCount > 0)
				_dotCount--;
		}
		else if(value != emptyImageNumber) {
			return false;
		}
		nextX = x;
		nextY = y;
		moving = true;
		return true;
	}

	void Arrive () {
		cellX = nextX;
		cellY = nextY;
		moving = false;
		if(line.Count > 0 && gridMap[cellX,cellY] == emptyImageNumber)
			CloseLine();
	}

	float Speed () {
		float speed = moveSpeed;
		if(isSpeedUpMode)
			speed *= 1.5f;
		if(playerBase.slowMoveBoss || playerBase.slowMoveTrap)
			speed *= 0.5f;
		// Out of stamina the hero is tired and draws at half speed.
		if(line.Count > 0 && _dotCount <= 0)
			speed *= 0.5f;
		return speed;
	}

	/// <summary>
	/// The hero is off the claimed area (drawing), so enemies and shots can hurt it.
	/// </summary>
	public bool IsGrid () {
		return line.Count > 0;
	}

	/// <summary>
	/// The line is back on claimed ground. Each unclaimed region beside it is measured with TileController's
	/// dry run; every region without a live boss is filled (with no boss, all but the biggest), then the
	/// line itself becomes claimed.
	/// </summary>
	void CloseLine () {
		TileController tc = tileController;
		for(int x = 0; x < mapWidth; x++)
			for(int y = 0; y < mapHeight; y++)
				tc._mapData[x,y] = gridMap[x,y];
		tc.spawnPoints.Clear();
		tc.plusScore = 0;
		tc.plusCombo = 0;

		List<gridLine> bosses = new List<gridLine>();
		for(int i = 0; i < tc.enemyMG.EnemyBase.Length; i++) {
			EnemyBase enemy = tc.enemyMG.EnemyBase[i];
			if(!enemy.imBoss || !enemy.ImAlive() || enemy.ImDead())
				continue;
			int bx = (int)(enemy.transform.position.x * 3.125f);
			int by = (int)(enemy.transform.position.y * 3.125f);
			if(bx >= 0 && by >= 0 && bx < mapWidth && by < mapHeight && tc._mapData[bx,by] == forgImageNumber)
				bosses.Add(new gridLine(bx, by));
		}

		List<gridLine> seeds = new List<gridLine>();
		List<int> sizes = new List<int>();
		List<bool> bossSides = new List<bool>();
		for(int i = 0; i < line.Count; i++) {
			for(int d = 0; d < stepX.Length; d++) {
				int x = line[i].x + stepX[d];
				int y = line[i].y + stepY[d];
				if(x < 0 || y < 0 || x >= mapWidth || y >= mapHeight || tc._mapData[x,y] != forgImageNumber)
					continue;
				tc.checkFillAreaOne = 0;
				tc.CheckFillDrawArea(true, x, y);
				// the dry run marks what it reaches as empty in _mapData
				bool boss = false;
				for(int b = bosses.Count - 1; b >= 0; b--) {
					if(tc._mapData[bosses[b].x, bosses[b].y] == emptyImageNumber) {
						boss = true;
						bosses.RemoveAt(b);
					}
				}
				seeds.Add(new gridLine(x, y));
				sizes.Add(tc.checkFillAreaOne);
				bossSides.Add(boss);
			}
		}

		bool anyBoss = bossSides.Contains(true);
		int biggest = 0;
		for(int i = 1; i < sizes.Count; i++)
			if(sizes[i] > sizes[biggest])
				biggest = i;
		int trapsBefore = OnField(trapObject);
		for(int i = 0; i < seeds.Count; i++) {
			if(anyBoss ? bossSides[i] : i == biggest)
				continue;
			tc.FillDrawArea(seeds[i].x, seeds[i].y);
		}

		for(int i = 0; i < line.Count; i++) {
			gridMap[line[i].x, line[i].y] = emptyImageNumber;
			tc._grid.insertTile(line[i].x, line[i].y, emptyImageNumber, 1);
		}
		line.Clear();

		// Traps show "+300" in the fill but have no score of their own; a catch of two or more is a combo.
		_itemScore += 3 * (trapsBefore - OnField(trapObject));
		if(tc.plusCombo > 1)
			_comboScore += tc.plusCombo - 1;
		if(tc.plusCombo > bestCombo)
			bestCombo = tc.plusCombo;
		UpdatePercent();
		UpdateTotal();
		ShowQuest();
	}

	// Objects not parked far off the field (y 10000 marks taken).
	int OnField (List<GameObject> objs) {
		int count = 0;
		for(int i = 0; i < objs.Count; i++)
			if(objs[i] != null && objs[i].transform.position.y < 9999)
				count++;
		return count;
	}

	void UpdatePercent () {
		int claimed = 0;
		for(int x = 0; x < mapWidth; x++)
			for(int y = 0; y < mapHeight; y++)
				if(gridMap[x,y] == emptyImageNumber)
					claimed++;
		map_percent = playCells > 0 ? Mathf.Max(0, claimed - startClaimed) * 100f / playCells : 0;
	}

	void UpdateTotal () {
		totalScore = _starScore + _monsterScore + _itemScore + _comboScore + _lifeScore + _timeScore + _percentScore;
	}

	float QuestCount () {
		switch(quest) {
		case Quest.MCD:	return currentMonsterState;
		case Quest.MBM:	return currentBomberState;
		}
		return map_percent;
	}

	void ShowQuest () {
		if(ingameUI_Mgr == null)
			return;
		if(quest == Quest.MPCT)
			ingameUI_Mgr.ui_order("questLabel", "main", (int)map_percent + "/" + questValue + "%");
		else
			ingameUI_Mgr.ui_order("questLabel", "main", (int)QuestCount() + "/" + questValue);
		// The sub quests: "keep the lives" counts the hearts left; each check shows whether its goal is met now.
		for(int i = 0; i < hasSubQuest.Length; i++) {
			if(!hasSubQuest[i])
				continue;
			string sub = i == 0 ? "sub01" : "sub02";
			if(subQuest[i] == SubQuest.SLF)
				ingameUI_Mgr.ui_order("questLabel", sub, (int)playerBase.GetNowHP() + "/" + subQuestValue[i]);
			ingameUI_Mgr.ui_order(SubQuestMet(i) ? "questCheckSprite" : "failedCheckSprite", sub);
		}
	}

	/// <summary>
	/// The main quest is met: play stops and the clear popup opens; the popup then runs missionClear().
	/// </summary>
	void CheckMission () {
		if(isMissionClear || QuestCount() < questValue)
			return;
		isMissionClear = true;
		inputOn = false;
		PlayerInput.unlockInput = true;
		if(inGameUIMg != null)
			inGameUIMg.Update_Result(true);
		if(ingameUI_Mgr != null) {
			ingameUI_Mgr.ui_order("questCheckSprite", "main");
			ingameUI_Mgr.ui_order("clear_popup", "on");
		}
	}

	/// <summary>
	/// Adds the clear bonuses (hearts left, seconds left of the clock, percent), counts a star for the main
	/// quest and one for each sub quest met, keeps the stage's record and unlocks the next, then shows the result.
	/// </summary>
	public IEnumerator missionClear () {
		isMissionClear = true;
		_lifeScore = (int)playerBase.GetNowHP() * 10;
		_timeScore = Mathf.Max(0, (int)(ingameUI_Mgr._time - new_ingame_ui.CurrentGameTime));
		_percentScore = (int)map_percent;
		UpdateTotal();

		int starCount = 1;
		for(int i = 0; i < hasSubQuest.Length; i++) {
			if(!hasSubQuest[i])
				continue;
			bool met = SubQuestMet(i);
			if(met)
				starCount++;
			ingameUI_Mgr.ui_order(met ? "questCheckSprite" : "failedCheckSprite", i == 0 ? "sub01" : "sub02");
		}
		SaveStage(starCount);
		CheckAchivementInfo();

		yield return new WaitForSeconds(0.5f);
		ingameUI_Mgr.ui_order("result_star3", "star" + starCount, totalScore.ToString());
	}

	bool SubQuestMet (int i) {
		switch(subQuest[i]) {
		case SubQuest.SLF:	return playerBase.GetNowHP() >= subQuestValue[i];
		case SubQuest.SSC:	return totalScore * 100 >= subQuestValue[i];
		case SubQuest.SCB:	return bestCombo >= subQuestValue[i];
		}
		return false;
	}

	void SaveStage (int starCount) {
		if(GlobalData2.stageInfos == null)
			return;
		int area = GlobalData2.currentAreaNumber;
		int stage = GlobalData2.currentStageNumber;
		StageInfo info = GlobalData2.stageInfos[area][stage];
		string key = "_" + area + "_" + stage;
		info.currentTotalScore = totalScore;
		info.bestTotalScore = Mathf.Max(info.bestTotalScore, totalScore);
		info.bestPercent = Mathf.Max(info.bestPercent, (int)map_percent);
		// 6 and 999 mean locked, so any clear replaces them
		if(info.starScore > 3 || starCount > info.starScore)
			info.starScore = starCount;
		ES2.Save<int>(info.currentTotalScore, "StageInfo_CurrentTotalScore" + key);
		ES2.Save<int>(info.bestTotalScore, "StageInfo_BestTotalScore" + key);
		ES2.Save<int>(info.bestPercent, "StageInfo_BestPercent" + key);
		ES2.Save<int>(info.starScore, "StageInfo_StarScore" + key);
		InitData.UnlockAreaData();
	}

	/// <summary>
	/// Keeps the in-game achievement counters and gives each character whose unlock condition is now met.
	/// A condition's name is the counter's name (star, monster, jelly, ...); ONCE reads this run's counter.
	/// </summary>
	public void CheckAchivementInfo () {
		AchievementInfo info = GlobalData2.achievementInfo;
		if(info == null)
			return;
		if(info.achievementConditionList != null && GlobalData2.playerInfo != null) {
			for(int i = 0; i < info.achievementConditionList.Count; i++) {
				AchievementCondition condition = info.achievementConditionList[i];
				if(GlobalData2.playerInfo.haveCharacters.Contains(condition.characterName) || AchievementValue(info, condition) < condition.value)
					continue;
				GlobalData2.playerInfo.haveCharacters.Add(condition.characterName);
				GlobalData2.playerInfo.newCharacters.Add(condition.characterName);
				info.haveCharacterCount++;
				info.once_HaveCharacterCount++;
				if(GlobalData2.characters != null && GlobalData2.characters.ContainsKey(condition.characterName))
					GlobalData2.characters[condition.characterName].state = GameCharacterInfo.HOLDSTATE.HAVE;
			}
			ES2.Save<string>(string.Join(",", GlobalData2.playerInfo.haveCharacters.ToArray()), "haveCharacters");
			ES2.Save<string>(string.Join(",", GlobalData2.playerInfo.newCharacters.ToArray()), "newCharacters");
		}
		ES2.Save<float>(info.monsterCount, "monsterCount");
		ES2.Save<float>(info.bombCount, "bombCount");
		ES2.Save<float>(info.haveCharacterCount, "haveCharacterCount");
	}

	float AchievementValue (AchievementInfo info, AchievementCondition condition) {
		bool once = condition.type == AchievementCondition.AchievementType.ONCE;
		switch(condition.name) {
		case "star":			return once ? info.once_StarCount : info.starCount;
		case "monster":			return once ? info.once_MonsterCount : info.monsterCount;
		case "jelly":			return once ? info.once_JellyCount : info.jellyCount;
		case "haveCharacter":	return once ? info.once_HaveCharacterCount : info.haveCharacterCount;
		case "combo":			return once ? info.once_ComboCount : info.comboCount;
		case "gameover":		return once ? info.once_GameoverCount : info.gameoverCount;
		case "ice":				return once ? info.once_IceCount : info.iceCount;
		case "bomb":			return once ? info.once_BombCount : info.bombCount;
		case "candle":			return once ? info.once_CandleCount : info.candleCount;
		case "score":			return once ? info.once_ScoreCount : info.scoreCount;
		case "wolf":			return once ? info.once_WolfCount : info.wolfCount;
		}
		return 0;
	}

	/// <summary>
	/// Counts what the fill caught, by name without "(Clone)"; the names are the result list's sprites.
	/// </summary>
	public void addScoreByName (string name) {
		name = name.Replace("(Clone)", "").Trim();
		int count;
		resultScoreListData.TryGetValue(name, out count);
		resultScoreListData[name] = count + 1;
	}

	// Stamina; 10000 fills it up.
	public void addDot (int dot) {
		_dotCount = Mathf.Min(dotCount, _dotCount + dot);
	}

	/// <summary>
	/// An enemy touched the open line at x,y: it costs the hero a heart (a shield takes it instead).
	/// </summary>
	public IEnumerator LineHit (int x, int y) {
		if(!isLineHit && gridMap[x,y] == gridLineImageNumber) {
			isLineHit = true;
			playerBase.ImHurt(1, false);
			// A lost heart keeps it set until the revive's Fill(); a hit the shield took ends here.
			if(PlayerPrefs.GetInt("break") != 1)
				isLineHit = false;
		}
		yield break;
	}

	// Remembers the cause of the coming heart loss ("mon crash", "line crash").
	public void LifeLog (string cause) {
		lifeLogCause = cause;
	}

	/// <summary>
	/// After a lost heart (BasicHero.Alive): the hero goes back to where its line started and waits for the revive.
	/// </summary>
	public void resetGridPosition () {
		if(line.Count > 0) {
			cellX = lineStart.x;
			cellY = lineStart.y;
		}
		moving = false;
		PlaceHero();
		inputOn = false;
		PlayerInput.unlockInput = true;
	}

	/// <summary>
	/// The hero (re)appears (new_ingame_ui.player_alive): the open line is taken back, the map is as it was
	/// before it, and play goes on.
	/// </summary>
	public void Fill () {
		for(int i = 0; i < line.Count; i++) {
			gridMap[line[i].x, line[i].y] = forgImageNumber;
			tileController._grid.insertTile(line[i].x, line[i].y, forgImageNumber, 1);
		}
		line.Clear();
		isLineHit = false;
		UpdatePercent();
		inputOn = true;
		PlayerInput.unlockInput = false;
	}

	// -1 locks the input; 1 and 2 (the control types, which PlayerInput reads from "control_check") unlock it.
	public void SetInputMode (int mode) {
		inputOn = mode > 0;
		PlayerInput.unlockInput = !inputOn;
	}

	public void SetSpeedValue (float speed) {
		moveSpeed = speed;
	}

	/// <summary>
	/// A speed boost for secs seconds (1.5 times); a second boost lengthens it, and isSpeedUpMode = false ends it.
	/// </summary>
	public IEnumerator SetSpeed (float secs) {
		speedUpEnd = Mathf.Max(speedUpEnd, Time.time + secs);
		isSpeedUpMode = true;
		while(isSpeedUpMode && Time.time < speedUpEnd)
			yield return null;
		if(Time.time >= speedUpEnd)
			isSpeedUpMode = false;
	}

	/// <summary>
	/// A bomb cleared the items and stars within radius: they are parked off the field like taken ones.
	/// </summary>
	public void deleteObjs (Vector3 pos, float radius) {
		ParkNear(items, pos, radius);
		ParkNear(stars, pos, radius);
	}

	void ParkNear (List<GameObject> objs, Vector3 pos, float radius) {
		for(int i = 0; i < objs.Count; i++)
			if(objs[i] != null && Vector2.Distance((Vector2)objs[i].transform.position, (Vector2)pos) <= radius)
				objs[i].transform.position = new Vector3(0, 10000, 0);
	}

	/// <summary>
	/// A hero event happened: for HERODEAD the lost heart is logged with its cause (the last one is the legacy
	/// HUD's game over), then the hero's skills of that condition apply.
	/// </summary>
	public void checkSkill (HEROSKILLCONDITION condition) {
		if(condition == HEROSKILLCONDITION.HERODEAD) {
			LogLifeMiss();
			ShowQuest();
			if(inGameUIMg != null && playerBase.GetNowHP() <= 0)
				inGameUIMg.Update_Result(false);
		}
		List<int> found = checkHeroSkillCondition(condition, "100");
		if(found == null)
			return;
		for(int i = 0; i < found.Count; i++) {
			checkHeroSkill(HEROSKILL.SHIELD, found[i]);
			checkHeroSkill(HEROSKILL.SPEED, found[i]);
			checkHeroSkill(HEROSKILL.STUN, found[i]);
			checkHeroSkill(HEROSKILL.RESURRECTION, found[i]);
		}
	}

	void LogLifeMiss () {
		GameLogMgr.life_miss_count++;
		switch(GameLogMgr.life_miss_count) {
		case 1:	GameLogMgr.life_miss_1 = lifeLogCause; break;
		case 2:	GameLogMgr.life_miss_2 = lifeLogCause; break;
		case 3:	GameLogMgr.life_miss_3 = lifeLogCause; break;
		case 4:	GameLogMgr.life_miss_4 = lifeLogCause; break;
		case 5:	GameLogMgr.life_miss_5 = lifeLogCause; break;
		}
	}

	/// <summary>
	/// The indices of the hero's skill conditions of this kind whose value is reached by value (numbers compare
	/// as at least, other text must be equal); null when there are none.
	/// </summary>
	public List<int> checkHeroSkillCondition (HEROSKILLCONDITION condition, string value) {
		GameCharacterInfo character = CurrentCharacter();
		HEROSKILLCONDITION[] conditions = character != null ? character.hero_skill_conditions : playerBase.hero_skill_conditions;
		string[] values = character != null ? character.hero_skill_conditions_value : playerBase.hero_skill_conditions_value;
		if(conditions == null)
			return null;
		List<int> found = null;
		for(int i = 0; i < conditions.Length; i++) {
			if(conditions[i] != condition)
				continue;
			string needed = values != null && i < values.Length ? values[i] : string.Empty;
			float have, need;
			if(TryFloat(value, out have) && TryFloat(needed, out need) ? have >= need : value == needed) {
				if(found == null)
					found = new List<int>();
				found.Add(i);
			}
		}
		return found;
	}

	/// <summary>
	/// Applies the hero's skill at index if it is this skill; its value is seconds for SPEED and STUN.
	/// </summary>
	public void checkHeroSkill (HEROSKILL skill, int index) {
		GameCharacterInfo character = CurrentCharacter();
		HEROSKILL[] skills = character != null ? character.hero_skills : playerBase.hero_skills;
		string[] values = character != null ? character.hero_skills_value : playerBase.hero_skills_value;
		if(skills == null || index < 0 || index >= skills.Length || skills[index] != skill)
			return;
		float value = values != null && index < values.Length ? ToFloat(values[index]) : 0;
		switch(skill) {
		case HEROSKILL.SHIELD:			playerBase.SetShield(true); break;
		case HEROSKILL.SPEED:			StartCoroutine(SetSpeed(value)); break;
		case HEROSKILL.STUN:			tileController.enemyMG.Update_allStun(value); break;
		case HEROSKILL.RESURRECTION:	playerBase.resurrection = true; break;
		}
	}

	// The current character's data (its skills), else null and the hero's own fields serve.
	GameCharacterInfo CurrentCharacter () {
		GameCharacterInfo character = null;
		if(GlobalData2.characters != null && currentCharacterName != null)
			GlobalData2.characters.TryGetValue(currentCharacterName, out character);
		return character;
	}
}
