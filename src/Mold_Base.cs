/*
 * Runs a boss enemy on a tile grid as a timed state machine. Update_Idle draws a random
 * SkillPattern from skillPattern and starts the idle wait. When IdleTime expires, Select_Pattern
 * hands the choice to Skill_Load, which restarts one DuTimeCheck and sets actionState. FixedUpdate
 * calls action() for the timer-driven states (idle, volleys, summons, teleport, scale change,
 * beam, bomb, death), and Update calls UpAction() for the per-frame moving states (move, move2,
 * attack2, attackSlow); each skill ends by calling Update_Idle again. Movement tests candidate
 * positions against gameSystemMgr.gridMap and bounces off refused cells, and while
 * gameSystemMgr.IsGrid() is true, contact inside attackDistance damages characterbase. Death plays
 * a timed motion, then moves the body to y = 10000 and scatters effects where it stood.
 */
using UnityEngine;
using System.Collections;

public class Mold_Base : EnemyBase {

    private Vector3 targetPos;

    private DuTimeCheck patternTime;

    /// <summary>
    /// Set by the bullet360 and bullet8 branches of Skill_Load. _Process_AttackAction and
    /// _Process_Bullet8Attack fire only while it is true, and both clear it on the volley's last
    /// step, so a volley cannot restart until one of those patterns is loaded again.
    /// </summary>
    [SerializeField]
    private bool shotCheck;
    [SerializeField]
    private BulletBase Bulletbase;
    /// <summary>
    /// _init overwrites this with the BulletMG component looked up by object name, so an inspector
    /// value is replaced before any shot.
    /// </summary>
    [SerializeField]
    private BulletMG BulletMg;
    /// <summary>
    /// World-space spawn point for the next 360-volley bullet. Update_Angle recomputes it from the
    /// current position for each attackCount.
    /// </summary>
    private Vector3 shootPos;
    /// <summary>
    /// Second vector handed to Shoot_Bullet3 along with shootPos. Update_Angle sets it for each
    /// step, and each volley end resets it to Vector3.right.
    /// </summary>
    private Vector3 add_bulletPos;
    private float attackAngle;
    /// <summary>
    /// Step index inside the current volley, shared by the 360 volley (0–11) and the bullet8 volley
    /// (0–6). While it is 0 the next shot ignores AttackTimeDelay, so every volley opens at once;
    /// both processors set it back to 0 when the volley ends.
    /// </summary>
    private int attackCount;

    /// <summary>
    /// Idle wait of 2, restarted by Update_Idle. When it expires, _Process_Idle loads the pattern
    /// drawn at the start of that wait.
    /// </summary>
    private DuTimeCheck IdleTime;
    /// <summary>
    /// Blink interval of 0.1 that _Process_Idle uses to flip the color between 3 and 0 during the
    /// idle wait.
    /// </summary>
    private DuTimeCheck SkillStartTime;
    [SerializeField]
    protected bool icanRecall;
    /// <summary>
    /// _init creates this anew from recallTime, so a serialized instance is replaced. The recall
    /// state waits on it before Create_Boomb runs.
    /// </summary>
    [SerializeField]
    protected DuTimeCheck RecallDelayTime;
    public float recallTime;

    /// <summary>
    /// While false, Select_Pattern ignores SelectPattern and loads move. The first load sets it,
    /// and every end of a rush clears it, so the pattern after a rush is always move.
    /// </summary>
    private bool firstStartFlag;
    /// <summary>
    /// Pool that Update_Idle draws from, with equal weight per entry, so listing a pattern twice
    /// doubles its chance. It needs at least one entry, because with an empty array the index
    /// lookup throws. A Non entry matches no case in Skill_Load.
    /// </summary>
    [SerializeField]
    protected SkillPattern[] skillPattern;

    /// <summary>
    /// One timer per timed skill. Skill_Load restarts the matching timer when the skill begins, and
    /// that skill's processor polls it, acting and returning to idle once it expires.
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

    /// <summary>
    /// Wait between choosing the teleport destination, when its marker effect appears, and the jump
    /// in _Process_Teleport.
    /// </summary>
    [SerializeField]
    protected float teleportTime;
    /// <summary>
    /// How long a speedUp lasts. Both move processors clear speedUpCheck once SpeedUpTime expires.
    /// </summary>
    [SerializeField]
    protected float speedUpTime;
    /// <summary>
    /// While true, straight movement uses supMovePos instead of movePos, Decide_pos and
    /// Decide_posSize reflect supMovePos, and the chase step is multiplied by speedUpPercent.
    /// </summary>
    [SerializeField]
    protected bool speedUpCheck;
    /// <summary>
    /// Multiplier on the base step. With speed 5 the base is 5 * 0.02 = 0.1 per unit of direction,
    /// and with speedUpPercent 2 a sped-up step is 0.2.
    /// </summary>
    [SerializeField]
    protected float speedUpPercent;
    /// <summary>
    /// Sped-up step vector. Init_MovePos fills it only while speedUpCheck is true, which is why the
    /// speedUp branch sets the flag before calling it.
    /// </summary>
    [SerializeField]
    protected Vector3 supMovePos;
    /// <summary>
    /// Interval between growth or shrink ticks of sizeUp. Because it is an int, it holds whole time
    /// units.
    /// </summary>
    [SerializeField]
    protected int scaleChangeTime;

    /// <summary>
    /// scaleChangeCount counts growth ticks up to 10. scaleUp and scaleDown mark the current phase,
    /// and scaleChangeCheck gates ScaleChange for the whole sizeUp skill.
    /// </summary>
    protected int scaleChangeCount;
    protected bool scaleUp;
    protected bool scaleDown;
    protected bool scaleChangeCheck;
    /// <summary>
    /// Captured when sizeUp starts. Every growth and shrink tick is a fixed fraction of these
    /// values, and both are restored exactly when the skill ends.
    /// </summary>
    protected Vector3 originScale;
    protected float originAttackRange;
    /// <summary>
    /// Destination of the teleport jump. If Set_TeleportPos finds no accepted cell, it returns
    /// early and the earlier value stays.
    /// </summary>
    private Vector3 teleportPos;
    /// <summary>
    /// Beam direction in degrees, fixed when straightBeam starts. It is used both for the firing
    /// effect and by Get_AttackAngle.
    /// </summary>
    [SerializeField]
    private float angle;
    [SerializeField]
    protected float sasinRecallTime;
    [SerializeField]
    protected float enemyRecallTime;
    /// <summary>
    /// Number of enemies Recall_Enemy tries to place. It sizes the position array, and spawning
    /// happens only after every slot holds a distinct in-grid point.
    /// </summary>
    [SerializeField]
    protected int enemyRecallNum;
    [SerializeField]
    protected float enemyBombTime;
    [SerializeField]
    protected float enemyBeamTime;
    /// <summary>
    /// Target position sampled when straightBeam starts, so the beam keeps that aim even if the
    /// target moves during the wind-up.
    /// </summary>
    protected Vector3 beamPos;
    /// <summary>
    /// _init casts this enum to int and gives that value to EnemySlowAttackTime as the attackSlow
    /// duration.
    /// </summary>
    [SerializeField]
    protected MoveSlow myMoveSlow;

