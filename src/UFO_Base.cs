/*
 * An enemy that drifts on a random diagonal step plus two slowly growing acceleration terms. When
 * a step would leave walkable cells, it rotates its body 30°, is pushed back and bounced through
 * Decide_posSize, and both accelerations reset. FixedUpdate runs action() without checking the
 * "break" pref. Update runs UpAction() only while time is not paused. Death is instant:
 * _Process_Dead removes the enemy on the tick it runs.
 */
using System;
using UnityEngine;

public class UFO_Base : EnemyBase
{
	private Vector3 targetPos;

	private float angle;

	/// <summary>
	/// accelX and accelY are added to movePos on each move and reset to 0 on every bounce.
	/// </summary>
	private float accelX;

	private float accelY;

	private void Awake()
	{
		this._init();
		return;
	}

	private void FixedUpdate()
	{
		this.action();
		return;
	}

	private void Update()
	{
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
		this.AliveDelayTime.Set_timeCount(2f);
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
		// After a delayed spawn, the enemy waits 2 s, is placed at tempLivePos, and dies at once
		// with nowHp -1 if that spot's footprint is not walkable.
		if (this.avlieDelayCheck)
		{
			if (this.AliveDelayTime.TimeCheck())
			{
				this.myTrans.position = this.tempLivePos;
				if (!Check_InGridSize(myTrans.position))
				{
					actionState = ActionState.dead;
					imDead = true;
					nowHp = -1;
					print(this.transform.name + " : Dead");
					avlieDelayCheck = false;
				}
				else
					avlieDelayCheck = false;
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

	private Vector3 Decide_pos()
	{
		Vector3 probe = Vector3.zero;
		int freeAxes = 0;
		probe = this.myTrans.position + new Vector3(this.movePos.x, 0f, 0f);
		if (this.Check_InGrid(probe))
		{
			freeAxes++;
		}
		probe = this.myTrans.position + new Vector3(0f, this.movePos.y, 0f);
		if (this.Check_InGrid(probe))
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
		if (this.MoveDelayTime.TimeCheck())
		{
			this.MoveDelayTime.Update_TimeCheck();
		}
		// The step uses the accelerations from before this frame's increment. With angle 0, cos
		// gives 1 and sin gives 0, so accelX grows by 0.001 per frame and accelY stays at 0 until
		// a bounce changes angle.
		float x = this.movePos.x + this.accelX;
		float y = this.movePos.y + this.accelY;
		float z = this.movePos.z;
		this.accelX += Mathf.Cos(this.movePos.x * this.angle) * 0.001f;
		this.accelY += Mathf.Sin(this.movePos.y * this.angle) * 0.001f;
		Vector3 vector = this.myTrans.position + new Vector3(x, y, z);
		if (this.Check_InGridSize(vector))
		{
			this.myTrans.position = vector;
		}
		else
		{
			this.angle += 30f;
			if (this.angle > 360f)
			{
				this.angle = 0f;
			}
			this.BodayTrans.eulerAngles = new Vector3(0f, 0f, this.angle);

			// The result is pulled back from the attempted point by 0.32 × 1.5 = 0.48 of the
			// overshoot; a step of (0.1, 0.05) gives an offset of (-0.048, -0.024) added to
			// Decide_posSize's result.
			this.myTrans.position = (myTrans.position - vector) * 0.32f * 1.5f + Decide_posSize();
			this.accelX = 0f;
			this.accelY = 0f;
		}
		// Contact uses Vector3.Distance, so z differences count, and damage repeats on every frame
		// the condition holds.
		if (Vector3.Distance(this.myTrans.position, this.TargetOb.position) < this.attackDistance && this.gameSystemMgr.IsGrid())
		{
			this.characterbase.ImHurt(this.attack, false);
		}
		return;
	}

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

	public override void Update_Live(Vector3 _pos)
	{
		this.Init_MovePos();
		this.imDead = false;
		this.myTrans.position = _pos;
		this.imAlive = true;
		this.nowHp = this.maxHp;
		this.actionState = ActionState.idle;
		return;
	}

	public override void Update_Live(Vector3 _pos, bool _aliveDelayCheck)
	{
		this.Init_MovePos();
		this.imDead = false;
		this.imAlive = true;
		this.nowHp = this.maxHp;
		this.actionState = ActionState.idle;
		this.tempLivePos = _pos;
		this.AliveDelayTime.Update_TimeCheck();
		this.avlieDelayCheck = _aliveDelayCheck;
		if (!_aliveDelayCheck)
		{
			this.myTrans.position = _pos;
		}

		Call_NewEffect("Es_Summon_N02", _pos, 1f, 90f);

		return;
	}

	public override void ImHurt(Vector3 _pos, bool _nonPush = false, int _attack = 1, bool _dead = false, bool resultScore = false)
	{
		if (this.imDead || !this.imAlive)
		{
			return;
		}
		this.isResultScore = resultScore;
		this.nowHp = this.nowHp - _attack;
		// No dead timer is started here, because _Process_Dead acts immediately.
		if (_dead && this.nowHp <= 0)
		{
			this.imDead = true;
			this.EnemyMg.ShowItem(this.myTrans.localPosition, this.myGold);
			this.actionState = ActionState.dead;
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
	/// The enemy goes inactive, EnemyMg is told, and the object is parked at y = 10000, all in the
	/// first dead tick.
	/// </summary>
	protected override void _Process_Dead()
	{
		this.imDead = false;
		this.imAlive = false;
		this.actionState = ActionState.idle;
		this.EnemyMg.Update_EnemyDead();

		this.myTrans.position = new Vector3(this.myTrans.position.x, 10000f, this.myTrans.position.z);
		return;
	}
}
