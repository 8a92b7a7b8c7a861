/*
 * An enemy that moves back and forth along one axis, vertically or horizontally as set by
 * arrowNumber. It stays on walkable grid cells and inside a square box of moveRange around where
 * it stood when _init ran. FixedUpdate runs action(), which handles the spawn delay, state
 * changes, death and stun; Update runs UpAction(), which does the actual stepping and also handles
 * stun. Death needs ImHurt with the _dead flag, or an invalid footprint after a delayed spawn.
 * _Process_Dead then waits 0.5 s and parks the object at y = 10000.
 */
using System.Collections.Generic;
using UnityEngine;

public class SideMon_Base : EnemyBase
{
	/// <summary>
	/// Selects the movement axis: Init_MovePos maps UpDown to y and LeftRight to x.
	/// </summary>
	public enum ArrowNumber
	{
		UpDown,

		LeftRight,
	}

	public SideMon_Base.ArrowNumber arrowNumber;

	/// <summary>
	/// Half-width, in world units, of the square box that _init builds around the object's
	/// position.
	/// </summary>
	public float moveRange;

	/// <summary>
	/// minRange and maxRange are set only in _init, so moving the enemy later with Update_Live does
	/// not move the box.
	/// </summary>
	private Vector2 minRange;

	private Vector2 maxRange;

	private Vector3 targetPos;

	private float angle;

	/// <summary>
	/// Created in Awake before _init, because _init does not create it; its 0.5 s count is how long
	/// the dead animation plays before _Process_Dead removes the enemy.
	/// </summary>
	private DuTimeCheck DeadMotionTime;

	/// <summary>
	/// _tempX and _tempY hold the grid indices of the last sampled point; Check_InAttackGridSize
	/// passes them to LineHit.
	/// </summary>
	public int _tempX;

	public int _tempY;

	/// <summary>
	/// du_MaxX and du_MaxY are overwritten with the tile map's width and height on every
	/// Check_InGridSize call.
	/// </summary>
	public int du_MaxX;

	public int du_MaxY;

	private void Awake()
	{
		this.DeadMotionTime = new DuTimeCheck();
		this.DeadMotionTime.Set_timeCount(0.5f);
		this._init();
		return;
	}

	private void FixedUpdate()
	{
		// While the PlayerPrefs key "break" is 1, both loops skip, so the enemy neither moves nor
		// changes state.
		if (PlayerPrefs.GetInt("break") == 1)
		{
			return;
		}
		this.action();
		return;
	}

	private void Update()
	{
		if (PlayerPrefs.GetInt("break") == 1)
		{
			return;
		}
		// Stepping happens in Update, once per rendered frame, and only while time is not paused.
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

		// The box test in _Process_Move uses strict comparisons: at position (5, 5) with moveRange
		// 2, a step is accepted only while x and y stay strictly between 3 and 7.
		this.minRange.x = base.transform.position.x - this.moveRange;
		this.minRange.y = base.transform.position.y - this.moveRange;
		this.maxRange.x = base.transform.position.x + this.moveRange;
		this.maxRange.y = base.transform.position.y + this.moveRange;

		beforeblock = new List<int>();
		hBeforeblock = new List<int>();
		vBeforeblock = new List<int>();
		return;
	}

	protected override void action()
	{
		if (!this.imAlive)
		{
			return;
		}
		// After a delayed spawn, nothing else runs until AliveDelayTime (2 s here) elapses. The
		// enemy is then placed at tempLivePos, and if its footprint is not walkable it goes
		// straight to dead with nowHp -1, dropping no item.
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
					this.DeadMotionTime.Update_TimeCheck();
					MonoBehaviour.print(base.transform.name + " : Dead");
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
		// Hurt lasts one tick and returns to idle; the following tick turns idle into move.
		case ActionState.hurt:
			this.actionState = ActionState.idle;
			break;
		case ActionState.dead:
			this._Process_Dead();
			break;
		case ActionState.attack:
			this._Process_AttackAction();
			break;
		// Stun is processed from both loops, so _Process_Stun runs in FixedUpdate and in Update.
		case ActionState.stun:
			this._Process_Stun();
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
		switch (this.actionState)
		{
		case ActionState.move:
			this._Process_Move();
			break;
		case ActionState.stun:
			this._Process_Stun();
			break;
		}
		return;
	}