    protected bool attackRushFlag;

    /// <summary>
    /// Wind-up of 1.5 before a rush starts moving. Skill_Load restarts it when attackRush is
    /// chosen.
    /// </summary>
    protected DuTimeCheck AttackRushDelayTime;

    /// <summary>
    /// Drawn by Update_Idle at the start of an idle wait and loaded by Select_Pattern when the wait
    /// ends. _Process_Idle also reads it to decide whether to blink.
    /// </summary>
    protected SkillPattern SelectPattern;
    /// <summary>
    /// Receives every animation order and every color change issued by this class.
    /// </summary>
    [SerializeField]
    protected pig_boss5_con MonsterAniplayer;
    /// <summary>
    /// Length of the death motion. Awake creates it with a count of 1.5, and ImHurt restarts it on
    /// the killing hit.
    /// </summary>
    private DuTimeCheck DeadMotionTime;

    /// <summary>
    /// Written on every Check_InGridSize call. _tempX and _tempY keep the last probed cell index,
    /// and du_MaxX and du_MaxY keep the map size read from the tile grid.
    /// </summary>
    public int _tempX;
    public int _tempY;
    public int du_MaxX;
    public int du_MaxY;

    /// <summary>
    /// Builds the death timer, then runs _init. _init reads the serialized durations, so those must
    /// be set before the object wakes.
    /// </summary>
    private void Awake()
    {
        DeadMotionTime = new DuTimeCheck();
        DeadMotionTime.Set_timeCount(1.5f);
        _init();
    }

    /// <summary>
    /// Timer-driven states run here at the fixed timestep, and a PlayerPrefs "break" value of 1
    /// halts them.
    /// </summary>
    private void FixedUpdate()
    {
        if (PlayerPrefs.GetInt("break") == 1)
        {
            return;
        }
        action();
    }

    /// <summary>
    /// Per-frame movement states run here. They also pause when Time.timeScale is 0, just as
    /// FixedUpdate stops being called at that scale.
    /// </summary>
    private void Update()
    {
        if (PlayerPrefs.GetInt("break") == 1)
        {
            return;
        }
        if (Time.timeScale != 0)
        {
            UpAction();
        }
    }

    #region 초기화
    /// <summary>
    /// Rebuilds every timer from the serialized durations and resets the flags. imAlive starts
    /// false, so action() does nothing until Update_Live or Set_Alive(true) runs. The move timer
    /// gets Get_MoveTimeCount() plus 5, the same padding every move branch reapplies.
    /// </summary>
    public override void _init()
    {
        MoveDelayTime = new DuTimeCheck();
        MoveDelayTime.Set_timeCheck(0);
        MoveDelayTime.Set_timeCount(Get_MoveTimeCount() + 5);
        AttackDelayTime = new DuTimeCheck();
        AttackDelayTime.Set_timeCheck(0);
        AttackDelayTime.Set_timeCount(1.5f);
        AMoveDelayTime = new DuTimeCheck();
        AMoveDelayTime.Set_timeCheck(0);
        AMoveDelayTime.Set_timeCount(1);
        IdleTime = new DuTimeCheck();
        IdleTime.Set_timeCheck(0);
        IdleTime.Set_timeCount(2f);
        SkillStartTime = new DuTimeCheck();
        SkillStartTime.Set_timeCheck(0);
        SkillStartTime.Set_timeCount(0.1f);

        RecallDelayTime = new DuTimeCheck();
        RecallDelayTime.Set_timeCheck(0);
        RecallDelayTime.Set_timeCount(recallTime);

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
        // The enum's underlying integer value becomes the slow skill's duration.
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

        // Requires a scene object named BulletMG that carries a BulletMG component. Otherwise
        // GameObject.Find returns null and the GetComponent call throws.
        BulletMg = GameObject.Find("BulletMG").GetComponent<BulletMG>();
        add_bulletPos = Vector3.right;
        // With AttackGrid off, Update_Angle primes shootPos and add_bulletPos for step 0 before
        // any volley.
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
        patternTime.Set_timeCount(3);

        // Extra width that Check_InGridSize adds to the scale. With scale 1, the probe half-width
        // is (1 + 1) * 0.5 = 1.
        moveSize = 1;

        // Cell lists that Decide_posSize compares across calls. They must exist before the first
        // refused step.
        beforeblock = new System.Collections.Generic.List<int>();
        hBeforeblock = new System.Collections.Generic.List<int>();
        vBeforeblock = new System.Collections.Generic.List<int>();
    }
    #endregion

