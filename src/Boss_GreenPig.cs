/*
 * Drives a boss enemy on a tile map as a timed state machine. FixedUpdate runs the timer-based
 * states through action(), and Update runs the per-frame movement states through UpAction; both
 * stop while the "break" player preference is 1. Each pattern starts in Skill_Load, which sets
 * actionState and restarts that pattern's timer. The matching _Process_ method polls that timer
 * and ends by calling Update_Idle, which picks the next pattern at random and starts the idle
 * wait. _Process_Idle blinks the model as a warning and then hands the chosen pattern back to
 * Skill_Load.
 */
using UnityEngine;
using System.Collections;

public class Boss_GreenPig : EnemyBase
{
	private Vector3					targetPos;

	private DuTimeCheck				patternTime;

	//====================
	//=전 스킬 공유
	[SerializeField]
	private bool					shotCheck;
	//======기본 스펙
	//8방향
	[SerializeField]
	private BulletBase				Bulletbase;
	[SerializeField]
	private BulletMG				BulletMg;
	/// <summary>
	/// Spawn point for the ring shots. Update_Angle rebuilds it as a fixed offset from the boss's
	/// position at the time of the call.
	/// </summary>
	private Vector3					shootPos;
	/// <summary>
	/// Aim value passed with each ring shot. Update_Angle sets it for each attackCount, and both
	/// shot patterns reset it to Vector3.right when they finish.
	/// </summary>
	private Vector3					add_bulletPos;
	private float					attackAngle;
	/// <summary>
	/// Shots fired in the current volley. bullet360 runs it from 0 to 11 and bullet8 from 0 to 7,
	/// then both reset it to zero. Update_Angle reads it to pick the ring slot.
	/// </summary>
	private int						attackCount;

	/// <summary>
	/// 쉬는시간
	/// </summary>
    private DuTimeCheck				IdleTime;
    /// <summary>
    /// 스킬 시작(경고) 시간
    /// </summary>
    private DuTimeCheck				SkillStartTime; 

	//===소환 스펙
	[SerializeField]
	protected bool					icanRecall;
	[SerializeField]
	protected DuTimeCheck			RecallDelayTime;
	/// <summary>
	/// Duration for RecallDelayTime. It is read once, in _init during Awake, so later changes do
	/// not reach the timer.
	/// </summary>
	public float					recallTime;

	//======공통
	private bool					firstStartFlag;
	//=======패턴
	private Vector3					teleportPos;
	//====
	[SerializeField]
	protected SkillPattern[]		skillPattern;



	/// <summary>
	/// One timer per pattern. Skill_Load restarts the pattern's timer, and the matching _Process_
	/// method ends the pattern once TimeCheck passes. Durations come from the serialized fields
	/// below and are read once in _init.
	/// </summary>
	protected DuTimeCheck			TeleportTime;
	protected DuTimeCheck			SpeedUpTime;
	protected DuTimeCheck			ScaleChangeTime;
	protected DuTimeCheck			SasinRecallTime;
	protected DuTimeCheck			EnemyRecallTime;
	protected DuTimeCheck			EnemyBombTime;
	protected DuTimeCheck			EnemyBeamTime;
	protected DuTimeCheck			EnemySlowAttackTime;
	protected DuTimeCheck			EnemyShowTime;


	[SerializeField]
	protected float					teleportTime;


	[SerializeField]
	protected float					speedUpTime;
	[SerializeField]
	protected bool					speedUpCheck;
	/// <summary>
	/// Multiplier on speed while speedUpCheck is set. It scales supMovePos in Init_MovePos and the
	/// chase step in _Process_Move2.
	/// </summary>
	[SerializeField]
	protected float					speedUpPercent;
	/// <summary>
	/// Per-frame step used instead of movePos while speedUpCheck is set. Init_MovePos refreshes it
	/// only when speedUpCheck is already true, and the bounce helpers flip it in place.
	/// </summary>
	[SerializeField]
	protected Vector3				supMovePos;



	[SerializeField]
	protected int					scaleChangeTime;
	/// <summary>
	/// Number of growth steps taken. ScaleChange stops growing at 10 and sets the counter back to
	/// zero for the shrink phase.
	/// </summary>
	protected int					scaleChangeCount;
	protected bool					scaleUp;
	protected bool					scaleDown;
	protected bool					scaleChangeCheck;
	/// <summary>
	/// Scale and attack range captured when sizeUp starts. Every resize step is a fraction of these
	/// values, and the end of the shrink phase restores them exactly.
	/// </summary>
	protected Vector3				originScale;
	protected float					originAttackRange;


	/// <summary>
	/// Bearing to the player taken when straightBeam starts. Get_AttackAngle compares the player's
	/// current bearing against it when the beam fires, and each beam overwrites the serialized
	/// value.
	/// </summary>
	[SerializeField]
	private float					angle;
	[SerializeField]
	protected float					sasinRecallTime;

	[SerializeField]
	protected float					enemyRecallTime;
	[SerializeField]
	protected int					enemyRecallNum;

	[SerializeField]
	protected float					enemyBombTime;

	[SerializeField]
	protected float					enemyBeamTime;
	protected Vector3				beamPos;

	[SerializeField]
	protected MoveSlow				myMoveSlow;


//	패턴2 공격 딜레이 시간 설정
	protected bool					attackRushFlag;
	/// <summary>
	/// Warning delay before a rush moves. _Process_Attack2 returns early until it passes.
	/// </summary>
	protected DuTimeCheck			AttackRushDelayTime;

	//====현재선택 패턴
	protected SkillPattern  SelectPattern;

	//==== 연출용
	[SerializeField]
	protected boss_type1_con		MonsterAniplayer;
	/// <summary>
	/// Created in Awake rather than _init and set to 1.5 s. It holds the dead state before the boss
	/// is removed.
	/// </summary>
	private DuTimeCheck				DeadMotionTime;

	/// <summary>
	/// Last tile indices probed by Check_InGridSize, written on every probe.
	/// </summary>
	public int _tempX;
	public int _tempY;
	
	/// <summary>
	/// Map size in tiles, copied from the grid on every Check_InGridSize call.
	/// </summary>
	public int du_MaxX;
	public int du_MaxY;


	/// <summary>
	/// Set by Update_Idle when a pattern is chosen, so that _Process_Idle blinks the colour as a
	/// warning. It is cleared when the idle wait ends. changeSkillStartColor tracks which of the
	/// two colours is showing.
	/// </summary>
	private bool changeSkillEffect;
	private bool changeSkillStartColor;

	/// <summary>
	/// Clockwise bearing from north, in 45 degree steps, for the current rush. Get_ChargeDirect
	/// picks it, and the dash effect reuses it on every frame of the rush.
	/// </summary>
	private float currentRushAngle;

	/// <summary>
	/// Where the boss stood when it was removed. DeadEffect centres its bursts on this point.
	/// </summary>
	private Vector3 deadPosition;
	
	void Awake()
	{
		DeadMotionTime = new DuTimeCheck();
		DeadMotionTime.Set_timeCount(1.5f);
		_init();	//==초기화
	}
	/// <summary>
	/// Timer-driven states run here at the fixed step. Setting the "break" preference to 1 freezes
	/// the boss entirely.
	/// </summary>
	void FixedUpdate()
	{
		if (PlayerPrefs.GetInt("break") == 1)
		{
			return;
		}
		action();
	}

	void Update()
	{
		if (PlayerPrefs.GetInt("break") == 1)
		{
			return;
		}
		// Movement states move a fixed step on each rendered frame. They are skipped while a zero
		// time scale pauses the game.
		if (Time.timeScale != 0)
		{
			UpAction();
		}
	}

	/// <summary>
	/// Computes the world bounds the boss centre may occupy. Tiles are 0.32 units wide, and the
	/// margin is half the boss's x scale plus 0.5. Example: a 50-tile wide map with x scale 2 gives
	/// _size 1, so maxX = 16 - 1.5 = 14.5 and minX = 1.5.
	/// </summary>
	protected override void basicInit()
	{
		//==맵크기를 타일기준으로 알아내기.
		float _size = myTrans.localScale.x * 0.5f;
		// The grid is initialised before its map size is read.
		gameSystemMgr.tileController._grid.Init();		//==초기화 해주기

		maxX = gameSystemMgr.tileController._grid.map.width * 0.32f - (0.5f + _size);
		maxY = gameSystemMgr.tileController._grid.map.height * 0.32f - (0.5f + _size);
		minX = _size + 0.5f;
		minY = _size + 0.5f;
	}