	/// <summary>
	/// Picks a bounce: 1 means only the x step is valid, so y is reversed; 2 means only the y step
	/// is valid, so x is reversed; 0 or 3 reverses both.
	/// </summary>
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

	/// <summary>
	/// Each frame it tries position + movePos. If the footprint is walkable and inside the box, the
	/// enemy moves there. If it is walkable but outside the box, movePos flips and the enemy stays
	/// put for this frame. If it is not walkable, Decide_posSize picks a bounced position.
	/// </summary>
	protected override void _Process_Move()
	{
		Vector3 vector = this.myTrans.position + this.movePos;
		// The facing is set from the intended step before any checks, and set again after a
		// reversal so it matches the new movePos.
		base.Update_Direct(this.movePos.x, this.movePos.y, false);

		if (this.Check_InGridSize(vector))
		{
			if (vector.x > this.minRange.x && vector.y > this.minRange.y && vector.x < this.maxRange.x && vector.y < this.maxRange.y)
				this.myTrans.position = vector;
			else
			{
				this.movePos *= -1f;
				base.Update_Direct(this.movePos.x, this.movePos.y, false);
			}
		}
		else
		{
			myTrans.position = Decide_posSize();
		}
		// Grid-line contact is checked every frame after the position is settled.
		base.Check_GridLine(this.myTrans.position);

		// ImHurt on the character is called on every frame that the distance is under
		// attackDistance while IsGrid() holds.
		if (Vector2.Distance(this.myTrans.position, this.TargetOb.position) < this.attackDistance && gameSystemMgr.IsGrid())
		{
			gameSystemMgr.LifeLog("mon crash");
			this.characterbase.ImHurt(this.attack, false);
			return;
		}
	}

	/// <summary>
	/// Samples eight points on the square around _pos, with a half-extent of (localScale.x +
	/// moveSize) / 2. Unlike Check_InGridSize, it does not pass the indices through
	/// Check_MapIndex_x/y. Each point that lands on a grid-line cell logs and starts LineHit,
	/// unless a hit is already running, the player is unbeatable, or the type is sawtooth.
	/// </summary>
	protected override void Check_InAttackGridSize(Vector3 _pos)
	{
		int num = 0;
		float num2 = (this.myTrans.localScale.x + this.moveSize) * 0.5f;//콜라이더 크기에 영향을 받지 않게 고정

		for (int i = 0; i < 8; i++)
		{
			switch (i)
			{
			case 0:
				// 3.125 converts world units to grid indices and the int cast truncates: x 2.0
				// with half-extent 0.5 gives 2.5 × 3.125 = 7.8125, so column 7.
				num = this.gameSystemMgr.gridMap[(int)((_pos.x + num2) * 3.125f), (int)((_pos.y - num2) * 3.125f)]; //! x + , y -
				this._tempX = (int)((_pos.x + num2) * 3.125f);
				this._tempY = (int)((_pos.y - num2) * 3.125f);
				break;
			case 1:
				num = this.gameSystemMgr.gridMap[(int)((_pos.x + num2) * 3.125f), (int)(_pos.y * 3.125f)]; //! x+
				this._tempX = (int)((_pos.x + num2) * 3.125f);
				this._tempY = (int)(_pos.y * 3.125f);
				break;
			case 2:
				num = this.gameSystemMgr.gridMap[(int)((_pos.x + num2) * 3.125f), (int)((_pos.y + num2) * 3.125f)]; //! x + , y +
				this._tempX = (int)((_pos.x + num2) * 3.125f);
				this._tempY = (int)((_pos.y + num2) * 3.125f);
				break;
			case 3:
				num = this.gameSystemMgr.gridMap[(int)(_pos.x * 3.125f), (int)((_pos.y + num2) * 3.125f)]; //! y +
				this._tempX = (int)(_pos.x * 3.125f);
				this._tempY = (int)((_pos.y + num2) * 3.125f);
				break;
			case 4:
				num = this.gameSystemMgr.gridMap[(int)((_pos.x - num2) * 3.125f), (int)((_pos.y + num2) * 3.125f)]; //! x - , y +
				this._tempX = (int)((_pos.x - num2) * 3.125f);
				this._tempY = (int)((_pos.y + num2) * 3.125f);
				break;
			case 5:
				num = this.gameSystemMgr.gridMap[(int)((_pos.x - num2) * 3.125f), (int)(_pos.y * 3.125f)];//! x -
				this._tempX = (int)((_pos.x - num2) * 3.125f);
				this._tempY = (int)(_pos.y * 3.125f);
				break;
			case 6:
				num = this.gameSystemMgr.gridMap[(int)((_pos.x - num2) * 3.125f), (int)((_pos.y - num2) * 3.125f)]; //! x - , y -
				this._tempX = (int)((_pos.x - num2) * 3.125f);
				this._tempY = (int)((_pos.y - num2) * 3.125f);
				break;
			case 7:
				num = this.gameSystemMgr.gridMap[(int)(_pos.x * 3.125f), (int)((_pos.y - num2) * 3.125f)]; //! y -
				this._tempX = (int)(_pos.x * 3.125f);
				this._tempY = (int)((_pos.y - num2) * 3.125f);
				break;
			}

			if (num == this.gameSystemMgr.gridLineImageNumber && myType != EnemyType.sawtooth)
			{
				gameSystemMgr.LifeLog("line crash");

				if (!gameSystemMgr.isLineHit && !gameSystemMgr.playerBase.GetUnbeatableState())
					StartCoroutine(gameSystemMgr.LineHit(_tempX, _tempY));
			}
		}
		return;
	}

