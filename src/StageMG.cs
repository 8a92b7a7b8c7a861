/*
 * Sets up a stage when the scene starts. It restores the saved time scale, creates the player and
 * copies the stage table, then builds enemies and bullets from the entry at nowStage. Create_Enemy
 * and Create_Etc index stageDate[nowStage], so Create_Stage must run first and nowStage must be a
 * valid index. Both also pass Target and TargetBase, which come from Get_PlayerInfo, to the
 * managers. StageClear records the result and freezes time.
 */
using UnityEngine;

public class StageMG : MonoBehaviour
{
	[SerializeField]
	StageDate[]		stageDate;

	[SerializeField]
	StageInit		Stageinfo;
	[SerializeField]
	Transform		myTrans;
	[SerializeField]
	CharacterMG		CharacterMg;
	[SerializeField]
	Transform		Target;
	[SerializeField]
	CharacterBase	TargetBase;
	[SerializeField]
	EnemyMG			EnemyMg;
	[SerializeField]
	int				appearWrathNum;
	[SerializeField]
	BulletMG		BulletMg;
	[SerializeField]
	ItemMG			ItemMg;




	


	[SerializeField]
	GameObject		StageInfoPanel;
	[SerializeField]
	UILabel			stageNum;

	[SerializeField]
	float			stageInfo_ShowTime;
	[SerializeField]
	bool			stageInfoShow;

	[SerializeField]
	int nowStage;
	
	
	public GameSystemMgr	gameSystemMgr;
	public new_ingame_ui		InGameUIBase;

	public	void	Create_Player()
	{
		CharacterMg.Create_Character();
	}
	
	void	Create_Stage()
	{

		_GetStageInfo();

		stageDate = Stageinfo.StageInfo;
	}
	void	Create_Enemy()
	{
		EnemyMg.Set_TargetData(Target, TargetBase);
		EnemyMg.Set_EnemyNum(stageDate[nowStage].wisANum, stageDate[nowStage].wisBNum, stageDate[nowStage].wisCNum, stageDate[nowStage].wisDNum);
		EnemyMg.Create_Enemy();
		EnemyMg.Create_Sasin(stageDate[nowStage].sasin.maxNum);

		EnemyMg.set_ActiveEnemy(true);
        EnemyMg.Set_maxEnemyNum(stageDate[nowStage].maxEnemyNum);

	}
	
	void Create_Etc()
	{
		BulletMg.Set_TargetData(Target, TargetBase);
		BulletMg.Set_GameSystemMg(gameSystemMgr);
		BulletMg.CreateBullet();
		BulletMg.CreateGBullet(stageDate[nowStage].gbullet.Num);

		BulletMg.Set_GbulletApperTime(stageDate[nowStage].gbullet.AppearTime);
	}
	
	// Use this for initialization
	void Start ()
	{

		Application.targetFrameRate = 60;
		// A stored scale of 0 and a missing value both give a scale of 1.
		if (PlayerPrefs.GetFloat("timeScale") == 0f)
			Time.timeScale = 1f;
		else
			Time.timeScale = PlayerPrefs.GetFloat("timeScale");
		
		
		myTrans = transform;
		Create_Player();
		Create_Stage();
		Create_Enemy();
		Create_Etc();
		CharacterMg.Update_PlayerState();		
		BulletMg.Set_GBulletActive(true);
		
	}	

	void _Init_Stage()
	{
		EnemyMg.Set_TargetData(Target, TargetBase);
		EnemyMg.Create_Enemy();
		EnemyMg.set_ActiveEnemy(true);

	}
	
	public void StageClear(int _int)
	{
		// Example: stage_select "1_2" with _int 3 stores stage1_2 = 103. The live scale is saved
		// before freezing, so the next Start restores it.
		PlayerPrefs.SetInt("stage" + PlayerPrefs.GetString("stage_select"), 100 + _int);
		PlayerPrefs.SetFloat("timeScale", Time.timeScale);
		Time.timeScale = 0f;
	}

	void _StageUpdate()
	{
		string tmp = PlayerPrefs.GetString("stage_select");
		// Unlocks the next stage in the 1_1 to 1_5 chain by writing 100, but only if its key is
		// still 0, so an existing score is kept.
		switch(tmp)
		{
			
		case "1_1":
			if(PlayerPrefs.GetInt("stage1_2") == 0)
				PlayerPrefs.SetInt("stage1_2", 100);
			break;
		case "1_2":
			if(PlayerPrefs.GetInt("stage1_3") == 0)
				PlayerPrefs.SetInt("stage1_3", 100);
			break;
		case "1_3":
			if(PlayerPrefs.GetInt("stage1_4") == 0)
				PlayerPrefs.SetInt("stage1_4", 100);
			break;
		case "1_4":
			if(PlayerPrefs.GetInt("stage1_5") == 0)
				PlayerPrefs.SetInt("stage1_5", 100);
			break;

		}
		
 	}

	void _GetStageInfo()
	{
		string _tmp;
		_tmp = PlayerPrefs.GetString("stage_select");
		stageInfoShow = true;
		// Marks the stage info to be shown until 3 s after the level loaded.
		stageInfo_ShowTime = Time.timeSinceLevelLoad + 3f;
	}

	public void Get_PlayerInfo(Transform _trans, CharacterBase _base)
	{
		Target = _trans;
		TargetBase = _base;
	}
}