	/// <summary>
	/// Builds every timer and resets the live flags. imAlive starts false, so action() does nothing
	/// until Update_Live or Set_Alive turns the boss on.
	/// </summary>
	public override void _init()
	{
		//==초기화
		MoveDelayTime = new DuTimeCheck();
		MoveDelayTime.Set_timeCheck(0.0f);
		MoveDelayTime.Set_timeCount(Get_MoveTimeCount() + 5.0f);

		AttackDelayTime = new DuTimeCheck();
		AttackDelayTime.Set_timeCheck(0.0f);
		AttackDelayTime.Set_timeCount(1.5f);

		AMoveDelayTime = new DuTimeCheck();
		AMoveDelayTime.Set_timeCheck(0.0f);
		AMoveDelayTime.Set_timeCount(1.0f);

		IdleTime = new DuTimeCheck();
		IdleTime.Set_timeCheck(0.0f);
		IdleTime.Set_timeCount(2.0f);

		SkillStartTime = new DuTimeCheck();
		SkillStartTime.Set_timeCheck(0.0f);
		SkillStartTime.Set_timeCount(0.1f);

		RecallDelayTime = new DuTimeCheck();
		RecallDelayTime.Set_timeCheck(0.0f);
		RecallDelayTime.Set_timeCount(recallTime);

		//===========================패턴 초기화 ================
		TeleportTime = new DuTimeCheck();
		TeleportTime.Set_timeCheck(0);
		TeleportTime.Set_timeCount(teleportTime);

		SpeedUpTime = new DuTimeCheck();
		SpeedUpTime.Set_timeCheck(0);
		SpeedUpTime.Set_timeCount(speedUpTime);

		ScaleChangeTime = new DuTimeCheck();
		ScaleChangeTime.Set_timeCount(scaleChangeTime);

		SasinRecallTime = new DuTimeCheck();
		SasinRecallTime.Set_timeCount(sasinRecallTime);

		EnemyRecallTime = new DuTimeCheck();
		EnemyRecallTime.Set_timeCount(enemyRecallTime);

		EnemyBombTime = new DuTimeCheck();
		EnemyBombTime.Set_timeCount(enemyBombTime);

		EnemyBeamTime = new DuTimeCheck();
		EnemyBeamTime.Set_timeCount(enemyBeamTime);

		EnemySlowAttackTime = new DuTimeCheck();
		// The integer value of the myMoveSlow enum is used as the slow field's duration.
		EnemySlowAttackTime.Set_timeCount((int)myMoveSlow);

		EnemyShowTime = new DuTimeCheck();
		EnemyShowTime.Set_timeCount(2);

		//=================패턴 초기화 끝===========================

		AttackRushDelayTime = new DuTimeCheck();
		AttackRushDelayTime.Set_timeCount(1.5f);

		myTrans = transform;
		imDead = false;
		icanAttack = true;
		imAlive = false;
		actionState = ActionState.idle;
		// Bullets are fired through a scene object named BulletMG, which replaces the inspector
		// reference here.
		BulletMg = GameObject.Find("BulletMG").GetComponent<BulletMG>();

		add_bulletPos = Vector3.right;


		// When attackGrid is off, Update_Angle runs once with attackCount at zero, so shootPos
		// starts in ring slot 0.
		if (PlayerPrefs.GetInt("AttackGrid") == 1)
		{
			attackGrid = true;
		}
		else
		{
			attackGrid = false;
			Update_Angle();
		}

		//패턴 선택 관련
		patternTime = new DuTimeCheck();
		patternTime.Set_timeCount(3);
		moveSize = 1.0f;
	}

	/// <summary>
	/// The first selection after start, and the first after each rush, is always move, because
	/// firstStartFlag is false at those points. Every other selection loads the pattern Update_Idle
	/// chose.
	/// </summary>
	private void Select_Pattern()
	{
		if ( !firstStartFlag )
		{
			firstStartFlag = true;
			Skill_Load(SkillPattern.move);
		}
		else
		{
			Skill_Load(SelectPattern);
		}
	}


	//====스킬 Enum 에 따른 스킬 설정
	protected virtual void Skill_Load(SkillPattern _select)
	{
		// The state chosen here decides the runner. move, move2, attackRush and attackSlow run
		// from Update through UpAction; the others run from FixedUpdate through action().
		switch (_select)
		{
		//================기본 공격 유형=============================
		case SkillPattern.move:
			// A move lasts Get_MoveTimeCount plus 5 s of MoveDelayTime, and Init_MovePos picks a
			// fresh random heading.
			MoveDelayTime.Set_timeCount(Get_MoveTimeCount() + 5.0f);
			MoveDelayTime.Update_TimeCheck();
			Init_MovePos();

			// Random.RandomRange(0, 3) gives 0, 1 or 2. One move in three is therefore the chase
			// (move2), and the rest are straight bounces.
			int _rand = Random.RandomRange(0, 3);
			if (_rand == 0)
			{
				actionState = ActionState.move2;
			}
			else
			{
				actionState = ActionState.move;
			}
			print("move");

			break;

		case SkillPattern.bullet360:
			MonsterAniplayer.ingame_character_ani_order("attack");
			actionState = ActionState.attack;
			print("attack");
			// shotCheck lets _Process_AttackAction fire. It is cleared when the volley ends.
			shotCheck = true;




			Call_NewEffect("Es_Shot_N01", Vector3.zero, 0.35f, 90.0f);

			break;

		case SkillPattern.attackRush:
			// Update_Attack picks the rush direction, shows the warning arrow and sets movePos.
			// The rush itself waits for AttackRushDelayTime before moving.
			Update_Attack();
			AttackRushDelayTime.Update_TimeCheck();

			print("attack2");
			actionState = ActionState.attack2;
			break;

		case SkillPattern.recallBomb:
			//===현재 맵판에 랜덤으로 소환 해주고. -> 일정시간 이후에 공격

			print("attack3");
			RecallDelayTime.Update_TimeCheck();
			actionState = ActionState.recall;
			break;

		case SkillPattern.teleport:
			//==현재 좌표에서 랜덤으로 순간이동.
			print("TeleportPos");
			// Set_TeleportPos picks the landing point now, so its marker shows during the wait.
			// _Process_Teleport jumps there when TeleportTime passes.
			Set_TeleportPos();
			MonsterAniplayer.ingame_character_ani_order("attack");
			TeleportTime.Update_TimeCheck();

			Call_NewEffect("Eb_Move_N01", 2.0f, 90.0f);
			actionState = ActionState.teleport;
			break;

		case SkillPattern.speedUp:
			print("Speed Up");
			// speedUpCheck must be set before Init_MovePos, which refreshes supMovePos only when
			// the flag is true. The move then uses supMovePos until SpeedUpTime passes.
			speedUpCheck = true;

			MonsterAniplayer.ingame_character_ani_order("run");
			//===스피드 업과 동시에 움직이기
			MoveDelayTime.Set_timeCount(Get_MoveTimeCount() + 5.0f);
			MoveDelayTime.Update_TimeCheck();
			Init_MovePos();

			Call_NewEffect("Es_Buff_N01", Vector3.zero, 0.3f, 90.0f);

			SpeedUpTime.Update_TimeCheck();	
			// Speed-up reuses the normal move state, so _Process_Move handles both the faster
			// steps and the end of the boost.
			actionState = ActionState.move;
			break;

		case SkillPattern.bullet8:
			print("Bullet attack");
			MonsterAniplayer.ingame_character_ani_order("attack");
			//===8방향 연속발사 ?
			shotCheck = true;

			Call_NewEffect("Es_Shot_N02", Vector3.zero, 0.5f, GetAngle(myTrans.position,TargetOb.position));


			actionState = ActionState.bullet8;
			break;

		case SkillPattern.sizeUp:
			print("scanle Trans");
			//==점진적 사이즈 변경 -> 공격범위도 변경
			Call_NewEffect("Eb_Buff_N02", myTrans.position, 1.0f, 90.0f);
			// The growth state is reset, and the current scale and range are captured, before any
			// step changes them.
			scaleChangeCheck = true;
			scaleChangeCount = 0;
			scaleUp = true;

			Init_MovePos();
			originAttackRange = attackDistance;
			originScale = myTrans.localScale;
			actionState = ActionState.sizeUp;
			break;

		case SkillPattern.recallSasin:
			print("sasin Recall");
			//==사신 몬스터 소환

			MonsterAniplayer.ingame_character_ani_order("attack");
			actionState = ActionState.recall2;

			Call_NewEffect("Eb_Summon_N02", myTrans.position, 2.0f, 90.0f);
			SasinRecallTime.Update_TimeCheck();
			break;

		case SkillPattern.reacllEnemy:
			print("enemy Recall");
			//==몬스터 소환
			MonsterAniplayer.ingame_character_ani_order("attack");
			actionState = ActionState.reacll3;

			Call_NewEffect("Eb_Summon_N01", myTrans.position, 2.0f, 90.0f);
			EnemyRecallTime.Update_TimeCheck();
			break;

		case SkillPattern.Bomb:
			print("enemy bomb");
			//==랜덤으로 폭탄 생성 - > 특정 시간 이후에 폭발(폭탄 몬스터와 비슷)
			actionState = ActionState.Bomb;
			MonsterAniplayer.ingame_character_ani_order("attack");
			EnemyBombTime.Update_TimeCheck();
			break;

		case SkillPattern.attackSlow:
			print("slow attack");
			//==맵에 강물 바닥 초기화 -> 
			actionState = ActionState.attackSlow;
			MonsterAniplayer.ingame_character_ani_order("attack");
			EnemySlowAttackTime.Update_TimeCheck();

			Call_D3NewEffect("boss","skill_slow_deco",new Vector3(0,0,30.50f),-1.0f,2.0f);

			if (myMoveSlow == MoveSlow.cho5)
			{
				Call_D3NewEffect("boss","skill_slow",new Vector3(0,0,30.50f),-1.0f,2.0f);
			}
			else if (myMoveSlow == MoveSlow.cho10)
			{
				Call_D3NewEffect("boss","skill_slow",new Vector3(0,0,30.50f),-1.0f,2.0f);
			}
			else
			{
				Call_D3NewEffect("boss","skill_slow",new Vector3(0,0,30.50f),-1.0f,2.0f);
			}

			Init_MovePos();

			break;

		case SkillPattern.straightBeam:
			print("straightBeam");
			//==타겟을 직선으로 공격
			actionState = ActionState.straightBeam;
			MonsterAniplayer.ingame_character_ani_order("attack");
			EnemyBeamTime.Update_TimeCheck();
			// The target position and bearing are captured now. The beam fires along this bearing
			// later, so a player who has moved 5 degrees or more off it is missed.
			beamPos = TargetOb.position;
			angle = GetAngle(myTrans.position, beamPos);

			Call_NewEffect("Es_Shot_N03", Vector3.zero, 0.5f, angle);
			break;

		case SkillPattern.showtime:
			print("showTime");
			//==현재 행동
			actionState = ActionState.showTime;

			//0.5초 대기시간 -> 이동 불가상태.
			EnemyShowTime.Update_TimeCheck(0.5f);

			int _temp = Random.Range(0, 2);
			if (_temp == 1)
			{
				MonsterAniplayer.ingame_character_ani_order("action_01");
			}
			else
			{
				MonsterAniplayer.ingame_character_ani_order("action_01");
			}
			break;
		}
	}

