/*
 * Prepares the game's saved state while the lobby scene loads. Start begins an async load, and in
 * the same frame Init fills GlobalData2 from ES2 keys, then LoadData builds the character
 * catalogue from prefabs. Init must run before LoadData, because LoadData reads the playerInfo
 * character lists and writes into stageInfos, both of which Init creates. On first launch Init
 * writes a default for each key it later reads; on later launches it reads those keys back. The
 * static UnlockAreaData moves the unlock pointer forward after a clear and saves it, running
 * CheckGameCenterAchievements first.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using Prime31;
public class InitData : MonoBehaviour
{
	/// <summary>
	/// Number of stages in each area, indexed by area. Its length sets how many areas Init builds,
	/// and each entry sets how many stage keys that area has. For example, {50, 40, 40} gives areas
	/// 0 to 2 with stages 0 to 49, 0 to 39 and 0 to 39.
	/// </summary>
	public int[] stageCountInArea;
	
	/// <summary>
	/// When true, Start begins no scene load.
	/// </summary>
	public bool only_init;

	public UISlider loadingSlider;

	public UILabel loadingText;

	/// <summary>
	/// Set by the first StartLoad to pass its delay, so a second call neither starts another load
	/// nor runs Init and LoadData again.
	/// </summary>
	bool isLoadGame;

	/// <summary>
	/// Holds the character prefabs that LoadData reads. It must be assigned before StartLoad
	/// reaches LoadData.
	/// </summary>
	public ResourceMgr resourceMgr;

	void Awake()
	{
		// Written in Awake, which runs before any Start, so code that reads this key at startup
		// sees lobby.
		PlayerPrefs.SetString ("nextSceneState", "lobby");
	}

	// Use this for initialization
	void Start()
	{
		if (only_init == false)
			StartCoroutine (StartLoad ("lobby"));
	}

	/// <summary>
	/// Resets the bar and waits half a second. It then requests the scene load and runs Init and
	/// LoadData synchronously. After that it copies the load progress into the slider once per
	/// frame until the load is done.
	/// </summary>
	public IEnumerator StartLoad(string sceneName)
	{
		loadingSlider.value = 0;
		yield return new WaitForSeconds (0.5f);

		if (!isLoadGame) 
		{
			isLoadGame = true;
			AsyncOperation async = Application.LoadLevelAsync (sceneName);
			// These run before the coroutine's first yield, so GlobalData2 is filled before the
			// new scene can become active.
			Init ();
			LoadData ();
			while (!async.isDone) {
				float progress = async.progress * 100;
				int pRounded = Mathf.RoundToInt (progress);
				// async.progress runs from 0 to 1, the same range as the slider, so it is assigned
				// directly.
				loadingSlider.value = async.progress;
				yield return true;
			}
			// Shows a full bar once the load reports done.
			loadingSlider.value = 1;
		}
	}

	/// <summary>
	/// Loads GlobalData2 from storage, or seeds it with defaults. A missing "InitData" flag is
	/// first created as false. A false flag means first run: the first branch writes every key and
	/// sets the flag, and every later run takes the load branch.
	/// </summary>
	public void Init()
	{
		if(!ES2.Exists("InitData"))
		{
			ES2.Save<bool>(false, "InitData");
		}

		GlobalData2.InitData = ES2.Load<bool>("InitData");
		
		if (GlobalData2.InitData == false)
		{				
			// The flag is saved before the defaults, so the next launch reads these keys instead
			// of resetting them.
			ES2.Save<bool>(true, "InitData");
			ES2.Save<int>(0, "unlockArea");
			ES2.Save<int>(0, "unlockStage");
			ES2.Save<int>(0, "unlockArea2");
			ES2.Save<int>(0, "unlockStage2");
			ES2.Save<int>(0, "currentAreaNumber");
			ES2.Save<int>(0, "currentStageNumber");
			ES2.Save<string>(string.Empty, "puzzleParts");
			ES2.Save<string>(string.Empty,"checkStoryView");
			ES2.Save<float>(0, "starCount");
			ES2.Save<float>(0, "monsterCount");
			ES2.Save<float>(0, "jellyCount");
			ES2.Save<float>(0, "haveCharacterCount");
			ES2.Save<float>(0, "comboCount");
			ES2.Save<float>(0, "gameoverCount");
			ES2.Save<float>(0, "iceCount");
			ES2.Save<float>(0, "bombCount");
			ES2.Save<float>(0, "candleCount");
			ES2.Save<float>(0, "scoreCount");
			ES2.Save<float>(0, "wolfCount");
			ES2.Save<bool>(false, "inapp_unlockStage");


			// The once_ counters are not among the saved keys, and both branches start them at
			// zero.
			GlobalData2.achievementInfo = new AchievementInfo();
			GlobalData2.achievementInfo.starCount = 0;
			GlobalData2.achievementInfo.monsterCount = 0;
			GlobalData2.achievementInfo.jellyCount = 0;
			GlobalData2.achievementInfo.haveCharacterCount = 0;
			GlobalData2.achievementInfo.comboCount = 0;
			GlobalData2.achievementInfo.gameoverCount = 0;
			GlobalData2.achievementInfo.iceCount = 0;
			GlobalData2.achievementInfo.bombCount = 0;
			GlobalData2.achievementInfo.candleCount = 0;
			GlobalData2.achievementInfo.scoreCount = 0;
			GlobalData2.achievementInfo.wolfCount = 0;
			GlobalData2.achievementInfo.once_StarCount = 0;
			GlobalData2.achievementInfo.once_MonsterCount = 0;
			GlobalData2.achievementInfo.once_JellyCount = 0;
			GlobalData2.achievementInfo.once_HaveCharacterCount = 0;
			GlobalData2.achievementInfo.once_ComboCount = 0;
			GlobalData2.achievementInfo.once_GameoverCount = 0;
			GlobalData2.achievementInfo.once_IceCount = 0;
			GlobalData2.achievementInfo.once_BombCount = 0;
			GlobalData2.achievementInfo.once_CandleCount = 0;
			GlobalData2.achievementInfo.once_ScoreCount = 0;
			GlobalData2.achievementInfo.once_WolfCount = 0;

			GlobalData2.inapp_unlockStage = false;

			// Reads back the zeros just written, so both branches fill these fields from storage.
			GlobalData2.unlockArea = ES2.Load<int>("unlockArea");
			GlobalData2.unlockStage = ES2.Load<int>("unlockStage");
			GlobalData2.unlockArea2 = ES2.Load<int>("unlockArea2");
			GlobalData2.unlockStage2 = ES2.Load<int>("unlockStage2");
			GlobalData2.currentAreaNumber = ES2.Load<int>("currentAreaNumber");
			GlobalData2.currentStageNumber = ES2.Load<int>("currentStageNumber");
			// Starts empty on both branches; Init never parses the saved puzzleParts string.
			GlobalData2.puzzleParts = new Dictionary<int, bool> ();

			// Builds stageInfos[area][stage] with zero-based keys that match the
			// StageInfo_*_area_stage save keys, such as StageInfo_StarScore_0_5 for area 0, stage
			// 5.
			GlobalData2.stageInfos = new Dictionary<int, Dictionary<int, StageInfo>>();
			for (int i = 0; i < stageCountInArea.Length; i++) 
			{
				Dictionary<int, StageInfo> tmpDic = new Dictionary<int, StageInfo> ();
				int tmpInt = 1;
				for (int j = 0; j < stageCountInArea [i]; j++) 
				{
					StageInfo tmpStageInfo = new StageInfo ();
					tmpStageInfo.bestTotalScore = 0;
					tmpStageInfo.currentTotalScore = 0;
					tmpStageInfo.bestPercent = 0;

					// The first stage of each area starts at 0 and every other stage at 6.
					// UnlockAreaData sets a stage to 0 when it unlocks it, while SetRoadMapData
					// and the star sum treat 6 as a stage not yet reached.
					if (j == 0)
						tmpStageInfo.starScore = 0;
					else
						tmpStageInfo.starScore = 6;

					// The star sum also skips 999. UnlockAreaData writes 999 here again on unlock
					// unless inapp_unlockStage is set.
					if (i == 0 && j == 30)
						tmpStageInfo.starScore = 999;

					// Every sixth stage carries a puzzle part, numbered from 1 within each area.
					// Because j is zero-based, stages 5, 11 and 17 get parts 1, 2 and 3, and all
					// other stages get 0.
					if ((j + 1) % 6 == 0)
					{
						tmpStageInfo.puzzlePart = tmpInt;
						tmpInt++;
					}
					else
						tmpStageInfo.puzzlePart = 0;

					ES2.Save<int>(tmpStageInfo.bestTotalScore, "StageInfo_BestTotalScore_" + i.ToString() + "_" + j.ToString());
					ES2.Save<int>(tmpStageInfo.currentTotalScore, "StageInfo_CurrentTotalScore_" + i.ToString() + "_" + j.ToString());
					ES2.Save<int>(tmpStageInfo.starScore, "StageInfo_StarScore_" + i.ToString() + "_" + j.ToString());
					ES2.Save<int>(tmpStageInfo.puzzlePart, "StageInfo_PuzzlePart_" + i.ToString() + "_" + j.ToString());
					ES2.Save<int>(tmpStageInfo.bestPercent, "StageInfo_BestPercent_" + i.ToString() + "_" + j.ToString());

					tmpDic.Add(j, tmpStageInfo);
				}
				GlobalData2.stageInfos.Add(i, tmpDic);
			}

			// The starting lineup is three copies of the one owned character, matching the three
			// currentCharacters_N keys saved below.
			GlobalData2.playerInfo = new PlayerInfo();
			GlobalData2.playerInfo.haveCharacters = new List<string>();
			GlobalData2.playerInfo.currentCharacters = new List<string>();
			GlobalData2.playerInfo.newCharacters = new List<string>();
			GlobalData2.playerInfo.haveCharacters.Add("Area1_BlackCat_Normal");
			GlobalData2.playerInfo.currentCharacters.Add("Area1_BlackCat_Normal");
			GlobalData2.playerInfo.currentCharacters.Add("Area1_BlackCat_Normal");
			GlobalData2.playerInfo.currentCharacters.Add("Area1_BlackCat_Normal");

			ES2.Save<string>("Area1_BlackCat_Normal", "haveCharacters");
			// Saved as empty. On reload, splitting an empty string gives one empty entry.
			ES2.Save<string>(string.Empty, "newCharacters");
			ES2.Save<string>("Area1_BlackCat_Normal", "currentCharacters_1");
			ES2.Save<string>("Area1_BlackCat_Normal", "currentCharacters_2");
			ES2.Save<string>("Area1_BlackCat_Normal", "currentCharacters_3");

			GlobalData2.checkStoryView = new List<string>();

			// Music, sound and vibrate are saved as 1 here, but Init does not load them back.
			ES2.Save<int>(1,"MusicVol");
			ES2.Save<int>(1,"SoundVol");
			ES2.Save<int>(1,"Vibrate");
		}
		else
		{					
			// Load branch: reads back the keys the first branch wrote. The achievement totals are
			// stored as floats.
			GlobalData2.unlockArea = ES2.Load<int>("unlockArea");
			GlobalData2.unlockStage = ES2.Load<int>("unlockStage");
			GlobalData2.unlockArea2 = ES2.Load<int>("unlockArea2");
			GlobalData2.unlockStage2 = ES2.Load<int>("unlockStage2");
			GlobalData2.currentAreaNumber = ES2.Load<int>("currentAreaNumber");
			GlobalData2.currentStageNumber = ES2.Load<int>("currentStageNumber");
			GlobalData2.achievementInfo = new AchievementInfo();

			GlobalData2.achievementInfo.starCount = ES2.Load<float>("starCount");
			GlobalData2.achievementInfo.monsterCount = ES2.Load<float>("monsterCount");
			GlobalData2.achievementInfo.jellyCount = ES2.Load<float>("jellyCount");
			GlobalData2.achievementInfo.haveCharacterCount = ES2.Load<float>("haveCharacterCount");
			GlobalData2.achievementInfo.comboCount = ES2.Load<float>("comboCount");
			GlobalData2.achievementInfo.gameoverCount = ES2.Load<float>("gameoverCount");
			GlobalData2.achievementInfo.iceCount = ES2.Load<float>("iceCount");
			GlobalData2.achievementInfo.bombCount = ES2.Load<float>("bombCount");
			GlobalData2.achievementInfo.candleCount = ES2.Load<float>("candleCount");
			GlobalData2.achievementInfo.scoreCount = ES2.Load<float>("scoreCount");
			GlobalData2.achievementInfo.wolfCount = ES2.Load<float>("wolfCount");
			GlobalData2.inapp_unlockStage =ES2.Load<bool>("inapp_unlockStage");
			
			GlobalData2.achievementInfo.once_StarCount = 0;
			GlobalData2.achievementInfo.once_MonsterCount = 0;
			GlobalData2.achievementInfo.once_JellyCount = 0;
			GlobalData2.achievementInfo.once_HaveCharacterCount = 0;
			GlobalData2.achievementInfo.once_ComboCount = 0;
			GlobalData2.achievementInfo.once_GameoverCount = 0;
			GlobalData2.achievementInfo.once_IceCount = 0;
			GlobalData2.achievementInfo.once_BombCount = 0;
			GlobalData2.achievementInfo.once_CandleCount = 0;
			GlobalData2.achievementInfo.once_ScoreCount = 0;
			GlobalData2.achievementInfo.once_WolfCount = 0;

			GlobalData2.puzzleParts = new Dictionary<int, bool> ();

			GlobalData2.stageInfos = new Dictionary<int, Dictionary<int, StageInfo>>();
			// Stage keys are read only for the areas and counts in stageCountInArea, so changing
			// that array changes which keys are read.
			for (int i = 0; i < stageCountInArea.Length; i++) 
			{
				Dictionary<int, StageInfo> tmpDic = new Dictionary<int, StageInfo> ();
				int tmpInt = 1;
				for (int j = 0; j < stageCountInArea[i]; j++) 
				{
					StageInfo tmpStageInfo = new StageInfo ();
					tmpStageInfo.bestTotalScore = ES2.Load<int>("StageInfo_BestTotalScore_" + i.ToString() + "_" + j.ToString());
					tmpStageInfo.currentTotalScore = ES2.Load<int>("StageInfo_CurrentTotalScore_" + i.ToString() + "_" + j.ToString());
					tmpStageInfo.starScore = ES2.Load<int>("StageInfo_StarScore_" + i.ToString() + "_" + j.ToString());
					tmpStageInfo.puzzlePart = ES2.Load<int>("StageInfo_PuzzlePart_" + i.ToString() + "_" + j.ToString());
					tmpStageInfo.bestPercent = ES2.Load<int>("StageInfo_BestPercent_" + i.ToString() + "_" + j.ToString());
					
					tmpDic.Add(j, tmpStageInfo);
				}
				GlobalData2.stageInfos.Add(i, tmpDic);
			}
			
			GlobalData2.playerInfo = new PlayerInfo();
			GlobalData2.playerInfo.haveCharacters = new List<string>();
			GlobalData2.playerInfo.currentCharacters = new List<string>();
			GlobalData2.playerInfo.newCharacters = new List<string>();
			// Owned characters are stored as one comma-separated string. If the key is missing,
			// splitting the empty string gives one empty entry.
			string tmpStr = string.Empty;
			if(ES2.Exists("haveCharacters"))
			   tmpStr = ES2.Load<string>("haveCharacters");
			string[] tmpStrs = tmpStr.Split(',');
			for(int i=0; i<tmpStrs.Length; i++)
			{
				GlobalData2.playerInfo.haveCharacters.Add(tmpStrs[i]);
			}

			if(ES2.Exists("newCharacters"))
				tmpStr = ES2.Load<string>("newCharacters");
			tmpStrs = tmpStr.Split(',');
			for(int i=0; i<tmpStrs.Length; i++)
			{				
				GlobalData2.playerInfo.newCharacters.Add(tmpStrs[i]);
			}
			
			// The lineup is stored as three separate keys, each added only if it exists, so the
			// list holds zero to three names.
			if(ES2.Exists("currentCharacters_1"))
				GlobalData2.playerInfo.currentCharacters.Add(ES2.Load<string>("currentCharacters_1"));
			if(ES2.Exists("currentCharacters_2"))
				GlobalData2.playerInfo.currentCharacters.Add(ES2.Load<string>("currentCharacters_2"));
			if(ES2.Exists("currentCharacters_3"))
				GlobalData2.playerInfo.currentCharacters.Add(ES2.Load<string>("currentCharacters_3"));

			GlobalData2.checkStoryView = new List<string>();
			// Stored as comma-separated text; the empty default from first run splits into one
			// empty entry.
			string[] tmpStrs3 = ES2.Load<string>("checkStoryView").Split(',');
			for(int i=0; i<tmpStrs3.Length; i++)
			{
				GlobalData2.checkStoryView.Add(tmpStrs3[i]);
			}
		}
	}

	/// <summary>
	/// Moves the unlock pointer forward one stage after a clear, but only when the played area and
	/// stage are each at or past the pointer. The bound comes from the current area's stage count.
	/// Example: area 0 has 30 stages and unlock and current are both (0, 29). unlockStage becomes
	/// 30, which is at least 30, so the pointer moves to (1, 0) and that stage's starScore becomes
	/// 0 and is saved.
	/// </summary>
	public static void UnlockAreaData()
	{
		if (GlobalData2.unlockArea <= GlobalData2.currentAreaNumber && GlobalData2.unlockStage <= GlobalData2.currentStageNumber )
		{
			// Runs before the increment, so the achievement checks see the stage just cleared.
			CheckGameCenterAchievements ();

			GlobalData2.unlockStage++;
			// At the end of an area, move to stage 0 of the next area. After the last area's last
			// stage the unlock stays on that stage, which keeps its stars.
			if(GlobalData2.unlockStage >= GlobalData2.stageInfos[GlobalData2.currentAreaNumber].Count )
			{
				GlobalData2.unlockArea++;
				// Set on every crossing of an area end, including a crossing past the last area.
				GlobalData2.isFinalStoryView = true;
				if(GlobalData2.unlockArea >= GlobalData2.stageInfos.Count )
				{
					// The return skips the starScore reset and every save below.
					GlobalData2.unlockArea = GlobalData2.stageInfos.Count-1 ;
					GlobalData2.unlockStage--;
					return;
				}
				else
					GlobalData2.unlockStage = 0;
			}
			GlobalData2.stageInfos[GlobalData2.unlockArea][GlobalData2.unlockStage].starScore = 0;
			// Unless inapp_unlockStage is set, unlocking area 0, stage 30 stores 999 instead of 0,
			// the same value Init seeds there.
			if(!GlobalData2.inapp_unlockStage && GlobalData2.unlockArea == 0 && GlobalData2.unlockStage == 30)
			{
				GlobalData2.stageInfos[GlobalData2.unlockArea][GlobalData2.unlockStage].starScore = 999;
			}
			// Saves only the one stage touched plus the pointer; all other stage keys stay as they
			// are.
			ES2.Save<int>(GlobalData2.stageInfos[GlobalData2.unlockArea][GlobalData2.unlockStage].starScore, "StageInfo_StarScore_" + GlobalData2.unlockArea.ToString() + "_" + GlobalData2.unlockStage.ToString());
			ES2.Save<int>(GlobalData2.unlockArea, "unlockArea");
			ES2.Save<int>(GlobalData2.unlockStage, "unlockStage");
		}
	}

	/// <summary>
	/// Builds GlobalData2.characters from each prefab in PNB_Characters, keyed by prefab name. It
	/// then parses each hero's unlockCondition into either a stage's characterUnlock or an
	/// achievement condition. It needs Init first, because it reads the playerInfo lists and
	/// indexes stageInfos.
	/// </summary>
	public void LoadData()
	{
		GlobalData2.characters = new Dictionary<string, GameCharacterInfo> ();
		GlobalData2.achievementInfo.achievementConditionList = new List<AchievementCondition> ();
		for (int i = 0; i < resourceMgr.PNB_Characters.Count; i++) 
		{
			
			BasicHero tmpBasicHero = resourceMgr.PNB_Characters [i].GetComponent<BasicHero> ();
			GameCharacterInfo tmpChar = new GameCharacterInfo ();

			// For example, Area1_BlackCat_Normal gives area Area1 and name BlackCat; the third
			// part is not used here. A name with no underscore makes tmpStrs[1] throw.
			string[] tmpStrs = resourceMgr.PNB_Characters [i].name.Split ('_');
			
			tmpChar.area = tmpStrs [0];
			tmpChar.name = tmpStrs [1];
			tmpChar.grade = tmpBasicHero.grade;
			
			// Display text is chosen by a substring match on GlobalData2.language. Any language
			// outside the four listed gets the _en fields.
			if (GlobalData2.language.Contains ("ko_KR")) {
				tmpChar.nickName = tmpBasicHero.name_kr;
				tmpChar.info = tmpBasicHero.info_kr;
				tmpChar.status = tmpBasicHero.status_kr;
				tmpChar.required = tmpBasicHero.required_kr;
			} else if (GlobalData2.language.Contains ("ja_JP")) {
				tmpChar.nickName = tmpBasicHero.name_jp;
				tmpChar.info = tmpBasicHero.info_jp;
				tmpChar.status = tmpBasicHero.status_jp;
				tmpChar.required = tmpBasicHero.required_jp;
			} else if (GlobalData2.language.Contains ("zh_CN")) {
				tmpChar.nickName = tmpBasicHero.name_cs;
				tmpChar.info = tmpBasicHero.info_cs;
				tmpChar.status = tmpBasicHero.status_cs;
				tmpChar.required = tmpBasicHero.required_cs;
			} else if (GlobalData2.language.Contains ("zh_TW")) {
				tmpChar.nickName = tmpBasicHero.name_ct;
				tmpChar.info = tmpBasicHero.info_ct;
				tmpChar.status = tmpBasicHero.status_ct;
				tmpChar.required = tmpBasicHero.required_ct;
			} else {
				tmpChar.nickName = tmpBasicHero.name_en;
				tmpChar.info = tmpBasicHero.info_en;
				tmpChar.status = tmpBasicHero.status_en;
				tmpChar.required = tmpBasicHero.required_en;
			}
			
			tmpChar.speed = tmpBasicHero.speed;
			tmpChar.dotcount = tmpBasicHero.moveGauge;
			tmpChar.hero_skills = tmpBasicHero.hero_skills;
			tmpChar.hero_skills_value = tmpBasicHero.hero_skills_value;
			tmpChar.hero_skill_conditions = tmpBasicHero.hero_skill_conditions;
			tmpChar.hero_skill_conditions_value = tmpBasicHero.hero_skill_conditions_value;
			
			tmpChar.nickName_kr = tmpBasicHero.name_kr;
			tmpChar.nickName_en = tmpBasicHero.name_en;
			tmpChar.nickName_jp = tmpBasicHero.name_jp;
			tmpChar.nickName_cs = tmpBasicHero.name_cs;
			tmpChar.nickName_ct = tmpBasicHero.name_ct;
			
			tmpChar.info_kr = tmpBasicHero.info_kr;
			tmpChar.info_en = tmpBasicHero.info_en;
			tmpChar.info_jp = tmpBasicHero.info_jp;
			tmpChar.info_cs = tmpBasicHero.info_cs;
			tmpChar.info_ct = tmpBasicHero.info_ct;
			
			tmpChar.status_kr = tmpBasicHero.status_kr;
			tmpChar.status_en = tmpBasicHero.status_en;
			tmpChar.status_kr = tmpBasicHero.status_kr;
			tmpChar.status_cs = tmpBasicHero.status_cs;
			tmpChar.status_ct = tmpBasicHero.status_ct;
			
			tmpChar.required_kr = tmpBasicHero.required_kr;
			tmpChar.required_en = tmpBasicHero.required_en;
			tmpChar.required_jp = tmpBasicHero.required_jp;
			tmpChar.required_cs = tmpBasicHero.required_cs;
			tmpChar.required_ct = tmpBasicHero.required_ct;
			
			// The state ends as LINEUP if the name is in the lineup, otherwise HAVE if it is
			// owned, otherwise LOCK. The lineup check runs second, so it wins.
			tmpChar.state = GameCharacterInfo.HOLDSTATE.LOCK;
			if (GlobalData2.playerInfo.haveCharacters.Exists (obj => obj.Equals (resourceMgr.PNB_Characters [i].name))) 
			{
				tmpChar.state = GameCharacterInfo.HOLDSTATE.HAVE;				
			}			
			
			if (GlobalData2.playerInfo.currentCharacters.Exists (obj => obj.Equals (resourceMgr.PNB_Characters [i].name))) 
			{
				tmpChar.state = GameCharacterInfo.HOLDSTATE.LINEUP;				
			}			
			
			// Add throws on a repeated prefab name, so prefab names must be unique.
			GlobalData2.characters.Add (resourceMgr.PNB_Characters [i].name, tmpChar);
			
			// A character with no condition is already in the catalogue and only skips the parsing
			// below.
			if (tmpBasicHero.unlockCondition == null || tmpBasicHero.unlockCondition == string.Empty)
				continue;

			// The condition format is kind:fields. For unlock:2,5 the fields are a one-based area
			// and stage, so stageInfos[1][4] gets this character's name; that stage must exist or
			// the lookup throws.
			string[] tmpStr = tmpBasicHero.unlockCondition.Split (':');
			
			if (tmpStr [0] == "unlock") {
				string[] tmpStr2 = tmpStr [1].Split (',');
				int tmp1 = int.Parse (tmpStr2 [0]) - 1;
				int tmp2 = int.Parse (tmpStr2 [1]) - 1;
				
				GlobalData2.stageInfos [tmp1] [tmp2].characterUnlock = resourceMgr.PNB_Characters [i].name;
			} else if (tmpStr [0] == "condition") {
				// For condition:type,name,value the first field selects ONCE when it equals the
				// literal below and CUMULATIVE otherwise. The third field is parsed as a float.
				string[] tmpStr2 = tmpStr [1].Split (',');
				AchievementCondition tmpAchievementCondition = new AchievementCondition ();
				
				if (tmpStr2 [0] == "단판")
					tmpAchievementCondition.type = AchievementCondition.AchievementType.ONCE;
				else
					tmpAchievementCondition.type = AchievementCondition.AchievementType.CUMULATIVE;
				
				tmpAchievementCondition.name = tmpStr2 [1];
				tmpAchievementCondition.value = float.Parse (tmpStr2 [2]);
				tmpAchievementCondition.characterName = resourceMgr.PNB_Characters [i].name;
				
				GlobalData2.achievementInfo.achievementConditionList.Add (tmpAchievementCondition);
			}	
		}
	}

	static public void allClear()
	{
	}

	/// <summary>
	/// Unlocks Play Games achievements based on the unlock pointer's zero-based position: area 0
	/// stages 9, 29 and 49, area 1 stage 39, and area 2 stage 39, which unlocks two. It then adds
	/// starScore over every stage, leaving out the markers 6 and 999.
	/// </summary>
	static public void CheckGameCenterAchievements()
	{
		if (GlobalData2.unlockArea == 0 && GlobalData2.unlockStage == 9) {
			PlayGameServices.unlockAchievement ("ACHIEVEMENT_ID_1", true);
			print("MY_NAME_IS_MARIE");
		}
		if (GlobalData2.unlockArea == 0 && GlobalData2.unlockStage == 29) {
			PlayGameServices.unlockAchievement ("ACHIEVEMENT_ID_2", true);
			print("THE_BEST_DISH");
		}
		if (GlobalData2.unlockArea == 0 && GlobalData2.unlockStage == 49) {
			PlayGameServices.unlockAchievement ("ACHIEVEMENT_ID_3", true);
			print("THE_SOUND_OF_FANTASIA");
		}
		if (GlobalData2.unlockArea == 1 && GlobalData2.unlockStage == 39) {
			PlayGameServices.unlockAchievement ("ACHIEVEMENT_ID_4", true);
			print("YOU_ME_AND_WE");
		}
		if (GlobalData2.unlockArea == 2 && GlobalData2.unlockStage == 39) {
			PlayGameServices.unlockAchievement ("ACHIEVEMENT_ID_5", true);
			print("THE_END_OF_HER_JOURNEY");
			PlayGameServices.unlockAchievement ("ACHIEVEMENT_ID_6", true);
			print("WE_ARE_FAMILY");
		}
		
		// Only earned stars count. For example, stages holding 3, 2 and 6 add up to 5.
		int enumSStarCount = 0;
		int stageCount = 300;

		foreach (KeyValuePair <int, Dictionary<int, StageInfo>> kvp in GlobalData2.stageInfos) 
		{
			foreach (KeyValuePair <int, StageInfo> kvp2 in kvp.Value) 
			{
				if(kvp2.Value.starScore != 6 && kvp2.Value.starScore != 999)
					enumSStarCount += kvp2.Value.starScore;
			}
		}
	}
}
