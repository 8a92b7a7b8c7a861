// The loading scene: the first launch creates the save, a later one loads it, and the lobby loads behind the slider.
using System.Collections.Generic;
using UnityEngine;
using Xunit;

/// <summary>
/// Runs the loading scene frame by frame with GameTest's Load and Engine, then checks the scene it
/// switches to, the slider's progress and what ES2 and GlobalData2 hold afterwards. The first test
/// reads the defaults of a fresh save. The second runs one launch so the save exists, overwrites
/// some keys, clears the static stage table and loads the scene again so the edited values are read
/// back. The third checks data read from the heroes while loading.
/// </summary>
public class LoadingTests : GameTest
{
	[Fact]
	public void FirstLaunchCreatesTheSaveThenTheLobbyLoadsWhileTheSliderFollows()
	{
		Load("LoadingScene");
		UISlider slider = Object.FindObjectOfType<InitData>().loadingSlider;
		List<float> seen = new List<float>();
		// Samples the slider once per frame until the scene changes, capped at 100 frames so a
		// load that does not finish ends the loop and fails the asserts below instead of hanging.
		while (Application.loadedLevelName == "LoadingScene" && seen.Count < 100)
		{
			seen.Add(slider.value);
			Engine.Step();
		}
		Assert.Equal("lobby", Application.loadedLevelName);
		Assert.Equal("lobby", PlayerPrefs.GetString("nextSceneState"));
		// The first sample is taken before any step, so it must be 0; the last, from the final
		// loading frame, must have reached 0.8, and no sample may drop below the one before it.
		Assert.Equal(0f, seen[0]);
		Assert.True(seen[seen.Count - 1] >= 0.8f);
		for (int i = 1; i < seen.Count; i++)
			Assert.True(seen[i] >= seen[i - 1]);
		Assert.True(ES2.Load<bool>("InitData"));
		Assert.Equal(3, GlobalData2.stageInfos.Count);
		Assert.Equal(50, GlobalData2.stageInfos[0].Count);
		// Star scores are saved per area and stage as StageInfo_StarScore_{area}_{stage}: stage 0
		// of area 0 starts at 0, stage 3 of area 1 at 6 and stage 30 of area 0 at 999, codes the
		// lobby's stage points turn into looks.
		Assert.Equal(0, ES2.Load<int>("StageInfo_StarScore_0_0"));
		Assert.Equal(6, ES2.Load<int>("StageInfo_StarScore_1_3"));
		Assert.Equal(999, GlobalData2.stageInfos[0][30].starScore);
		Assert.Equal(1, GlobalData2.stageInfos[0][5].puzzlePart);
		Assert.Equal("Area1_BlackCat_Normal", ES2.Load<string>("currentCharacters_2"));
		Assert.Equal(1, ES2.Load<int>("MusicVol"));
	}

	[Fact]
	public void ALaterLaunchLoadsTheSaveIntoTheGameState()
	{
		Load("LoadingScene");
		// Runs the first launch for forty frames before the save is edited.
		Engine.Run(40);
		ES2.Save(4, "unlockStage");
		ES2.Save(2, "StageInfo_StarScore_0_3");
		ES2.Save("Area1_BlackCat_Normal,Area1_WhiteCat_Great", "haveCharacters");
		ES2.Save("Area1_WhiteCat_Great", "currentCharacters_1");
		ES2.Save(3f, "gameoverCount");
		GlobalData2.stageInfos = null;
		Load("LoadingScene");
		Engine.Run(40);
		Assert.Equal(4, GlobalData2.unlockStage);
		Assert.Equal(2, GlobalData2.stageInfos[0][3].starScore);
		Assert.Equal(3f, GlobalData2.achievementInfo.gameoverCount);
		// haveCharacters is a comma-separated list; the lineup comes from currentCharacters_1 to
		// _3, so slot 1 becomes the white cat while slots 2 and 3 keep the black cat from the
		// first launch, and the unowned dog stays LOCK.
		Assert.Equal(new[] { "Area1_WhiteCat_Great", "Area1_BlackCat_Normal", "Area1_BlackCat_Normal" }, GlobalData2.playerInfo.currentCharacters);
		Assert.Equal(GameCharacterInfo.HOLDSTATE.LINEUP, GlobalData2.characters["Area1_WhiteCat_Great"].state);
		Assert.Equal(GameCharacterInfo.HOLDSTATE.LOCK, GlobalData2.characters["Area2_Dog_Normal"].state);
	}

	[Fact]
	public void CharacterUnlockConditionsAreReadFromTheHeroes()
	{
		Load("LoadingScene");
		Engine.Run(30);
		// Stage 4 of area 0 names the white cat as its unlock, and the first achievement condition
		// unlocks the dog after a cumulative 30 of monster.
		Assert.Equal("Area1_WhiteCat_Great", GlobalData2.stageInfos[0][4].characterUnlock);
		AchievementCondition condition = GlobalData2.achievementInfo.achievementConditionList[0];
		Assert.Equal(AchievementCondition.AchievementType.CUMULATIVE, condition.type);
		Assert.Equal("monster", condition.name);
		Assert.Equal(30f, condition.value);
		Assert.Equal("Area2_Dog_Normal", condition.characterName);
		Assert.Equal("Puppy", GlobalData2.characters["Area2_Dog_Normal"].nickName);
		Assert.Equal(3.5f, GlobalData2.characters["Area1_BlackCat_Normal"].speed);
	}
}