	/// <summary>
	/// Runs from Update. While the slow timer runs, the player's slowMoveBoss flag follows whether
	/// they are within twice attackDistance, and the boss keeps moving and dealing contact damage.
	/// When the timer passes, the flag is cleared and the boss returns to idle.
	/// </summary>
	protected virtual void _Process_AttackSlow()
	{
		if (EnemySlowAttackTime.TimeCheck())
		{
			Call_D3NewEffect("boss","skill_slow_off",Vector3.zero,-1.0f,2.0f);

			Update_Idle();
			characterbase.slowMoveBoss = false;
		} 
		else
		{
			if (Vector3.Distance(myTrans.position, TargetOb.position) < attackDistance * 2.0f)
			{
				characterbase.slowMoveBoss = true;
			}
			else
			{
				characterbase.slowMoveBoss = false;
			}

			Vector3 _pos = myTrans.position + movePos;
			Update_Direct(movePos.x, movePos.y, false);
			
			// A blocked step is not taken. Decide_posSize flips the step away from the wall, and
			// the boss moves by the flipped step instead.
			if (Check_InGridSize(_pos))
			{
				myTrans.position = _pos;
			}
			else
			{
				MonsterAniplayer.ingame_character_ani_order("attack");
				myTrans.position = Decide_posSize();
			}

			
			Check_GridLine(myTrans.position);
			//거리 계산
			if (Vector3.Distance(myTrans.position, TargetOb.position) < attackDistance &&
			    gameSystemMgr.IsGrid())
			{
				// Reached on every frame the player stays within attackDistance while IsGrid is
				// true, so ImHurt is called on each such frame.
				gameSystemMgr.LifeLog("mon crash");
				characterbase.ImHurt(attack);
			}
		}
	}


	//==행동 결정 함수
	protected override void action()
	{
		// Nothing runs until the boss is made alive, and nothing runs after _Process_Dead clears
		// imAlive.
		if (!imAlive)
		{
			return;
		}

		// States missing from this switch (move, move2, attack2, attackSlow) are run by UpAction
		// from Update instead.
		switch (actionState)
		{
		case ActionState.idle:
			_Process_Idle();
			break;

		// hurt is not a pattern here and falls straight back to idle on the next step.
		case ActionState.hurt:
			//===없는행동
			actionState = ActionState.idle;
			break;

		case ActionState.recall:
			_Process_ReCall();
			break;

		case ActionState.dead:
			_Process_Dead();
			break;

		case ActionState.attack:
			_Process_AttackAction();
			break;
		
		case ActionState.teleport:
			_Process_Teleport();
			break;
		
		case ActionState.bullet8:
			_Process_Bullet8Attack();
			break;
		
		case ActionState.sizeUp:
			_Process_SizeUp();
			break;
		
		case ActionState.recall2:
			SasinRecall();
			break;
		
		case ActionState.reacll3:
			_Process_Recall3();
			break;
		
		case ActionState.Bomb:
			_Process_Bomb();
			break;
		
		case ActionState.straightBeam:
			_Process_Beam();
			break;
		
		case ActionState.showTime:
			_Process_ShowTime();
			break;
		
		case ActionState.stun:
			_Process_Stun();
			break;
		}
	}

	protected virtual void _Process_SizeUp()
	{
		if (scaleChangeCheck)
		{
			ScaleChange();
		}
	}

	/// <summary>
	/// When the beam timer passes, this plays the firing effect along the bearing captured at cast
	/// time, applies RangeAttack once, then returns to idle.
	/// </summary>
	protected virtual void _Process_Beam()
	{
		if (EnemyBeamTime.TimeCheck())
		{
			Call_NewEffect("Ea_Shot_N03", Vector3.zero, 0.5f, angle);
			
			RangeAttack();
			Update_Idle();
		}
	}

	public void RangeAttack()
	{
		// The beam hits only inside 30 units, and only when the bearing to the player is still
		// within the aim window of Get_AttackAngle around the angle taken at cast time.
		if (gameSystemMgr.IsGrid() &&
			Vector3.Distance(myTrans.position,TargetOb.position) < 30 &&
			Get_AttackAngle(TargetOb.position))
		{
			MonsterAniplayer.ingame_character_ani_order("attack");
			gameSystemMgr.LifeLog("mon crash");
			characterbase.ImHurt(attack);
		}
	}


	/// <summary>
	/// The blast is centred on the boss. When the timer passes, the player is hurt once if within
	/// twice attackDistance of the boss.
	/// </summary>
	protected virtual void _Process_Bomb()
	{
		if (EnemyBombTime.TimeCheck())
		{
			Call_NewEffect("Ea_Area_N01", Vector3.zero, 0.25f, 90.0f);

			if (Vector3.Distance(myTrans.position, TargetOb.position) < attackDistance * 2.0f)
			{
				gameSystemMgr.LifeLog("mon crash");
				characterbase.ImHurt(attack);
			}

			Update_Idle();
		}
	}
	/// <summary>
	/// When the timer passes, this asks EnemyMg for one summon and returns to idle.
	/// </summary>
	protected virtual void SasinRecall()
	{
		if (SasinRecallTime.TimeCheck())
		{
			EnemyMg.Set_ApperSasin(1);
			Update_Idle();
		}
	}

