/*
 * A countdown enemy: after its one-second appear delay it goes from idle straight into attack,
 * where a label counts down whole seconds and the bomb detonates when explosionTime reaches zero.
 * Detonation either hurts the character or, for explosionItem bombs, removes objects within
 * attackDistance through gameSystemMgr.deleteObjs, then drops the item and enters the dead state.
 * The dead state takes one fixed step: it reports Update_BombDead and parks the bomb at y 10000.
 * FixedUpdate drives all of it through action.
 */
using UnityEngine;
using System.Collections;

public class Mon_BombBase : EnemyBase
{
	[SerializeField] private float explosionTime;	//폭발시까지 남은 시간. 시간을 정수화 한 값.
	[SerializeField] private DuTimeCheck CountTime;
	[SerializeField] private int explosionCount;	//1초마다 폭발의 숫자 표시를 갱신.
	[SerializeField] public tk2dTextMesh text;
	[SerializeField] public bool explosionItem;

	private void Awake()
	{
		_init();
	}

	private void FixedUpdate()
	{
		action();
	}
	
	public override void _init()
	{
		//경직 딜레이용
		MoveDelayTime = new DuTimeCheck();
		MoveDelayTime.Set_timeCheck(0.0f);
		MoveDelayTime.Set_timeCount(Get_MoveTimeCount());
		//폭발 시간
		AttackDelayTime = new DuTimeCheck();
		AttackDelayTime.Set_timeCheck(0.0f);
		// The inspector value explosionTime is the countdown length, kept here; _Process_AttackAction
		// decrements explosionTime and Update_Live fills it again from here.
		AttackDelayTime.Set_timeCount(explosionTime);
		//초마다 카운트 다운 시간 갱신
		CountTime = new DuTimeCheck();
		CountTime.Set_timeCheck(0.0f);
		CountTime.Set_timeCount(1.0f);
		//안씀
		AMoveDelayTime = new DuTimeCheck();
		AMoveDelayTime.Set_timeCheck(0.0f);
		AMoveDelayTime.Set_timeCount(1.0f);
		AliveDelayTime = new DuTimeCheck();
		AliveDelayTime.Set_timeCheck(0.0f);
		AliveDelayTime.Set_timeCount(1.0f);
		//정수형 전환
		explosionCount = (int)explosionTime;
		
		//숫자 삽입
		if(text != null)
		{
			// The label shows the integer part; an explosionTime of 5.7 displays "5".
			text.text = explosionCount.ToString();
		}

		myTrans = transform;
		imDead = false;
		icanAttack = true;
		imAlive = false;
		targeting = false;
		actionState = ActionState.idle;
		if(PlayerPrefs.GetInt("AttackGrid") == 1)
		{
            attackGrid = true;
		}
		else
		{
            attackGrid = false;
		}
	}

	//몬스터의 행동
	protected override	 void action()
	{
		if(!imAlive)
		{
			return;
		}
		
		if(avlieDelayCheck)
		{
			if(AliveDelayTime.TimeCheck())
			{
				// Both timers restart when the body appears, so the countdown runs only while the
				// bomb is visible.
				AttackDelayTime.Update_TimeCheck();
				CountTime.Update_TimeCheck();
				BodayTrans.localPosition = new Vector3(0.0f, 0.0f, 0.0f);
				// The label count starts again from the whole seconds explosionTime holds.
				explosionCount = (int)explosionTime;
				avlieDelayCheck = false;
			}
			else
			{
				return;
			}
		}

		switch(actionState)
		{
			case ActionState.idle:
				_Process_Idle();
				break;

			case ActionState.hurt:
				actionState = ActionState.idle;
				break;

			case ActionState.dead:
				_Process_Dead();
				break;

			case ActionState.attack:
				_Process_AttackAction();
				break;

			case ActionState.stun:
				_Process_Stun();
				break;

			default:
				break;
		}

		return;
	}

