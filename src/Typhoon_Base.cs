/*
 * A diagonal bouncing enemy confined to the area that Check_OutGrid accepts. Each bounce spins its
 * body 30° and turns the step through Decide_pos. Update_Live always delays placement by 1 s. On
 * touching the player, it deals damage and then kills itself, dropping its item. FixedUpdate runs
 * action() and Update runs UpAction(); both skip while the "break" pref is 1 or time is paused.
 */
using System;
using UnityEngine;

public class Typhoon_Base : EnemyBase
{
	private Vector3 targetPos;

	private float angle;

	private DuTimeCheck DeadMotionTime;

	private void Awake()
	{
		this._init();
		return;
	}

	private void FixedUpdate()
	{
		if (PlayerPrefs.GetInt("break") == 1)
		{
			return;
		}
		if (Time.timeScale != 0f)
		{
			this.action();
		}
		return;
	}

	private void Update()
	{
		if (PlayerPrefs.GetInt("break") == 1)
		{
			return;
		}
		if (Time.timeScale != 0f)
		{
			this.UpAction();
		}
		return;
	}

	public override void _init()
	{
		this.MoveDelayTime = new DuTimeCheck();
		this.MoveDelayTime.Set_timeCheck(0f);
		this.MoveDelayTime.Set_timeCount(this.Get_MoveTimeCount());
		this.AttackDelayTime = new DuTimeCheck();
		this.AttackDelayTime.Set_timeCheck(0f);
		this.AttackDelayTime.Set_timeCount(3f);
		this.AMoveDelayTime = new DuTimeCheck();
		this.AMoveDelayTime.Set_timeCheck(0f);
		this.AMoveDelayTime.Set_timeCount(1f);
		this.AliveDelayTime = new DuTimeCheck();
		this.AliveDelayTime.Set_timeCheck(0f);
		this.AliveDelayTime.Set_timeCount(1f);
		this.DeadMotionTime = new DuTimeCheck();
		this.AliveDelayTime.Set_timeCheck(0f);
		this.DeadMotionTime.Set_timeCount(0.5f);
		this.myType = EnemyType.circle01;
		this.myTrans = base.transform;
		this.imDead = false;
		this.icanAttack = true;
		this.imAlive = false;
		this.targeting = false;
		this.actionState = ActionState.idle;

		if (PlayerPrefs.GetInt("AttackGrid") == 1)
			attackGrid = true;
		else
			attackGrid = false;
		return;
	}

	protected override void action()
	{
		if (!this.imAlive)
		{
			return;
		}
		// Placement waits for AliveDelayTime (1 s here). Unlike the other enemies, the spawn spot
		// is not checked for a valid footprint.
		if (this.avlieDelayCheck)
		{
			if (this.AliveDelayTime.TimeCheck())
			{
				this.myTrans.position = this.tempLivePos;
				this.avlieDelayCheck = false;
			}
			else
			{
				return;
			}
		}
		switch (this.actionState)
		{
		case ActionState.idle:
			this._Process_Idle();
			break;
		case ActionState.hurt:
			this.actionState = ActionState.idle;
			break;
		case ActionState.dead:
			this._Process_Dead();
			break;
		case ActionState.attack:
			this._Process_AttackAction();
			break;
		}
		return;
	}

	protected override void _Process_Idle()
	{
		this.actionState = ActionState.move;
		return;
	}

	/// <summary>
	/// Only the move state does anything per frame; every other state is driven from action().
	/// </summary>
	protected override void UpAction()
	{
		ActionState actionState = this.actionState;
		if (actionState != ActionState.move)
		{
		}
		else
		{
			this._Process_Move();
		}
		return;
	}

	/// <summary>
	/// Uses the same axis-reversal rule as the other bounce helpers, but tests cells with
	/// Check_OutGrid.
	/// </summary>
	private Vector3 Decide_pos()
	{
		Vector3 probe = Vector3.zero;
		int freeAxes = 0;
		probe = this.myTrans.position + new Vector3(this.movePos.x, 0f, 0f);
		if (this.Check_OutGrid(probe))
		{
			freeAxes++;
		}
		probe = this.myTrans.position + new Vector3(0f, this.movePos.y, 0f);
		if (this.Check_OutGrid(probe))
		{
			freeAxes += 2;
		}
		if (freeAxes == 2)
		{
			this.movePos = new Vector3(this.movePos.x * -1f, this.movePos.y, 0f);
		}
		else if (freeAxes == 1)
		{
			this.movePos = new Vector3(this.movePos.x, this.movePos.y * -1f, 0f);
		}
		else
		{
			this.movePos *= -1f;
		}
		return this.myTrans.position + this.movePos;
	}

