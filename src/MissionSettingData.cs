/*
 * Stores mission settings as inspector fields: score and combo thresholds, quest and sub-quest
 * lists with their value strings, and star cutoffs.
 */
using UnityEngine;
using System.Collections.Generic;

public class MissionSettingData : MonoBehaviour {

	public float maxScoreValue;
	public float[] gradeValue;
	public float[] comboValue;

	public GameSystemMgr.Quest[] Quests;
	public string[] QuestValues;
	public GameSystemMgr.SubQuest[] SubQuests;
	public string[] SubQuestValues;
	public Dictionary<string, List<iceQuestData>> iceQuestDatas;
	public int starScore2;
	public int starScore3;

}

public class iceQuestData
{
	public GameSystemMgr.SubQuest quest;
	public string value;
}