	/// <summary>
	/// Tests only the points listed by Get_MoveCheckDirect, using the same 0–7 layout, and returns
	/// false at the first cell that is block, empty, hole or 0. Grid-line cells count as walkable.
	/// It returns true only when every listed point passes, and false when the list is empty.
	/// </summary>
	protected override bool Check_InGridSize(Vector3 _pos)
	{
		int num = 0;
		float num2 = (this.myTrans.localScale.x + this.moveSize) * 0.5f;
		bool result = false;

		du_MaxX = gameSystemMgr.tileController._grid.map.width; //! 임시 한계 모눈 (인덱스에 영향을 끼침)
		du_MaxY = gameSystemMgr.tileController._grid.map.height;

		foreach (int i in Get_MoveCheckDirect())
		{
			switch (i)
			{		
			case 0: //! x + , y - LeftTop
				_tempX = (int)((_pos.x + num2) * 3.125f);
				_tempY = (int)((_pos.y - num2) * 3.125f);
				_tempX = Check_MapIndex_x(_tempX);
				_tempY = Check_MapIndex_y(_tempY);
				num = this.gameSystemMgr.gridMap[_tempX, _tempY];
				break;
			case 1: //! x+^0
				_tempX = (int)((_pos.x + num2) * 3.125f);
				_tempY = (int)(_pos.y * 3.125f);
				_tempX = Check_MapIndex_x(_tempX);
				_tempY = Check_MapIndex_y(_tempY);
				num = this.gameSystemMgr.gridMap[_tempX, _tempY];
				break;
			case 2: //! x + , y + RightTop
				_tempX = (int)((_pos.x + num2) * 3.125f);
				_tempY = (int)((_pos.y + num2) * 3.125f);
				_tempX = Check_MapIndex_x(_tempX);
				_tempY = Check_MapIndex_y(_tempY);
				num = this.gameSystemMgr.gridMap[_tempX, _tempY];
				break;
			case 3: //! y +
				_tempX = (int)((_pos.x) * 3.125f);
				_tempY = (int)((_pos.y + num2) * 3.125f);
				_tempX = Check_MapIndex_x(_tempX);
				_tempY = Check_MapIndex_y(_tempY);
				num = this.gameSystemMgr.gridMap[_tempX, _tempY];
				break;
			case 4: //! x - , y + LeftBottom
				_tempX = (int)((_pos.x - num2) * 3.125f);
				_tempY = (int)((_pos.y + num2) * 3.125f);
				_tempX = Check_MapIndex_x(_tempX);
				_tempY = Check_MapIndex_y(_tempY);
				num = this.gameSystemMgr.gridMap[_tempX, _tempY];
				break;
			case 5: //! x-^0
				_tempX = (int)((_pos.x - num2) * 3.125f);
				_tempY = (int)((_pos.y) * 3.125f);
				_tempX = Check_MapIndex_x(_tempX);
				_tempY = Check_MapIndex_y(_tempY);
				num = this.gameSystemMgr.gridMap[_tempX, _tempY];
				break;
			case 6: //! x - , y - RightBottom
				_tempX = (int)((_pos.x - num2) * 3.125f);
				_tempY = (int)((_pos.y - num2) * 3.125f);
				_tempX = Check_MapIndex_x(_tempX);
				_tempY = Check_MapIndex_y(_tempY);
				num = this.gameSystemMgr.gridMap[_tempX, _tempY];
				break;
			case 7: //! y -
				_tempX = (int)((_pos.x) * 3.125f);
				_tempY = (int)((_pos.y - num2) * 3.125f);
				_tempX = Check_MapIndex_x(_tempX);
				_tempY = Check_MapIndex_y(_tempY);
				num = this.gameSystemMgr.gridMap[_tempX, _tempY];
				break;
			}

			if ((num != this.gameSystemMgr.blockImageNumber && num != this.gameSystemMgr.emptyImageNumber && num != this.gameSystemMgr.holeImageNumber) && num != 0) // 원형과 다르게 선 상관없이 움직임
			{
				result = true;
			}
			else
			{
				return false;
			}
		}

		return result;
	}