	/// <summary>
	/// Each ScaleChangeTime tick grows scale and attackDistance by 20% of their starting values,
	/// ten times, reaching three times the start. The next tick switches to shrinking without a
	/// growth step. Shrink ticks take off 30% each until the x scale falls below the start, and
	/// then the start values are restored. Example from scale 1: 3.0, 2.7 and so on down to 1.2,
	/// then 0.9 is below 1, so seven shrink ticks end the pattern.
	/// </summary>
	protected virtual void ScaleChange()
	{
		if (scaleUp && ScaleChangeTime.TimeCheck())
		{
			if (scaleChangeCount < 10)
			{
				Call_NewEffect("Eb_Buff_N02", myTrans.position, 1.0f, 90.0f);
				myTrans.localScale = new Vector3(myTrans.localScale.x + originScale.x * 0.2f,
				                                 myTrans.localScale.y + originScale.y * 0.2f,
				                                 myTrans.localScale.z + originScale.z * 0.2f);
				attackDistance = attackDistance + originAttackRange * 0.2f;
				scaleChangeCount++;
			}
			else
			{
				scaleUp = false;
				scaleChangeCount = 0;
				scaleDown = true;
				
				Call_NewEffect("Eb_Buff_N03", myTrans.position, 1.0f, 90.0f);
			}

			ScaleChangeTime.Update_TimeCheck();
		}

		if (scaleDown && ScaleChangeTime.TimeCheck())
		{
			Call_NewEffect("Eb_Buff_N03", myTrans.position, 1.0f, 90.0f);
			myTrans.localScale = new Vector3(myTrans.localScale.x - originScale.x * 0.3f,
				                                 myTrans.localScale.y - originScale.y * 0.3f,
				                                 myTrans.localScale.z - originScale.z * 0.3f);
			attackDistance = attackDistance - originAttackRange * 0.3f;

			if (originScale.x > myTrans.localScale.x)
			{
				scaleChangeCheck = false;
				myTrans.localScale = originScale;
				attackDistance = originAttackRange;
				scaleDown = false;
				Update_Idle();
			}
			else
			{
				ScaleChangeTime.Update_TimeCheck();
			}
			
		}

		//==움직이기
		Vector3 _pos = myTrans.position + movePos;
		
		// The boss keeps moving by movePos during the whole resize. This path uses Check_InGrid
		// and Decide_pos rather than the size-aware versions the other states use.
		if (Check_InGrid(_pos))
		{
			myTrans.position = _pos;
		}
		else
		{
			MonsterAniplayer.ingame_character_ani_order("walk");
			myTrans.position = Decide_pos();
		}

		//거리 계산
		if (Vector3.Distance(myTrans.position, TargetOb.position) < attackDistance &&
		    gameSystemMgr.IsGrid())
		{
			gameSystemMgr.LifeLog("mon crash");
			characterbase.ImHurt(attack);
		}
	}

	/// <summary>
	/// Fires 7 aimed shots 0.1 s apart. Counts 0 to 6 shoot, and the pass at count 7 only ends the
	/// volley. Each shot heads for the player's position shifted on x by half of 4 to 11, so 2 to
	/// 5.5 units. The shift goes right one time in three and left otherwise.
	/// </summary>
	protected virtual void _Process_Bullet8Attack()
	{
		// The first shot of a volley skips the delay because attackCount is zero. Later shots wait
		// until AttackTimeDelay.
		if (shotCheck && (attackCount == 0 || Time.timeSinceLevelLoad >= AttackTimeDelay))
		{
			Update_Angle();
			if (attackCount < 7)
			{
				Vector3 _addPos = Vector3.right;
//				공격변이면 1 ~ 12
				int _rand = Random.Range(4, 12);

				if (Random.Range(0, 3) == 0)
				{
					_addPos = _addPos * _rand * 0.5f;
				}
				else
				{
					_addPos = _addPos * -_rand * 0.5f;
				}

				float tempAngle = GetAngle(myTrans.position, TargetOb.position);
				//==총알 쏘기
				BulletMg.Shoot_Bullet(myTrans.position, tempAngle, TargetOb.position + _addPos);
				
				
				AttackTimeDelay = Time.timeSinceLevelLoad + 0.1f;
				attackCount++;
				icanAttack = false;
			}
			else
			{
				// After the volley, the delay becomes attackCoolTime. The shared counters are
				// reset so that the next volley or ring starts from slot 0.
				AttackTimeDelay = Time.timeSinceLevelLoad + attackCoolTime;
				shotCheck = false;
				
				
				//다시 기본값으로.
				Update_Idle();
				MoveDelayTime.Update_TimeCheck();
				add_bulletPos = Vector3.right;
				icanAttack = false;
				attackCount = 0;
			}
		}
	}

	/// <summary>
	/// Ends the current pattern: enters idle, restarts the 2 s idle wait and picks the next pattern
	/// uniformly from skillPattern. skillPattern must hold at least one entry, because index 0 is
	/// read even when the array is empty. A null_pattern pick gets no warning pose or blink.
	/// Skill_Load has no case for null_pattern, so actionState stays idle when it is loaded.
	/// </summary>
	protected virtual void Update_Idle()
	{
		actionState = ActionState.idle;
		IdleTime.Update_TimeCheck();

		//패턴 선택.
		int _rand = UnityEngine.Random.Range(0,skillPattern.Length);
		SelectPattern = skillPattern[_rand];

		if (SelectPattern != SkillPattern.null_pattern)
		{
			print("SelectPattern : " + SelectPattern);
			int action = Random.Range(0,2);

			if(action == 0){
				MonsterAniplayer.ingame_character_ani_order("action_02");
			}else if(action == 1){
				MonsterAniplayer.ingame_character_ani_order("action_02");
			}
			SkillStartTime.Update_TimeCheck();
		}

		if(SelectPattern != SkillPattern.null_pattern || SelectPattern == SkillPattern.showtime)
		{
			changeSkillEffect = true;
		}
	}

	/// <summary>
	/// Jumps to the point chosen in Set_TeleportPos when the timer passes.
	/// </summary>
	protected virtual void _Process_Teleport()
	{
		if (TeleportTime.TimeCheck())
		{
			myTrans.position = teleportPos;

			MonsterAniplayer.ingame_character_ani_order("attack");

			Update_Idle();
		}
	}

	/// <summary>
	/// After RecallDelayTime, spawns 2 or 3 bomb enemies through Create_Boomb and returns to idle.
	/// </summary>
	protected override void _Process_ReCall()
	{
		if (RecallDelayTime.TimeCheck())
		{
			MonsterAniplayer.ingame_character_ani_order("attack");

			Create_Boomb();
			Update_Idle();
		}
	}

	/// <summary>
	/// After EnemyRecallTime, spawns enemyRecallNum enemies near the boss and returns to idle.
	/// </summary>
	protected virtual void _Process_Recall3()
	{
		if (EnemyRecallTime.TimeCheck())
		{
			MonsterAniplayer.ingame_character_ani_order("attack");
			Recall_Enemy();			
			Update_Idle();
		}
	}

	/// <summary>
	/// Tries up to 101 random offsets of -10 to 9 whole units on each axis; integer Random.Range
	/// excludes its top value. Each candidate is clamped into the basicInit bounds, and the first
	/// one Create_InGrid accepts is taken. If none pass, the method returns early, leaving
	/// teleportPos as it was and showing no marker.
	/// </summary>
	public void Set_TeleportPos()
	{
		int _rand = Random.Range(2, 4);
		int _temp = 0;
		int _tempCnt = 0;

		Vector3 _tempPos = Vector3.zero;
		Vector3 _myPos = myTrans.position;

		while (true)
		{
			_tempCnt++;
			Vector3 _offset = new Vector3(Random.Range(-10, 10),  Random.Range(-10, 10),0);
			Vector3 _candidate = _myPos + _offset;
			
			// Clamping keeps candidates inside the map bounds, so offsets past an edge land on the
			// boundary line.
			if (maxX < _candidate.x)
			{
				_candidate = new Vector3(maxX, _candidate.y, _candidate.z);
			}
			if (minX > _candidate.x)
			{
				_candidate = new Vector3(minX, _candidate.y, _candidate.z);
			}
			if (maxY < _candidate.y)
			{
				_candidate = new Vector3(_candidate.x, maxY, _candidate.z);
			}
			if (minY > _candidate.y)
			{
				_candidate = new Vector3(_candidate.x, minY, _candidate.z);
			}

			if (Create_InGrid(_candidate))
			{
				_tempPos = _candidate;
				_temp++;
			}

			if (_temp != 0)
			{
				break;
			}

			if (_tempCnt > 100)
			{
				return;
			}
		}
		teleportPos = _tempPos;

		Call_NewEffect("Es_Move_N01", teleportPos, 2.0f, 90.0f);
	}