    /// <summary>
    /// Runs once per idle wait, when IdleTime expires.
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
    /// Starts the chosen skill: it restarts the skill's timer, plays its opening animation or
    /// effect, and sets actionState so that action() or UpAction() picks the skill up on the next
    /// tick. A pattern with no case, such as Non, changes nothing.
    /// </summary>
    protected virtual void Skill_Load(SkillPattern _select)
    {
        switch (_select)
        {
            case SkillPattern.move:
                MoveDelayTime.Set_timeCount(Get_MoveTimeCount() + 5);
                MoveDelayTime.Update_TimeCheck();
                Init_MovePos();

                // The range excludes 3, so the result is 0, 1 or 2. That gives one chance in three
                // of the chasing move2 and two of the straight, bouncing move.
                int temp = Random.RandomRange(0, 3);

                if (temp == 0)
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
                shotCheck = true;
                Call_NewEffect("Es_Shot_N01", Vector3.zero, 0.35f);

                break;
            case SkillPattern.attackRush:
                // Update_Attack picks one of eight dash directions and sets movePos for it before
                // the wind-up timer restarts.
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
                // The destination is chosen first so its marker effect shows during the
                // TeleportTime wait.
                Set_TeleportPos();

                MonsterAniplayer.ingame_character_ani_order("attack");
                TeleportTime.Update_TimeCheck();
                Call_NewEffect("Eb_Move_N01", 2f);

                actionState = ActionState.teleport;
                break;
            case SkillPattern.speedUp:
                print("Speed Up");
                // speedUpCheck must be true before Init_MovePos runs, so that the call also fills
                // supMovePos.
                speedUpCheck = true;
                MonsterAniplayer.ingame_character_ani_order("run");
                MoveDelayTime.Set_timeCount(Get_MoveTimeCount() + 5);
                MoveDelayTime.Update_TimeCheck();
                Init_MovePos();
                Call_NewEffect("Es_Buff_N01", Vector3.zero, 0.3f);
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
                Call_NewEffect("Eb_Buff_N02", myTrans.position, 1f);
                scaleChangeCheck = true;
                scaleChangeCount = 0;
                scaleUp = true;
                // Sets the straight drift that ScaleChange applies each tick. The originals are
                // stored before any growth so the end of the skill can restore them.
                Init_MovePos();
                originAttackRange = attackDistance;
                originScale = myTrans.localScale;
                actionState = ActionState.sizeUp;
                break;
            case SkillPattern.recallSasin:
                print("sasin Recall");
                MonsterAniplayer.ingame_character_ani_order("attack");
                actionState = ActionState.recall2;
                Call_NewEffect("Eb_Summon_N02", myTrans.position, 2f);
                SasinRecallTime.Update_TimeCheck();
                break;
            case SkillPattern.reacllEnemy:
                print("enemy Recall");
                MonsterAniplayer.ingame_character_ani_order("attack");
                actionState = ActionState.reacll3;
                Call_NewEffect("Eb_Summon_N01", myTrans.position, 2f);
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
                Call_D3NewEffect("boss", "skill_slow_deco", new Vector3(0, 0, 30.5f), -1, 2f);
                if (myMoveSlow == MoveSlow.cho5)
                {
                    Call_D3NewEffect("boss", "skill_slow", new Vector3(0, 0, 30.5f), -1f, 2f);
                }
                else if (myMoveSlow == MoveSlow.cho10)
                {
                    Call_D3NewEffect("boss", "skill_slow", new Vector3(0, 0, 30.5f), -1f, 2f);
                }
                else
                {
                    Call_D3NewEffect("boss", "skill_slow", new Vector3(0, 0, 30.5f), -1f, 2f);
                }

                // Sets the drift that _Process_AttackSlow follows while the slow is active.
                Init_MovePos();
                break;
            case SkillPattern.straightBeam:
                print("straightBeam");
                MonsterAniplayer.ingame_character_ani_order("attack");
                actionState = ActionState.straightBeam;
                EnemyBeamTime.Update_TimeCheck();
                // The target position and angle are frozen here. _Process_Beam fires along this
                // angle when EnemyBeamTime expires.
                beamPos = TargetOb.position;
                angle = GetAngle(myTrans.position, beamPos);
                Call_NewEffect("Es_Shot_N03", Vector3.zero, 0.5f, angle);
                break;
            case SkillPattern.showtime:
                print("showTime");
                actionState = ActionState.showTime;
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
    /// Runs every frame until EnemySlowAttackTime expires. The slow flag on characterbase is on
    /// only while the target is within twice attackDistance, for example 6 units when
    /// attackDistance is 3, and it is cleared on expiry. Meanwhile the boss drifts by movePos,
    /// bounces off cells that Check_InGridSize refuses, and deals contact damage inside
    /// attackDistance.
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
            if (Vector3.Distance(myTrans.position, TargetOb.position) < attackDistance * 2)
            {
                characterbase.slowMoveBoss = true;
            }
            else
            {
                characterbase.slowMoveBoss = false;
            }

            Vector3 targetPos = myTrans.position + movePos;

            Update_Direct(movePos.x, movePos.y);

            if (Check_InGridSize(targetPos))
            {
                myTrans.position = targetPos;
            }
            else
            {
                MonsterAniplayer.ingame_character_ani_order("attack");
                myTrans.position = Decide_posSize();
            }

            Check_GridLine(myTrans.position);

            if (Vector3.Distance(myTrans.position, TargetOb.position) < attackDistance && gameSystemMgr.IsGrid())
            {
                gameSystemMgr.LifeLog("mon crash");
                characterbase.ImHurt(this.attack);
            }
        }
    }

    /// <summary>
    /// Dispatcher for the timer-driven states, skipped entirely while imAlive is false. The
    /// movement states are handled by UpAction every frame instead, and hurt returns to idle on the
    /// next fixed step.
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
    /// Waits out EnemyBeamTime, then fires along the angle frozen at skill start. RangeAttack
    /// decides whether the beam hits.
    /// </summary>
    protected virtual void _Process_Beam()
    {
        if (EnemyBeamTime.TimeCheck())
        {
            //RangeAttack
            Call_NewEffect("Ea_Shot_N03", Vector3.zero, 0.5f, angle);
            RangeAttack();
            Update_Idle();
        }
    }

    /// <summary>
    /// Hits only when the grid check passes, the target is closer than 30 units regardless of
    /// attackDistance, and its direction matches angle according to Get_AttackAngle.
    /// </summary>
    public void RangeAttack()
    {
        if (gameSystemMgr.IsGrid() && Vector3.Distance(myTrans.position, TargetOb.position) < 30 && Get_AttackAngle(TargetOb.position))
        {
            MonsterAniplayer.ingame_character_ani_order("attack");
            gameSystemMgr.LifeLog("mon crash");
            characterbase.ImHurt(this.attack);
        }
    }

    /// <summary>
    /// On expiry, damages the target if it is within twice attackDistance, for example under 8
    /// units when attackDistance is 4, then returns to idle.
    /// </summary>
    protected virtual void _Process_Bomb()
    {
        if (EnemyBombTime.TimeCheck())
        {
            Call_NewEffect("Ea_Area_N01", Vector3.zero, 0.25f);
            if (Vector3.Distance(myTrans.position, TargetOb.position) < attackDistance * 2)
            {
                gameSystemMgr.LifeLog("mon crash");
                characterbase.ImHurt(this.attack);
            }
            Update_Idle();
        }
    }