	//자폭했을때 팀킬등은 일단 패스.
	protected override void _Process_AttackAction()
	{
		// A stored "break" value of 1 freezes the countdown.
		if(PlayerPrefs.GetInt("break") == 1)
		{
			return;
		}
		
		if(text != null)
		{
			text.text = explosionCount.ToString();
		}
		
		//TimeRimit(timescale에 영향을 받는다.)
		if(explosionCount > 0 && CountTime.TimeCheck())
		{
			explosionCount--;
			explosionTime--;
			CountTime.Update_TimeCheck();
			if(explosionCount <= 3)
			{
                gameSystemMgr.soundMgr.PlaySound("28_BombWarning");
			}
		}
		
		if(explosionTime <= 0.0f)
		{
			// The Vector2 casts drop z, so range is measured in the xy plane only.
			float distance = Vector2.Distance((Vector2)myTrans.position, (Vector2)TargetOb.position);
			
			if(distance < attackDistance && gameSystemMgr.IsGrid())
			{
				gameSystemMgr.ingameUI_Mgr.ui_effect_order("bomber", myTrans.position, 0);
				if(explosionItem)
				{
					gameSystemMgr.deleteObjs(myTrans.position, attackDistance);
				}
				else
				{
                    characterbase.ImHurt(1, false);
					gameSystemMgr.ingameUI_Mgr.ui_order("boom", "on", "none", "none");
				}
			}

			explosionCount = 1;
			// nowHp 0 and imDead make ImHurt ignore any further hits.
			nowHp = 0;
			imDead = true;
			
			//죽었을때
			EnemyMg.ShowItem(myTrans.localPosition, myGold);
			actionState = ActionState.dead;
			// Cleared so _Process_Dead shows no score popup after a detonation.
			isResultScore = false;

			if(explosionItem)
			{
				gameSystemMgr.ingameUI_Mgr.ui_effect_order("week_bomber", myTrans.position, 0);
				gameSystemMgr.deleteObjs(myTrans.position, attackDistance);
			}
			else
			{
				gameSystemMgr.ingameUI_Mgr.ui_effect_order("bomber", myTrans.position, 0);
                D3newEff4charaBase.special_eff_order("screen", "screen_light_red", new Vector3(8, 9, -1), -1, 90, 3, 0, 0);
				gameSystemMgr.ingameUI_Mgr.ui_order("boom", "on", "none", "none");
				characterbase.ImHurt(1, false);
			}
		}
	}

	protected override void _Process_Idle()
	{
		actionState = ActionState.attack;
	}

	//EnemyMg가 몬스터 출생. 생체리스트에 달아 놓을까 했지만 방식에서 소모되는 자원 효율을 생각하여 현 방식으로 고수함.
	public override void Update_Live(Vector3 _pos)
	{
		imDead = false;
		myTrans.position = _pos;
		// The body stays lifted until action's alive delay returns it to local zero.
		BodayTrans.position = new Vector3(BodayTrans.localPosition.x, 10000.0f, BodayTrans.localPosition.z);
		imAlive = true;
		nowHp = maxHp;
		// Refills the remaining time from the length set in _init, so every life starts a full
		// countdown.
		explosionTime = AttackDelayTime.timeCount;
		
		AliveDelayTime.Update_TimeCheck();
		avlieDelayCheck = true;
		AttackDelayTime.Update_TimeCheck();
		actionState = ActionState.idle;
	}

	//몬스터가 데미지을 입을때
	public override void ImHurt(Vector3 _pos, bool _nonPush = false, int _attack=1, bool _dead = false, bool resultScore = false)
	{
		if(imDead || !imAlive)
		{
			return;
		}
		
		isResultScore = resultScore;
		nowHp -= _attack;
		
		// Same _dead rule as other enemies; a bomb killed here goes to dead without ShowItem,
		// unlike a detonation.
		if(_dead && nowHp <= 0)
		{
			imDead = true;
			print("Dead");
			actionState = ActionState.dead;
		}
	}

	public override void Set_Alive(bool _bool)
	{
		imAlive = _bool;

		// Restarts the attack timer on every call, including Set_Alive(false).
		AttackDelayTime.Update_TimeCheck();
	}

	//몬스터 경직
	protected override void _Process_Stun()
	{
		if(imDead)
		{
			actionState = ActionState.dead;
		}

		if(stunTime < Time.timeSinceLevelLoad)
		{
			actionState = ActionState.idle;
			nowHp = maxHp;
            D3newEff4charaBase.special_eff_order("monster", "eff_stun_off", new Vector3(0, 0, -1), 1, 0, 3, 0, 0);
            common_enemy_controller.ingame_character_ani_order("idle");
    }
    Check_GridLine(myTrans.position);
	}

	//monster is DEAD
	protected override void _Process_Dead()
	{
		// Runs in the single fixed step after dying; action then returns early because imAlive is
		// false.
		imAlive = false;
		actionState = ActionState.idle;
		EnemyMg.Update_BombDead();

		if(isResultScore)
		{
			gameSystemMgr.ingameUI_Mgr.ui_effect_order("score_plus", myTrans.position, resultScore);
		}
		myTrans.position = new Vector3(myTrans.position.x, 10000.0f ,myTrans.position.z);		 
	}

	IEnumerator gameOver()
	{
		GameLogMgr.type = "fail";
		GameLogMgr.fail_type = "bomber";
        PlayerPrefs.SetInt("break", 1);
		yield return new WaitForSeconds(1.0f);
		
		gameSystemMgr.ingameUI_Mgr.ui_order("game_over", "data", "MBM", gameSystemMgr.totalScore.ToString());
		gameSystemMgr.ingameUI_Mgr.ui_order("game_over", "on", "none", "none");
	}
}
