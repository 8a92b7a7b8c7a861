/*
 * Plain data holders with public fields and no methods. Each condition bundles a type, a name, a
 * float value and a character name. The info object keeps a list of conditions and two parallel
 * sets of float counters, one unprefixed and one prefixed once_.
 */
using System.Collections.Generic;

public class AchievementCondition
{
	public enum AchievementType
	{
		ONCE,
		CUMULATIVE
	}
	public AchievementType type;
	public string name;
	public float value;
	public string characterName;
}

public class AchievementInfo
{
	/// <summary>
	/// Not initialized here, so it stays null until assigned.
	/// </summary>
	public List<AchievementCondition> achievementConditionList;

	public float starCount = 0;
	public float monsterCount = 0;
	public float jellyCount = 0;
	public float haveCharacterCount = 0;
	public float comboCount = 0;
	public float gameoverCount = 0;
	public float iceCount = 0;
	public float bombCount = 0;

	public float candleCount = 0;
	public float scoreCount = 0;
	public float wolfCount = 0;

	//스테이지 클리어(한 번)
	public float once_StarCount = 0;
	public float once_MonsterCount = 0;
	public float once_JellyCount = 0;
	public float once_HaveCharacterCount = 0;
	public float once_ComboCount = 0;
	public float once_GameoverCount = 0;
	public float once_IceCount = 0;
	public float once_BombCount = 0;
	public float once_CandleCount = 0;
	public float once_ScoreCount = 0;
	public float once_WolfCount = 0;
}
