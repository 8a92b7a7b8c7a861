/*
 * Drives a grid-bound boss enemy as a timer-driven state machine. It idles, picks a random skill
 * from the serialized skillPattern list, runs that skill until its timer or end condition, then
 * returns to idle to pick again. FixedUpdate runs action() for the timed states: volleys,
 * teleport, summons, bomb, beam, scaling and death. Update runs UpAction() for the per-frame
 * movement states: wander, chase, rush and slow aura. Skill_Load sets a state and restarts its
 * timer, the matching _Process_ method waits on that timer, and Update_Idle is the shared exit
 * that sets up the next pick. Nothing acts until Update_Live or Set_Alive(true) sets imAlive.
 */
using UnityEngine;
public class Boss_CreamPig : EnemyBase
{
    private Vector3 targetPos;
    private DuTimeCheck patternTime;
    [SerializeField]
    private bool shotCheck;
    [SerializeField]
    private BulletBase Bulletbase;
    [SerializeField]
    private BulletMG BulletMg;
    /// <summary>
    /// Spawn point for the current ring shot. Update_Angle rewrites it, together with
    /// add_bulletPos, from attackCount before each shot.
    /// </summary>
    private Vector3 shootPos;
    private Vector3 add_bulletPos;
    private float attackAngle;
    /// <summary>
    /// Shot index used by both the ring volley and the aimed volley. Each volley resets it to 0
    /// when it ends.
    /// </summary>
    private int attackCount;
    /// <summary>
    /// Length of the idle pause between skills, 2 from _init. Update_Idle restarts it each time a
    /// skill ends.
    /// </summary>
    private DuTimeCheck IdleTime;
    /// <summary>
    /// Blink interval of the colour warning that _Process_Idle shows while waiting to load a skill.
    /// </summary>
    private DuTimeCheck SkillStartTime;
    [SerializeField]
    protected bool icanRecall;
    [SerializeField]
    protected DuTimeCheck RecallDelayTime;
    public float recallTime;
    /// <summary>
    /// While false, the next Select_Pattern loads move instead of SelectPattern. It is cleared
    /// again whenever a rush ends.
    /// </summary>
    private bool firstStartFlag;
    /// <summary>
    /// Destination chosen by Set_TeleportPos when the teleport skill starts; it is applied when
    /// TeleportTime runs out.
    /// </summary>
    private Vector3 teleportPos;
    [SerializeField]
    protected SkillPattern[] skillPattern;
    protected DuTimeCheck TeleportTime;
    protected DuTimeCheck SpeedUpTime;
    protected DuTimeCheck ScaleChangeTime;
    protected DuTimeCheck SasinRecallTime;
    protected DuTimeCheck EnemyRecallTime;
    protected DuTimeCheck EnemyBombTime;
    protected DuTimeCheck EnemyBeamTime;
    protected DuTimeCheck EnemySlowAttackTime;
    protected DuTimeCheck EnemyShowTime;
    [SerializeField]
    protected float teleportTime;
    [SerializeField]
    protected float speedUpTime;
    [SerializeField]
    protected bool speedUpCheck;
    [SerializeField]
    protected float speedUpPercent;
    [SerializeField]
    protected Vector3 supMovePos;
    [SerializeField]
    protected int scaleChangeTime;
    protected int scaleChangeCount;
    protected bool scaleUp;
    protected bool scaleDown;
    protected bool scaleChangeCheck;
    /// <summary>
    /// Scale and attack range captured when sizeUp starts. ScaleChange grows and shrinks in fixed
    /// fractions of these and restores them exactly at the end.
    /// </summary>
    protected Vector3 originScale;
    protected float originAttackRange;
    [SerializeField]
    private float angle;
    [SerializeField]
    protected float sasinRecallTime;
    [SerializeField]
    protected float enemyRecallTime;
    [SerializeField]
    protected int enemyRecallNum;
    [SerializeField]
    protected float enemyBombTime;
    [SerializeField]
    protected float enemyBeamTime;
    protected Vector3 beamPos;
    [SerializeField]
    protected MoveSlow myMoveSlow;
    protected bool attackRushFlag;
    protected DuTimeCheck AttackRushDelayTime;
    /// <summary>
    /// Skill drawn by Update_Idle; Select_Pattern loads it once the idle pause is over.
    /// </summary>
    protected SkillPattern SelectPattern;
    [SerializeField]
    protected boss_type1_con MonsterAniplayer;
    private DuTimeCheck DeadMotionTime;
	
	/// <summary>
	/// _tempX and _tempY keep the last grid cell sampled by Check_InGridSize. du_MaxX and du_MaxY
	/// keep the map size read there.
	/// </summary>
	public int _tempX;
	public int _tempY;
	public int du_MaxX;
	public int du_MaxY;
	/// <summary>
	/// Set by Update_Idle so that _Process_Idle blinks a colour warning. changeSkillStartColor
	/// tracks which of the two colours is showing.
	/// </summary>
	private bool changeSkillEffect;
	private bool changeSkillStartColor;
	/// <summary>
	/// Angle of the picked rush direction, reused for the dash effect on every rush step.
	/// </summary>
	private float currentRushAngle;
	/// <summary>
	/// Where the boss stood when it finished dying, before it is moved away. DeadEffect scatters
	/// its bursts around this point.
	/// </summary>
	private Vector3 deadPosition;
	
	/// <summary>
	/// DeadMotionTime is built here rather than in _init. Its length sets how long _Process_Dead
	/// waits before the boss is removed.
	/// </summary>
	private void Awake()
    {
        DeadMotionTime = new DuTimeCheck();
        DeadMotionTime.Set_timeCount(1.5f);
        _init();
    }

	private void FixedUpdate()
    {
        // A stored "break" value of 1 pauses the fixed-step logic; Update checks the same flag.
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
		// A timeScale of 0 stops the per-frame movement states here. Unity runs no fixed steps at
		// that scale, so FixedUpdate stops as well.
		if (Time.timeScale == 0f)
		{
			return;
		}
		UpAction();
    }

