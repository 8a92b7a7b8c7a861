/*
 * Drives a boss enemy as a timed state machine. After each action it idles, picks a random
 * SkillPattern from the inspector list, runs that skill until its timer or volley ends, and then
 * returns to idle. FixedUpdate calls action() for the idle, bullet, teleport, summon, bomb, beam,
 * resize and death states, and Update calls UpAction() for the movement, rush and slow states;
 * both stop while the "break" PlayerPrefs key is 1. Skill_Load arms each skill's DuTimeCheck and
 * sets actionState. The per-state _Process methods poll those timers, move the boss on the grid,
 * damage characterbase on contact or in range, and call Update_Idle to start the next cycle.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;
public class Boss_BlackPig : EnemyBase
{
	private Vector3 targetPos;
	
	private DuTimeCheck patternTime;
	
	/// <summary>
	/// Gates the two volley handlers. Skill_Load sets it for bullet360 and bullet8, and each volley
	/// clears it once its last shot is done, so a stray call in that state fires nothing.
	/// </summary>
	[SerializeField]
	private bool shotCheck;
	
	[SerializeField]
	private BulletBase Bulletbase;
	
	[SerializeField]
	private BulletMG BulletMg;
	
	/// <summary>
	/// Spawn point for the 360-degree volley. Update_Angle rewrites it from attackCount as an
	/// offset added to the boss position.
	/// </summary>
	private Vector3 shootPos;
	
	/// <summary>
	/// Direction argument passed to Shoot_Bullet3. Update_Angle picks it along with shootPos, and
	/// it is reset to Vector3.right when a volley ends.
	/// </summary>
	private Vector3 add_bulletPos;
	
	private float attackAngle;
	
	/// <summary>
	/// Shot counter shared by the bullet360 and bullet8 volleys. Both reset it to 0 when they
	/// finish, and Update_Angle uses it to index its 12-entry table.
	/// </summary>
	private int attackCount;

    /// <summary>
    /// Two-second pause between skills. Update_Idle restarts it and _Process_Idle polls it before
    /// loading the next pattern.
    /// </summary>
    private DuTimeCheck IdleTime;

    /// <summary>
    /// 0.1-second interval for the colour blink that plays during idle before a non-move skill.
    /// </summary>
    private DuTimeCheck SkillStartTime;

    [SerializeField]
    protected bool icanRecall;

    [SerializeField]
    protected DuTimeCheck RecallDelayTime;
	
	/// <summary>
	/// Seconds between entering the recall state and spawning bombs. _init copies it into
	/// RecallDelayTime, so a later change has no effect until _init runs again.
	/// </summary>
	public float recallTime;
  
	
	/// <summary>
	/// Stays false until the first pattern load, and the rush clears it again. While it is false,
	/// Select_Pattern loads a move no matter what Update_Idle selected.
	/// </summary>
	private bool firstStartFlag;

    /// <summary>
    /// Destination picked by Set_TeleportPos when the teleport skill starts; the boss jumps there
    /// when TeleportTime elapses.
    /// </summary>
    private Vector3 teleportPos;

    [SerializeField]
    protected SkillPattern[] skillPattern;
    /// <summary>
    /// Per-skill wind-up timers. _init gives each its length from the matching serialized value,
    /// Skill_Load restarts it, and that skill's handler polls it before acting.
    /// </summary>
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

    /// <summary>
    /// Resize bookkeeping. scaleUp and scaleDown mark the phase, this counter tracks growth steps,
    /// and originScale and originAttackRange hold the values restored at the end.
    /// </summary>
    protected int scaleChangeCount;

    protected bool scaleUp;

    protected bool scaleDown;

    protected bool scaleChangeCheck;

    protected Vector3 originScale;

    protected float originAttackRange;

    [SerializeField]
    private float angle;

    [SerializeField]
    protected float sasinRecallTime;

    [SerializeField]
    protected float enemyRecallTime;

    /// <summary>
    /// Number of distinct spawn points Recall_Enemy must find; it also sizes that method's position
    /// array.
    /// </summary>
    [SerializeField]
    protected int enemyRecallNum;

    [SerializeField]
    protected float enemyBombTime;

    [SerializeField]
    protected float enemyBeamTime;

    /// <summary>
    /// Target position captured when the beam starts, so the beam keeps that heading even if the
    /// target moves during the wind-up.
    /// </summary>
    protected Vector3 beamPos;

    /// <summary>
    /// Set by SkillBombSign after the warnings. _Process_Bomb ignores its timer until this is true.
    /// </summary>
    private bool bombSignDone;

    [SerializeField]
    protected MoveSlow myMoveSlow;


    protected bool attackRushFlag;

    protected DuTimeCheck AttackRushDelayTime;

    /// <summary>
    /// Pattern chosen by Update_Idle. _Process_Idle reads it to decide on the warning blink, and
    /// Select_Pattern loads it once IdleTime elapses.
    /// </summary>
    protected SkillPattern SelectPattern;

    [SerializeField]
    protected boss_type1_con MonsterAniplayer;
	
	private void Awake()
	{
		// DeadMotionTime is built here rather than in _init. It gives the death animation 1.5
		// seconds before _Process_Dead finishes the boss off.
		DeadMotionTime = new DuTimeCheck();
        DeadMotionTime.Set_timeCount(1.5f);
		_init();
	}
	
	private void FixedUpdate()
	{
        // A stored "break" value of 1 freezes the boss entirely; neither action nor UpAction runs
        // while it is set.
        if (PlayerPrefs.GetInt("break") == 1)
        {
            return;
        }
		action();
	}
	
	// Update is called once per frame
	private void Update()
	{
        if (PlayerPrefs.GetInt("break") == 1)
        {
            return;
        }

        // UpAction moves the boss in Update, so it is skipped while the game is paused through
        // timeScale.
        if (Time.timeScale != 0)
        {
            UpAction();
        }
     
	}

    private DuTimeCheck DeadMotionTime;
	
	public override void _init()
	{
        // Every timer is created fresh here. Lengths that come from serialized fields (recallTime,
        // teleportTime, speedUpTime and so on) must therefore be set before Awake, because the
        // timers copy them only now.
        MoveDelayTime = new DuTimeCheck();
		MoveDelayTime.Set_timeCheck(0f);
        MoveDelayTime.Set_timeCount(Get_MoveTimeCount() + 5);
		
		AttackDelayTime = new DuTimeCheck();
		AttackDelayTime.Set_timeCheck(0f);
		AttackDelayTime.Set_timeCount(1.5f);
		
		AMoveDelayTime = new DuTimeCheck();
		AMoveDelayTime.Set_timeCheck(0f);
		AMoveDelayTime.Set_timeCount(1);
		
		IdleTime = new DuTimeCheck();
		IdleTime.Set_timeCheck(0f);
		IdleTime.Set_timeCount(2);
		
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
        // The enum value cast to int is the slow attack's length. For example, a member with the
        // value 5 gives a 5-second slow.
        EnemySlowAttackTime.Set_timeCount((int)myMoveSlow);

        EnemyShowTime = new DuTimeCheck();
        EnemyShowTime.Set_timeCount(2);

        AttackRushDelayTime = new DuTimeCheck();
        AttackRushDelayTime.Set_timeCount(1.5f);

        
		
		myTrans = transform;
		imDead = false;
		icanAttack = true;
		// The boss starts inactive. action() returns at once until Set_Alive(true) or Update_Live
		// sets imAlive.
		imAlive = false;
		actionState = ActionState.idle;
		
        // This lookup replaces any inspector value for BulletMg. If no object named "BulletMG"
        // exists, GameObject.Find returns null and the GetComponent call throws.
        BulletMg = GameObject.Find("BulletMG").GetComponent<BulletMG>();

        add_bulletPos = Vector3.right;
		
		// When the stored "AttackGrid" flag is not 1, Update_Angle runs once with attackCount 0,
		// which seeds shootPos and add_bulletPos before any volley.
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

    private void Select_Pattern()
	{
        // The very first load after spawning, and the first load after a rush, is forced to a
        // plain move.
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
    /// Starts the given skill. It sets actionState, restarts that skill's timer and fires its
    /// opening effects; the matching _Process handler then waits on the timer. Most cases also
    /// record the new state in BeforeMoveAction, which the move case reads to avoid chasing twice
    /// in a row.
    /// </summary>
    protected virtual void Skill_Load(SkillPattern _select)
    {
        switch (_select)
        {
            case SkillPattern.move:
                MoveDelayTime.Set_timeCount(Get_MoveTimeCount() + 5);
                MoveDelayTime.Update_TimeCheck();
                Init_MovePos();            
                // Integer Random.Range excludes the upper bound, so roll is 0, 1 or 2. One time in
                // three the boss chases (move2), unless the last recorded state was already move2,
                // in which case it falls back to a plain move.
                int roll = Random.RandomRange(0, 3);

                if (roll == 0)
                {
                    actionState = ActionState.move2;
                    if (BeforeMoveAction == actionState)
                    {
                        actionState = ActionState.move;
                    }
                    else
                    {
                        BeforeMoveAction = actionState;
                    }
                }
                else
                {
                    actionState = ActionState.move;
                    BeforeMoveAction = actionState;
                }

                print("move");
                 
                break;
            // The 360-degree volley runs in _Process_AttackAction, which fires one shot per 0.1
            // seconds while shotCheck stays true.
            case SkillPattern.bullet360:
                MonsterAniplayer.ingame_character_ani_order("attack");
                actionState = ActionState.attack;
                print("attack");
                shotCheck = true;

                D3newEff4charaBase.special_eff_order("boss", "arrow1_360way", new Vector3(0.0f, 0.0f, -1.0f), -1, 0.0f, 1.0f, 0, 0);

             
 
             
                BeforeMoveAction = actionState;

                break;
            // Update_Attack picks one of eight rush directions and restarts MoveDelayTime.
            // AttackRushDelayTime then holds the boss still for 1.5 seconds while the warning
            // arrow shows.
            case SkillPattern.attackRush:
                Update_Attack();
                AttackRushDelayTime.Update_TimeCheck();

                print("attack2");
                actionState = ActionState.attack2;
                BeforeMoveAction = actionState;
                break;
            case SkillPattern.recallBomb:
                print("attack3");
                RecallDelayTime.Update_TimeCheck();
                actionState = ActionState.recall;
                BeforeMoveAction = actionState;

               
                break;
            // Set_TeleportPos chooses the destination now and shows a marker there; the actual
            // jump waits for TeleportTime.
            case SkillPattern.teleport:
                print("TeleportPos");
                Set_TeleportPos();
                MonsterAniplayer.ingame_character_ani_order("attack");
                TeleportTime.Update_TimeCheck();
                actionState = ActionState.teleport;
                BeforeMoveAction = actionState;

              
                break;
            case SkillPattern.speedUp:
                print("Speed Up");
                // speedUpCheck must be true before Init_MovePos runs, because Init_MovePos only
                // refreshes supMovePos while the flag is set.
                speedUpCheck = true;
                MonsterAniplayer.ingame_character_ani_order("run");
                MoveDelayTime.Set_timeCount(Get_MoveTimeCount() + 5);
                MoveDelayTime.Update_TimeCheck();
                Init_MovePos();
                Call_NewEffect("Es_Buff_N01", Vector3.zero, 0.3f, 90);
                SpeedUpTime.Update_TimeCheck();
                actionState = ActionState.move;
                BeforeMoveAction = actionState;
                break;
            case SkillPattern.bullet8:
                print("Bullet attack");
                MonsterAniplayer.ingame_character_ani_order("attack");
                shotCheck = true;
                D3newEff4charaBase.special_eff_order("boss", "arrow1_manyway", new Vector3(0.0f, 0.0f, -1.0f), -1, GetAngle(myTrans.position, TargetOb.position), 1f, 0, 0);
               
                actionState = ActionState.bullet8;
                BeforeMoveAction = actionState;
                break;
            // The original scale and attack distance are saved before growth starts. ScaleChange
            // grows and shrinks by fractions of these values and restores them exactly at the end.
            case SkillPattern.sizeUp:
                print("scanle Trans");
                Call_NewEffect("Eb_Buff_N02", myTrans.position, 1, 90);
                scaleChangeCheck = true;
                scaleChangeCount = 0;
                scaleUp = true;

                Init_MovePos();

                originAttackRange = attackDistance;
                originScale = myTrans.localScale;
                actionState = ActionState.sizeUp;
                BeforeMoveAction = actionState;
                break;
            case SkillPattern.recallSasin:
                print("sasin Recall");
                MonsterAniplayer.ingame_character_ani_order("attack");
                actionState = ActionState.recall2;
                Call_NewEffect("Eb_Summon_N02", myTrans.position, 2, 90);
                SasinRecallTime.Update_TimeCheck();
                BeforeMoveAction = actionState;
                break;
            case SkillPattern.reacllEnemy:
                print("enemy Recall");
                MonsterAniplayer.ingame_character_ani_order("attack");
                actionState = ActionState.reacll3;
                 D3newEff4charaBase.special_eff_order("monster", "mon_spawn", myTrans.position, 1, 0.0f, 3.0f, 0, 0);
                EnemyRecallTime.Update_TimeCheck();
                BeforeMoveAction = actionState;
                break;
            // Bomb does not set BeforeMoveAction here. The SkillBombSign coroutine sets it after
            // the three warnings and also releases the blast by setting bombSignDone.
            case SkillPattern.Bomb:
                print("enemy bomb");
                bombSignDone = false;
                actionState = ActionState.Bomb;
                StartCoroutine(SkillBombSign());
                break;
            case SkillPattern.attackSlow:
                print("slow attack");
                actionState = ActionState.attackSlow;
                MonsterAniplayer.ingame_character_ani_order("attack");
                EnemySlowAttackTime.Update_TimeCheck();
                Call_D3NewEffect("boss", "skill_slow_deco", new Vector3(0.0f, 0.0f, 30.5f), -1, 2f);
              
                if(myMoveSlow == MoveSlow.cho5)
                {
                    Call_D3NewEffect("boss", "skill_slow", new Vector3(0.0f, 0.0f, 30.5f), -1, 2f);
                 
                 
                }
                else if (myMoveSlow == MoveSlow.cho10)
                {
                    Call_D3NewEffect("boss", "skill_slow", new Vector3(0.0f, 0.0f, 30.5f), -1, 2f);
   
    
                }
                else
                {
                    Call_D3NewEffect("boss", "skill_slow", new Vector3(0.0f, 0.0f, 30.5f), -1, 2f);
                    
                }

                Init_MovePos();
                BeforeMoveAction = actionState;
                break;
            case SkillPattern.straightBeam:
                print("straightBeam");
                actionState = ActionState.straightBeam;
                MonsterAniplayer.ingame_character_ani_order("attack");
                EnemyBeamTime.Update_TimeCheck();
                // The target's position is sampled only once, here. The warning arrow and the
                // later laser both use this angle, so the target can escape by leaving the line
                // during EnemyBeamTime.
                beamPos = TargetOb.position;
              
                angle = GetAngle(myTrans.position, beamPos);
                D3newEff4charaBase.special_eff_order("boss", "arrow1_laserway", new Vector3(0.0f, 0.0f, -1.0f), -1, angle, 3f, 0, 0);
                BeforeMoveAction = actionState;
                break;
            case SkillPattern.showtime:
                print("showTime");
                actionState = ActionState.showTime;
                BeforeMoveAction = actionState;
                EnemyShowTime.Update_TimeCheck(0.5f);

                int motionRoll = Random.Range(0, 2);
                if (motionRoll == 1)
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
    /// Three one-second warnings, then the bomb timer starts. The state is already Bomb; the blast
    /// waits for bombSignDone, set here once the timer is rearmed.
    /// </summary>
    IEnumerator SkillBombSign()
    {
        D3newEff4charaBase.special_eff_order("boss", "skill_bomb_deco", new Vector3(0.0f, 0.0f, -1.0f), -1, 0f, 8f, 0, 0);

        yield return new WaitForSeconds(1f);
        D3newEff4charaBase.special_eff_order("boss", "skill_bomb_deco", new Vector3(0.0f, 0.0f, -1.0f), -1, 0f, 8f, 0, 0);
      

        yield return new WaitForSeconds(1f);
        D3newEff4charaBase.special_eff_order("boss", "skill_bomb_deco", new Vector3(0.0f, 0.0f, -1.0f), -1, 0f, 8f, 0, 0);
 

        yield return new WaitForSeconds(1f);
        EnemyBombTime.Update_TimeCheck();
        bombSignDone = true;
        BeforeMoveAction = actionState;
    }

    /// <summary>
    /// Runs each frame for the slow attack. While EnemySlowAttackTime runs, the boss wanders along
    /// movePos, bounces off walls and deals contact damage. The player's slowMoveBoss flag follows
    /// the distance to the boss, and the expiry branch always clears it.
    /// </summary>
    protected virtual void _Process_AttackSlow()
    {
        if (EnemySlowAttackTime.TimeCheck())
        {
            Call_D3NewEffect("boss", "skill_slow_off", Vector3.zero, -1f, 2f);
            Update_Idle();
            characterbase.slowMoveBoss = false;
        }
        else
        {
            // The slow zone reaches twice the contact range. With attackDistance 1.5, the player
            // is slowed within 3 units but only hurt within 1.5.
            if (Vector3.Distance(myTrans.position, TargetOb.position) < attackDistance * 2)
            {
                characterbase.slowMoveBoss = true;
            }
            else
            {
                characterbase.slowMoveBoss = false;
            }

            Vector3 p = myTrans.position + movePos;
            Update_Direct(movePos.x, movePos.y);

            if (Check_InGridSize(p))
            {
                myTrans.position = p;
            }
            else
            {
                MonsterAniplayer.ingame_character_ani_order("attack");
                 
                myTrans.position = Decide_posSize();
            }

            Check_GridLine(myTrans.position);
            // Contact damage applies only while gameSystemMgr.IsGrid() holds. The check repeats on
            // every call, so damage can recur every frame while the target stays in range.
            if (Vector3.Distance(myTrans.position, TargetOb.position) < attackDistance)
            {
                if (gameSystemMgr.IsGrid())
                {
                    gameSystemMgr.LifeLog("mon crash");
                    characterbase.ImHurt(attack);
                }
            }
        }
    }
	
    /// <summary>
    /// FixedUpdate dispatcher for the non-movement states. move, move2, attack2 and attackSlow are
    /// left to UpAction, and any state not listed does nothing here.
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
				// A hurt state lasts a single step and falls straight back to idle.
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
    /// When the wind-up ends, the laser effect is drawn at the stored angle, RangeAttack tests the
    /// hit once, and the boss returns to idle in the same step.
    /// </summary>
    protected virtual void _Process_Beam()
    {
        if (EnemyBeamTime.TimeCheck())
        {
            D3newEff4charaBase.special_eff_order("boss", "laser_beam", new Vector3(0.0f, 0.0f, -1.0f), -1, angle, 3f, 0, 0);
         
            RangeAttack();
     
            Update_Idle();
        }
    }


    /// <summary>
    /// Hits the target only if the grid check passes, the target is within 30 units of the boss,
    /// and its bearing from the boss lies on the beam's stored angle according to Get_AttackAngle.
    /// </summary>
    public void RangeAttack()
    {
        if (gameSystemMgr.IsGrid() && Vector3.Distance(myTrans.position, TargetOb.position) < 30.0f)
        {
            if (Get_AttackAngle(TargetOb.position))
            {
                MonsterAniplayer.ingame_character_ani_order("attack");
              
                gameSystemMgr.LifeLog("mon crash");
                characterbase.ImHurt(attack);
            }
        }
    }
    

    /// <summary>
    /// The blast needs both the warning coroutine to finish and the rearmed EnemyBombTime to
    /// elapse. Its damage radius is twice attackDistance, measured from the boss.
    /// </summary>
    protected virtual void _Process_Bomb()
    {
        if (bombSignDone && EnemyBombTime.TimeCheck())
        {
            gameSystemMgr.ingameUI_Mgr.ui_effect_order("bomber", myTrans.position , 0);

            if (Vector3.Distance(myTrans.position, TargetOb.position) < attackDistance*2)
            {
                gameSystemMgr.LifeLog("mon crash");
                characterbase.ImHurt(attack);
            }
            Update_Idle();
        }
    }

    /// <summary>
    /// After the summon wind-up, asks EnemyMg for one Set_ApperSasin spawn and returns to idle.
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
    /// Runs the size-up skill on every call from _Process_SizeUp. It first advances the grow or
    /// shrink phase when ScaleChangeTime elapses, then moves along movePos with a wall bounce that
    /// ignores the boss's size, and then applies contact damage.
    /// </summary>
    protected virtual void ScaleChange()
    {
        if (scaleUp && ScaleChangeTime.TimeCheck())
        {
            if (scaleChangeCount < 10)
            {
                Call_NewEffect("Eb_Buff_N02", myTrans.position, 1, 90);
                // Each growth step adds 20% of the original scale and range. After 10 steps the
                // boss is 1 + 10 × 0.2 = 3 times its original size, and the next tick switches to
                // shrinking.
                myTrans.localScale = new Vector3(myTrans.localScale.x + originScale.x * 0.2f, myTrans.localScale.y + originScale.y * 0.2f, myTrans.localScale.z + originScale.z * 0.2f);
                attackDistance = attackDistance + originAttackRange * 0.2f;
                scaleChangeCount++;
            }
            else
            {
                scaleUp = false;
                scaleChangeCount = 0;
                scaleDown = true;
                Call_NewEffect("Eb_Buff_N03", myTrans.position, 1, 90);
            }
            ScaleChangeTime.Update_TimeCheck();
        }

        if (scaleDown && ScaleChangeTime.TimeCheck())
        {
            Call_NewEffect("Eb_Buff_N03", myTrans.position, 1, 90);
            // Each shrink step removes 30% of the original. Starting from 3.0 the scale goes 2.7,
            // 2.4, and so on down to 1.2, and the seventh step reaches 0.9, which is below the
            // original.
            myTrans.localScale = new Vector3(myTrans.localScale.x - originScale.x * 0.3f, myTrans.localScale.y - originScale.y * 0.3f, myTrans.localScale.z - originScale.z * 0.3f);
            attackDistance = attackDistance - originAttackRange * 0.3f;
            // The first step that falls below the original x scale snaps scale and range back to
            // the saved values, ends the skill and returns to idle, so the overshoot is never
            // kept.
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

        // Movement here uses Check_InGrid and Decide_pos, not the size-padded variants, so the
        // growing boss is tested as a point.
        Vector3 p = myTrans.position + movePos;

        if (Check_InGrid(p))
        {
            myTrans.position = p;
        }
        else
        {
            MonsterAniplayer.ingame_character_ani_order("walk");
            
            myTrans.position = Decide_pos();
        }

        if (Vector3.Distance(myTrans.position, TargetOb.position) < attackDistance)
        {
            if (gameSystemMgr.IsGrid())
            {
                gameSystemMgr.LifeLog("mon crash");
                characterbase.ImHurt(attack);
            }
        }
    }
	
	protected virtual void _Process_Bullet8Attack()
	{
		// The first shot of a volley fires as soon as shotCheck is set, even if AttackTimeDelay,
		// which the previous volley's end pushed out by attackCoolTime, has not yet passed. Later
		// shots wait 0.1 seconds each.
		if (shotCheck && (attackCount == 0 || Time.timeSinceLevelLoad >= AttackTimeDelay))
		{
			Update_Angle();
            // Shots fire while attackCount is 0 to 6, so each volley has seven shots. The eighth
            // qualifying call fires nothing and ends the volley.
            if (attackCount < 7)
			{
                Vector3 aimOffset = Vector3.right;

                // rand is an integer from 4 to 11, so each shot lands 2 to 5.5 units beside the
                // target along x. It falls to the right one time in three and to the left
                // otherwise; for example, rand 7 on the left aims at target − (3.5, 0, 0).
                int rand = Random.Range(4, 12);

                if(Random.Range(0, 3) == 0)
                {
                    aimOffset *= rand * 0.5f;
                }
                else
                {
                    aimOffset *= -rand * 0.5f;
                }

                float fAngle = GetAngle(myTrans.position, TargetOb.position);

                
				BulletMg.Shoot_Bullet(myTrans.position, fAngle, TargetOb.position + aimOffset);
				AttackTimeDelay = Time.timeSinceLevelLoad + 0.1f;
				attackCount++;
				icanAttack = false;
			}
			else
			{
				// Ending the volley resets the counter and the direction vector and restarts
				// MoveDelayTime before returning to idle.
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
	/// Enters idle and preselects the next skill. skillPattern must not be empty, because the
	/// random index would then be out of range. Any pattern other than move also starts the warning
	/// blink and sets changeSkillEffect, which _Process_Idle reads.
	/// </summary>
	protected virtual void Update_Idle()
	{
        actionState = ActionState.idle;
        IdleTime.Update_TimeCheck();
        int _skillNum = Random.Range(0, skillPattern.Length);
        SelectPattern = skillPattern[_skillNum];

        if (SelectPattern != SkillPattern.move)
        {
            print("SelectPattern : " + SelectPattern);
            int rondom = Random.Range(0, 2);
            if (rondom == 0)
            {
                MonsterAniplayer.ingame_character_ani_order("action_02");
            }
            else if (rondom == 1)
            {
                MonsterAniplayer.ingame_character_ani_order("action_02");
            }
            SkillStartTime.Update_TimeCheck();
        }

        if (SelectPattern != SkillPattern.move || SelectPattern ==SkillPattern.showtime)
        {
            changeSkillEffect = true;
        }
	}

  

    /// <summary>
    /// Once the wind-up elapses, plays smoke at the destination, moves the boss there and goes back
    /// to idle.
    /// </summary>
    protected virtual void _Process_Teleport()
    {
        if (TeleportTime.TimeCheck())
        {
            D3newEff4charaBase.special_eff_order("boss", "boss_teleport_smoke", teleportPos , 1, 0.0f, 3f, 0, 0);
            myTrans.position = teleportPos;

            // If Set_TeleportPos gave up, teleportPos still holds its earlier value, which is
            // Vector3.zero before the first successful pick.
            MonsterAniplayer.ingame_character_ani_order("attack");
            
            Update_Idle();
        }
    }

    /// <summary>
    /// After recallTime seconds, spawns bombs around the boss with Create_Boomb and returns to
    /// idle.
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
    /// After the summon wind-up, spawns enemyRecallNum enemies through Recall_Enemy and returns to
    /// idle.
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
	/// Searches for an in-grid teleport destination near the boss. Each try adds an integer offset
	/// to the current position and clamps it into the minX to maxX and minY to maxY box from
	/// basicInit; the first position Create_InGrid accepts is used. After 101 failed tries it
	/// returns without updating teleportPos or showing the marker.
	/// </summary>
	public void Set_TeleportPos()
	{
        int cnt = Random.Range(2, 4);
		int map_cnt = 0;
		
		
		int bug_cnt = 0;

        Vector3 newPos = Vector3.zero;

        Vector3 originPos = myTrans.position;
		
		while(true)
		{
			bug_cnt++;
			// Integer Random.Range excludes the maximum, so each offset component is a whole
			// number from −10 to 9.
			Vector3 randomPos = new Vector3(Random.Range(-10, 10), Random.Range(-10, 10), 0);
			
			Vector3 calPos = originPos + randomPos;
			
			// Clamping happens before the grid check. For example, with maxX 11.3, a boss at x 8
			// rolling +9 is tried at x 11.3, not 17.
			if (maxX < calPos.x)
			{
				calPos = new Vector3(maxX, calPos.y, calPos.z);
			}
			if (minX > calPos.x)
			{
				calPos = new Vector3(minX, calPos.y, calPos.z);
			}
			if (maxY < calPos.y)
			{
				calPos = new Vector3(calPos.x, maxY, calPos.z);
			}
			if (minY > calPos.y)
			{
				calPos = new Vector3(calPos.x, minY, calPos.z);
			}
			
            if (Create_InGrid(calPos))
			{
                newPos = calPos;
				map_cnt += 1;
			}


            if (map_cnt != 0)
            {
                break;
            }

            if (bug_cnt > 100)
			{
				return;
			}
		}

        teleportPos = newPos;
        D3newEff4charaBase.special_eff_order("boss", "boss_teleport", teleportPos, 1, 0.0f, 3f, 0, 0);
		
	}

    /// <summary>
    /// Collects enemyRecallNum distinct in-grid points near the boss using the same random offset
    /// and clamping as Set_TeleportPos. It then plays a spawn effect and calls EnemyMg.Recall_Enemy
    /// at each point. If more than 100 tries pass first, it returns and spawns nothing.
    /// </summary>
    public void Recall_Enemy()
    {
        int setCnt = 0;


        int bug_cnt = 0;

        Vector3[] newPos = new Vector3[enemyRecallNum];

        Vector3 originPos = myTrans.position;

        while (true)
        {
            bug_cnt++;
            Vector3 randomPos = new Vector3(Random.Range(-10, 10), Random.Range(-10, 10), 0);

            Vector3 calPos = originPos + randomPos;

            if (maxX < calPos.x)
            {
                calPos = new Vector3(maxX, calPos.y, calPos.z);
            }
            if (minX > calPos.x)
            {
                calPos = new Vector3(minX, calPos.y, calPos.z);
            }
            if (maxY < calPos.y)
            {
                calPos = new Vector3(calPos.x, maxY, calPos.z);
            }
            if (minY > calPos.y)
            {
                calPos = new Vector3(calPos.x, minY, calPos.z);
            }


            if (Create_InGrid(calPos))
            {
                bool same = false;
                // A candidate equal to any stored point is rejected, so two enemies never share a
                // spawn position.
                for (int i = 0; i < newPos.Length; i++)
                {
                    if (newPos[i] == calPos)
                    {
                        same = true;
                        break;
                    }
                }

                if (same == false)
                {
                    newPos[setCnt] = calPos;
                    setCnt++;
                }
               
                if (bug_cnt > 100)
                {
                    return;
                }
            }

            if (setCnt > enemyRecallNum- 1)
            {
                break;
            }

            if (bug_cnt > 100)
            {          
                return;
            }
        }

        // Spawning starts only after every slot is filled, so a give-up never leaves a partial
        // wave.
        for (int i = 0; i < newPos.Length; i++)
        {
            D3newEff4charaBase.special_eff_order("monster", "mon_spawn", newPos[i], 1, 0.0f, 3f, 0, 0);
            EnemyMg.Recall_Enemy(newPos[i]);
        }
        

    }

    /// <summary>
    /// Spawns 2 or 3 bomb enemies at distinct in-grid points near the boss, found the same way as
    /// in Recall_Enemy. If more than 100 tries pass before all points are found, none are spawned.
    /// </summary>
    public void Create_Boomb()
    {
        int cnt = Random.Range(2, 4);


        int setCnt = 0;


        int bug_cnt = 0;

        Vector3[] newPos = new Vector3[cnt];

        Vector3 originPos = myTrans.position;

        while (true)
        {
            bug_cnt++;
            Vector3 randomPos = new Vector3(Random.Range(-10, 10), Random.Range(-10, 10), 0);

            Vector3 calPos = originPos + randomPos;

            if (maxX < calPos.x)
            {
                calPos = new Vector3(maxX, calPos.y, calPos.z);
            }
            if (minX > calPos.x)
            {
                calPos = new Vector3(minX, calPos.y, calPos.z);
            }
            if (maxY < calPos.y)
            {
                calPos = new Vector3(calPos.x, maxY, calPos.z);
            }
            if (minY > calPos.y)
            {
                calPos = new Vector3(calPos.x, minY, calPos.z);
            }


            if (Create_InGrid(calPos))
            {
                bool same = false;
                for (int i = 0; i < newPos.Length; i++)
                {
                    if (newPos[i] == calPos)
                    {
                        same = true;
                        break;
                    }
                }

                if (same == false)
                {
                    newPos[setCnt] = calPos;
                    setCnt++;
                }
            }

            if (setCnt > cnt - 1)
            {
                break;
            }

            if (bug_cnt > 100)
            {
                return;
            }
        }

        for (int i = 0; i < newPos.Length; i++)
        {
            EnemyMg.Apper_BoobmEnemy(newPos[i]);
        }
       
    }

	/// <summary>
	/// Computes the movement box used by the teleport and spawn searches. The map size is in tiles
	/// of 0.32 units, with a margin of half the boss's x scale plus 0.5. For example, a map 40
	/// tiles wide and a scale of 2 give maxX = 12.8 − 1.5 = 11.3 and minX = 1.5.
	/// </summary>
	protected override void basicInit()
	{
		float xSize = myTrans.localScale.x * 0.5f;
		
		gameSystemMgr.tileController._grid.Init();
		
		maxX = (gameSystemMgr.tileController._grid.map.width * 0.32f) - (0.5f + xSize);
		maxY = (gameSystemMgr.tileController._grid.map.height * 0.32f) - (0.5f + xSize);
		minX = xSize + 0.5f;
		minY = xSize + 0.5f;
	}

    /// <summary>
    /// Returns the boss's own x and y with z set to −0.2.
    /// </summary>
    public Vector3 Get_RecallPos()
    {
        int num = Random.Range(0, 4);
        Vector3 returnVec = Vector3.zero;

        switch (num)
        {
            case 0:
                returnVec = new Vector3(0.0f, 2.0f,0.0f);
                break;
            case 1:
                returnVec = new Vector3(2.0f, 0.0f, 0.0f);
                break;
            case 2:
                returnVec = new Vector3(0.0f, -2.0f, 0.0f);
                break;
            case 3:
                returnVec = new Vector3(-2.0f, 0.0f, 0.0f);
                break;
        }

        returnVec = new Vector3(myTrans.position.x, myTrans.position.y, -0.2f);
        return returnVec;
    }

    /// <summary>
    /// Last grid indices and map size written by Check_InGridSize; they are public, so the values
    /// from the most recent probe stay visible.
    /// </summary>
    public int _tempX;

    public int _tempY;

    public int du_MaxX;

    public int du_MaxY;

    /// <summary>
    /// Size-aware walkability test. For each direction from Get_MoveCheckDirect it samples one grid
    /// cell at the edge of the boss and fails on the first block, empty or hole cell. If no
    /// directions are returned, parentCheck stays false and the position is rejected.
    /// </summary>
    protected override bool Check_InGridSize(Vector3 _pos)
    {
        int map = 0;
        // Half of the boss's x scale plus moveSize. With scale 1 and moveSize 1, the probes sit 1
        // unit from the centre.
        float _size = (myTrans.localScale.x + moveSize) * 0.5f;

        bool parentCheck = false;

        du_MaxX = gameSystemMgr.tileController._grid.map.width;
        du_MaxY = gameSystemMgr.tileController._grid.map.height;

        // Direction codes go around the boss: 0 is right-down, 1 right, 2 right-up, 3 up, 4
        // left-up, 5 left, 6 left-down and 7 down.
        foreach (int dire in Get_MoveCheckDirect())
        {
            switch (dire)
            {
                case 0:
                    // 3.125 is 1 / 0.32, which turns world units into tile indices at the tile
                    // size used in basicInit. For example, pos (2, 3) with _size 1 in direction 2
                    // samples (3 × 3.125, 4 × 3.125) = (9.375, 12.5), which truncates to cell (9,
                    // 12).
                    _tempX = (int)((_pos.x + _size) * 3.125f);
                    _tempY = (int)((_pos.y - _size) * 3.125f);


                    _tempX = Check_MapIndex_x(_tempX);
                    _tempY = Check_MapIndex_y(_tempY);

                    map = gameSystemMgr.gridMap[_tempX, _tempY];
                    break;
                case 1:
                    _tempX = (int)((_pos.x + _size) * 3.125f);
                    _tempY = (int)((_pos.y) * 3.125f);

                    _tempX = Check_MapIndex_x(_tempX);
                    _tempY = Check_MapIndex_y(_tempY);

                    map = gameSystemMgr.gridMap[_tempX, _tempY];
                    break;
                case 2:
                    _tempX = (int)((_pos.x + _size) * 3.125f);
                    _tempY = (int)((_pos.y + _size) * 3.125f);

                    _tempX = Check_MapIndex_x(_tempX);
                    _tempY = Check_MapIndex_y(_tempY);

                    map = gameSystemMgr.gridMap[_tempX, _tempY];
                    break;
                case 3:
                    _tempX = (int)((_pos.x) * 3.125f);
                    _tempY = (int)((_pos.y + _size) * 3.125f);

                    _tempX = Check_MapIndex_x(_tempX);
                    _tempY = Check_MapIndex_y(_tempY);

                    map = gameSystemMgr.gridMap[_tempX, _tempY];
                    break;
                case 4:
                    _tempX = (int)((_pos.x - _size) * 3.125f);
                    _tempY = (int)((_pos.y + _size) * 3.125f);

                    _tempX = Check_MapIndex_x(_tempX);
                    _tempY = Check_MapIndex_y(_tempY);

                    map = gameSystemMgr.gridMap[_tempX, _tempY];
                    break;
                case 5:
                    _tempX = (int)((_pos.x - _size) * 3.125f);
                    _tempY = (int)((_pos.y) * 3.125f);

                    _tempX = Check_MapIndex_x(_tempX);
                    _tempY = Check_MapIndex_y(_tempY);

                    map = gameSystemMgr.gridMap[_tempX, _tempY];
                    break;
                case 6:
                    _tempX = (int)((_pos.x - _size) * 3.125f);
                    _tempY = (int)((_pos.y - _size) * 3.125f);

                    _tempX = Check_MapIndex_x(_tempX);
                    _tempY = Check_MapIndex_y(_tempY);

                    map = gameSystemMgr.gridMap[_tempX, _tempY];
                    break;
                case 7:
                    _tempX = (int)((_pos.x) * 3.125f);
                    _tempY = (int)((_pos.y - _size) * 3.125f);

                    _tempX = Check_MapIndex_x(_tempX);
                    _tempY = Check_MapIndex_y(_tempY);

                    map = gameSystemMgr.gridMap[_tempX, _tempY];
                    break;
            }

            if (map != gameSystemMgr.blockImageNumber && map != gameSystemMgr.emptyImageNumber && map != gameSystemMgr.holeImageNumber)
            {
                parentCheck = true;
            }
            else
            {
                return false;
            }
        }

        return parentCheck;
    }
	
	
	/// <summary>
	/// Fires the 360-degree volley. Each step takes a spawn point and direction from Update_Angle
	/// for the current attackCount and shoots before checking the count. Counts 0 to 11 therefore
	/// give 12 shots 0.1 seconds apart, and the 12th shot also ends the volley.
	/// </summary>
	protected override void _Process_AttackAction()
	{
		

		if (shotCheck && (attackCount == 0 || Time.timeSinceLevelLoad >= AttackTimeDelay))
		{
			Update_Angle();
            
			BulletMg.Shoot_Bullet3(shootPos, 0, add_bulletPos);
            if (attackCount < 11)
			{
				AttackTimeDelay = Time.timeSinceLevelLoad + 0.1f;
				attackCount++;
				icanAttack = false;
			}
			else
			{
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

    private bool changeSkillEffect;

    private bool changeSkillStartColor = false;
    /// <summary>
    /// During idle, if the preselected pattern is not move or showtime, toggles the boss between
    /// colour 3 and colour 0 every 0.1 seconds as a warning. When IdleTime elapses it restores
    /// colour 0, switches to the walk animation and loads the pattern.
    /// </summary>
    protected override void _Process_Idle()
    {
        if (SelectPattern != SkillPattern.showtime)
        {
            if (SelectPattern != SkillPattern.move)
            {
                if (changeSkillEffect)
                {
                    if (SkillStartTime.TimeCheck())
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
                }
            }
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

    /// <summary>
    /// Showtime does nothing but wait out EnemyShowTime before returning to idle.
    /// </summary>
    protected override void _Process_ShowTime()
    {
        if (EnemyShowTime.TimeCheck())
        {
            Update_Idle();
        }
    }


	
	/// <summary>
	/// Per-frame dispatcher for the states that move the boss; all other states are handled in
	/// action().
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
    /// Wall bounce without size padding. Bit 1 means the X-only step is valid and bit 2 means the
    /// Y-only step is valid. With only X free the Y sign flips, with only Y free the X sign flips,
    /// and otherwise the whole vector reverses.
    /// </summary>
    private Vector3 Decide_pos()
    {
        Vector3 p = Vector3.zero;
        int moveStat = 0;
        Vector3 probe = speedUpCheck ? supMovePos : movePos;

        p = myTrans.position + new Vector3(probe.x,
                                                0.0f,
                                                0.0f);

        if (Check_InGrid(p))
        {
            moveStat += 1;
        }

        p = myTrans.position + new Vector3(0.0f,
                                                probe.y,
                                                0.0f);

        if (Check_InGrid(p))
        {
            moveStat += 2;
        }

        if (moveStat == 0x02)
        {
            if (speedUpCheck)
            {
                supMovePos = new Vector3(supMovePos.x * -1, supMovePos.y, 0.0f);
            }
            else
            {
                movePos = new Vector3(movePos.x * -1, movePos.y, 0.0f);
            }
        }
        else if (moveStat == 0x01)
        {
            if (speedUpCheck)
            {
                supMovePos = new Vector3(supMovePos.x, supMovePos.y * -1, 0.0f);
            }
            else
            {
                movePos = new Vector3(movePos.x, movePos.y * -1, 0.0f);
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
            p = myTrans.position + supMovePos;
        }
        else
        {
            p = myTrans.position + movePos;
        }

        return p;
    }

    /// <summary>
    /// Same reflection as Decide_pos, but walls are tested with Check_InGridSize so the boss's size
    /// counts. For example, with movePos (0.05, −0.08) at the bottom edge, only the x step is
    /// valid, so moveStat is 1 and movePos becomes (0.05, 0.08). It also refreshes the facing.
    /// </summary>
    protected override Vector3 Decide_posSize()
    {
        Vector3 p = Vector3.zero;
        int moveStat = 0;
        Vector3 probe = speedUpCheck ? supMovePos : movePos;

        p = myTrans.position + new Vector3(probe.x,
                                                0.0f,
                                                0.0f);

        if (Check_InGridSize(p))
        {
            moveStat += 1;
        }

        p = myTrans.position + new Vector3(0.0f,
                                                probe.y,
                                                0.0f);

        if (Check_InGridSize(p))
        {
            moveStat += 2;
        }

        if (moveStat == 0x02)
        {
            if (speedUpCheck)
            {
                supMovePos = new Vector3(supMovePos.x * -1, supMovePos.y, 0.0f);
            }
            else
            {
                movePos = new Vector3(movePos.x * -1, movePos.y, 0.0f);
            }
        }
        else if (moveStat == 0x01)
        {
            if (speedUpCheck)
            {
                supMovePos = new Vector3(supMovePos.x, supMovePos.y * -1, 0.0f);
            }
            else
            {
                movePos = new Vector3(movePos.x, movePos.y * -1, 0.0f);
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
            p = myTrans.position + supMovePos;
        }
        else
        {
            p = myTrans.position + movePos;
        }

        if (speedUpCheck)
        {
            Update_Direct(supMovePos.x, supMovePos.y, true);
        }
        else
        {
            Update_Direct(movePos.x, movePos.y, true);
        }

        // If the refreshed facing matches before_Dircect2, Change_Direct is called as well.
        if (myDirection == before_Dircect2)
        {
            Change_Direct();
        }

        return p;
    }

    /// <summary>
    /// Charge attack. It waits out the 1.5-second AttackRushDelayTime, then moves the boss each
    /// frame in the rush direction with contact damage. Reaching a wall ends the rush, returns to
    /// idle and clears firstStartFlag, so the next pattern is a plain move.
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
            MoveDelayTime.Set_timeCount(Get_MoveTimeCount() + 5);
			MoveDelayTime.Update_TimeCheck();
            Update_Idle();
			attackRushFlag = false;
            firstStartFlag = false;
        }
        else
        {

            Call_D3NewEffect("boss", "skill_dash", Vector3.zero, currentRushAngle, 3f);

            // The step is double movePos, and movePos already holds twice the normal speed, so the
            // rush covers four times the normal step. With speed 5 and direction (1, 0), each
            // frame moves 0.4 units.
            Vector3 p = myTrans.position + movePos * 2;
            Update_Direct(movePos.x, movePos.y);


            if (Check_InGridSize(p))
            {
                myTrans.position = p;
            }
            else
            {
                MoveDelayTime.Set_timeCount(Get_MoveTimeCount() + 5);
                MoveDelayTime.Update_TimeCheck();
                Update_Idle();
                attackRushFlag = false;
                firstStartFlag = false;
                return;
            }


            if (Vector3.Distance(myTrans.position, TargetOb.position) < attackDistance)
            {
                if (gameSystemMgr.IsGrid())
                {
                    gameSystemMgr.LifeLog("mon crash");
                    characterbase.ImHurt(attack);
                }
            }
        }
	}

    /// <summary>
    /// Plain wandering. The boss moves along movePos, or supMovePos while sped up, bounces off
    /// walls with the size-aware reflection and deals contact damage. When MoveDelayTime elapses
    /// the timer is reset to Get_MoveTimeCount() + 5 and the boss returns to idle.
    /// </summary>
    protected override void _Process_Move()
    {
        if (SpeedUpTime.TimeCheck())
        {
            speedUpCheck = false;
        }
        if (MoveDelayTime.TimeCheck())
        {
            MoveDelayTime.Set_timeCount(Get_MoveTimeCount() + 5);
            MoveDelayTime.Update_TimeCheck();
            Update_Idle();
        }
        else
        {
            Vector3 p;

            if (speedUpCheck)
            {
                p = myTrans.position + supMovePos;
                Update_Direct(supMovePos.x, supMovePos.y);
            }
            else
            {
                p = myTrans.position + movePos;
            }

            Update_Direct(movePos.x, movePos.y);


            if (Check_InGridSize(p))
            {
                myTrans.position = p;
            }
            else
            {
                MonsterAniplayer.ingame_character_ani_order("wall");
                 
                myTrans.position = Decide_posSize();
            }

            Check_GridLine(myTrans.position);
            if (Vector3.Distance(myTrans.position, TargetOb.position) < attackDistance)
            {
                if (gameSystemMgr.IsGrid())
                {
                    gameSystemMgr.LifeLog("mon crash");
                    characterbase.ImHurt(attack);
                }
            }
        }

    }

    /// <summary>
    /// Chase movement. Each frame the boss steps straight toward the target by speed × 0.02,
    /// multiplied by speedUpPercent while sped up; speed 5 gives 0.1 units per frame. Unlike the
    /// plain move, it ends early and returns to idle when it hits a wall or lands a contact hit.
    /// </summary>
    protected virtual void _Process_Move2()
    {
        if (SpeedUpTime.TimeCheck())
        {
            speedUpCheck = false;
        }
        if (MoveDelayTime.TimeCheck())
        {
            MoveDelayTime.Set_timeCount(Get_MoveTimeCount() + 5);
            MoveDelayTime.Update_TimeCheck();
            Update_Idle();
        }
        else
        {
            // The direction is recomputed every frame, so the chase follows the target as it
            // moves.
            Vector3 p = TargetOb.position - myTrans.position;

            p.Normalize();

            Update_Direct(p.x, p.y);

            if (speedUpCheck)
            {
                p = myTrans.position + p * speed * speedUpPercent * 0.02f;
            }
            else
            {
                p = myTrans.position + p * speed * 0.02f;
            }


            if (Check_InGridSize(p))
            {
                myTrans.position = p;
            }
            else
            {
                MonsterAniplayer.ingame_character_ani_order("walk");
                
                myTrans.position = Decide_posSize();
                MoveDelayTime.Set_timeCount(Get_MoveTimeCount() + 5);
                MoveDelayTime.Update_TimeCheck();
                Update_Idle();
            }

            Check_GridLine(myTrans.position);
            if (Vector3.Distance(myTrans.position, TargetOb.position) < attackDistance)
            {
                if (gameSystemMgr.IsGrid())
                {
                    gameSystemMgr.LifeLog("mon crash");
                    characterbase.ImHurt(attack);
                    MoveDelayTime.Set_timeCount(Get_MoveTimeCount() + 5);
                    MoveDelayTime.Update_TimeCheck();
                    Update_Idle();
                }
                
                
            }
        }

    }

    /// <summary>
    /// Picks a new wander vector. The vertical part is always ±1, and the horizontal part is a
    /// random tenth from 0.1 to 1.0 with a random sign; the vector is then scaled by speed × 0.02.
    /// For example, speed 5 with _t −0.3 and _d 1 gives movePos (−0.03, 0.1).
    /// </summary>
    private void Init_MovePos()
	{
		float _d = 0.0f;
		
		float _t = Random.Range(0.1f, 1.0f);
		// Rounding to the nearest tenth keeps _t within 0.1 to 1.0. For example, 0.46 becomes 0.5.
		_t = Mathf.Round(_t / 0.1f) * 0.1f;
		
		if (_t == 0)
		{
			_t = 0.1f;
		}
		
		if (Random.Range(0, 2) == 0)
		{
			_d = 1;
		}
		else
		{
			_d = -1;
		}
		
		if (Random.Range(0, 2) == 0)
		{
			_t *= -1;
		}

        // supMovePos is refreshed only while a speed-up is active. With speedUpPercent 2 and the
        // example above, it would be (−0.06, 0.2).
        if (speedUpCheck)
        {
       
            supMovePos = new Vector3(_t, _d, 0) * speed * speedUpPercent * 0.02f;
        }

        movePos = new Vector3(_t, _d, 0) * speed * 0.02f;

		Update_Direct(movePos.x, movePos.y);
	}
	
	/// <summary>
	/// Respawns the boss at _pos with full HP, a fresh wander vector and the idle state.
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
	/// Ignores hits while the boss is dead or inactive. HP drops on every hit, but death happens
	/// only when _dead is true and HP is at or below zero, so a hit with _dead false can leave HP
	/// negative without killing. On death it clears the player's slow flag, drops gold, and starts
	/// the 1.5-second death timer.
	/// </summary>
	public override void ImHurt(Vector3 _pos, bool _nonPush = false ,int _attack = 1,bool _dead = false, bool resultScore = false)
	{
		if (imDead || !imAlive)
		{
			return;
		}

        isResultScore = resultScore;

		nowHp = nowHp - _attack;
		
		
		if (_dead && nowHp <= 0)
		{
			imDead = true;
			characterbase.slowMoveBoss = false;

			EnemyMg.ShowItem(myTrans.localPosition, myGold);

			actionState = ActionState.dead;

            DeadMotionTime.Update_TimeCheck();

            gameSystemMgr.soundMgr.PlaySound("24_BossDie");
		}
	}

    /// <summary>
    /// Also picks a new wander vector, so reactivating the boss never reuses a stale direction.
    /// </summary>
    public override void Set_Alive(bool _bool)
    {
        imAlive = _bool;
		Init_MovePos();
    }

    /// <summary>
    /// Chooses one of eight rush directions and shows the matching warning arrow. currentRushAngle
    /// runs clockwise from 0 for up, in 45-degree steps. Diagonal vectors such as (1, 1) are not
    /// normalized.
    /// </summary>
    private Vector3 Get_ChargeDirect()
    {
        print("Get_ChargeDirect ");
        int num = Random.Range(0, 8);
        Vector3 returnVal = Vector3.zero;

        switch (num)
        {
            case 0:
                returnVal = new Vector3(0, 1, 0);

                Call_D3NewEffect("boss", "warning_attack", Vector3.zero, -1.0f, 5f);
                Call_D3NewEffect("boss", "arrow1_1way", Vector3.zero, 0, 5f);
                currentRushAngle = 0;
                break;
            case 1:
                returnVal = new Vector3(1, 1, 0);

                Call_D3NewEffect("boss", "warning_attack", Vector3.zero, -1.0f, 5f);
                Call_D3NewEffect("boss", "arrow1_1way", Vector3.zero, 45, 5f);
                currentRushAngle = 45;
                break;
            case 2:
                returnVal = new Vector3(1, 0, 0);

                Call_D3NewEffect("boss", "warning_attack", Vector3.zero, -1.0f, 5f);
                Call_D3NewEffect("boss", "arrow1_1way", Vector3.zero, 90, 5f);
                currentRushAngle = 90;
                break;
            case 3:
                returnVal = new Vector3(1, -1, 0);

                Call_D3NewEffect("boss", "warning_attack", Vector3.zero, -1.0f, 5f);
                Call_D3NewEffect("boss", "arrow1_1way", Vector3.zero, 135, 5f);
                currentRushAngle = 135;
                break;
            case 4:
                returnVal = new Vector3(0, -1, 0);

                Call_D3NewEffect("boss", "warning_attack", Vector3.zero, 1.0f, 5f);
                Call_D3NewEffect("boss", "arrow1_1way", Vector3.zero, 180, 5f);
                currentRushAngle = 180;
                break;
            case 5:
                returnVal = new Vector3(-1, -1, 0);

                Call_D3NewEffect("boss", "warning_attack", Vector3.zero, 1.0f, 5f);
                Call_D3NewEffect("boss", "arrow1_1way", Vector3.zero, 225, 5f);
                currentRushAngle = 225;
                break;
            case 6:
                returnVal = new Vector3(-1, 0, 0);

                Call_D3NewEffect("boss", "warning_attack", Vector3.zero, 1.0f, 5f);
                Call_D3NewEffect("boss", "arrow1_1way", Vector3.zero, 270, 5f);
                currentRushAngle = 270;
                break;
            case 7:
                returnVal = new Vector3(-1, 1, 0);

                Call_D3NewEffect("boss", "warning_attack", Vector3.zero, 1.0f, 5f);
                Call_D3NewEffect("boss", "arrow1_1way", Vector3.zero, 315, 5f);
                currentRushAngle = 315;
                break;

        }

        return returnVal;
    }

    private float currentRushAngle;

    /// <summary>
    /// Sets the rush vector to the chosen direction × speed × 2 × 0.02 and restarts MoveDelayTime
    /// without the +5 that the move patterns add.
    /// </summary>
    private void Update_Attack()
    {
        movePos = Get_ChargeDirect() * speed * 2 * 0.02f;

     
        MoveDelayTime.Set_timeCount(Get_MoveTimeCount());
        MoveDelayTime.Update_TimeCheck();
    }

    /// <summary>
    /// Plays the death animation on every step until DeadMotionTime elapses. It then deactivates
    /// the boss, notifies EnemyMg, starts the burst effect, optionally shows the score popup, and
    /// parks the boss at y 10000.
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
                gameSystemMgr.ingameUI_Mgr.ui_effect_order("score_plus", myTrans.position, resultScore);

            }

            // The boss is moved far off along y rather than disabled. Update_Live later moves it
            // back to a spawn point.
            myTrans.position = new Vector3(myTrans.position.x, 10000, myTrans.position.z);
        }

        
    }

    Vector3 deadPosition;

    /// <summary>
    /// Plays 10 death bursts 0.1 seconds apart, each offset at random by up to 1.5 units on x and y
    /// from deadPosition.
    /// </summary>
    IEnumerator DeadEffect()
    {
        for (int i = 0; i < 10; i++)
        {
            float factorX = Random.Range(-1.5f, 1.5f);
            float factorY = Random.Range(-1.5f, 1.5f);
            D3newEff4charaBase.special_eff_order("monster", "common_dead", new Vector3(deadPosition.x + factorX, deadPosition.y + factorY, deadPosition.z), 1, 0.0f, 10f, 0, 0);
            yield return new WaitForSeconds(0.1f);
        }
    }

    /// <summary>
    /// Lookup table for the 360-degree volley. attackCount 0 to 11 each select a spawn offset
    /// around the boss and a direction vector for Shoot_Bullet3; any other count leaves both
    /// unchanged. For example, count 3 spawns 2 units left of the boss with direction (−200, 0, 0).
    /// </summary>
    public void Update_Angle()
    {
        switch (attackCount)
        {
            case 0:
                add_bulletPos = new Vector3(0, -200, 0);
                shootPos = new Vector3(0, 1, 0);
                shootPos = shootPos + myTrans.position;
                break;
            case 1:
                add_bulletPos = new Vector3(-150, -200f, 0);
                shootPos = new Vector3(0.5f, -1, 0);
                shootPos = shootPos + myTrans.position;
                break;
            case 2:
                add_bulletPos = new Vector3(-200, -150, 0);
                shootPos = new Vector3(-1, -0.5f, 0);
                shootPos = shootPos + myTrans.position;
                break;
            case 3:
                add_bulletPos = new Vector3(-200, 0, 0);
                shootPos = new Vector3(-2, 0, 0);
                shootPos = shootPos + myTrans.position;
                break;
            case 4:
                add_bulletPos = new Vector3(-200, 150, 0);
                shootPos = new Vector3(-2, 1.5f, 0);
                shootPos = shootPos + myTrans.position;
                break;
            case 5:
                add_bulletPos = new Vector3(-150, 200, 0);
                shootPos = new Vector3(-1.5f, 2, 0);
                shootPos = shootPos + myTrans.position;
                break;
            case 6:
                add_bulletPos = new Vector3(0, 200, 0);
                shootPos = new Vector3(0, 2, 0);
                shootPos = shootPos + myTrans.position;
                break;
            case 7:
                add_bulletPos = new Vector3(150, 200, 0);
                shootPos = new Vector3(1.5f, 2f, 0);
                shootPos = shootPos + myTrans.position;
                break;
            case 8:
                add_bulletPos = new Vector3(200, 150, 0);
                shootPos = new Vector3(2, 1.5f, 0);
                shootPos = shootPos + myTrans.position;
                break;
            case 9:
                add_bulletPos = new Vector3(200, -150, 0);
                shootPos = new Vector3(2, -0.5f, 0);
                shootPos = shootPos + myTrans.position;
                break;
            case 10:
                add_bulletPos = new Vector3(150, -200, 0);
                shootPos = new Vector3(0.5f, -1, 0);
                shootPos = shootPos + myTrans.position;
                break;
            case 11:
                add_bulletPos = new Vector3(0, -200, 0);
                shootPos = new Vector3(0, -1, 0);
                shootPos = shootPos + myTrans.position;
                break;
        }
    }

    /// <summary>
    /// Reports whether Pos lies on the beam heading stored in angle. A hit needs an angle
    /// difference under 5 degrees, or both angles rounding up to the same whole degree.
    /// </summary>
    protected bool Get_AttackAngle(Vector3 Pos)
    {
        float mapAngle  = GetAngle(myTrans.position , Pos);

        

        float returnMap = angle - mapAngle;

        // The wrap adjustment applies only when the beam angle is below 10 and the target angle is
        // above 350. For example, angle 2 and mapAngle 358 give 2 + 360 − 358 = 4, which counts as
        // a hit.
        if (angle < 10 && mapAngle > 350)
        {
            returnMap = angle + 360 - mapAngle;
        }


        returnMap = Mathf.Abs(returnMap);

        if (returnMap < 5)
        {
            return true;
        }

        if (Mathf.CeilToInt(mapAngle) == Mathf.CeilToInt(angle))
        {
            return true;
        }

        return false;
    }
}