	protected override void _Process_Move()
	{
		Vector3 vector = this.myTrans.position + this.movePos;
		if (this.Check_OutGrid(vector))
		{
			this.myTrans.position = vector;
		}
		else
		{
			this.common_enemy_controller.ingame_character_ani_order("action");
			// The angle wraps only after exceeding 360: 330 goes to 360 and stays, and the next
			// bounce gives 390, which resets to 0.
			this.angle += 30f;
			if (this.angle > 360f)
			{
				this.angle = 0f;
			}
			this.BodayTrans.eulerAngles = new Vector3(0f, 0f, this.angle);
			this.myTrans.position = this.Decide_pos();
		}
		// Contact is tested with Vector2.Distance, ignoring z. Unlike UFO_Base, there is no
		// IsGrid() condition. The hit also ends this enemy: HP goes to 0, its item is shown, and
		// the dead timer starts.
		if (Vector2.Distance(this.myTrans.position, this.TargetOb.position) < this.attackDistance)
		{
			gameSystemMgr.LifeLog("mon crash");
			this.characterbase.ImHurt(this.attack, false);
			this.nowHp = 0;
			this.imDead = true;
			this.EnemyMg.ShowItem(this.myTrans.localPosition, this.myGold);
			this.actionState = ActionState.dead;
			this.DeadMotionTime.Update_TimeCheck();
			return;
		}
	}

	/// <summary>
	/// Random step: x is drawn from 0.1–1 and rounded to a tenth (0.46 → round(4.6) = 5 → 0.5) with
	/// a random sign, and y is ±1. Both are scaled by speed × 0.02.
	/// </summary>
	private void Init_MovePos()
	{
		float dirY = 0f;
		float speedX = UnityEngine.Random.Range(0.1f, 1f);
		speedX = Mathf.Round(speedX / 0.1f) * 0.1f;
		if (speedX == 0f)
		{
			speedX = 0.1f;
		}
		if (UnityEngine.Random.Range(0, 2) == 0)
		{
			dirY = 1f;
		}
		else
		{
			dirY = -1f;
		}
		if (UnityEngine.Random.Range(0, 2) == 0)
		{
			speedX *= -1f;
		}
		this.movePos = new Vector3(speedX, dirY, 0f) * this.speed * 0.02f;
	}

	/// <summary>
	/// Always uses the delayed path; the transform is not moved until AliveDelayTime elapses in
	/// action().
	/// </summary>
	public override void Update_Live(Vector3 _pos)
	{
		this.Init_MovePos();
		this.imDead = false;
		this.imAlive = true;
		this.nowHp = this.maxHp;
		this.actionState = ActionState.idle;
		this.tempLivePos = _pos;
		this.AliveDelayTime.Update_TimeCheck();
		this.avlieDelayCheck = true;
		return;
	}

	public override void ImHurt(Vector3 _pos, bool _nonPush = false, int _attack = 1, bool _dead = false, bool resultScore = false)
	{
		if (this.imDead || !this.imAlive)
		{
			return;
		}

		this.isResultScore = resultScore;
		// Death needs both _dead and nowHp ≤ 0; otherwise HP just falls.
		this.nowHp = nowHp - _attack;
		if (_dead && this.nowHp <= 0)
		{
			this.imDead = true;
			this.EnemyMg.ShowItem(this.myTrans.localPosition, this.myGold);
			this.actionState = ActionState.dead;
			this.DeadMotionTime.Update_TimeCheck();
		}
		return;
	}

	public override void Set_Alive(bool _bool)
	{
		this.imAlive = _bool;
		this.Init_MovePos();
		return;
	}

	/// <summary>
	/// imDead is cleared at the start of every dead tick, while actionState stays dead until
	/// DeadMotionTime elapses. This enemy reports to Update_SasinDead rather than Update_EnemyDead.
	/// </summary>
	protected override void _Process_Dead()
	{
		this.imDead = false;
		this.common_enemy_controller.ingame_character_ani_order("dead");
		if (this.DeadMotionTime.TimeCheck())
		{
			this.imAlive = false;
			this.actionState = ActionState.idle;
			this.EnemyMg.Update_SasinDead();

			this.myTrans.position = new Vector3(this.myTrans.position.x, 10000f, this.myTrans.position.z);
		}
		return;
	}
}