    /// <summary>
    /// Builds every skill timer from the serialized durations, so a later change to a duration
    /// field has no effect until _init runs again. It leaves the boss idle and not alive.
    /// </summary>
    public override void _init()
    {
        MoveDelayTime = new DuTimeCheck();
		MoveDelayTime.Set_timeCheck(0f);
		MoveDelayTime.Set_timeCount(Get_MoveTimeCount() + 5f);
		AttackDelayTime = new DuTimeCheck();
		AttackDelayTime.Set_timeCheck(0f);
		AttackDelayTime.Set_timeCount(1.5f);
        AMoveDelayTime = new DuTimeCheck();
		AMoveDelayTime.Set_timeCheck(0f);
		AMoveDelayTime.Set_timeCount(1f);
		IdleTime = new DuTimeCheck();
		IdleTime.Set_timeCheck(0f);
		IdleTime.Set_timeCount(2f);
        SkillStartTime = new DuTimeCheck();
        SkillStartTime.Set_timeCheck(0f);
        SkillStartTime.Set_timeCount(0.1f);
        RecallDelayTime = new DuTimeCheck();
		RecallDelayTime.Set_timeCheck(0f);
		RecallDelayTime.Set_timeCount(recallTime);
        TeleportTime = new DuTimeCheck();
		TeleportTime.Set_timeCheck(0f);
		TeleportTime.Set_timeCount(teleportTime);
        SpeedUpTime = new DuTimeCheck();
		SpeedUpTime.Set_timeCheck(0f);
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
        // The slow skill lasts as long as the numeric value of the myMoveSlow enum member.
        EnemySlowAttackTime.Set_timeCount((int)myMoveSlow);
        EnemyShowTime = new DuTimeCheck();
        EnemyShowTime.Set_timeCount(2f);
        AttackRushDelayTime = new DuTimeCheck();
		AttackRushDelayTime.Set_timeCount(1.5f);
        myTrans = transform;
        imDead = false;
        icanAttack = true;
        imAlive = false;
        actionState = ActionState.idle;
        // Needs a scene object named BulletMG that carries a BulletMG component. GameObject.Find
        // returns null otherwise, and GetComponent on null throws.
        BulletMg = GameObject.Find("BulletMG").GetComponent<BulletMG>();
        add_bulletPos = Vector3.right;
        // When the AttackGrid setting is 1, attackGrid is on. Otherwise the ring-shot vectors are
        // primed for shot 0.
        if (PlayerPrefs.GetInt("AttackGrid") == 1)
        {
            attackGrid = true;
        }
        else
        {
            attackGrid = false;
            Update_Angle();
        }
        patternTime = new DuTimeCheck();
        patternTime.Set_timeCount(3f);
        moveSize = 1f;
    }

    /// <summary>
    /// Called by _Process_Idle when the idle pause ends. The first call on a fresh object, and the
    /// first call after any rush, loads move regardless of SelectPattern.
    /// </summary>
    private void Select_Pattern()
    {
        if (!firstStartFlag)
        {
			firstStartFlag = true;
            Skill_Load(SkillPattern.move);
		}
		else
		{
			Skill_Load(SelectPattern);
		}
    }

