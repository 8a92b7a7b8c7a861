/*
 * A stationary enemy that, while recall is enabled, periodically turns an attack animation toward
 * the target and then has EnemyMg spawn an enemy at its own position. FixedUpdate runs the idle,
 * stun and dead states through action, and Update runs the recall state on its own, so the spawn
 * waits until the animation player raises iCanAttack. A single hit kills it, and once the dead
 * timer runs out it stops acting and is parked at y 10000.
 */
using UnityEngine;

//소환의 별
public class PortalBase : EnemyBase {
	
	/// <summary>
	/// Set only through Update_Recall; while it is false, _Process_Idle returns before ordering any
	/// animation.
	/// </summary>
	[SerializeField]protected bool icanRecall;		//소환 가능 여부
	[SerializeField]protected DuTimeCheck RecallDelayTime;	//적 소환 가능 시간
	[SerializeField]protected DuTimeCheck DeadTimeCheck;
	public float recallTime;		
	public float attackangle;
	
	private void Awake()
	{
		float angle = GetAngle(myTrans.position, TargetOb.position);
		
		AngelAniplayer.order_act(angle,"idle");
		RecallDelayTime = new DuTimeCheck();
		// The recall interval is copied from the inspector value recallTime once, in Awake, so
		// later changes to recallTime do not reach the timer.
		RecallDelayTime.Set_timeCheck(0.0f);
		RecallDelayTime.Set_timeCount(recallTime);
		 
		DeadTimeCheck = new DuTimeCheck();
		DeadTimeCheck.Set_timeCheck(0.0f);
		// ImHurt restarts this timer, and _Process_Dead keeps the portal in place until the count
		// of 2.0 elapses.
		DeadTimeCheck.Set_timeCount(2.0f);
		
		_init();
	}
	
	public void Set_EffMg(eff_manager _effMg)
	{
		eff_managerBase = _effMg;
	}
	
	public override void _init()
	{
		myType = EnemyType.portal;
		
		myTrans = transform;
		
		imDead = false;
		// imAlive stays false after _init, so action does nothing until something outside this
		// class makes the portal alive.
		imAlive = false;
	}
	
	protected override void _Process_Dead()
	{
		if(!AngelAniplayer.dead)
		{
			AngelAniplayer.order_hurt("dead");
		}
		
		if(DeadTimeCheck.TimeCheck())
		{
			imAlive = false;
			actionState = ActionState.idle;
			// The object is parked at y 10000 and not deactivated, keeping its x and z.
			myTrans.position = new Vector3(myTrans.position.x, 10000.0f ,myTrans.position.z);			
		}
	}
	
	//몬스터의 행동. 한대 맞아서 쓰러지는 모션이 없다. 공중에 떠있으니까.
	protected override void action()
	{
		// This runs before the imAlive check, so a killed portal keeps being ordered into the dead
		// animation until its animation player reports dead.
		if(imDead && !AngelAniplayer.dead)
		{
			AngelAniplayer.order_hurt("dead");
			if(imBoss)
			{
				EnemyMg.Update_BossDead();
			}
		}

		if(!imAlive)
		{
			return;
		}

		//행동 분기, FSM
		switch(actionState)
		{
			// Recall has no case here because Update calls _Process_ReCall every frame while
			// actionState is recall.
			case ActionState.idle:
				_Process_Idle();
				break;

			case ActionState.stun:
				break;

			case ActionState.dead:
				_Process_Dead();
				break;

			default:
				break;
		}

		return;
	}

	//하고있는게 없을때 대기 상태
	protected override void _Process_Idle()
	{
		if(! icanRecall)
		{
			return;
		}
		
		float recallAngle = GetAngle(myTrans.position, TargetOb.position);
		
		if(RecallDelayTime.TimeCheck())
		{		
			// The delay timer restarts when the attack animation starts, so the next recall is
			// counted from this one; the stored angle keeps _Process_ReCall facing the same way.
			if(AngelAniplayer.now_idle != "idle_attack")
			{	RecallDelayTime.Update_TimeCheck();
				AngelAniplayer.order_act(recallAngle, "idle_attack");
				attackangle = recallAngle;
				actionState = ActionState.recall;
			}
		}
		else
		{
			AngelAniplayer.order_act(recallAngle, "idle");
		}
	}

	//소환 모션과 실제 소환과의 타이밍 확보
	protected override void _Process_ReCall()
	{
		// Clearing iCanAttack before going back to idle makes each raised flag produce exactly one
		// Apper_Enemy call.
		if(AngelAniplayer.iCanAttack)
		{
			AngelAniplayer.iCanAttack = false;

			actionState = ActionState.idle;

			EnemyMg.Apper_Enemy(Get_RecallPos());
		}
		else
		{
			AngelAniplayer.order_act(attackangle, "idle");
		}
	}

	private void FixedUpdate()
	{
		action();
	}

	private void Update()
	{
		if(actionState == ActionState.recall)
		{
			_Process_ReCall();
		}
	}
	
	
	public override void Update_Recall(bool _check)
	{
		icanRecall = _check;
		
		// Enabling recall restarts the delay, so the first spawn waits a full recallTime after
		// Update_Recall(true).
		if(_check)
		{
			RecallDelayTime.Update_TimeCheck();
		}
	}
	
	public Vector3 Get_RecallPos()
	{
		int a = Random.Range(0,4);
		Vector3 temppos = Vector3.zero;
		
		switch(a)
		{
		case 0: temppos = new Vector3(0, 2.0f, 0);
			break;
		case 1: temppos = new Vector3(2.0f, 0, 0);
			break;
		case 2: temppos = new Vector3(0, -2.0f, 0);
			break;
		case 3: temppos = new Vector3(-2.0f, 0, 0);
			break;
		}
		
		// The returned point is the portal's own x and y with z fixed at -0.2.
		temppos = new Vector3(myTrans.position.x, myTrans.position.y, -0.2f);
		
		return temppos;
	}
	
	//portal은 한방컷, 설마 공격범위에 들어오는 놈들이 있을라고.
	public override void ImHurt(Vector3 _pos, bool _nonPush = false, int _attack = 1, bool _dead = false, bool resultScore = false)
	{
		// Hits are ignored while already dead or not yet alive, so this path reports
		// Update_BossDead at most once per life.
		if(imDead || !imAlive)
		{
			return;
		}

		isResultScore = resultScore;
		// Any single hit kills the portal, whatever the damage amount or HP; with no hp left a claim
		// scores it once.
		imDead = true;
		nowHp = 0;
		AngelAniplayer.order_hurt("dead");
		DeadTimeCheck.Update_TimeCheck();
		actionState = ActionState.dead;
		if(imBoss)
		{
			EnemyMg.Update_BossDead();
		}
	}
}