	/// <summary>
	/// Probes an x-only and a y-only step and reverses the blocked axis. Example: movePos (0, 0.1)
	/// with a wall above. The x-only probe is the current position and passes, the y-only probe
	/// fails, so freeAxes is 1 and movePos becomes (0, -0.1).
	/// </summary>
	protected override Vector3 Decide_posSize()
	{
		Vector3 probe = Vector3.zero;
		int freeAxes = 0;
		probe = this.myTrans.position + new Vector3(this.movePos.x, 0f, 0f);

		if (this.Check_InGridSize(probe))
		{
			freeAxes++;
		}
		probe = this.myTrans.position + new Vector3(0f, this.movePos.y, 0f);
		if (this.Check_InGridSize(probe))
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
		// The returned position uses the bounced movePos; Change_Direct below may still replace
		// movePos, and that takes effect from the next frame.
		probe = this.myTrans.position + this.movePos;

		base.Update_Direct(this.movePos.x, this.movePos.y, true);
		// When the new facing equals before_Dircect2, Change_Direct gives it a quarter turn, so a
		// one-axis mover can switch to the other axis.
		if (myDirection == before_Dircect2)
		{
			base.Change_Direct();
		}

		return probe;
	}

	/// <summary>
	/// Builds a one-axis step scaled by speed × 0.02: speed 5 gives 0.1 world units per frame,
	/// negated when OppositeDirection is set.
	/// </summary>
	private void Init_MovePos()
	{
		float num = 0f;
		float num2 = 0f;

		if (arrowNumber == ArrowNumber.UpDown)
		{
			num = 1;
			num2 = 0;
		}
		else
		{
			num = 0;
			num2 = 1;
		}
		this.movePos = new Vector3(num2, num, 0f) * this.speed * 0.02f;

		if (OppositeDirection)
		{
			movePos *= -1;
		}
	}

	/// <summary>
	/// Places the enemy immediately, with full HP and a fresh movePos.
	/// </summary>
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

	/// <summary>
	/// With _aliveDelayCheck true, the transform stays where it is; action() moves it to
	/// tempLivePos once AliveDelayTime elapses. The summon effect plays at _pos right away in both
	/// cases.
	/// </summary>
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