	/// <summary>
	/// Collects enemyRecallNum distinct valid spots, using the same random offsets and clamping as
	/// Set_TeleportPos, then spawns one enemy at each. After more than 100 tries it returns without
	/// spawning any, even if some spots were already found.
	/// </summary>
	public void Recall_Enemy()
	{
		int _temp = 0;
		int _tempCnt = 0;

		Vector3[] _tempPos = new Vector3[enemyRecallNum];
		Vector3 _myPos = myTrans.position;
		
		while (true)
		{
			_tempCnt++;
			Vector3 _offset = new Vector3(Random.Range(-10, 10),  Random.Range(-10, 10),0);
			Vector3 _candidate = _myPos + _offset;

			if (maxX < _candidate.x)
			{
				_candidate = new Vector3(maxX, _candidate.y, _candidate.z);
			}
			if (minX > _candidate.x)
			{
				_candidate = new Vector3(minX, _candidate.y, _candidate.z);
			}
			if (maxY < _candidate.y)
			{
				_candidate = new Vector3(_candidate.x, maxY, _candidate.z);
			}
			if (minY > _candidate.y)
			{
				_candidate = new Vector3(_candidate.x, minY, _candidate.z);
			}
			
			if (Create_InGrid(_candidate))
			{
				// A spot already taken is skipped without being counted, so candidates that clamp
				// onto the same edge point can use up tries.
				bool _check = false;
				for (int i = 0; i < _tempPos.Length; i++)
				{
					if (_tempPos[i] == _candidate)
					{
						_check = true;
						break;
					}
				}
				
				if (!_check)
				{
					_tempPos[_temp] = _candidate;
					_temp++;
				}

				if (_tempCnt > 100)
				{
					return;
				}
			}
			
			if (_temp > enemyRecallNum - 1)
			{
				break;
			}
			
			if (_tempCnt > 100)
			{
				return;
			}
		}

		Call_NewEffect("Eb_Summon_N01", 1.0f, 90.0f);
		
		for (int i = 0; i < _tempPos.Length; i++)
		{
			EnemyMg.Recall_Enemy(_tempPos[i]);
		}
		
	}

	/// <summary>
	/// Picks 2 or 3 distinct spots (Random.Range(2, 4)) the same way as Recall_Enemy and places a
	/// bomb enemy at each. After more than 100 tries it returns with none placed.
	/// </summary>
	public void Create_Boomb()
	{
		int _rand = Random.Range(2, 4);
		int _temp = 0;
		int _tempCnt = 0;

		Vector3[] _tempPos = new Vector3[_rand];
		Vector3 _myPos = myTrans.position;
		
		while (true)
		{
			_tempCnt++;
			Vector3 _offset = new Vector3(Random.Range(-10, 10),  Random.Range(-10, 10),0);
			Vector3 _candidate = _myPos + _offset;
			
			if (maxX < _candidate.x)
			{
				_candidate = new Vector3(maxX, _candidate.y, _candidate.z);
			}
			if (minX > _candidate.x)
			{
				_candidate = new Vector3(minX, _candidate.y, _candidate.z);
			}
			if (maxY < _candidate.y)
			{
				_candidate = new Vector3(_candidate.x, maxY, _candidate.z);
			}
			if (minY > _candidate.y)
			{
				_candidate = new Vector3(_candidate.x, minY, _candidate.z);
			}

			if (Create_InGrid(_candidate))
			{
				//==중복 찾기
				bool _check = false;
				for (int i = 0; i < _tempPos.Length; i++)
				{
					if (_tempPos[i] == _candidate)
					{
						_check = true;
						break;
					}
				}

				if (!_check)
				{
					_tempPos[_temp] = _candidate;
					_temp++;
				}
			}

			if (_temp > _rand - 1)
			{
				break;
			}

			if (_tempCnt > 100)
			{
				return;
			}
		}
		
		for (int i = 0; i < _tempPos.Length; i++)
		{
			EnemyMg.Apper_BoobmEnemy(_tempPos[i]);
		}
		
	}
	
	/// <summary>
	/// Returns the boss's own x and y with z fixed at -0.2.
	/// </summary>
	public Vector3 Get_RecallPos()
	{
		int _rand = Random.Range(0, 4);
		Vector3 _pos = Vector3.zero;
		switch (_rand)
		{
		case 0:
			_pos = new Vector3(0,2,0);
			break;
		case 1:
			_pos = new Vector3(2,0,0);
			break;
		case 2:
			_pos = new Vector3(0,-2,0);
			break;
		case 3:
			_pos = new Vector3(-2,0,0);
			break;
		}
		_pos = new Vector3(myTrans.position.x,myTrans.position.y,-0.2f);
		return _pos;
	}

	
	/// <summary>
	/// Tests whether the boss body fits at _pos. World units become tile indices by multiplying by
	/// 3.125, which is one over the 0.32 tile size. Each direction from Get_MoveCheckDirect probes
	/// one point on the body's edge. Any probe on a block, empty or hole tile returns false at
	/// once. A true result needs at least one probe with every probe passable, so an empty
	/// direction list gives false.
	/// </summary>
	protected override bool Check_InGridSize(Vector3 _pos)
	{
		//타일 맵 인덱스를 구하자
		int _temp = 0;
		
		// Example: x scale 2 and moveSize 1 give _size 1.5. At x = 5, the right-side probe reads
		// column (int)(6.5 * 3.125) = 20.
		float _size = (myTrans.localScale.x + moveSize) * 0.5f;
		
		bool _use = false;

		du_MaxX = gameSystemMgr.tileController._grid.map.width;
		du_MaxY = gameSystemMgr.tileController._grid.map.height;
		
		//이쪽은 확장판으로-.-<<  코드가 조금 이상해서 수정하지 않았음!!
		foreach(int i in Get_MoveCheckDirect())
		{
			switch (i)
			{
			// Directions run counter-clockwise from the lower right: 0 right-down, 1 right, 2
			// right-up, 3 up, 4 left-up, 5 left, 6 left-down, 7 down. Check_MapIndex_x and
			// Check_MapIndex_y adjust each index before the lookup.
			case 0:
				_tempX = (int)((_pos.x + _size) * 3.125f);
				_tempY = (int)((_pos.y - _size) * 3.125f);
				
				_tempX = Check_MapIndex_x(_tempX);
				_tempY = Check_MapIndex_y(_tempY);
				
				_temp = gameSystemMgr.gridMap[_tempX, _tempY];
				break;
			case 1:
				_tempX = (int)((_pos.x + _size) * 3.125f);
				_tempY = (int)((_pos.y) * 3.125f);
				
				
				_tempX = Check_MapIndex_x(_tempX);
				_tempY = Check_MapIndex_y(_tempY);
				
				_temp = gameSystemMgr.gridMap[_tempX, _tempY];
				break;
			case 2:
				_tempX = (int)((_pos.x + _size) * 3.125f);
				_tempY = (int)((_pos.y + _size) * 3.125f);
				
				
				_tempX = Check_MapIndex_x(_tempX);
				_tempY = Check_MapIndex_y(_tempY);
				
				_temp = gameSystemMgr.gridMap[_tempX, _tempY];
				break;
			case 3:
				_tempX = (int)((_pos.x) * 3.125f);
				_tempY = (int)((_pos.y + _size) * 3.125f);
				
				_tempX = Check_MapIndex_x(_tempX);
				_tempY = Check_MapIndex_y(_tempY);
				
				_temp = gameSystemMgr.gridMap[_tempX, _tempY];
				break;
			case 4:
				_tempX = (int)((_pos.x - _size) * 3.125f);
				_tempY = (int)((_pos.y + _size) * 3.125f);
				
				_tempX = Check_MapIndex_x(_tempX);
				_tempY = Check_MapIndex_y(_tempY);
				
				_temp = gameSystemMgr.gridMap[_tempX, _tempY];
				break;
			case 5:
				_tempX = (int)((_pos.x - _size) * 3.125f);
				_tempY = (int)((_pos.y) * 3.125f);
				
								
				_tempX = Check_MapIndex_x(_tempX);
				_tempY = Check_MapIndex_y(_tempY);
				
				_temp = gameSystemMgr.gridMap[_tempX, _tempY];
				break;
			case 6:
				_tempX = (int)((_pos.x - _size) * 3.125f);
				_tempY = (int)((_pos.y - _size) * 3.125f);
				
				
				_tempX = Check_MapIndex_x(_tempX);
				_tempY = Check_MapIndex_y(_tempY);
				
				_temp = gameSystemMgr.gridMap[_tempX, _tempY];
				break;
			case 7:
				_tempX = (int)((_pos.x) * 3.125f);
				_tempY = (int)((_pos.y - _size) * 3.125f);
				
				
				_tempX = Check_MapIndex_x(_tempX);
				_tempY = Check_MapIndex_y(_tempY);
				
				_temp = gameSystemMgr.gridMap[_tempX, _tempY];
				break;
				
			// A direction outside 0 to 7 leaves _temp holding the previous probe's value, or 0 on
			// the first probe.
			default:
				break;
			}
			
			if (_temp != gameSystemMgr.blockImageNumber &&
			    _temp != gameSystemMgr.emptyImageNumber &&
			    _temp != gameSystemMgr.holeImageNumber)
			{
				_use = true;
			}
			else
			{
				return false;
			}
		}
		
		return _use;
	}