    /// <summary>
    /// After SasinRecallTime expires, hands off to EnemyMg and returns to idle.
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
    /// Called every fixed step during sizeUp. Each growth tick adds 20% of the original scale and
    /// attack range, so after 10 ticks both are three times the original; the next tick switches to
    /// shrinking, which removes 30% per tick. For an original x scale of 1 the shrink runs 3.0,
    /// 2.7, … down to 0.9 after seven ticks. That is below 1, so scale and range snap back to the
    /// stored originals and the boss returns to idle.
    /// </summary>
    protected virtual void ScaleChange()
    {
        if (scaleUp && ScaleChangeTime.TimeCheck())
        {
            if (scaleChangeCount < 10)
            {
                Call_NewEffect("Eb_Buff_N02", myTrans.position, 1f);
                myTrans.localScale = new Vector3(myTrans.localScale.x + (originScale.x * 0.2f), myTrans.localScale.y + (originScale.y * 0.2f), myTrans.localScale.z + (originScale.z * 0.2f));
                attackDistance = attackDistance + (originAttackRange * 0.2f);
                scaleChangeCount++;
            }
            else
            {
                scaleUp = false;
                scaleChangeCount = 0;
                scaleDown = true;
                Call_NewEffect("Eb_Buff_N03", myTrans.position, 1f);
            }
            ScaleChangeTime.Update_TimeCheck();
        }

        if (scaleDown && ScaleChangeTime.TimeCheck())
        {
            Call_NewEffect("Eb_Buff_N03", myTrans.position, 1f);
            myTrans.localScale = new Vector3(myTrans.localScale.x - (originScale.x * 0.3f), myTrans.localScale.y - (originScale.y * 0.3f), myTrans.localScale.z - (originScale.z * 0.3f));
            attackDistance = attackDistance - (originAttackRange * 0.3f);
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

        // Apart from the timer, the boss drifts by movePos on each call, using the point-based
        // Check_InGrid and Decide_pos rather than the size-aware versions.
        Vector3 targetPos = myTrans.position + movePos;

        if (Check_InGrid(targetPos))
        {
            myTrans.position = targetPos;
        }
        else
        {
            MonsterAniplayer.ingame_character_ani_order("walk");
            myTrans.position = Decide_pos();
        }
        // Contact uses the current, possibly grown, attackDistance, so the hit radius grows with
        // the body.
        if (Vector3.Distance(myTrans.position, TargetOb.position) < attackDistance && gameSystemMgr.IsGrid())
        {
            gameSystemMgr.LifeLog("mon crash");
            characterbase.ImHurt(this.attack);
        }
    }

    /// <summary>
    /// Fires seven aimed shots, at attackCount 0 to 6, 0.1 apart. The eighth qualifying tick ends
    /// the volley, sets AttackTimeDelay to the cooldown and returns to idle.
    /// </summary>
    protected virtual void _Process_Bullet8Attack()
    {
        if (shotCheck && (attackCount == 0 || Time.timeSinceLevelLoad >= AttackTimeDelay))
        {
            Update_Angle();
            if (attackCount < 7)
            {
                Vector3 aimOffset = Vector3.right;
                // The sideways offset is temp * 0.5 with temp from 4 to 11, so 2.0 to 5.5 units.
                // It goes right one time in three and left otherwise; for example, temp 7 on the
                // left gives aimOffset (-3.5, 0, 0).
                int temp = Random.Range(4, 12);
                if (Random.Range(0, 3) == 0)
                {
                    aimOffset *= (temp * 0.5f);
                }
                else
                {
                    aimOffset *= (-temp * 0.5f);
                }

                float aimAngle = GetAngle(myTrans.position, TargetOb.position);

                BulletMg.Shoot_Bullet(myTrans.position, aimAngle, TargetOb.position + aimOffset);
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

    /// <summary>
    /// Returns to idle and draws the next pattern right away, but the pattern runs only when
    /// IdleTime expires. Any pattern other than Non plays action_02, starts the blink timer and
    /// sets changeSkillEffect.
    /// </summary>
    protected virtual void Update_Idle()
    {
        actionState = ActionState.idle;
        IdleTime.Update_TimeCheck();
        int ran = Random.Range(0, skillPattern.Length);
        SelectPattern = skillPattern[ran];

        if (SelectPattern != SkillPattern.Non)
        {
            print("SelectPattern : " + SelectPattern);

            int temp = Random.Range(0, 2);
            if (temp == 0)
            {
                MonsterAniplayer.ingame_character_ani_order("action_02");
            }
            else if (temp == 1)
            {
                MonsterAniplayer.ingame_character_ani_order("action_02");
            }
            SkillStartTime.Update_TimeCheck();
        }

        if (SelectPattern != SkillPattern.Non || SelectPattern == SkillPattern.showtime)
        {
            changeSkillEffect = true;
        }
    }

    /// <summary>
    /// After TeleportTime expires, jumps to teleportPos, which Set_TeleportPos chose when the skill
    /// began.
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
    /// Waits out RecallDelayTime, then places bomb enemies around the boss and returns to idle.
    /// </summary>
    protected override void _Process_ReCall()
    {
        if (RecallDelayTime.TimeCheck())
        {
            MonsterAniplayer.ingame_character_ani_order("attack");
            //spawn boom enemy
            Create_Boomb();
            Update_Idle();
        }
    }

    /// <summary>
    /// Waits out EnemyRecallTime, then summons enemies through Recall_Enemy and returns to idle.
    /// </summary>
    protected virtual void _Process_Recall3()
    {
        if (EnemyRecallTime.TimeCheck())
        {
            MonsterAniplayer.ingame_character_ani_order("attack");
            //spawn random enemy;
            Recall_Enemy();
            Update_Idle();
        }
    }

    /// <summary>
    /// Draws integer offsets from -10 to 9 on each axis around the boss, clamps the point into
    /// minX..maxX and minY..maxY, and keeps the first point that Create_InGrid accepts. After more
    /// than 100 refused draws, it returns without updating teleportPos or showing the marker.
    /// </summary>
    public void Set_TeleportPos()
    {
        int temp = Random.Range(2, 4);
        int tempCount = 0;
        int tempCount2 = 0;
        Vector3 targetPos = Vector3.zero;

        Vector3 currentPos = myTrans.position;

        while (true)
        {
            Vector3 randomPos = new Vector3(Random.Range(-10, 10), Random.Range(-10, 10), 0);
            Vector3 tempPos = currentPos + randomPos;

            if (maxX < tempPos.x)
            {
                tempPos = new Vector3(maxX, tempPos.y, tempPos.z);
            }

            if (minX > tempPos.x)
            {
                tempPos = new Vector3(minX, tempPos.y, tempPos.z);
            }

            if (maxY < tempPos.y)
            {
                tempPos = new Vector3(tempPos.x, maxY, tempPos.z);
            }

            if (minY > tempPos.y)
            {
                tempPos = new Vector3(tempPos.x, minY, tempPos.z);
            }

            if (Create_InGrid(tempPos))
            {
                targetPos = tempPos;
                tempCount++;
            }

            if (tempCount == 0)
            {
                tempCount2++;
            }
            else
            {
                break;
            }

            if (tempCount2 > 100)
            {
                return;
            }
        }
        teleportPos = targetPos;
        Call_NewEffect("Es_Move_N01", teleportPos, 2f);
    }
    /// <summary>
    /// Collects enemyRecallNum distinct in-grid points with the same draw-and-clamp method as
    /// Set_TeleportPos, then spawns one enemy per point through EnemyMg. The draw counter temp caps
    /// the search: once it passes 100, the method returns and nothing is spawned.
    /// </summary>
    public void Recall_Enemy()
    {
        int temppp = 0;
        int temp = 0;
        Vector3[] tempvecter = new Vector3[enemyRecallNum];

        Vector3 currentPos = myTrans.position;

        while (true)
        {
            temp++;
            Vector3 randomPos = new Vector3(Random.Range(-10, 10), Random.Range(-10, 10), 0);
            Vector3 tempPos = currentPos + randomPos;

            if (maxX < tempPos.x)
            {
                tempPos = new Vector3(maxX, tempPos.y, tempPos.z);
            }
            if (minX > tempPos.x)
            {
                tempPos = new Vector3(minX, tempPos.y, tempPos.z);
            }
            if (maxY < tempPos.y)
            {
                tempPos = new Vector3(tempPos.x, maxY, tempPos.z);
            }
            if (minY > tempPos.y)
            {
                tempPos = new Vector3(tempPos.x, minY, tempPos.z);
            }

            if (Create_InGrid(tempPos))
            {
                bool tempbool = false;

                // A point already in the array is not added again, which keeps spawn points
                // distinct.
                for (int i = 0; i < tempvecter.Length; i++)
                {
                    if (tempvecter[i] == tempPos)
                    {
                        tempbool = true;
                        break;
                    }
                }

                if (tempbool == false)
                {
                    tempvecter[temppp] = tempPos;
                    temppp++;
                }

                if (temp > 100)
                {
                    return;
                }
            }

            if (temppp > enemyRecallNum - 1)
            {
                break;
            }
            if (temp > 100)
            {
                return;
            }

        }
        Call_NewEffect("Eb_Summon_N01", 1f);
        for (int i = 0; i < tempvecter.Length; i++)
        {
            EnemyMg.Recall_Enemy(tempvecter[i]);
        }
    }

    /// <summary>
    /// Runs the same search as Recall_Enemy for 2 or 3 points, since Range(2, 4) excludes 4, then
    /// has EnemyMg place one bomb enemy at each point. If more than 100 draws pass without filling
    /// the array, nothing is placed.
    /// </summary>
    public void Create_Boomb()
    {
        int temp = Random.Range(2, 4);
        int tempppp = 0;
        int temppppp = 0;
        Vector3[] tempvecter = new Vector3[temp];

        Vector3 currentPos = myTrans.position;

        while (true)
        {
            temppppp++;
            Vector3 randomPos = new Vector3(Random.Range(-10, 10), Random.Range(-10, 10), 0);
            Vector3 tempPos = currentPos + randomPos;

            if (maxX < tempPos.x)
            {
                tempPos = new Vector3(maxX, tempPos.y, tempPos.z);
            }
            if (minX > tempPos.x)
            {
                tempPos = new Vector3(minX, tempPos.y, tempPos.z);
            }
            if (maxY < tempPos.y)
            {
                tempPos = new Vector3(tempPos.x, maxY, tempPos.z);
            }
            if (minY > tempPos.y)
            {
                tempPos = new Vector3(tempPos.x, minY, tempPos.z);
            }

            if (Create_InGrid(tempPos))
            {
                bool tempbool = false;

                for (int i = 0; i < tempvecter.Length; i++)
                {
                    if (tempvecter[i] == tempPos)
                    {
                        tempbool = true;
                        break;
                    }
                }

                if (tempbool == false)
                {
                    tempvecter[tempppp] = tempPos;
                    tempppp++;
                }
            }

            if (tempppp > temp - 1)
            {
                break;
            }
            if (temppppp > 100)
            {
                return;
            }
        }
        for (int i = 0; i < tempvecter.Length; i++)
        {
            EnemyMg.Apper_BoobmEnemy(tempvecter[i]);
        }
    }

    /// <summary>
    /// Builds a spawn point at the boss's x and y with z set to -0.2.
    /// </summary>
    public Vector3 Get_RecallPos()
    {
        int temp = Random.Range(0, 4);
        Vector3 tempVector3 = Vector3.zero;

        switch (temp)
        {
            case 0:
                tempVector3 = new Vector3(0, 2f, 0);
                break;
            case 1:
                tempVector3 = new Vector3(2f, 0, 0);
                break;
            case 2:
                tempVector3 = new Vector3(0, -2f, 0);
                break;
            case 3:
                tempVector3 = new Vector3(-2f, 0, 0);
                break;
            default:
                break;
        }
        tempVector3 = new Vector3(myTrans.position.x, myTrans.position.y, -0.2f);
        return tempVector3;
    }
    /// <summary>
    /// Size-aware walkability test. The half-width is (localScale.x + moveSize) * 0.5, and each
    /// direction index from Get_MoveCheckDirect probes one of eight points around _pos at that
    /// distance. World coordinates become map indices by multiplying by 3.125 and truncating, then
    /// clamping through Check_MapIndex_x and Check_MapIndex_y. The first probe that lands on a
    /// block, empty or hole cell returns false. A true result needs every probe to pass, and an
    /// empty direction list yields false.
    /// </summary>
    protected override bool Check_InGridSize(Vector3 _pos)
    {
        int tempNum = 0;

        float size = (myTrans.localScale.x + moveSize) * 0.5f;

        bool IcanGo = false;

        du_MaxX = gameSystemMgr.tileController._grid.map.width;
        du_MaxY = gameSystemMgr.tileController._grid.map.height;

        foreach (int i in Get_MoveCheckDirect())
        {
            // Index 0 is the lower right, and the rest go counter-clockwise: 1 right, 2 upper
            // right, 3 up, 4 upper left, 5 left, 6 lower left, 7 down. For example, _pos.x 2 with
            // size 1 probes x index (int)(3 * 3.125) = 9.
            switch (i)
            {
                case 0:
                    _tempX = (int)((_pos.x + size) * 3.125f);
                    _tempY = (int)((_pos.y - size) * 3.125f);

                    _tempX = Check_MapIndex_x(_tempX);
                    _tempY = Check_MapIndex_y(_tempY);

                    tempNum = gameSystemMgr.gridMap[_tempX, _tempY];

                    break;
                case 1:
                    _tempX = (int)((_pos.x + size) * 3.125f);
                    _tempY = (int)((_pos.y) * 3.125f);

                    _tempX = Check_MapIndex_x(_tempX);
                    _tempY = Check_MapIndex_y(_tempY);

                    tempNum = gameSystemMgr.gridMap[_tempX, _tempY];
                    break;
                case 2:
                    _tempX = (int)((_pos.x + size) * 3.125f);
                    _tempY = (int)((_pos.y + size) * 3.125f);

                    _tempX = Check_MapIndex_x(_tempX);
                    _tempY = Check_MapIndex_y(_tempY);

                    tempNum = gameSystemMgr.gridMap[_tempX, _tempY];
                    break;
                case 3:
                    _tempX = (int)((_pos.x) * 3.125f);
                    _tempY = (int)((_pos.y + size) * 3.125f);

                    _tempX = Check_MapIndex_x(_tempX);
                    _tempY = Check_MapIndex_y(_tempY);

                    tempNum = gameSystemMgr.gridMap[_tempX, _tempY];
                    break;
                case 4:
                    _tempX = (int)((_pos.x - size) * 3.125f);
                    _tempY = (int)((_pos.y + size) * 3.125f);

                    _tempX = Check_MapIndex_x(_tempX);
                    _tempY = Check_MapIndex_y(_tempY);

                    tempNum = gameSystemMgr.gridMap[_tempX, _tempY];
                    break;
                case 5:
                    _tempX = (int)((_pos.x - size) * 3.125f);
                    _tempY = (int)((_pos.y) * 3.125f);

                    _tempX = Check_MapIndex_x(_tempX);
                    _tempY = Check_MapIndex_y(_tempY);

                    tempNum = gameSystemMgr.gridMap[_tempX, _tempY];
                    break;
                case 6:
                    _tempX = (int)((_pos.x - size) * 3.125f);
                    _tempY = (int)((_pos.y - size) * 3.125f);

                    _tempX = Check_MapIndex_x(_tempX);
                    _tempY = Check_MapIndex_y(_tempY);

                    tempNum = gameSystemMgr.gridMap[_tempX, _tempY];
                    break;
                case 7:
                    _tempX = (int)((_pos.x) * 3.125f);
                    _tempY = (int)((_pos.y - size) * 3.125f);

                    _tempX = Check_MapIndex_x(_tempX);
                    _tempY = Check_MapIndex_y(_tempY);

                    tempNum = gameSystemMgr.gridMap[_tempX, _tempY];
                    break;
                default:
                    break;
            }

            if (tempNum != gameSystemMgr.blockImageNumber &&
                tempNum != gameSystemMgr.emptyImageNumber && tempNum != gameSystemMgr.holeImageNumber)
            {
                IcanGo = true;
                continue;
            }
            else
            {
                return false;
            }

        }

        return IcanGo;
    }



    /// <summary>
    /// Each qualifying tick reads the spawn data for the current attackCount, so Update_Angle has
    /// to run before the shot.
    /// </summary>
    protected override void _Process_AttackAction()
    {
        if (shotCheck && (attackCount == 0 || Time.timeSinceLevelLoad >= AttackTimeDelay))
        {
            Update_Angle();
            // A shot goes out on every step, including the last one, so a 360 volley fires 12
            // bullets covering attackCount 0–11 of Update_Angle.
            BulletMg.Shoot_Bullet3(shootPos, 0, add_bulletPos);
            // After each shot, the next one waits 0.1. The twelfth shot starts the attackCoolTime
            // cooldown, clears shotCheck and returns to idle.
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

    /// <summary>
    /// During the idle wait, toggles the color between 3 and 0 every SkillStartTime interval when
    /// the pending pattern is neither showtime nor Non. When IdleTime expires, it restores color 0,
    /// clears the blink flags, plays walk and loads the pattern.
    /// </summary>
    protected override void _Process_Idle()
    {
        if (SelectPattern != SkillPattern.showtime && SelectPattern != SkillPattern.Non)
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
    /// Holds the showtime animation until EnemyShowTime expires.
    /// </summary>
    protected override void _Process_ShowTime()
    {
        if (EnemyShowTime.TimeCheck())
        {
            Update_Idle();
        }
    }

    /// <summary>
    /// changeSkillEffect enables the idle blink, and changeSkillStartColor records which of the two
    /// colors is showing.
    /// </summary>
    bool changeSkillEffect;
    bool changeSkillStartColor;

    /// <summary>
    /// Per-frame dispatcher for the movement states. Each call moves one fixed step, with no
    /// deltaTime factor.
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
    /// Wall bounce for point-based movement. It probes the x part and the y part of the current
    /// step separately with Check_InGrid, adds 1 when x is free and 2 when y is free, reflects the
    /// step, and returns the position after the reflected step. For example, a step of (0.3, 0.1)
    /// with only x free becomes (0.3, -0.1).
    /// </summary>
    private Vector3 Decide_pos()
    {
        Vector3 tempPos = Vector3.zero;

        int tempCount = 0;
        Vector3 probe = speedUpCheck ? supMovePos : movePos;

        tempPos = myTrans.position + new Vector3(probe.x, 0, 0);
        if (Check_InGrid(tempPos)) { tempCount = tempCount + 1; }

        tempPos = myTrans.position + new Vector3(0, probe.y, 0);
        if (Check_InGrid(tempPos)) { tempCount = tempCount + 2; }

        // tempCount 1 means only the horizontal part is free, so y is reversed; 2 means only the
        // vertical part is free, so x is reversed; 0 or 3 reverses both.
        if (tempCount == 2)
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
        else if (tempCount == 1)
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
                supMovePos = supMovePos * -1;
            }
            else
            {
                movePos = movePos * -1;
            }
        }
        if (speedUpCheck)
        {
            tempPos = myTrans.position + supMovePos;
        }
        else
        {
            tempPos = myTrans.position + movePos;
        }
        return tempPos;
    }

    /// <summary>
    /// Size-aware version of Decide_pos, used by the movement states. After each probe it copies
    /// beforeblock into hBeforeblock or vBeforeblock, and when both copies match those from the
    /// previous call it sets moveBack. It then reflects the step, updates the facing from the
    /// reflected step, and calls Change_Direct when myDirection equals before_Dircect2.
    /// </summary>
    protected override Vector3 Decide_posSize()
    {
        Vector3 tempPos = Vector3.zero;

        int tempCount = 0;
        Vector3 probe = speedUpCheck ? supMovePos : movePos;

        tempPos = myTrans.position + new Vector3(probe.x, 0, 0);

        beforeblock.Clear();

        if (Check_InGridSize(tempPos)) { tempCount = tempCount + 1; }

        bool check_h = false;

        // True when this horizontal probe left the same list as the previous call's horizontal
        // probe.
        if (hBeforeblock.Count == beforeblock.Count)
        {
            check_h = true;
            for (int i = 0; i < hBeforeblock.Count; i++)
            {
                if (hBeforeblock[i] != beforeblock[i])
                {
                    check_h = false;
                    break;
                }
            }
        }
        hBeforeblock.Clear();
        for (int i = 0; i < beforeblock.Count; i++)
        {
            hBeforeblock.Add(beforeblock[i]);
        }

        tempPos = myTrans.position + new Vector3(0, probe.y, 0);

        beforeblock.Clear();

        if (Check_InGridSize(tempPos)) { tempCount = tempCount + 2; }

        bool check_v = false;


        if (vBeforeblock.Count == beforeblock.Count)
        {
            check_v = true;
            for (int i = 0; i < vBeforeblock.Count; i++)
            {
                if (vBeforeblock[i] != beforeblock[i])
                {
                    check_v = false;
                    break;
                }
            }
        }
        if (check_h && check_v)
        {
            moveBack = true;
        }
        vBeforeblock.Clear();
        for (int i = 0; i < beforeblock.Count; i++)
        {
            vBeforeblock.Add(beforeblock[i]);
        }

        // Applies the same reflection rule as Decide_pos to supMovePos or movePos, depending on
        // speedUpCheck.
        if (tempCount == 2)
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
        else if (tempCount == 1)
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
                supMovePos = supMovePos * -1;
            }
            else
            {
                movePos = movePos * -1;
            }
        }
        if (speedUpCheck)
        {
            tempPos = myTrans.position + supMovePos;
        }
        else
        {
            tempPos = myTrans.position + movePos;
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


        return tempPos;
    }

    /// <summary>
    /// Rush driven every frame. Nothing moves until the AttackRushDelayTime wind-up expires. After
    /// that, each frame advances by movePos * 2, and Update_Attack already set movePos at twice the
    /// base speed, so with speed 5 a straight dash covers 0.4 units per frame. A cell refused by
    /// Check_InGridSize ends the rush at once instead of bouncing. Any end of the rush restores the
    /// move timer, returns to idle and clears firstStartFlag.
    /// </summary>
    private void _Process_Attack2()
    {
        if (AttackRushDelayTime.TimeCheck())
        {
            if (attackRushFlag == false)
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
                //effect
                Call_D3NewEffect("boss", "skill_dash", Vector3.zero, currentRushAngle);

                Vector3 targetPos = myTrans.position + movePos * 2;

                Update_Direct(movePos.x, movePos.y);

                if (Check_InGridSize(targetPos))
                {
                    myTrans.position = targetPos;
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

                if (Vector3.Distance(myTrans.position, TargetOb.position) < attackDistance && gameSystemMgr.IsGrid())
                {
                    gameSystemMgr.LifeLog("mon crash");
                    characterbase.ImHurt(this.attack);
                }
            }
        }
    }

    /// <summary>
    /// Straight movement. The speed-up ends when SpeedUpTime expires, and the state returns to idle
    /// when MoveDelayTime expires; otherwise the boss steps by supMovePos or movePos. A refused
    /// step plays the wall animation and bounces through Decide_posSize. Contact inside
    /// attackDistance during a grid phase damages the target without stopping movement.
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
            return;
        }

        Vector3 targetPos = Vector3.zero;

        if (speedUpCheck)
        {
            targetPos = myTrans.position + supMovePos;
            Update_Direct(supMovePos.x, supMovePos.y);
        }
        else
        {
            targetPos = myTrans.position + movePos;
        }

        if (Check_InGridSize(targetPos))
        {
            myTrans.position = targetPos;
        }
        else
        {
            MonsterAniplayer.ingame_character_ani_order("wall");

            Update_Direct(movePos.x, movePos.y);

            myTrans.position = Decide_posSize();
        }

        Check_GridLine(myTrans.position);

        if (Vector3.Distance(myTrans.position, TargetOb.position) < attackDistance && gameSystemMgr.IsGrid())
        {
            gameSystemMgr.LifeLog("mon crash");
            characterbase.ImHurt(this.attack);
        }
    }

    /// <summary>
    /// Chase movement toward TargetOb. The normalized direction is scaled by speed * 0.02, and also
    /// by speedUpPercent during a speed-up, so speed 5 gives 0.1 units per frame. Unlike move, a
    /// refused step or a contact hit ends the chase and returns to idle right away.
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
            return;
        }

        Vector3 targetPos = TargetOb.position - myTrans.position;

        targetPos.Normalize();

        Update_Direct(targetPos.x, targetPos.y);

        if (speedUpCheck)
        {
            targetPos = myTrans.position + targetPos * speed * speedUpPercent * 0.02f;
        }
        else
        {
            targetPos = myTrans.position + targetPos * speed * 0.02f;
        }

        if (Check_InGridSize(targetPos))
        {
            myTrans.position = targetPos;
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

        if (Vector3.Distance(myTrans.position, TargetOb.position) < attackDistance && gameSystemMgr.IsGrid())
        {
            gameSystemMgr.LifeLog("mon crash");
            characterbase.ImHurt(this.attack);
            MoveDelayTime.Set_timeCount(Get_MoveTimeCount() + 5);
            MoveDelayTime.Update_TimeCheck();
            Update_Idle();
        }
    }

    /// <summary>
    /// Random straight step. The x magnitude is 0.1 to 1 rounded to tenths with a random sign, and
    /// y is always +1 or -1, so steps lean vertical; both are scaled by speed * 0.02. For example,
    /// a draw of 0.47 rounds to 0.5, and with y -1 and speed 5, movePos is (0.05, -0.1); with
    /// speedUpPercent 2, supMovePos is (0.1, -0.2).
    /// </summary>
    private void Init_MovePos()
    {
        float range_y = 0;

        float range_x = Random.Range(0.1f, 1f);

        range_x = Mathf.Round(range_x / 0.1f) * 0.1f;

        if (range_x == 0)
        {
            range_x = 0.1f;
        }

        if (Random.Range(0, 2) == 0)
        {
            range_y = 1;
        }
        else
        {
            range_y = -1;
        }
        if (Random.Range(0, 2) == 0)
        {
            range_x = range_x * -1;
        }
        if (speedUpCheck)
        {
            supMovePos = new Vector3(range_x, range_y, 0) * speed * speedUpPercent * 0.02f;
        }
        movePos = new Vector3(range_x, range_y, 0) * speed * 0.02f;

        Update_Direct(movePos.x, movePos.y);
    }

    #region 이동 및 생존,사망관련

    /// <summary>
    /// Revives the boss at _pos with full HP, the idle state and a fresh random step, which lets
    /// action() run again.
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
    /// Ignores hits once the boss is dead or before it has been made alive. HP drops by _attack on
    /// every accepted hit, but death needs _dead as well as HP at or below 0, so hits without _dead
    /// can leave HP at or below 0 while the boss stays alive. On death it clears the target's slow
    /// flag, which an unfinished attackSlow would otherwise leave set, drops myGold and starts the
    /// death motion.
    /// </summary>
    public override void ImHurt(Vector3 _pos, bool _nonPush = false, int _attack = 1, bool _dead = false, bool resultScore = false)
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
        }
    }

    /// <summary>
    /// Sets liveness and draws a new random step, without changing HP or actionState.
    /// </summary>
    public override void Set_Alive(bool _bool)
    {
        imAlive = _bool;
        Init_MovePos();
    }
    #endregion

    /// <summary>
    /// Picks one of eight dash directions, 45 degrees apart and measured clockwise from up: 0 is
    /// (0, 1) at 0, 2 is (1, 0) at 90 and 4 is (0, -1) at 180. It shows the warning and arrow
    /// effects and stores the angle for the dash effect. Diagonals are not normalized, so (1, 1)
    /// has a length of about 1.41.
    /// </summary>
    private Vector3 Get_ChargeDirect()
    {
        int temp = Random.Range(0, 8);
        Vector3 vec3 = Vector3.zero;

        switch (temp)
        {
            case 0:
                vec3 = new Vector3(0f, 1, 0);
                Call_D3NewEffect("boss", "warning_attack", Vector3.zero, -1, 5f);
                Call_D3NewEffect("boss", "arrow1_1way", Vector3.zero, 0, 5f);
                currentRushAngle = 0;
                break;
            case 1:
                vec3 = new Vector3(1, 1, 0);
                Call_D3NewEffect("boss", "warning_attack", Vector3.zero, -1, 5f);
                Call_D3NewEffect("boss", "arrow1_1way", Vector3.zero, 45, 5f);
                currentRushAngle = 45;
                break;
            case 2:
                vec3 = new Vector3(1f, 0, 0);
                Call_D3NewEffect("boss", "warning_attack", Vector3.zero, -1, 5f);
                Call_D3NewEffect("boss", "arrow1_1way", Vector3.zero, 90, 5f);
                currentRushAngle = 90f;
                break;
            case 3:
                vec3 = new Vector3(1, -1f, 0);
                Call_D3NewEffect("boss", "warning_attack", Vector3.zero, -1, 5f);
                Call_D3NewEffect("boss", "arrow1_1way", Vector3.zero, 135, 5f);
                currentRushAngle = 135f;
                break;
            case 4:
                vec3 = new Vector3(0f, -1f, 0);
                Call_D3NewEffect("boss", "warning_attack", Vector3.zero, 1, 5f);
                Call_D3NewEffect("boss", "arrow1_1way", Vector3.zero, 180, 5f);
                currentRushAngle = 180;
                break;
            case 5:
                vec3 = new Vector3(-1f, -1f, 0);
                Call_D3NewEffect("boss", "warning_attack", Vector3.zero, 1, 5f);
                Call_D3NewEffect("boss", "arrow1_1way", Vector3.zero, 225, 5f);
                currentRushAngle = 225;
                break;
            case 6:
                vec3 = new Vector3(-1f, 0, 0);
                Call_D3NewEffect("boss", "warning_attack", Vector3.zero, 1, 5f);
                Call_D3NewEffect("boss", "arrow1_1way", Vector3.zero, 270, 5f);
                currentRushAngle = 270;
                break;
            case 7:
                vec3 = new Vector3(-1, 1f, 0);
                Call_D3NewEffect("boss", "warning_attack", Vector3.zero, 1, 5f);
                Call_D3NewEffect("boss", "arrow1_1way", Vector3.zero, 315, 5f);
                currentRushAngle = 315f;
                break;
        }

        return vec3;
    }

    /// <summary>
    /// Angle of the current rush, passed to the dash effect on every moving frame.
    /// </summary>
    private float currentRushAngle;

    /// <summary>
    /// Sets the rush step at twice the base speed; for example, direction (1, 1) with speed 5 gives
    /// (0.2, 0.2). It also restarts MoveDelayTime with Get_MoveTimeCount() and no +5 padding.
    /// </summary>
    private void Update_Attack()
    {
        movePos = Get_ChargeDirect() * speed * 2 * 0.02f;

        MoveDelayTime.Set_timeCount(Get_MoveTimeCount());
        MoveDelayTime.Update_TimeCheck();
    }

    protected override void _Process_Dead()
    {
        // imDead is held true while the death motion plays, so a repeat ImHurt is ignored; after
        // the 1.5 s DeadMotionTime set in Awake, imAlive goes false and action() stops running.
        imDead = true;
        // The dead animation order is issued again on every fixed step of the motion.
        MonsterAniplayer.ingame_character_ani_order("dead");
        // On expiry, EnemyMg is notified, the scatter effects start, and the body is moved to y =
        // 10000 with x and z kept.
        if (DeadMotionTime.TimeCheck())
        {
            imAlive = false;
            actionState = ActionState.idle;
            EnemyMg.Update_EnemyDead();

            StartCoroutine(DeadEffect());
            deadPosition = myTrans.position;
            myTrans.position = new Vector3(myTrans.position.x, 10000, myTrans.position.z);
        }
    }
    /// <summary>
    /// Position DeadEffect scatters its effects around, taken as the body is moved away.
    /// </summary>
    Vector3 deadPosition;

    /// <summary>
    /// Spawns ten death effects 0.1 apart, each at a random offset of up to 1.5 units on x and y
    /// around deadPosition, about one second in all.
    /// </summary>
    IEnumerator DeadEffect()
    {
        int i = 0;
        while (i < 10)
        {
            float factorX = Random.Range(-1.5f, 1.5f);
            float factorY = Random.Range(-1.5f, 1.5f);
            D3newEff4charaBase.special_eff_order("monster", "common_dead", new Vector3(deadPosition.x + factorX, deadPosition.y + factorY, deadPosition.z),
                1, 0f, 10, 0, 0);
            yield return new WaitForSeconds(0.1f);
            i++;
        }
    }

    #region 공격 컨트롤
    /// <summary>
    /// Lookup table for the 360 volley. It sets shootPos as an offset from the current position,
    /// and add_bulletPos, for attackCount 0 to 11; any other count leaves both unchanged.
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
                add_bulletPos = new Vector3(-150, -200, 0);
                shootPos = new Vector3(0.5f, -1f, 0);
                shootPos = shootPos + myTrans.position;
                break;
            case 2:
                add_bulletPos = new Vector3(-200, -150, 0);
                shootPos = new Vector3(-1f, -0.5f, 0);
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
                shootPos = new Vector3(-1.5f, 2f, 0);
                shootPos = shootPos + myTrans.position;
                break;
            case 6:
                add_bulletPos = new Vector3(0, 200, 0);
                shootPos = new Vector3(0, 2f, 0);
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
                shootPos = new Vector3(0.5f, -1f, 0);
                shootPos = shootPos + myTrans.position;
                break;
            case 11:
                add_bulletPos = new Vector3(0, -200, 0);
                shootPos = new Vector3(0, -1f, 0);
                shootPos = shootPos + myTrans.position;
                break;

        }
    }
    /// <summary>
    /// True when the direction to Pos is within 5 degrees of angle. One wrap case is handled: angle
    /// 2 with a target at 358 gives (2 + 360) - 358 = 4, which is a hit. Failing that, it also
    /// accepts when both angles round up to the same whole degree.
    /// </summary>
    protected bool Get_AttackAngle(Vector3 Pos)
    {
        float tempAngle = GetAngle(myTrans.position, Pos);
        float Condition = angle - tempAngle;
        if (angle < 10 && tempAngle > 350)
        {
            Condition = (angle + 360) - tempAngle;
        }
        Condition = Mathf.Abs(Condition);
        if (Condition < 5f)
        {
            return true;
        }

        if (Mathf.CeilToInt(tempAngle) == Mathf.CeilToInt(angle))
        {
            return true;
        }

        return false;
    }
    #endregion
}