	/// <summary>
	/// Ignored while dead or inactive.
	/// </summary>
	public override void ImHurt(Vector3 _pos, bool _nonPush = false, int _attack = 1, bool _dead = false, bool resultScore = false)
	{
		if (this.imDead || !this.imAlive)
		{
			return;
		}

		this.isResultScore = resultScore;
		this.nowHp -= _attack;
		// HP always drops, but death also needs _dead: at nowHp 1 and _attack 1 without _dead,
		// nowHp becomes 0 and the enemy keeps moving.
		if (_dead && this.nowHp <= 0)
		{
			this.imDead = true;
			this.EnemyMg.ShowItem(this.myTrans.localPosition, this.myGold);
			this.actionState = ActionState.dead;
			this.DeadMotionTime.Update_TimeCheck();
		}
		return;
	}

	/// <summary>
	/// Re-running Init_MovePos discards any turns made by Change_Direct.
	/// </summary>
	public override void Set_Alive(bool _bool)
	{
		this.imAlive = _bool;
		this.Init_MovePos();
		return;
	}

	/// <summary>
	/// The dead animation is ordered on every tick until DeadMotionTime elapses. The enemy then
	/// goes inactive, EnemyMg is told, and a score effect is shown if the killing hit requested
	/// one.
	/// </summary>
	protected override void _Process_Dead()
	{
		this.common_enemy_controller.ingame_character_ani_order("dead");
		if (this.DeadMotionTime.TimeCheck())
		{
			this.imAlive = false;
			this.actionState = ActionState.idle;
			this.EnemyMg.Update_EnemyDead();

			Call_D3NewEffect("monster", "common_dead", myTrans.position, 0f, 5f);
			if (isResultScore) {
				gameSystemMgr.ingameUI_Mgr.ui_effect_order("score_plus", myTrans.position, resultScore);
			}
			// Moving to y = 10000 takes the inactive enemy off the play area without destroying
			// it.
			this.myTrans.position = new Vector3(this.myTrans.position.x, 10000f, this.myTrans.position.z);
		}
		return;
	}

	protected override void _Process_Stun()
	{
		if (this.imDead)
		{
			this.actionState = ActionState.dead;
		}
		// stunTime is an absolute level time set by Stun; once it has passed, the enemy returns to
		// idle with HP refilled to maxHp.
		if (this.stunTime < Time.timeSinceLevelLoad)
		{
			this.actionState = ActionState.idle;
			this.nowHp = this.maxHp;

			D3newEff4charaBase.special_eff_order("monster", "eff_stun_off", new Vector3(0f, 0f, -1f), 1, 0f, 3f, 0, 0);
			this.common_enemy_controller.ingame_character_ani_order("idle");
		}
		base.Check_GridLine(this.myTrans.position);
	}

	/// <summary>
	/// Turns the facing a quarter turn (up→left→down→right→up) and replaces movePos with a unit
	/// step on the new axis times speed × 0.02.
	/// </summary>
	public override void Change_Direct()
	{
		switch (myDirection)
		{
		case moveDirection.up:
			myDirection = moveDirection.left;
			movePos = new Vector3(-1, 0, 0) * speed * 0.02f;
			break;
		case moveDirection.right:
			myDirection = moveDirection.up;
			movePos = new Vector3(0, 1, 0) * speed * 0.02f;
			break;
		case moveDirection.down:
			myDirection = moveDirection.right;
			movePos = new Vector3(1, 0, 0) * speed * 0.02f;
			break;
		case moveDirection.left:
			myDirection = moveDirection.down;
			movePos = new Vector3(0, -1, 0) * speed * 0.02f;
			break;
		default:
			break;
		}
	}

	public override void Stun(float time)
	{
		if (this.imDead)
		{
			return;
		}
		// Stun stores an absolute end time, so a new call replaces the remaining time rather than
		// adding to it.
		this.stunTime = time + Time.timeSinceLevelLoad;
		this.actionState = ActionState.stun;

		D3newEff4charaBase.special_eff_order("monster", "eff_stun_on", new Vector3(0f, 0f, -1f), 1, 0f, 3f, 0, 0);
		this.common_enemy_controller.ingame_character_ani_order("idle_hurt");
		this.common_enemy_controller.ingame_character_ani_order("hurt");

		return;
	}
}