	/// <summary>
	/// Fires a ring of 12 shots 0.1 s apart, from the slots in Update_Angle. The shot is fired
	/// before the count is tested, so counts 0 to 11 each fire once. The pass at count 11 also ends
	/// the volley, sets the cooldown and resets the counters.
	/// </summary>
	protected override void _Process_AttackAction()
	{
		if (shotCheck && (attackCount == 0 || Time.timeSinceLevelLoad >= AttackTimeDelay))
		{
			Update_Angle();

			BulletMg.Shoot_Bullet3(shootPos, 0.0f, add_bulletPos);
			if (attackCount < 11)
			{
				AttackTimeDelay = Time.timeSinceLevelLoad + 0.1f;

				attackCount++;
				icanAttack = false;
			}
			else
			{
				AttackTimeDelay = (Time.timeSinceLevelLoad + attackCoolTime);
				shotCheck = false;
				
				
				//다시 기본값으로.
				Update_Idle();
				MoveDelayTime.Update_TimeCheck();
				add_bulletPos = Vector3.right;
				icanAttack = false;
				attackCount = 0;
			}
		}
	}

	//===현재의 상황을 파악후 메인 프로세스과정 진행.
	
	protected override void _Process_Idle()
	{
		// While a real pattern other than showtime is pending, the colour toggles between 3 and 0
		// on each 0.1 s SkillStartTime tick as a warning.
		if(SelectPattern != SkillPattern.showtime && SelectPattern != SkillPattern.null_pattern &&  changeSkillEffect)
		{
			if(SkillStartTime.TimeCheck())
			{
				changeSkillStartColor = !changeSkillStartColor;

				if(changeSkillStartColor)
				{
					MonsterAniplayer.change_col(3);
				}else{
					MonsterAniplayer.change_col(0);
				}

				SkillStartTime.Update_TimeCheck();
			}
		}

		// When the idle wait passes, the normal colour is restored before the next pattern loads,
		// so a blink is never left showing.
		if (IdleTime.TimeCheck())
		{
			MonsterAniplayer.change_col(0);
			changeSkillStartColor = false;
			
			MonsterAniplayer.ingame_character_ani_order("walk");
			changeSkillEffect = false;

			Select_Pattern();
		}
	}

	/// <summary>
	/// Holds the showtime pose until EnemyShowTime passes, then picks the next pattern.
	/// </summary>
	protected override void _Process_ShowTime()
	{
		if (EnemyShowTime.TimeCheck())
		{
			Update_Idle();
		}
	}

	/// <summary>
	/// Runs from Update for the states that move on every frame. All other states are handled by
	/// action() in FixedUpdate.
	/// </summary>
	protected override void UpAction()
	{
		switch (actionState)
		{
		case ActionState.move:
			_Process_Move();
			break;
			
		case ActionState.move2:
			_Process_Move2();
			break;
			
		case ActionState.attack2:
			_Process_Attack2();
			break;

		case ActionState.attackSlow:
			_Process_AttackSlow();
			break;
		}
	}

	/// <summary>
	/// Bounce helper for Check_InGrid. It tests the x and y parts of the current step separately,
	/// flips the active step vector (supMovePos during speed-up, movePos otherwise), and returns
	/// the position one flipped step away. That returned point is not tested again.
	/// </summary>
	private Vector3 Decide_pos()
	{
		Vector3 _temp = Vector3.zero;
		
		int _reverse = 0;
		Vector3 probe = speedUpCheck ? supMovePos : movePos;
		
		_temp = myTrans.position + new Vector3(probe.x, 0, 0);
		if (Check_InGrid(_temp))
		{
			_reverse += 1;
		}
		
		_temp = myTrans.position + new Vector3(0, probe.y, 0);
		if (Check_InGrid(_temp))
		{
			_reverse += 2;
		}
		
		// _reverse is 1 when only the x step fits: flip y. It is 2 when only the y step fits: flip
		// x. When neither or both fit, both are flipped. The speed-up vector is flipped instead
		// while speedUpCheck is set.
		if (_reverse == 2)
		{
			if (speedUpCheck)
			{
				supMovePos = new Vector3(supMovePos.x * -1, supMovePos.y, 0);
			}
			else
			{
				movePos = new Vector3(movePos.x * -1, movePos.y, 0);
			}
		}
		else if (_reverse == 1)
		{
			if (speedUpCheck)
			{
				supMovePos = new Vector3(supMovePos.x, supMovePos.y * -1, 0);
			}
			else
			{
				movePos = new Vector3(movePos.x, movePos.y * -1, 0);
			}
		}
		else
		{
			if (speedUpCheck)
			{
				supMovePos *= -1;
			}
			else
			{
				movePos *= -1;
			}
		}
		
		if (speedUpCheck)
		{
			_temp = myTrans.position + supMovePos;
		}
		else
		{
			_temp = myTrans.position + movePos;
		}
		
		return _temp;
	}
	/// <summary>
	/// Same bounce as Decide_pos, but using Check_InGridSize. Example: moving (0.1, 0.1) into a
	/// right wall, the x-only step fails and the y-only step fits, so _reverse is 2, x flips and
	/// the step becomes (-0.1, 0.1). This version also turns the facing with Update_Direct, and
	/// calls Change_Direct when myDirection equals before_Dircect2.
	/// </summary>
	protected override Vector3 Decide_posSize()
	{
		Vector3 _temp = Vector3.zero;
		
		int _reverse = 0;
		Vector3 probe = speedUpCheck ? supMovePos : movePos;
		
		_temp = myTrans.position + new Vector3(probe.x, 0, 0);
		if (Check_InGridSize(_temp))
		{
			_reverse += 1;
		}
		
		_temp = myTrans.position + new Vector3(0, probe.y, 0);
		if (Check_InGridSize(_temp))
		{
			_reverse += 2;
		}
		
		if (_reverse == 2)
		{
			if (speedUpCheck)
			{
				supMovePos = new Vector3(supMovePos.x * -1, supMovePos.y, 0);
			}
			else
			{
				movePos = new Vector3(movePos.x * -1, movePos.y, 0);
			}
		}
		else if (_reverse == 1)
		{
			if (speedUpCheck)
			{
				supMovePos = new Vector3(supMovePos.x, supMovePos.y * -1, 0);
			}
			else
			{
				movePos = new Vector3(movePos.x, movePos.y * -1, 0);
			}
		}
		else
		{
			if (speedUpCheck)
			{
				supMovePos *= -1;
			}
			else
			{
				movePos *= -1;
			}
		}
		
		if (speedUpCheck)
		{
			_temp = myTrans.position + supMovePos;
		}
		else
		{
			_temp = myTrans.position + movePos;
		}
		
		if (speedUpCheck)
		{
			Update_Direct(supMovePos.x, supMovePos.y, true);
		}
		else
		{
			Update_Direct(movePos.x, movePos.y, true);
		}
		
		
		
		if (myDirection == before_Dircect2)
		{
			Change_Direct();
		}
		
		return _temp;
	}