	/// <summary>
	/// Arms one skill: it sets actionState, restarts the timer that the matching _Process_ method
	/// waits on, and starts the cue animations and effects. Each skill's wait is therefore measured
	/// from this call.
	/// </summary>
	protected virtual void Skill_Load(SkillPattern _select)
	{
		switch (_select)
		{
		case SkillPattern.move:
			// A wander lasts Get_MoveTimeCount() + 5. It ends in _Process_Move or _Process_Move2
			// when that time runs out.
			MoveDelayTime.Set_timeCount(Get_MoveTimeCount() + 5f);
			MoveDelayTime.Update_TimeCheck();
			Init_MovePos();
			// RandomRange(0, 3) gives 0, 1 or 2. The chase state move2 therefore comes up one time
			// in three, and the bouncing wander two times in three.
			int num = Random.RandomRange(0, 3);
			if (num == 0)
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
			// shotCheck arms _Process_AttackAction and stays set until the volley's closing pass
			// clears it.
			shotCheck = true;
			Call_NewEffect("Es_Shot_N01", Vector3.zero, 0.35f, 90f);
			break;
		case SkillPattern.attackRush:
			// Picks the rush direction and shows its warning arrows now. The rush itself starts
			// only after AttackRushDelayTime, which leaves a warning window.
			Update_Attack();
			AttackRushDelayTime.Update_TimeCheck();
			print("attack2");
            actionState = ActionState.attack2;
            break;
		case SkillPattern.recallBomb:
			print("attack3");
			RecallDelayTime.Update_TimeCheck();
            actionState = ActionState.recall;
			break;
		case SkillPattern.teleport:
			print("TeleportPos");
            // The destination is chosen and marked now. _Process_Teleport moves the boss there
            // when TeleportTime runs out.
            Set_TeleportPos();
            MonsterAniplayer.ingame_character_ani_order("attack");
            TeleportTime.Update_TimeCheck();
            Call_NewEffect("Eb_Move_N01", 2f, 90f);
			actionState = ActionState.teleport;
			break;
		case SkillPattern.speedUp:
			print("Speed Up");
            // speedUpCheck must be set before Init_MovePos, because that is the only place
            // supMovePos is refreshed.
            speedUpCheck = true;
            MonsterAniplayer.ingame_character_ani_order("run");
            MoveDelayTime.Set_timeCount(Get_MoveTimeCount() + 5f);
            MoveDelayTime.Update_TimeCheck();
            Init_MovePos();
            Call_NewEffect("Es_Buff_N01", Vector3.zero, 0.3f, 90f);
            SpeedUpTime.Update_TimeCheck();
            actionState = ActionState.move;
            break;
		case SkillPattern.bullet8:
			print("Bullet attack");
            MonsterAniplayer.ingame_character_ani_order("attack");
            shotCheck = true;
            Call_NewEffect("Es_Shot_N02", Vector3.zero, 0.5f, GetAngle(myTrans.position, TargetOb.position));
            actionState = ActionState.bullet8;
            break;
		case SkillPattern.sizeUp:
			print("scanle Trans");
            Call_NewEffect("Eb_Buff_N02", base.myTrans.position, 1f, 90f);
            scaleChangeCheck = true;
            // Restarts the grow phase from count 0. It also snapshots the scale and attackDistance
            // so that ScaleChange can return to them.
            scaleChangeCount = 0;
            scaleUp = true;
            Init_MovePos();
            originAttackRange = attackDistance;
            originScale = myTrans.localScale;
            actionState = ActionState.sizeUp;
            break;
		case SkillPattern.recallSasin:
			print("sasin Recall");
            MonsterAniplayer.ingame_character_ani_order("attack");
            actionState = ActionState.recall2;
            Call_NewEffect("Eb_Summon_N02", base.myTrans.position, 2f, 90f);
            SasinRecallTime.Update_TimeCheck();
            break;
		case SkillPattern.reacllEnemy:
			print("enemy Recall");
            MonsterAniplayer.ingame_character_ani_order("attack");
            actionState = ActionState.reacll3;
            Call_NewEffect("Eb_Summon_N01", base.myTrans.position, 2f, 90f);
            EnemyRecallTime.Update_TimeCheck();
            break;
		case SkillPattern.Bomb:
			print("enemy bomb");
			actionState = ActionState.Bomb;
            MonsterAniplayer.ingame_character_ani_order("attack");
            EnemyBombTime.Update_TimeCheck();
			break;
		case SkillPattern.attackSlow:
			print("slow attack");
			actionState = ActionState.attackSlow;
            MonsterAniplayer.ingame_character_ani_order("attack");
            EnemySlowAttackTime.Update_TimeCheck();
			Call_D3NewEffect("boss", "skill_slow_deco", new Vector3(0f, 0f, 30.5f), -1f, 2f);
			if (myMoveSlow == MoveSlow.cho5)
			{
				Call_D3NewEffect("boss", "skill_slow", new Vector3(0f, 0f, 30.5f), -1f, 2f);
			}
			else if (myMoveSlow == MoveSlow.cho10)
			{
				Call_D3NewEffect("boss", "skill_slow", new Vector3(0f, 0f, 30.5f), -1f, 2f);
			}
			else
			{
				Call_D3NewEffect("boss", "skill_slow", new Vector3(0f, 0f, 30.5f), -1f, 2f);
			}
			// The slow aura moves with the bouncing step in _Process_AttackSlow, so a fresh random
			// direction is drawn here.
			Init_MovePos();
			break;
		case SkillPattern.straightBeam:
			print("straightBeam");
			actionState = ActionState.straightBeam;
            MonsterAniplayer.ingame_character_ani_order("attack");
            EnemyBeamTime.Update_TimeCheck();
            // The beam target is fixed at cast time. A player who leaves this line before
            // EnemyBeamTime ends is not hit.
            beamPos = TargetOb.position;
			angle = GetAngle(myTrans.position, beamPos);
			Call_NewEffect("Es_Shot_N03", Vector3.zero, 0.5f, angle);
			break;
		case SkillPattern.showtime:
			print("showTime");
            actionState = ActionState.showTime;
            EnemyShowTime.Update_TimeCheck(0.5f);
			int num2 = Random.Range(0, 2);
            if (num2 == 1)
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
	/// Runs once per frame while attackSlow is active. Until EnemySlowAttackTime ends, it keeps
	/// characterbase.slowMoveBoss on whenever the player is within twice attackDistance, bounces
	/// the boss around the grid and deals contact damage. At the end it clears the flag and goes
	/// idle. Example: with attackDistance 2, the player is slowed inside 4 units but damaged only
	/// inside 2.
	/// </summary>
	protected virtual void _Process_AttackSlow()
	{
		if (EnemySlowAttackTime.TimeCheck())
		{
			Call_D3NewEffect("boss", "skill_slow_off", Vector3.zero, -1f, 2f);
			Update_Idle();
			// The slow flag is cleared here and in ImHurt on death, so it does not outlast the
			// skill or the boss.
			characterbase.slowMoveBoss = false;
		}
		else
		{
			if (Vector3.Distance(base.myTrans.position, TargetOb.position) < attackDistance * 2f)
			{
				characterbase.slowMoveBoss = true;
			}
			else
			{
				characterbase.slowMoveBoss = false;
			}
			Vector3 vector = myTrans.position + movePos;
			Update_Direct(movePos.x, movePos.y, false);
			if (Check_InGridSize(vector))
			{
				myTrans.position = vector;
			}
			else
			{
                MonsterAniplayer.ingame_character_ani_order("attack");
                myTrans.position = Decide_posSize();
			}
			Check_GridLine(myTrans.position);
			if (Vector3.Distance(base.myTrans.position, TargetOb.position) < attackDistance && gameSystemMgr.IsGrid())
			{
				gameSystemMgr.LifeLog("mon crash");
				characterbase.ImHurt(attack, false);
			}
		}
	}

	/// <summary>
	/// Fixed-step dispatcher for the timed states; the movement states are left to UpAction. It
	/// does nothing while imAlive is false.
	/// </summary>
	protected override void action()
	{
		if (!imAlive)
		{
			return;
		}
		switch (actionState)
		{
		case ActionState.idle:
			_Process_Idle();
			break;
		case ActionState.hurt:
			// hurt passes straight back to idle after one tick and does not restart IdleTime.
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

	/// <summary>
	/// sizeUp keeps calling ScaleChange until ScaleChange clears scaleChangeCheck.
	/// </summary>
	protected virtual void _Process_SizeUp()
	{
		if (scaleChangeCheck)
		{
			ScaleChange();
		}
	}

	/// <summary>
	/// When EnemyBeamTime ends, fires the beam along the angle fixed in Skill_Load, runs the hit
	/// test once and goes idle.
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

	/// <summary>
	/// Beam hit test. The player must be on the grid per gameSystemMgr.IsGrid(), closer than 30
	/// units, and within the tolerance of Get_AttackAngle. Example: a player 20 units away and 2
	/// degrees off the beam is hit. A player 6 degrees off, or 35 units away, is not.
	/// </summary>
	public void RangeAttack()
	{
		if (gameSystemMgr.IsGrid() && Vector3.Distance(base.myTrans.position, TargetOb.position) < 30f && Get_AttackAngle(TargetOb.position))
		{
            MonsterAniplayer.ingame_character_ani_order("attack");
            gameSystemMgr.LifeLog("mon crash");
			characterbase.ImHurt(attack, false);
		}
	}

	/// <summary>
	/// Fires a single area blast when EnemyBombTime ends. It hurts the player once if they are
	/// within twice attackDistance at that moment, then goes idle.
	/// </summary>
	protected virtual void _Process_Bomb()
	{
		if (EnemyBombTime.TimeCheck())
		{
			Call_NewEffect("Ea_Area_N01", Vector3.zero, 0.25f, 90f);
			if (Vector3.Distance(base.myTrans.position, TargetOb.position) < attackDistance * 2f)
			{
				gameSystemMgr.LifeLog("mon crash");
				characterbase.ImHurt(attack, false);
			}
			Update_Idle();
		}
	}

	/// <summary>
	/// Asks EnemyMg for one summon when SasinRecallTime ends. Placement is left to EnemyMg.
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
	/// Two-phase grow and shrink, one step each time ScaleChangeTime runs out, while the boss keeps
	/// moving and dealing contact damage every tick. Growing adds 0.2 of the original scale and
	/// range ten times, going from 1.0 to 3.0. Shrinking takes 0.3 off per step: 2.7, 2.4 and so on
	/// to 1.2, then 0.9. At 0.9 the scale is below the original, so scale and range snap back and
	/// the boss goes idle after seven shrink steps.
	/// </summary>
	protected virtual void ScaleChange()
	{
		if (scaleUp && ScaleChangeTime.TimeCheck())
		{
			if (scaleChangeCount < 10)
			{
				Call_NewEffect("Eb_Buff_N02", base.myTrans.position, 1f, 90f);
				myTrans.localScale = new Vector3(myTrans.localScale.x + originScale.x * 0.2f, myTrans.localScale.y + originScale.y * 0.2f, myTrans.localScale.z + originScale.z * 0.2f);
				attackDistance += originAttackRange * 0.2f;
				scaleChangeCount++;
			}
			else
			{
				// After ten grow steps the phase switches to shrinking. The counter is reset here,
				// but shrinking ends on scale, not on count.
				scaleUp = false;
				scaleChangeCount = 0;
				scaleDown = true;
				Call_NewEffect("Eb_Buff_N03", base.myTrans.position, 1f, 90f);
			}
			ScaleChangeTime.Update_TimeCheck();
		}
		if (scaleDown && ScaleChangeTime.TimeCheck())
		{
			Call_NewEffect("Eb_Buff_N03", base.myTrans.position, 1f, 90f);
			myTrans.localScale = new Vector3(myTrans.localScale.x - originScale.x * 0.3f, myTrans.localScale.y - originScale.y * 0.3f, myTrans.localScale.z - originScale.z * 0.3f);
			attackDistance -= originAttackRange * 0.3f;
			// Only x is compared. Every axis moves by the same fraction of its own original value,
			// so all axes cross back on the same step.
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
		// Movement here uses Check_InGrid and Decide_pos rather than the size-aware versions, even
		// while the boss is scaled up.
		Vector3 vector = myTrans.position + movePos;
		if (Check_InGrid(vector))
		{
			myTrans.position = vector;
		}
		else
		{
            MonsterAniplayer.ingame_character_ani_order("walk");
            myTrans.position = Decide_pos();
		}
		if (Vector3.Distance(base.myTrans.position, TargetOb.position) < attackDistance && gameSystemMgr.IsGrid())
		{
			gameSystemMgr.LifeLog("mon crash");
			characterbase.ImHurt(attack, false);
		}
	}

	/// <summary>
	/// Aimed volley of 7 bullets, 0.1 s apart while shotCheck holds. Each targets the player
	/// offset sideways by 2 to 5.5 units (Random.Range(4, 12) gives 4..11, halved). The offset goes
	/// right 1 time in 3 and left 2 times in 3.
	/// </summary>
	protected virtual void _Process_Bullet8Attack()
	{
		// A count of 0 skips the wait, so a volley's first shot fires at once even while
		// AttackTimeDelay still holds an earlier cooldown.
		if (shotCheck && (attackCount == 0 || Time.timeSinceLevelLoad >= AttackTimeDelay))
		{
			Update_Angle();
			if (attackCount < 7)
			{
				Vector3 direct = Vector3.right;
				int _tempX = Random.Range(4, 12);
				if (Random.Range(0, 3) == 0)
				{
					direct *= _tempX * 0.5f;
				}
				else
				{
					direct *= -_tempX * 0.5f;
				}
				float angle2 = GetAngle(myTrans.position, TargetOb.position);
				// The angle passed points at the player's centre, while the point passed is the
				// sideways-offset target.
				BulletMg.Shoot_Bullet(myTrans.position, angle2, TargetOb.position + direct);
				AttackTimeDelay = Time.timeSinceLevelLoad + 0.1f;
				attackCount++;
				icanAttack = false;
			}
			else
			{
				// This closing pass fires nothing and comes 0.1 after the seventh shot. It sets
				// the cooldown, ends the volley and restarts MoveDelayTime.
				AttackTimeDelay = Time.timeSinceLevelLoad + attackCoolTime;
				shotCheck = false;
				Update_Idle();
				MoveDelayTime.Update_TimeCheck();
				add_bulletPos = Vector3.right;
				icanAttack = false;
				attackCount = 0;
			}
		}
	}

	/// <summary>
	/// Shared exit of every skill. It returns to idle, restarts the idle pause and draws the next
	/// skill uniformly from skillPattern, so duplicated entries make a skill more likely. Example:
	/// a list of move, move, bomb loads move two times in three.
	/// </summary>
	protected virtual void Update_Idle()
	{
		actionState = ActionState.idle;
		IdleTime.Update_TimeCheck();
		int num = Random.Range(0, skillPattern.Length);
		SelectPattern = skillPattern[num];
		// Patterns other than the enum's zero value get a cue animation and restart the blink
		// timer. Showtime also sets changeSkillEffect, but _Process_Idle never blinks for it.
		if (SelectPattern != 0)
		{
			print("SelectPattern : " + SelectPattern);
            int num2 = Random.Range(0, 2);
			if (num2 == 0)
			{
                MonsterAniplayer.ingame_character_ani_order("action_02");
            }
			else if (num2 == 1)
			{
                MonsterAniplayer.ingame_character_ani_order("action_02");
            }
            SkillStartTime.Update_TimeCheck();
		}
		if (SelectPattern != 0 || SelectPattern == SkillPattern.showtime)
		{
			changeSkillEffect = true;
		}
	}

	/// <summary>
	/// Jumps straight to the position stored at skill start. If Set_TeleportPos found no free cell,
	/// teleportPos still holds its earlier value.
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
	/// Summons 2 or 3 bomb enemies through Create_Boomb once RecallDelayTime ends; that timer was
	/// sized from recallTime in _init.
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
	/// Summons enemyRecallNum enemies around the boss once EnemyRecallTime ends.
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
	/// Tries random whole offsets from -10 to 9 on each axis around the boss (the int Random.Range
	/// excludes its max). Each candidate is clamped to the minX..maxX and minY..maxY box from
	/// basicInit, and the first one Create_InGrid accepts is taken. After 101 failed tries it
	/// returns without changing teleportPos or showing the marker. Example: a boss at (5, 5) with
	/// offset (-9, 3) gives (-4, 8), and x is then raised to minX.
	/// </summary>
	public void Set_TeleportPos()
	{
		int _value = Random.Range(2, 4);
		int found = 0;
		int tries = 0;
		Vector3 chosen = Vector3.zero;
		Vector3 position = myTrans.position;
        while (true)
		{
            tries++;
            Vector3 nextPos = new Vector3(Random.Range(-10, 10), Random.Range(-10, 10), 0f);
            Vector3 candidate = position + nextPos;
            if (maxX < candidate.x)
            {
                candidate = new Vector3(maxX, candidate.y, candidate.z);
            }
            if (minX > candidate.x)
            {
                candidate = new Vector3(minX, candidate.y, candidate.z);
            }
            if (maxY < candidate.y)
            {
                candidate = new Vector3(candidate.x, maxY, candidate.z);
            }
            if (minY > candidate.y)
            {
                candidate = new Vector3(candidate.x, minY, candidate.z);
            }
            if (Create_InGrid(candidate))
            {
                chosen = candidate;
                found++;
            }
            if (found != 0)
            {
                break;
            }
            else
            {
                if (tries > 100)
                {
                    return;
                }
            }
        }
		teleportPos = chosen;
		Call_NewEffect("Es_Move_N01", teleportPos, 2f, 90f);
	}

	/// <summary>
	/// Collects enemyRecallNum distinct in-grid spawn points using the same sample-and-clamp scheme
	/// as Set_TeleportPos, rejecting points already collected. If 101 tries pass before all points
	/// are found, it returns and nothing is summoned. Otherwise it plays one summon effect and asks
	/// EnemyMg for an enemy at each point.
	/// </summary>
	public void Recall_Enemy()
	{
		int found = 0;
		int tries = 0;
		Vector3[] array = new Vector3[enemyRecallNum];
		Vector3 position = myTrans.position;
		while (true)
		{
			tries++;
			Vector3 nextPos = new Vector3(Random.Range(-10, 10), Random.Range(-10, 10), 0f);
			Vector3 candidate = position + nextPos;
			if (maxX < candidate.x)
			{
				candidate = new Vector3(maxX, candidate.y, candidate.z);
			}
			if (minX > candidate.x)
			{
				candidate = new Vector3(minX, candidate.y, candidate.z);
			}
			if (maxY < candidate.y)
			{
				candidate = new Vector3(candidate.x, maxY, candidate.z);
			}
			if (minY > candidate.y)
			{
				candidate = new Vector3(candidate.x, minY, candidate.z);
			}
			if (Create_InGrid(candidate))
			{
				bool flag = false;
				for (int i = 0; i < array.Length; i++)
				{
					if (array[i] == candidate)
					{
						flag = true;
						break;
					}
				}
				if (!flag)
				{
					array[found] = candidate;
					found++;
				}
				if (tries > 100)
				{
					return;
				}
			}
			if (found > enemyRecallNum - 1)
			{
				break;
			}
			if (tries > 100)
			{
				return;
			}
		}
		Call_NewEffect("Eb_Summon_N01", 1f, 90f);
		for (int j = 0; j < array.Length; j++)
		{
			EnemyMg.Recall_Enemy(array[j]);
		}
	}

	/// <summary>
	/// Uses the same sampling as Recall_Enemy for 2 or 3 bomb enemies (Random.Range(2, 4)). All of
	/// them must be found within 101 tries, or none appear.
	/// </summary>
	public void Create_Boomb()
	{
		int num = Random.Range(2, 4);
		int num2 = 0;
		int num3 = 0;
		Vector3[] array = new Vector3[num];
		Vector3 position = myTrans.position;
        while (true)
		{
            num3++;
            Vector3 nextPos = new Vector3(Random.Range(-10, 10), Random.Range(-10, 10), 0f);
            Vector3 vector2 = position + nextPos;
            if (maxX < vector2.x)
            {
                vector2 = new Vector3(maxX, vector2.y, vector2.z);
            }
            if (minX > vector2.x)
            {
                vector2 = new Vector3(minX, vector2.y, vector2.z);
            }
            if (maxY < vector2.y)
            {
                vector2 = new Vector3(vector2.x, maxY, vector2.z);
            }
            if (minY > vector2.y)
            {
                vector2 = new Vector3(vector2.x, minY, vector2.z);
            }
            if (Create_InGrid(vector2))
            {
                bool flag = false;
                for (int i = 0; i < array.Length; i++)
                {
                    if (array[i] == vector2)
                    {
                        flag = true;
                        break;
                    }
                }
                if (!flag)
                {
                    array[num2] = vector2;
                    num2++;
                }
            }
			if (num2 > num - 1)
			{
				break;
			}
			if (num3 > 100)
			{
				return;
			}
		}
		for (int j = 0; j < array.Length; j++)
		{
			EnemyMg.Apper_BoobmEnemy(array[j]);
		}
	}

	/// <summary>
	/// Returns the boss's current x and y with z set to -0.2.
	/// </summary>
	public Vector3 Get_RecallPos()
	{
		int num = Random.Range(0, 4);
		Vector3 result = Vector3.zero;
		switch (num)
		{
		case 0:
			result = new Vector3(0f, 2f, 0f);
			break;
		case 1:
			result = new Vector3(2f, 0f, 0f);
			break;
		case 2:
			result = new Vector3(0f, -2f, 0f);
			break;
		case 3:
			result = new Vector3(-2f, 0f, 0f);
			break;
		}
		result = new Vector3(myTrans.position.x, myTrans.position.y, -0.2f);
		return result;
	}

	/// <summary>
	/// Sets the movement box from the tile map. Each cell spans 0.32 world units, and the box keeps
	/// a margin of 0.5 plus half the boss's x scale from every edge. Example: a 100 by 60 map with
	/// scale 1 gives x from 1.0 to 31.0 and y from 1.0 to 18.2. The margin uses the scale at call
	/// time.
	/// </summary>
	protected override void basicInit()
	{
		float num = this.myTrans.localScale.x * 0.5f;
		this.gameSystemMgr.tileController._grid.Init();
		this.maxX = (float)this.gameSystemMgr.tileController._grid.map.width * 0.32f - (0.5f + num);
		this.maxY = (float)this.gameSystemMgr.tileController._grid.map.height * 0.32f - (0.5f + num);
		this.minX = num + 0.5f;
		this.minY = num + 0.5f;
	}

	/// <summary>
	/// Samples gridMap at one point per direction code from Get_MoveCheckDirect: 0 right-below, 1
	/// right, 2 right-above, 3 above, 4 left-above, 5 left, 6 left-below, 7 below. Each point lies
	/// num2 from _pos, and world units become cell indices when multiplied by 3.125, which is
	/// 1/0.32. The check fails at the first sampled cell that is block, empty or hole. It passes
	/// only if every sample is free, and it fails when no direction is given.
	/// </summary>
	protected override bool Check_InGridSize(Vector3 _pos)
	{
		int num = 0;
		// Example: scale 1 and moveSize 1 give a reach of 1. For _pos (3.2, 1.6), direction 1
		// samples x = 4.2 × 3.125 = 13.125, truncated to 13, and y = 1.6 × 3.125 = 5.
		float num2 = (this.myTrans.localScale.x + this.moveSize) * 0.5f;
		bool result = false;
		du_MaxX = gameSystemMgr.tileController._grid.map.width;
		du_MaxY = gameSystemMgr.tileController._grid.map.height;
		foreach (int current in this.Get_MoveCheckDirect())
		{
			switch (current)
			{
			case 0:
				_tempX = (int)((_pos.x + num2) * 3.125f);
				_tempY = (int)((_pos.y - num2) * 3.125f);
				_tempX = Check_MapIndex_x(_tempX);
				_tempY = Check_MapIndex_y(_tempY);
				num = this.gameSystemMgr.gridMap[_tempX, _tempY];
				break;
			case 1:
				_tempX = (int)((_pos.x + num2) * 3.125f);
				_tempY = (int)(_pos.y * 3.125f);
				_tempX = Check_MapIndex_x(_tempX);
				_tempY = Check_MapIndex_y(_tempY);
				num = this.gameSystemMgr.gridMap[_tempX, _tempY];
				break;
			case 2:
				_tempX = (int)((_pos.x + num2) * 3.125f);
				_tempY = (int)((_pos.y + num2) * 3.125f);
				_tempX = Check_MapIndex_x(_tempX);
				_tempY = Check_MapIndex_y(_tempY);
				num = this.gameSystemMgr.gridMap[_tempX, _tempY];
				break;
			case 3:
				_tempX = (int)(_pos.x * 3.125f);
				_tempY = (int)((_pos.y + num2) * 3.125f);
				_tempX = Check_MapIndex_x(_tempX);
				_tempY = Check_MapIndex_y(_tempY);
				num = this.gameSystemMgr.gridMap[_tempX, _tempY];
				break;
			case 4:
				_tempX = (int)((_pos.x - num2) * 3.125f);
				_tempY = (int)((_pos.y + num2) * 3.125f);
				_tempX = Check_MapIndex_x(_tempX);
				_tempY = Check_MapIndex_y(_tempY);
				num = this.gameSystemMgr.gridMap[_tempX, _tempY];
				break;
			case 5:
				_tempX = (int)((_pos.x - num2) * 3.125f);
				_tempY = (int)(_pos.y * 3.125f);
				_tempX = Check_MapIndex_x(_tempX);
				_tempY = Check_MapIndex_y(_tempY);
				num = this.gameSystemMgr.gridMap[_tempX, _tempY];
				break;
			case 6:
				_tempX = (int)((_pos.x - num2) * 3.125f);
				_tempY = (int)((_pos.y - num2) * 3.125f);
				_tempX = Check_MapIndex_x(_tempX);
				_tempY = Check_MapIndex_y(_tempY);
				num = this.gameSystemMgr.gridMap[_tempX, _tempY];
				break;
			case 7:
				_tempX = (int)(_pos.x * 3.125f);
				_tempY = (int)((_pos.y - num2) * 3.125f);
				_tempX = Check_MapIndex_x(_tempX);
				_tempY = Check_MapIndex_y(_tempY);
				num = this.gameSystemMgr.gridMap[_tempX, _tempY];
				break;
			}
			if (num != this.gameSystemMgr.blockImageNumber && num != this.gameSystemMgr.emptyImageNumber && num != this.gameSystemMgr.holeImageNumber)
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
	/// Ring volley: 12 shots (attackCount 0..11), 0.1 s apart. Update_Angle picks each spawn
	/// offset and direction from the current count, so the count must only rise here and reset to 0
	/// at the end.
	/// </summary>
	protected override void _Process_AttackAction()
	{
		// Same gate as the aimed volley: shot 0 is not held back by AttackTimeDelay.
		if (shotCheck && (attackCount == 0 || Time.timeSinceLevelLoad >= AttackTimeDelay))
		{
			Update_Angle();
			BulletMg.Shoot_Bullet3(shootPos, 0f, add_bulletPos);
			if (attackCount < 11)
			{
				AttackTimeDelay = Time.timeSinceLevelLoad + 0.1f;
				attackCount++;
				icanAttack = false;
			}
			else
			{
				// The twelfth shot, at count 11, fires in the same pass that ends the volley.
				AttackTimeDelay = Time.timeSinceLevelLoad + attackCoolTime;
				shotCheck = false;
				Update_Idle();
				MoveDelayTime.Update_TimeCheck();
				add_bulletPos = Vector3.right;
				icanAttack = false;
				attackCount = 0;
			}
		}
	}

	/// <summary>
	/// While waiting, blinks between colours 3 and 0 on every SkillStartTime tick to warn of the
	/// picked skill. When IdleTime ends, it resets the colour and the walk animation and loads the
	/// next skill.
	/// </summary>
	protected override void _Process_Idle()
	{
		if (SelectPattern != SkillPattern.showtime && SelectPattern != 0 && changeSkillEffect && SkillStartTime.TimeCheck())
		{
			changeSkillStartColor = !changeSkillStartColor;
			if (changeSkillStartColor)
			{
				MonsterAniplayer.change_col(3);
			}
			else
			{
				MonsterAniplayer.change_col(0);
			}
			SkillStartTime.Update_TimeCheck();
		}
		if (IdleTime.TimeCheck())
		{
			MonsterAniplayer.change_col(0);
			changeSkillStartColor = false;
            MonsterAniplayer.ingame_character_ani_order("walk");
            changeSkillEffect = false;
			Select_Pattern();
		}
	}

	protected override void _Process_ShowTime()
	{
		if (EnemyShowTime.TimeCheck())
		{
			Update_Idle();
		}
	}

	/// <summary>
	/// Per-frame dispatcher for the movement states. These advance one step per rendered frame,
	/// while action() handles the other states on the fixed step.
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
	/// Bounce on a wall. Bit 1 means the x-only step is free and bit 2 means the y-only step is
	/// free. If only x is free, y is flipped; if only y is free, x is flipped. Otherwise (both free
	/// or neither), both axes are reversed. The active vector is supMovePos during speed-up, else
	/// movePos.
	/// </summary>
	private Vector3 Decide_pos()
	{
		Vector3 result = Vector3.zero;
		int num = 0;
		Vector3 probe = speedUpCheck ? supMovePos : movePos;
		result = myTrans.position + new Vector3(probe.x, 0f, 0f);
		if (Check_InGrid(result))
		{
			num++;
		}
		result = myTrans.position + new Vector3(0f, probe.y, 0f);
		if (Check_InGrid(result))
		{
			num += 2;
		}
		if (num == 2)
		{
			if (speedUpCheck)
			{
				supMovePos = new Vector3(supMovePos.x * -1f, supMovePos.y, 0f);
			}
			else
			{
				movePos = new Vector3(movePos.x * -1f, movePos.y, 0f);
			}
		}
		else if (num == 1)
		{
			if (speedUpCheck)
			{
				supMovePos = new Vector3(supMovePos.x, supMovePos.y * -1f, 0f);
			}
			else
			{
				movePos = new Vector3(movePos.x, movePos.y * -1f, 0f);
			}
		}
		else if (speedUpCheck)
		{
			supMovePos *= -1f;
		}
		else
		{
			movePos *= -1f;
		}
		// The returned position takes a full step along the updated vector, and the caller moves
		// there without checking it again.
		if (speedUpCheck)
		{
			result = myTrans.position + supMovePos;
		}
		else
		{
			result = myTrans.position + movePos;
		}
		return result;
	}

	/// <summary>
	/// Size-aware counterpart of Decide_pos. It probes with Check_InGridSize and flips the same
	/// axes, then refreshes the facing from the new vector before returning the stepped position.
	/// </summary>
	protected override Vector3 Decide_posSize()
	{
		Vector3 result = Vector3.zero;
		int num = 0;
		Vector3 probe = speedUpCheck ? supMovePos : movePos;
		result = myTrans.position + new Vector3(probe.x, 0f, 0f);
		if (Check_InGridSize(result))
		{
			num++;
		}
		result = myTrans.position + new Vector3(0f, probe.y, 0f);
		if (Check_InGridSize(result))
		{
			num += 2;
		}
		if (num == 2)
		{
			if (speedUpCheck)
			{
				supMovePos = new Vector3(supMovePos.x * -1f, supMovePos.y, 0f);
			}
			else
			{
				movePos = new Vector3(movePos.x * -1f, movePos.y, 0f);
			}
		}
		else if (num == 1)
		{
			if (speedUpCheck)
			{
				supMovePos = new Vector3(supMovePos.x, supMovePos.y * -1f, 0f);
			}
			else
			{
				movePos = new Vector3(movePos.x, movePos.y * -1f, 0f);
			}
		}
		else if (speedUpCheck)
		{
			supMovePos *= -1f;
		}
		else
		{
			movePos *= -1f;
		}
		if (speedUpCheck)
		{
			result = myTrans.position + supMovePos;
		}
		else
		{
			result = myTrans.position + movePos;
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
		return result;
	}

	/// <summary>
	/// Runs the rush one step per frame after the AttackRushDelayTime warning. Each step is twice
	/// movePos, which Update_Attack set to speed × 2 × 0.02 along the picked direction, so it
	/// covers speed × 0.08 on straight lines and more on diagonals, where the direction is not
	/// normalized. Hitting a wall ends the rush, sends the boss idle and clears firstStartFlag, so
	/// the next loaded skill is a move.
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
			MoveDelayTime.Set_timeCount(Get_MoveTimeCount() + 5f);
			MoveDelayTime.Update_TimeCheck();
			Update_Idle();
			attackRushFlag = false;
			firstStartFlag = false;
			return;
		}
		// The dash effect is replayed every frame at the rush angle.
		Call_D3NewEffect("boss", "skill_dash", Vector3.zero, currentRushAngle, 3f);
		Vector3 vector = myTrans.position + movePos * 2f;
		Update_Direct(movePos.x, movePos.y, false);
		if (Check_InGridSize(vector))
		{
			myTrans.position = vector;
		}
		else
		{
			MoveDelayTime.Set_timeCount(Get_MoveTimeCount() + 5f);
			MoveDelayTime.Update_TimeCheck();
			Update_Idle();
			attackRushFlag = false;
			firstStartFlag = false;
			return;
		}
		// Contact damage is applied on every frame that the player stays in range, not once per
		// rush.
		if (Vector3.Distance(base.myTrans.position, TargetOb.position) < attackDistance && gameSystemMgr.IsGrid())
		{
			gameSystemMgr.LifeLog("mon crash");
			characterbase.ImHurt(attack, false);
		}
	}

	/// <summary>
	/// Bouncing wander. Each frame adds the step vector (supMovePos while sped up), bounces off
	/// blocked cells through Decide_posSize and deals contact damage. It ends when MoveDelayTime
	/// runs out, which also re-arms that timer to Get_MoveTimeCount() + 5.
	/// </summary>
	protected override void _Process_Move()
	{
		// Speed-up ends when SpeedUpTime runs out, even mid-move, and later frames fall back to
		// movePos.
		if (SpeedUpTime.TimeCheck())
		{
			speedUpCheck = false;
		}
		if (MoveDelayTime.TimeCheck())
		{
			MoveDelayTime.Set_timeCount(Get_MoveTimeCount() + 5f);
			MoveDelayTime.Update_TimeCheck();
			Update_Idle();
			return;
		}
		Vector3 vector;
		if (speedUpCheck)
		{
			vector = myTrans.position + supMovePos;
			Update_Direct(supMovePos.x, supMovePos.y, false);
		}
		else
		{
			vector = myTrans.position + movePos;
		}
		Update_Direct(movePos.x, movePos.y, false);
		if (Check_InGridSize(vector))
		{
			myTrans.position = vector;
		}
		else
		{
            MonsterAniplayer.ingame_character_ani_order("wall");
            myTrans.position = Decide_posSize();
		}
		Check_GridLine(myTrans.position);
		if (Vector3.Distance(base.myTrans.position, TargetOb.position) < attackDistance && gameSystemMgr.IsGrid())
		{
			gameSystemMgr.LifeLog("mon crash");
			characterbase.ImHurt(attack, false);
		}
	}

	/// <summary>
	/// Chase. The boss steps straight at the player along the normalized direction times speed ×
	/// 0.02, times speedUpPercent while sped up. Example: speed 5 gives 0.1 units per frame. The
	/// chase ends early on a wall or on contact, so touching the player deals damage once and sends
	/// the boss idle.
	/// </summary>
	protected virtual void _Process_Move2()
	{
		if (SpeedUpTime.TimeCheck())
		{
			speedUpCheck = false;
		}
		if (MoveDelayTime.TimeCheck())
		{
			MoveDelayTime.Set_timeCount(Get_MoveTimeCount() + 5f);
			MoveDelayTime.Update_TimeCheck();
			Update_Idle();
			return;
		}
		Vector3 vector = TargetOb.position - myTrans.position;
		vector.Normalize();
		Update_Direct(vector.x, vector.y, false);
		Vector3 vector2;
		if (speedUpCheck)
		{
			vector2 = myTrans.position + vector * speed * speedUpPercent * 0.02f;
		}
		else
		{
			vector2 = myTrans.position + vector * speed * 0.02f;
		}
		if (Check_InGridSize(vector2))
		{
			myTrans.position = vector2;
		}
		else
		{
            MonsterAniplayer.ingame_character_ani_order("walk");
            myTrans.position = Decide_posSize();
			MoveDelayTime.Set_timeCount(Get_MoveTimeCount() + 5f);
			MoveDelayTime.Update_TimeCheck();
			Update_Idle();
		}
		Check_GridLine(myTrans.position);
		if (Vector3.Distance(base.myTrans.position, TargetOb.position) < attackDistance && gameSystemMgr.IsGrid())
		{
			gameSystemMgr.LifeLog("mon crash");
			characterbase.ImHurt(attack, false);
			MoveDelayTime.Set_timeCount(Get_MoveTimeCount() + 5f);
			MoveDelayTime.Update_TimeCheck();
			Update_Idle();
		}
	}

	/// <summary>
	/// Draws a new wander vector. y is ±1, and x is a random 0.1 to 1.0 snapped to tenths with a
	/// random sign, so only ten slopes occur. Both are scaled by speed × 0.02. Example: 0.47 rounds
	/// to 0.5, so with y -1 and speed 5 the vector is (±0.05, -0.1). supMovePos gets the same
	/// direction times speedUpPercent.
	/// </summary>
	private void Init_MovePos()
	{
		float num = 0f;
		float num2 = Random.Range(0.1f, 1f);
		num2 = Mathf.Round(num2 / 0.1f) * 0.1f;
		if (num2 == 0f)
		{
			num2 = 0.1f;
		}
		if (Random.Range(0, 2) == 0)
		{
			num = 1f;
		}
		else
		{
			num = -1f;
		}
		if (Random.Range(0, 2) == 0)
		{
			num2 *= -1f;
		}
		if (speedUpCheck)
		{
			supMovePos = new Vector3(num2, num, 0f) * speed * speedUpPercent * 0.02f;
		}
		movePos = new Vector3(num2, num, 0f) * speed * 0.02f;
		Update_Direct(movePos.x, movePos.y, false);
	}

	/// <summary>
	/// Respawns the boss at _pos with full HP, in idle and with a fresh wander vector. Setting
	/// imAlive here is what lets action() run.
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
	/// Ignored once the boss is dead or before it has spawned. HP drops by _attack on every call,
	/// but the boss dies only when _dead is also true and HP is at or below 0; without _dead, HP
	/// can go below 0 and the boss keeps acting. Death drops gold through EnemyMg, clears the
	/// player slow and starts the death timer.
	/// </summary>
	public override void ImHurt(Vector3 _pos, bool _nonPush = false, int _attack = 1, bool _dead = false, bool resultScore = false)
	{
		if (imDead || !imAlive)
		{
			return;
		}
		isResultScore = resultScore;
		nowHp -= _attack;
		if (_dead && nowHp <= 0)
		{
			imDead = true;
			characterbase.slowMoveBoss = false;
			EnemyMg.ShowItem(myTrans.localPosition, myGold);
			actionState = ActionState.dead;
			DeadMotionTime.Update_TimeCheck();
		}
	}

	/// <summary>
	/// Sets imAlive directly and draws a new wander vector, without resetting HP or state as
	/// Update_Live does.
	/// </summary>
	public override void Set_Alive(bool _bool)
	{
		imAlive = _bool;
		Init_MovePos();
	}

	/// <summary>
	/// Picks one of eight rush directions uniformly, shows a warning and an arrow effect for it,
	/// and stores the matching angle for the dash effect. Case 0 is up at angle 0, and each later
	/// case turns 45 degrees clockwise: (1, 1) at 45, right at 90, down at 180, left at 270.
	/// </summary>
	private Vector3 Get_ChargeDirect()
	{
		int num = Random.Range(0, 8);
		Vector3 result = Vector3.zero;
		switch (num)
		{
		case 0:
			result = new Vector3(0f, 1f, 0f);
			Call_D3NewEffect("boss", "warning_attack", Vector3.zero, -1f, 5f);
			Call_D3NewEffect("boss", "arrow1_1way", Vector3.zero, 0f, 5f);
            currentRushAngle = 0f;
            break;
		case 1:
			result = new Vector3(1f, 1f, 0f);
			Call_D3NewEffect("boss", "warning_attack", Vector3.zero, -1f, 5f);
			Call_D3NewEffect("boss", "arrow1_1way", Vector3.zero, 45f, 5f);
            currentRushAngle = 45f;
            break;
		case 2:
			result = new Vector3(1f, 0f, 0f);
			Call_D3NewEffect("boss", "warning_attack", Vector3.zero, -1f, 5f);
			Call_D3NewEffect("boss", "arrow1_1way", Vector3.zero, 90f, 5f);
            currentRushAngle = 90f;
            break;
		case 3:
			result = new Vector3(1f, -1f, 0f);
			Call_D3NewEffect("boss", "warning_attack", Vector3.zero, -1f, 5f);
			Call_D3NewEffect("boss", "arrow1_1way", Vector3.zero, 135f, 5f);
            currentRushAngle = 135f;
            break;
		case 4:
			result = new Vector3(0f, -1f, 0f);
			Call_D3NewEffect("boss", "warning_attack", Vector3.zero , 1f, 5f);
			Call_D3NewEffect("boss", "arrow1_1way", Vector3.zero, 180f, 5f);
            currentRushAngle = 180f;
            break;
		case 5:
			result = new Vector3(-1f, -1f, 0f);
			Call_D3NewEffect("boss", "warning_attack", Vector3.zero, 1f, 5f);
			Call_D3NewEffect("boss", "arrow1_1way", Vector3.zero, 225f, 5f);
            currentRushAngle = 225f;
            break;
		case 6:
			result = new Vector3(-1f, 0f, 0f);
			Call_D3NewEffect("boss", "warning_attack", Vector3.zero, 1f, 5f);
			Call_D3NewEffect("boss", "arrow1_1way", Vector3.zero, 270f, 5f);
            currentRushAngle = 270f;
            break;
		case 7:
			result = new Vector3(-1f, 1f, 0f);
			Call_D3NewEffect("boss", "warning_attack", Vector3.zero, 1f, 5f);
			Call_D3NewEffect("boss", "arrow1_1way", Vector3.zero, 315f, 5f);
            currentRushAngle = 315f;
            break;
		}
		return result;
	}

	/// <summary>
	/// Sets movePos to the rush direction at twice the base speed factor. The rush is timed with
	/// Get_MoveTimeCount(), without the + 5 used for ordinary moves.
	/// </summary>
	private void Update_Attack()
	{
		movePos = Get_ChargeDirect() * speed * 2f * 0.02f;
		MoveDelayTime.Set_timeCount(Get_MoveTimeCount());
		MoveDelayTime.Update_TimeCheck();
	}

	/// <summary>
	/// Plays the dead animation every tick until DeadMotionTime runs out. It then deactivates the
	/// boss, tells EnemyMg, starts the burst effects, shows the score if the killing hit asked for
	/// it, and parks the boss at y 10000.
	/// </summary>
	protected override void _Process_Dead()
	{
		imDead = true;
        MonsterAniplayer.ingame_character_ani_order("dead");
        if (DeadMotionTime.TimeCheck())
		{
			imAlive = false;
			actionState = ActionState.idle;
			EnemyMg.Update_EnemyDead();
			StartCoroutine(DeadEffect());
            deadPosition = myTrans.position;
			if (isResultScore)
			{
				gameSystemMgr.ingameUI_Mgr.ui_effect_order("score_plus", base.myTrans.position, resultScore);
			}
			myTrans.position = new Vector3(myTrans.position.x, 10000f, myTrans.position.z);
		}
	}

	/// <summary>
	/// Plays ten common_dead bursts 0.1 seconds apart, each offset by up to 1.5 units on x and y
	/// from deadPosition.
	/// </summary>
	private System.Collections.IEnumerator DeadEffect()
	{
		int i = 0;
		while (i < 10)
		{
			float factorX = Random.Range(-1.5f, 1.5f);
			float factorY = Random.Range(-1.5f, 1.5f);
			D3newEff4charaBase.special_eff_order("monster", "common_dead", new Vector3(deadPosition.x + factorX, deadPosition.y + factorY, deadPosition.z), 1, 0f, 10f, 0, 0);
			yield return new WaitForSeconds(0.1f);
			i++;
		}
	}

	/// <summary>
	/// Maps attackCount 0 to 11 to a spawn offset around the boss (shootPos) and a vector for
	/// Shoot_Bullet3 (add_bulletPos). The vectors step around the boss in order as the count rises.
	/// Counts outside 0 to 11 leave both values unchanged.
	/// </summary>
	public void Update_Angle()
	{
		switch (attackCount)
		{
		case 0:
			add_bulletPos = new Vector3(0f, -200f, 0f);
			shootPos = new Vector3(0f, 1f, 0f);
			// The offsets are relative, so the ring follows the boss's position at the moment of
			// each shot.
			shootPos += base.transform.position;
			break;
		case 1:
			add_bulletPos = new Vector3(-150f, -200f, 0f);
			shootPos = new Vector3(0.5f, -1f, 0f);
			shootPos += base.transform.position;
			break;
		case 2:
			add_bulletPos = new Vector3(-200f, -150f, 0f);
			shootPos = new Vector3(-1f, -0.5f, 0f);
			shootPos += base.transform.position;
			break;
		case 3:
			add_bulletPos = new Vector3(-200f, 0f, 0f);
			shootPos = new Vector3(-2f, 0f, 0f);
			shootPos += base.transform.position;
			break;
		case 4:
			add_bulletPos = new Vector3(-200f, 150f, 0f);
			shootPos = new Vector3(-2f, 1.5f, 0f);
			shootPos += base.transform.position;
			break;
		case 5:
			add_bulletPos = new Vector3(-150f, 200f, 0f);
			shootPos = new Vector3(-1.5f, 2f, 0f);
			shootPos += base.transform.position;
			break;
		case 6:
			add_bulletPos = new Vector3(0f, 200f, 0f);
			shootPos = new Vector3(0f, 2f, 0f);
			shootPos += base.transform.position;
			break;
		case 7:
			add_bulletPos = new Vector3(150f, 200f, 0f);
			shootPos = new Vector3(1.5f, 2f, 0f);
			shootPos += base.transform.position;
			break;
		case 8:
			add_bulletPos = new Vector3(200f, 150f, 0f);
			shootPos = new Vector3(2f, 1.5f, 0f);
			shootPos += base.transform.position;
			break;
		case 9:
			add_bulletPos = new Vector3(200f, -150f, 0f);
			shootPos = new Vector3(2f, -0.5f, 0f);
			shootPos += base.transform.position;
			break;
		case 10:
			add_bulletPos = new Vector3(150f, -200f, 0f);
			shootPos = new Vector3(0.5f, -1f, 0f);
			shootPos += base.transform.position;
			break;
		case 11:
			add_bulletPos = new Vector3(0f, -200f, 0f);
			shootPos = new Vector3(0f, -1f, 0f);
			shootPos += base.transform.position;
			break;
		}
	}

	/// <summary>
	/// True when the direction to Pos is within 5 degrees of the stored beam angle, or when both
	/// angles round up to the same whole degree. A stored angle under 10 with a target angle over
	/// 350 is measured across 360. Example: angle 3 and target 359 give 3 + 360 - 359 = 4, a hit.
	/// </summary>
	protected bool Get_AttackAngle(Vector3 Pos)
	{
		float num = GetAngle(myTrans.position, Pos);
		float num2 = angle - num;
		if (angle < 10f && num > 350f)
		{
			num2 = angle + 360f - num;
		}
		num2 = Mathf.Abs(num2);
		if (num2 < 5f)
		{
			return true;
		}
		if (Mathf.CeilToInt(num) == Mathf.CeilToInt(angle))
		{
			return true;
		}
		return false;
	}
}
