using System.Collections.Generic;

/// <summary>
/// The game's state shared across scenes: InitData fills it from the save, and the lobby and in-game
/// screens read and change it.
/// </summary>
public static class GlobalData2
{
	// Locale such as "ko_KR", set by AndroidManager; empty until then so Contains checks still work.
	public static string language = string.Empty;
	public static bool userLogin;

	public static bool InitData;
	public static bool inapp_unlockStage;
	public static bool isFinalStoryView;

	public static int unlockArea;
	public static int unlockStage;
	public static int unlockArea2;
	public static int unlockStage2;
	public static int currentAreaNumber;
	public static int currentStageNumber;

	public static List<string> checkStoryView;
	public static Dictionary<int, bool> puzzleParts;
	public static Dictionary<int, Dictionary<int, StageInfo>> stageInfos;
	public static Dictionary<string, GameCharacterInfo> characters;
	public static PlayerInfo playerInfo;
	public static AchievementInfo achievementInfo;
}