	/// <summary>
	/// Rush, run from Update. After the 1.5 s warning, the boss moves by twice movePos per frame,
	/// and movePos was already set at twice speed, so each step is four times a normal move.
	/// Example: speed 5 heading east gives movePos (0.2, 0, 0) and a step of 0.4. The rush ends
	/// when MoveDelayTime passes or the next step is blocked. Either way firstStartFlag is cleared,
	/// so the next pattern is move.
	/// </summary>
	private void _Process_Attack2()
	{
		if (!AttackRushDelayTime.TimeCheck())
		{
			return;
		}
		
		if (!attackRushFlag)
		{
			attackRushFlag = true;
		}
		
		MoveDelayTime.Update_TimeCheck();
		if (MoveDelayTime.TimeCheck())
		{
			MoveDelayTime.Set_timeCount(Get_MoveTimeCount() + 5.0f);
			MoveDelayTime.Update_TimeCheck();
			Update_Idle();
			
			attackRushFlag = false;
			firstStartFlag = false;
			return;
		}
		
		// The dash effect is requested on every frame of the rush, at currentRushAngle.
		Call_D3NewEffect("boss", "skill_dash", Vector3.zero, currentRushAngle, 3.0f);

		Vector3 _pos = myTrans.position + movePos * 2.0f;
		
		Update_Direct(movePos.x, movePos.y, false);
		
		// A rush stops at the first blocked step rather than bouncing.
		if (Check_InGridSize(_pos))
		{
			myTrans.position = _pos;
		}
		else
		{
			MoveDelayTime.Set_timeCount(Get_MoveTimeCount() + 5.0f);
			MoveDelayTime.Update_TimeCheck();
			Update_Idle();

			attackRushFlag = false;
			firstStartFlag = false;
			
			return;
		}
		//거리 계산
		if (Vector3.Distance(myTrans.position, TargetOb.position) < attackDistance && gameSystemMgr.IsGrid())
		{
			gameSystemMgr.LifeLog("mon crash");
			characterbase.ImHurt(attack);
		}
	}
	
	/// <summary>
	/// Straight bouncing walk. The speed-up flag is cleared once SpeedUpTime passes, and the walk
	/// ends with Update_Idle when MoveDelayTime passes. Each frame the boss steps by supMovePos or
	/// movePos, bounces off walls through Decide_posSize and hurts the player on contact.
	/// </summary>
	protected override void _Process_Move()
	{
		//===스피드 업 체크하기
		if (SpeedUpTime.TimeCheck())
		{
			speedUpCheck = false;
		}
		
		
		//==일정한 시간안에 방향을 바꾸어 주기
		if (MoveDelayTime.TimeCheck())
		{
			MoveDelayTime.Set_timeCount(Get_MoveTimeCount() + 5.0f);
			MoveDelayTime.Update_TimeCheck();
			
			Update_Idle();
			
			return;
		}
		
		Vector3 _pos;
		if (speedUpCheck)
		{
			_pos = myTrans.position + supMovePos;
			Update_Direct(supMovePos.x, supMovePos.y, false);
		}
		else
		{
			_pos = myTrans.position + movePos;
		}
		
		Update_Direct(movePos.x, movePos.y, false);
		
		
		if (Check_InGridSize(_pos))
		{
			myTrans.position = _pos;
		}
		else
		{
			MonsterAniplayer.ingame_character_ani_order("wall");
			myTrans.position = Decide_posSize();
		}
		
		Check_GridLine(myTrans.position);
		//거리 계산
		if (Vector3.Distance(myTrans.position, TargetOb.position) < attackDistance &&
		    gameSystemMgr.IsGrid())
		{
			gameSystemMgr.LifeLog("mon crash");
			characterbase.ImHurt(attack);
		}
	}
	
	/// <summary>
	/// Chase. Each frame the boss steps toward the player's current position by speed * 0.02,
	/// multiplied by speedUpPercent during speed-up. Unlike move, the chase ends at once on hitting
	/// a wall or touching the player, as well as when MoveDelayTime passes.
	/// </summary>
	protected virtual void _Process_Move2()
	{
		//===스피드 업 체크하기
		if (SpeedUpTime.TimeCheck())
		{
			speedUpCheck = false;
		}
		
		
		//==일정한 시간안에 방향을 바꾸어 주기
		if (MoveDelayTime.TimeCheck())
		{
			MoveDelayTime.Set_timeCount(Get_MoveTimeCount() + 5.0f);
			MoveDelayTime.Update_TimeCheck();
			
			Update_Idle();
			
			return;
		}
		
		Vector3 _pos = TargetOb.position - myTrans.position;
		_pos.Normalize();
		
		if (speedUpCheck)
		{
			_pos = myTrans.position + _pos * speed * speedUpPercent * 0.02f;
		}
		else
		{
			_pos = myTrans.position + _pos * speed * 0.02f;
		}
		
		
		
		if (Check_InGridSize(_pos))
		{
			myTrans.position = _pos;
		}
		else
		{
			MonsterAniplayer.ingame_character_ani_order("walk");
			myTrans.position = Decide_posSize();
			MoveDelayTime.Set_timeCount(Get_MoveTimeCount() + 5.0f);
			MoveDelayTime.Update_TimeCheck();
			Update_Idle();
		}
		
		Check_GridLine(myTrans.position);
		//거리 계산
		if (Vector3.Distance(myTrans.position, TargetOb.position) < attackDistance &&
		    gameSystemMgr.IsGrid())
		{
			gameSystemMgr.LifeLog("mon crash");
			characterbase.ImHurt(attack);
			MoveDelayTime.Set_timeCount(Get_MoveTimeCount() + 5.0f);
			MoveDelayTime.Update_TimeCheck();
			Update_Idle();
		}
	}

	/// <summary>
	/// Picks a random heading with y of exactly plus or minus 1 and x from 0.1 to 1 in steps of
	/// 0.1, with a random sign. The result is scaled by speed * 0.02 per frame. Example: 0.437
	/// rounds to 0.4, so with speed 5 and both signs positive, movePos is (0.04, 0.1, 0).
	/// supMovePos gets the same heading times speedUpPercent, but only when speedUpCheck is already
	/// set.
	/// </summary>
	private void Init_MovePos()
	{
		float _tempY = 0;
		float _tempX = Random.Range(0.1f, 1.0f);

		_tempX = Mathf.Round(_tempX / 0.1f) * 0.1f;
		if (_tempX == 0)
		{
			_tempX = 0.1f;
		}

		if (Random.Range(0, 2) == 0)
		{
			_tempY = 1;
		}
		else
		{
			_tempY = -1;
		}
		if (Random.Range(0, 2) == 0)
		{
			_tempX = _tempX * -1;
		}

		if (speedUpCheck)
		{
			supMovePos = new Vector3(_tempX, _tempY, 0) * speed * speedUpPercent * 0.02f;
		}

		movePos = new Vector3(_tempX, _tempY, 0) * speed * 0.02f;
		
		Update_Direct(movePos.x, movePos.y, false);
	}
	
	/// <summary>
	/// Respawns the boss at _pos with full health and a new heading. Setting imAlive lets action()
	/// run again, starting from idle.
	/// </summary>
	public override void Update_Live(Vector3 _pos)
	{
		Init_MovePos();
		imDead = false;
		myTrans.position = _pos;
		imAlive = true;

		nowHp = maxHp;


		actionState = ActionState.idle;

	}

	/// <summary>
	/// Ignored while the boss is dead or not yet alive. Damage always lowers nowHp, but death needs
	/// both _dead set and nowHp at or below zero, so hits without _dead can push health below zero
	/// without killing. On death, the player's slow flag is cleared, the drop is shown and the 1.5
	/// s dead timer starts.
	/// </summary>
	public override void ImHurt(Vector3 _pos, bool _nonPush = false, int _attack = 1, bool _dead = false, bool resultScore = false)
	{
		if (imDead || !imAlive)
		{
			return;
		}

		isResultScore = resultScore;
		
		nowHp = nowHp - _attack;
		if (_dead && nowHp <=0)
		{
			imDead = true;
			characterbase.slowMoveBoss = false;
			EnemyMg.ShowItem(myTrans.localPosition, myGold);
			actionState = ActionState.dead;
			DeadMotionTime.Update_TimeCheck();
		}
	}

	/// <summary>
	/// Turns action() on or off and picks a fresh heading in both cases.
	/// </summary>
	public override void Set_Alive(bool _bool)
	{
		imAlive = _bool;
		Init_MovePos();
	}

