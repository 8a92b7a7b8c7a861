/*
 * Fills the lobby road map for one area. SetRoadMapData passes each stage's starScore to the area
 * manager and picks the stage to select. An area missing from stageInfos is first added with 30
 * stages, all at starScore 6.
 */
using UnityEngine;
using System.Collections.Generic;

public class LobbySettingMgr : MonoBehaviour
{
	public lobby_total_manager lobbyTotalMgr;
	public area_total_manager areaTotalMgr;
	public area_area_manager areaAreaMgr;
	public area_stage_manager areaStageMgr;


	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}

	public void Init()
	{

	}

	public void SetRoadMapData(int num)
	{
		areaTotalMgr.area_all_data[0] = 0;
		
		if (!GlobalData2.stageInfos.ContainsKey (num)) {
			Dictionary<int, StageInfo> areaDic = new Dictionary<int, StageInfo> ();
			for (int i = 0; i < 30; i++) {
				StageInfo tmpStageInfo = new StageInfo ();
				tmpStageInfo.bestTotalScore = 0;
				tmpStageInfo.currentTotalScore = 0;
				tmpStageInfo.puzzlePart = 0;
				tmpStageInfo.starScore = 6;
				
				areaDic.Add (i, tmpStageInfo);
			}
			GlobalData2.stageInfos.Add (num, areaDic);
		}
		
		int[] tmpArr = new int[GlobalData2.stageInfos [num].Count];		
		int tmp2 = 0;
		bool tmpBool = false;
		
		for (int i = 0; i < GlobalData2.stageInfos[num].Count; i++) 
		{			
			// Indexes stages 0 to Count-1, so stage keys must run without gaps from 0.
			tmpArr [i] = GlobalData2.stageInfos [num] [i].starScore;
			
			if(!tmpBool && GlobalData2.stageInfos[num][i].starScore == 6)
			{		
				tmp2 = i;
				tmpBool = true;
			}
		}		
		
		areaTotalMgr.area_data_01 = tmpArr;
		
		// Selects the smaller of the first stage at 6 and unlockStage; for example, a first 6 at
		// 12 with unlockStage 11 selects 11. If no stage is at 6, tmp2 stays 0 and stage 0 is
		// selected.
		if (tmp2 < GlobalData2.unlockStage) {
			areaTotalMgr.area_stage_manager.stage_point_select = tmp2;
		}
		else
			areaTotalMgr.area_stage_manager.stage_point_select = GlobalData2.unlockStage;


	}

}