	/// <summary>
	/// Picks one of 8 rush directions and shows the warning and arrow effects for it.
	/// currentRushAngle runs clockwise from north in 45 degree steps. Diagonals are (±1, ±1) and
	/// are not normalised, so a diagonal rush covers about 1.41 times the distance of a straight
	/// one per frame.
	/// </summary>
	private Vector3 Get_ChargeDirect()
	{
		int _rand = Random.Range(0, 8);
		
		Vector3 _tempPos = Vector3.zero;
		
		
		switch (_rand)
		{
		case 0:
			//===북
			_tempPos = new Vector3( 0, 1, 0);
			Call_D3NewEffect("boss", "warning_attack", Vector3.zero, -1.0f, 5.0f);
			Call_D3NewEffect("boss", "arrow1_1way", Vector3.zero, 0, 5.0f);
			currentRushAngle = 0;
			break;
		case 1:
			//==북동
			_tempPos = new Vector3( 1, 1, 0);
			Call_D3NewEffect("boss", "warning_attack", Vector3.zero, -1.0f, 5.0f);
			Call_D3NewEffect("boss", "arrow1_1way", Vector3.zero, 45, 5.0f);
			currentRushAngle = 45;
			break;
		case 2:
			//==동
			_tempPos = new Vector3( 1, 0, 0);
			Call_D3NewEffect("boss", "warning_attack", Vector3.zero, -1.0f, 5.0f);
			Call_D3NewEffect("boss", "arrow1_1way", Vector3.zero, 90, 5.0f);
			currentRushAngle = 90;
			break;
		case 3:
			//==남동
			_tempPos = new Vector3( 1, -1, 0);
			Call_D3NewEffect("boss", "warning_attack", Vector3.zero, -1.0f, 5.0f);
			Call_D3NewEffect("boss", "arrow1_1way", Vector3.zero, 135, 5.0f);
			currentRushAngle = 135;
			break;
		case 4:
			//==남
			_tempPos = new Vector3( 0, -1, 0);
			Call_D3NewEffect("boss", "warning_attack", Vector3.zero, 1.0f, 5.0f);
			Call_D3NewEffect("boss", "arrow1_1way", Vector3.zero, 180, 5.0f);
			currentRushAngle = 180;
			break;						
		case 5:
			//==남서
			_tempPos = new Vector3( -1, -1, 0);
			Call_D3NewEffect("boss", "warning_attack", Vector3.zero, 1.0f, 5.0f);
			Call_D3NewEffect("boss", "arrow1_1way", Vector3.zero, 225, 5.0f);
			currentRushAngle = 225;
			break;						
		case 6:
			//==서
			_tempPos = new Vector3(-1, 0, 0);
			Call_D3NewEffect("boss", "warning_attack", Vector3.zero, 1.0f, 5.0f);
			Call_D3NewEffect("boss", "arrow1_1way", Vector3.zero, 270, 5.0f);
			currentRushAngle = 270;
			break;						
		case 7:
			//==북서
			_tempPos = new Vector3(-1, 1, 0);
			Call_D3NewEffect("boss", "warning_attack", Vector3.zero, 1.0f, 5.0f);
			Call_D3NewEffect("boss", "arrow1_1way", Vector3.zero, 315, 5.0f);
			currentRushAngle = 315;
			break;
		}
		
		return _tempPos;
	}


	/// <summary>
	/// Sets the rush step to twice the normal move speed. MoveDelayTime gets Get_MoveTimeCount
	/// without the extra 5 s that other moves add.
	/// </summary>
	private void Update_Attack()
	{
		//===이쪽의 향하여 움직이기
		movePos = Get_ChargeDirect() * speed * 2 * 0.02f;
		
		MoveDelayTime.Set_timeCount(Get_MoveTimeCount());
		MoveDelayTime.Update_TimeCheck();
	}

	protected override void _Process_Dead()
	{
		// imDead stays set through the death animation. Removal waits 1.5 s on
		// DeadMotionTime.
		imDead = true;
		MonsterAniplayer.ingame_character_ani_order("dead");
		// After the wait, the boss stops running actions, notifies EnemyMg, starts the burst
		// effects and is parked at y = 10000 rather than being destroyed.
		if(DeadMotionTime.TimeCheck())
		{
			imAlive = false;
			actionState = ActionState.idle;
			EnemyMg.Update_EnemyDead();

			StartCoroutine(DeadEffect());

			deadPosition = myTrans.position;
			myTrans.position = new Vector3(myTrans.position.x,10000,myTrans.position.z);
		}
	}

	/// <summary>
	/// Plays 10 death effects 0.1 s apart, each at a random offset of up to 1.5 units on x and y
	/// around deadPosition.
	/// </summary>
	private IEnumerator DeadEffect()
	{
		for(int i = 0; i < 10; i++)
		{
			float factorX = Random.Range(-1.5f, 1.5f);
			float factorY = Random.Range(-1.5f, 1.5f);
			
			D3newEff4charaBase.special_eff_order("monster", "common_dead", 
			                                  new Vector3(deadPosition.x + factorX, deadPosition.y + factorY, deadPosition.z),
			                                  1, 0, 10.0f);
			
			yield return new WaitForSeconds(0.1f);

		}
	}

	/// <summary>
	/// Sets shootPos and add_bulletPos for ring slot attackCount, from 0 to 11. shootPos is an
	/// offset from the boss's position at the time of the call. Any other count leaves both values
	/// unchanged.
	/// </summary>
	public void Update_Angle()
	{

		switch (attackCount)
		{
		case 0:
			add_bulletPos=new Vector3(0,-200,0);
			shootPos =new Vector3(0,1,0);
			shootPos += myTrans.position;
			break;
		case 1:
			add_bulletPos=new Vector3(-150,-200,0);
			shootPos =new Vector3(0.5f,-1,0);
			shootPos += myTrans.position;
			break;
		case 2:
			add_bulletPos=new Vector3(-200,-150,0);
			shootPos =new Vector3(-1,-0.5f,0);
			shootPos += myTrans.position;
			break;
		case 3:
			add_bulletPos=new Vector3(-200,0,0);
			shootPos =new Vector3(-2,0,0);
			shootPos += myTrans.position;
			break;
		case 4:
			add_bulletPos=new Vector3(-200,150,0);
			shootPos =new Vector3(-2,1.5f,0);
			shootPos += myTrans.position;
			break;
		case 5:
			add_bulletPos=new Vector3(-150,200,0);
			shootPos =new Vector3(-1.5f,2,0);
			shootPos += myTrans.position;
			break;
		case 6:
			add_bulletPos=new Vector3(0,200,0);
			shootPos =new Vector3(0,2,0);
			shootPos += myTrans.position;
			break;
		case 7:
			add_bulletPos=new Vector3(150,200,0);
			shootPos =new Vector3(1.5f,2,0);
			shootPos += myTrans.position;
			break;
		case 8:
			add_bulletPos=new Vector3(200,150,0);
			shootPos =new Vector3(2,1.5f,0);
			shootPos += myTrans.position;
			break;
		case 9:
			add_bulletPos=new Vector3(200,-150,0);
			shootPos =new Vector3(2,-0.5f,0);
			shootPos += myTrans.position;
			break;
		case 10:
			add_bulletPos=new Vector3(150,-200,0);
			shootPos =new Vector3(0.5f,-1,0);
			shootPos += myTrans.position;
			break;
		case 11:
			add_bulletPos=new Vector3(0,-200,0);
			shootPos =new Vector3(0,-1,0);
			shootPos += myTrans.position;
			break;
		}
	}
	
	/// <summary>
	/// Returns true when the bearing from the boss to Pos is within 5 degrees of angle. When angle
	/// is under 10 and the bearing is over 350, angle is lifted by 360 so the gap is measured
	/// across north. Example: angle 2 and bearing 358 give 362 - 358 = 4, which is a hit. The last
	/// test also accepts bearings whose rounded-up values match angle's.
	/// </summary>
	protected bool Get_AttackAngle(Vector3 Pos)
	{
		float _angle = GetAngle(myTrans.position, Pos);

		
		float _tempA = angle - _angle;
		if (angle < 10 && _angle > 350)
		{
			_tempA = (angle + 360) - _angle;
		}

		_tempA = Mathf.Abs(_tempA);
		//===
		if (_tempA < 5)
		{
			return true;
		}
		
		
		if (Mathf.CeilToInt(_angle) == Mathf.CeilToInt(angle))
		{
			return true;
		}
		return false;
	}

}
