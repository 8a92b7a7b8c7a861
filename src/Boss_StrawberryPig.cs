/*
 * Drives a boss enemy as a state machine. Update_Idle picks a random SkillPattern from the
 * serialized skillPattern list and restarts the idle timer. _Process_Idle flashes a warning colour
 * for skill picks, and when the idle time ends Select_Pattern hands the pick to Skill_Load, which
 * arms that skill's timer and sets actionState. FixedUpdate runs timed skills (bullets, teleport,
 * summons, bomb, beam, size change, death) through action(), while Update runs movement, the rush
 * and the slow aura through UpAction; each skill ends by calling Update_Idle again. Movement is
 * kept on walkable grid cells by Check_InGridSize and two bounce helpers, and the player is hurt
 * on contact within attackDistance while gameSystemMgr.IsGrid() holds.
 */
using UnityEngine;
using System.Collections;

public class Boss_StrawberryPig : EnemyBase {

    Vector3 targetPos;
    [SerializeField]
    private bool    shotCheck;
    [SerializeField]
    private BulletBase  Bulletbase;
    [SerializeField]
    private BulletMG    BulletMg;
    /// <summary>
    /// World spawn point for the next bullet360 shot. Update_Angle rebuilds it from the boss
    /// position plus a per-shot offset.
    /// </summary>
    Vector3     shootPos;
    /// <summary>
    /// Third argument to Shoot_Bullet3, taken from the Update_Angle table. Each volley end resets
    /// it to Vector3.right.
    /// </summary>
    Vector3 add_bulletPos;
    DuTimeCheck patternTime;
    float attackAngle;
    /// <summary>
    /// Shots fired so far in the current volley. Update_Angle reads it as the table row, and both
    /// shot routines reset it to 0 when a volley ends.
    /// </summary>
    int attackCount;

    /// <summary>
    /// Pause spent in idle between skills, set to 2 s in _init.
    /// </summary>
    DuTimeCheck IdleTime;
    /// <summary>
    /// Period of the warning colour flash in _Process_Idle, set to 0.1 s in _init.
    /// </summary>
    DuTimeCheck SkillStartTime;
    [SerializeField]
    protected bool icanRecall;
    [SerializeField]
    protected DuTimeCheck RecallDelayTime;
    public float recallTime;

    /// <summary>
    /// While false, the next Select_Pattern loads a plain move instead of SelectPattern. It starts
    /// false, and a finished rush sets it back to false.
    /// </summary>
    bool firstStartFlag;

    Vector3 teleportPos;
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
    /// <summary>
    /// Counts growth ticks during the size change, from 0 to 10.
    /// </summary>
    protected int scaleChangeCount;

    protected bool scaleUp;
    protected bool scaleDown;
    protected bool scaleChangeCheck;
    /// <summary>
    /// Scale saved when sizeUp starts. ScaleChange grows and shrinks in steps of this value and
    /// restores it at the end.
    /// </summary>
    protected Vector3 originScale;
    protected float originAttackRange;
    [SerializeField]
    private float angle = 0f;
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
    /// <summary>
    /// Set once the rush wind-up has ended, and cleared when the rush finishes.
    /// </summary>
    protected bool attackRushFlag = false;
    protected DuTimeCheck AttackRushDelayTime;


    /// <summary>
    /// Skill chosen by the last Update_Idle. Select_Pattern loads it when the idle time ends.
    /// </summary>
    protected SkillPattern SelectPattern;

    [SerializeField]
    protected boss_type1_con MonsterAniplayer;
    /// <summary>
    /// Delay between the killing hit and the removal of the boss from play.
    /// </summary>
    DuTimeCheck DeadMotionTime;

    /// <summary>
    /// Last cell indices probed by Check_InGridSize, kept as public fields.
    /// </summary>
    public int _tempX = 0;
    public int _tempY = 0;

    /// <summary>
    /// Map size in cells, refreshed on every Check_InGridSize call.
    /// </summary>
    public int du_MaxX = 0;
    public int du_MaxY = 0;

    /// <summary>
    /// Set for any non-move pick; it enables the warning flash in _Process_Idle.
    /// </summary>
    bool changeSkillEffect;
    bool changeSkillStartColor;

    /// <summary>
    /// Angle of the current rush, used to orient the dash effect on every frame of the rush.
    /// </summary>
    float currentRushAngle = 0f;
    /// <summary>
    /// Last on-map position, saved before the body is moved away; DeadEffect scatters its puffs
    /// around it.
    /// </summary>
    Vector3 deadPosition;

    /// <summary>
    /// DeadMotionTime is built here rather than in _init, so it is created once per object. The 1.5
    /// s count is the length of the death animation window.
    /// </summary>
    void Awake()
    {
        DeadMotionTime = new DuTimeCheck();
        DeadMotionTime.Set_timeCount(1.5f);
        _init();
    }

    void FixedUpdate()
    {
        // While the PlayerPrefs key break holds 1, both loops return early and no state step runs.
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

        // Update-driven states are skipped while timeScale is zero. FixedUpdate does not run at
        // timeScale 0 in Unity, so both halves pause together.
        if (Time.timeScale != 0)
        {
            UpAction();
        }


    }
    protected override void basicInit()
    {
        // This local is half the boss's width, not the originScale field. With localScale.x 2 it
        // is 1, so minX is 1.5, and on a map 40 cells wide maxX is 40 * 0.32 - 1.5 = 11.3. The
        // bounds keep the boss's edge half a unit inside the map.
        float originScale = (myTrans.localScale.x * 0.5f);

        // The grid is initialized first, because its map width and height are read on the next
        // lines.
        gameSystemMgr.tileController._grid.Init();
        maxX = gameSystemMgr.tileController._grid.map.width * 0.32f - (0.5f + originScale);
        maxY = gameSystemMgr.tileController._grid.map.height * 0.32f - (0.5f + originScale);
        minX = originScale + 0.5f;
        minY = originScale + 0.5f;

    }

    public override void _init()
    {
        MoveDelayTime = new DuTimeCheck();
        MoveDelayTime.Set_timeCheck(0);
        // Plain move phases use Get_MoveTimeCount() plus 5. Every move end restarts the timer the
        // same way, and Update_Attack sets it without the extra 5.
        MoveDelayTime.Set_timeCount(Get_MoveTimeCount() + 5);
        AttackDelayTime = new DuTimeCheck();
        AttackDelayTime.Set_timeCheck(0);
        AttackDelayTime.Set_timeCount(1.5f);
        AMoveDelayTime = new DuTimeCheck();
        AMoveDelayTime.Set_timeCheck(0);
        AMoveDelayTime.Set_timeCount(1.0f);
        IdleTime = new DuTimeCheck();
        IdleTime.Set_timeCheck(0);
        IdleTime.Set_timeCount(2f);
        SkillStartTime = new DuTimeCheck();
        SkillStartTime.Set_timeCheck(0);
        SkillStartTime.Set_timeCount(0.1f);

        // Skill timers take their durations from serialized fields, so those values must be set
        // before Awake calls _init.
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
        // The integer value of myMoveSlow doubles as the slow aura's duration.
        EnemySlowAttackTime.Set_timeCount((int)myMoveSlow);

        EnemyShowTime = new DuTimeCheck();
        EnemyShowTime.Set_timeCount(2f);

        AttackRushDelayTime = new DuTimeCheck();
        AttackRushDelayTime.Set_timeCount(1.5f);

        myTrans = transform;
        imDead = false;
        icanAttack = true;
        // imAlive starts false, so action() does nothing until Set_Alive or Update_Live switches
        // the boss on.
        imAlive = false;
        actionState = ActionState.idle;
        BulletMg = GameObject.Find("BulletMG").GetComponent<BulletMG>();
        add_bulletPos = Vector3.right;

        // When AttackGrid is off, Update_Angle runs once so that shootPos and add_bulletPos start
        // from row 0 of the table.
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

        // moveSize widens the probe margin used by Check_InGridSize.
        moveSize = 1f;
    }

    void Select_Pattern()
    {
        // The first pick after spawn, and the first pick after each rush, is always a plain move,
        // whatever Update_Idle chose.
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

    protected virtual void Skill_Load(SkillPattern _select)
    {
        switch(_select)
        {
            case SkillPattern.move:
                // Restarting MoveDelayTime here sets how long the move phase lasts before
                // _Process_Move returns to idle.
                MoveDelayTime.Set_timeCount(Get_MoveTimeCount() + 5);
                MoveDelayTime.Update_TimeCheck();
                Init_MovePos();

                // RandomRange(0, 3) returns 0, 1 or 2, so one move in three chases the player
                // (move2) and the other two bounce in a straight line.
                int r = Random.RandomRange(0, 3);

                if (r == 0)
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
                // shotCheck arms _Process_AttackAction, which fires one bullet every 0.1 s
                // until attackCount passes 11.
                shotCheck = true;

                Call_NewEffect("Es_Shot_N01", Vector3.zero, 0.35f);
                break;

            case SkillPattern.attackRush:
                // Update_Attack picks one of eight rush directions and shows its warning arrow.
                // AttackRushDelayTime then holds the boss still for 1.5 s before UpAction starts
                // the dash.
                Update_Attack();
                AttackRushDelayTime.Update_TimeCheck();
                print("attack2");
                actionState = ActionState.attack2;
                break;

            case SkillPattern.recallBomb:
                print("attack3");
                // The bombs appear in _Process_ReCall once RecallDelayTime, seeded from
                // recallTime, has elapsed.
                RecallDelayTime.Update_TimeCheck();
                actionState = ActionState.recall;
                break;

            case SkillPattern.teleport:
                print("TeleportPos");
                // The destination is chosen and marked now, but the boss jumps there only when
                // TeleportTime ends, which gives the player a warning.
                Set_TeleportPos();
                MonsterAniplayer.ingame_character_ani_order("attack");
                TeleportTime.Update_TimeCheck();

                Call_NewEffect("Eb_Move_N01", 2f);

                actionState = ActionState.teleport;
                break;

            case SkillPattern.speedUp:
                print("Speed Up");

                // speedUpCheck must be set before Init_MovePos so that supMovePos is filled. The
                // state then runs as an ordinary move until SpeedUpTime clears the flag.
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
                // The muzzle effect is turned toward the player's position at the moment of
                // casting.
                Call_NewEffect("Es_Shot_N02", Vector3.zero, 0.5f, GetAngle(myTrans.position, TargetOb.position));
                actionState = ActionState.bullet8;
                break;
            case SkillPattern.sizeUp:
                print("scanle Trans");

                Call_NewEffect("Eb_Buff_N02", myTrans.position, 1f);

                // The current scale and attack range are saved as the base that ScaleChange grows
                // from and later restores.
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
                // The aura lasts for the integer value of myMoveSlow, as set in _init.
                EnemySlowAttackTime.Update_TimeCheck();

                Call_D3NewEffect("boss", "skill_slow_deco", new Vector3(0, 0, 30.5f), -1f, 2f);
                if (myMoveSlow == MoveSlow.cho5)
                {
                    Call_D3NewEffect("boss", "skill_slow", new Vector3(0, 0, 30.5f), -1f, 2f);
                }
                else if(myMoveSlow == MoveSlow.cho10)
                {
                    Call_D3NewEffect("boss", "skill_slow", new Vector3(0, 0, 30.5f), -1f, 2f);
                }
                else
                {
                    Call_D3NewEffect("boss", "skill_slow", new Vector3(0, 0, 30.5f), -1f, 2f);
                }
                Init_MovePos();
                break;

            case SkillPattern.straightBeam:
                print("straightBeam");
                actionState = ActionState.straightBeam;
                 MonsterAniplayer.ingame_character_ani_order("attack");
                EnemyBeamTime.Update_TimeCheck();
                // The beam direction is fixed to where the player stands now. _Process_Beam tests
                // the hit against it when EnemyBeamTime ends.
                beamPos = TargetOb.position;
                angle = GetAngle(myTrans.position, beamPos);

                Call_NewEffect("Es_Shot_N03", Vector3.zero, 0.5f, angle);
                break;


            case SkillPattern.showtime:
                print("showTime");
                // Showtime only plays an animation and returns to idle when EnemyShowTime fires.
                actionState = ActionState.showTime;
                EnemyShowTime.Update_TimeCheck(0.5f);
                int m = UnityEngine.Random.Range(0, 2);
                if (m == 1)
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

    protected virtual void _Process_AttackSlow()
    {
        // When the aura time ends, slowMoveBoss is cleared so the flag does not outlast the skill.
        if (EnemySlowAttackTime.TimeCheck())
        {
            Call_D3NewEffect("boss", "skill_slow_off", Vector3.zero, -1f, 2f);
            Update_Idle();
            characterbase.slowMoveBoss = false;
        }
        else
        {
            // Within twice attackDistance the flag is set, and beyond that it is cleared, so it
            // tracks the player's distance on every frame of the skill. With attackDistance 1.5
            // the aura reaches 3 units.
            if(Vector3.Distance(myTrans.position, TargetOb.position) < attackDistance * 2)
            {
                characterbase.slowMoveBoss = true;
            }
            else
            {
                characterbase.slowMoveBoss = false;
            }

            Vector3 tempMovePos = myTrans.position + movePos;
            Update_Direct(movePos.x, movePos.y);

            // A blocked step plays the attack animation and bounces through Decide_posSize instead
            // of moving forward.
            if (Check_InGridSize(tempMovePos))
            {
                myTrans.position = tempMovePos;
            }
            else
            {
                MonsterAniplayer.ingame_character_ani_order("attack");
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
    
    protected override void action()
    {
        // A boss that is not alive, whether before spawn or after death, skips all state logic.
        if (!imAlive) return;

        // The move, move2, attack2 and attackSlow states are absent here because UpAction runs
        // them from Update.
        switch (actionState)
        {
            case ActionState.idle:
                _Process_Idle();
                break;
            // The hurt state has no handling of its own; it drops back to idle on the next fixed
            // step.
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

    protected virtual void _Process_Beam()
    {
        if (EnemyBeamTime.TimeCheck())
        {
            Call_NewEffect("Ea_Shot_N03", Vector3.zero, 0.5f, angle);
            // The hit test compares the player's position at this moment with the angle stored
            // when the beam was cast.
            RangeAttack();
            Update_Idle();
        }
    }

    public void RangeAttack()
    {
        if (gameSystemMgr.IsGrid())
        {
            // The beam hits only within 30 units and, through Get_AttackAngle, only near the
            // stored beam angle.
            if (Vector3.Distance(myTrans.position, TargetOb.position) < 30)
            {
                if (Get_AttackAngle(TargetOb.position))
                {
                    MonsterAniplayer.ingame_character_ani_order("attack");
                    gameSystemMgr.LifeLog("mon crash");
                    characterbase.ImHurt(attack);
                }
            }
        }
    }


    protected virtual void _Process_Bomb()
    {
        if (EnemyBombTime.TimeCheck())
        {
            //터지는 이팩트
            Call_NewEffect("Ea_Area_N01", Vector3.zero, 0.25f);

            // The blast hurts the player within twice attackDistance of the boss's own position.
            if (Vector3.Distance(myTrans.position, TargetOb.position) < attackDistance*2)
            {
                gameSystemMgr.LifeLog("mon crash");
                characterbase.ImHurt(attack);
            }
            Update_Idle();
        }
    }


    protected virtual void SasinRecall()
    {
        if (SasinRecallTime.TimeCheck())
        {
            // Asks EnemyMg for one appearance once SasinRecallTime has passed, then returns to
            // idle.
            EnemyMg.Set_ApperSasin(1);
            Update_Idle();
        }
    }

    protected virtual void ScaleChange()
    {
        if(scaleUp)
        {
            if( ScaleChangeTime.TimeCheck())
            {
                // Ten growth ticks each add 20% of the saved scale and range, so both end at three
                // times their base: a base scale of 1 reaches 3.0, and a range of 2 reaches 6.
                if (scaleChangeCount < 10)
                {
                    Call_NewEffect("Eb_Buff_N02", myTrans.position, 1f);
                    myTrans.localScale = new Vector3(myTrans.localScale.x + originScale.x * 0.2f, myTrans.localScale.y + originScale.y * 0.2f, myTrans.localScale.z
                        + originScale.z * 0.2f);
                    attackDistance = attackDistance + originAttackRange * 0.2f;
                    ++scaleChangeCount;
                }
                else
                {
                    // The tick after the tenth growth only switches to shrinking and does not
                    // change the size.
                    scaleUp = false;
                    scaleChangeCount = 0;
                    scaleDown = true;

                    Call_NewEffect("Eb_Buff_N03", myTrans.position, 1f);
                }
                ScaleChangeTime.Update_TimeCheck();
            }
        }

        if(scaleDown)
        {
            if(ScaleChangeTime.TimeCheck())
            {           
                Call_NewEffect("Eb_Buff_N03", myTrans.position, 1f);

                // Each shrink removes 30% of the base. From 3.0 the scale goes 2.7, 2.4 and so on
                // to 1.2, then 0.9. At 0.9, which is below the base of 1, scale and range snap
                // back exactly to the saved values and the boss returns to idle.
                myTrans.localScale = new Vector3(myTrans.localScale.x - originScale.x * 0.3f, myTrans.localScale.y - originScale.y * 0.3f, myTrans.localScale.z
                                - originScale.z * 0.3f);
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
        }
        // The boss keeps moving during the size change, but it uses the point-only Check_InGrid
        // and Decide_pos rather than the size-aware checks used by the other movement states.
        Vector3 tempMovePos = myTrans.position + movePos;
        if (Check_InGrid(tempMovePos))
        {
            myTrans.position = tempMovePos;
        }
        else
        {
            MonsterAniplayer.ingame_character_ani_order("walk");
            myTrans.position = Decide_pos();
        }

        // The contact test uses the current attackDistance, which may be enlarged, so a grown boss
        // hurts from farther away.
        if (Vector3.Distance(myTrans.position, TargetOb.position) < attackDistance)
        {
            if (gameSystemMgr.IsGrid())
            {
                gameSystemMgr.LifeLog("mon crash");
                characterbase.ImHurt(attack);
            }
        }

    }

    /// <summary>
    /// Fires 7 aimed bullets, 0.1 s apart. Each target is offset horizontally by 2 to 5.5
    /// units, to the right one time in three and to the left otherwise, so the spread is lopsided.
    /// </summary>
    protected virtual void _Process_Bullet8Attack()
    {
        // An attackCount of 0 skips the delay check, so the first bullet leaves at once. Later
        // bullets wait for AttackTimeDelay, which is set 0.1 s after the previous bullet.
        if (shotCheck && (attackCount == 0 || Time.timeSinceLevelLoad >= AttackTimeDelay))
        {
            Update_Angle();

            if (attackCount < 7)
            {
                Vector3 tempPos = Vector3.right;
                int r = Random.Range(4, 12);
                int r2 = Random.Range(0, 3);
                if (r2 == 0)
                {    
                    tempPos *= r * 0.5f;
                }
                else
                {
                    tempPos *= -r * 0.5f;
                }

                // The angle and the target are recomputed for each bullet, so a moving player is
                // tracked throughout the volley.
                float angle = GetAngle(myTrans.position, TargetOb.position);
                BulletMg.Shoot_Bullet(myTrans.position, angle, TargetOb.position + tempPos);
                AttackTimeDelay = Time.timeSinceLevelLoad + 0.1f;
                ++attackCount;
                icanAttack = false;
            }
            else
            {
                // After the seventh bullet the routine needs one more pass to finish. That eighth
                // pass fires nothing, sets the next allowed attack attackCoolTime later, and
                // resets the counter.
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


    #region Skill Pattern

    protected virtual void Update_Idle()
    {
        actionState = ActionState.idle;
        IdleTime.Update_TimeCheck();

        // skillPattern must hold at least one entry. Repeated entries weight the draw: a list of
        // {move, move, bullet8} picks move two times in three.
        int r = UnityEngine.Random.Range(0, skillPattern.Length);
        SelectPattern = skillPattern[r];

        // Non-move picks get a wind-up animation and start the flash timer that _Process_Idle uses
        // as a warning.
        if (SelectPattern != SkillPattern.move)
        {
            print("SelectPattern : " + SelectPattern);
            int r2 = UnityEngine.Random.Range(0, 2);

            if( r2 == 0)
            {
               MonsterAniplayer.ingame_character_ani_order("action_02");
            }
            else if( r2 == 1)
            {
               MonsterAniplayer.ingame_character_ani_order("action_02");
            }

            SkillStartTime.Update_TimeCheck();

        }

        if (SelectPattern != SkillPattern.move || SelectPattern == SkillPattern.showtime)
        {
            changeSkillEffect = true;
        }
    }

    protected virtual void _Process_Teleport()
    {
        if (TeleportTime.TimeCheck())
        {
            myTrans.position = teleportPos;
            MonsterAniplayer.ingame_character_ani_order("attack");
            Update_Idle();
        }
    }

    protected override void _Process_ReCall()
    {
        // Bombs are placed by Create_Boomb once RecallDelayTime ends, then the boss returns to
        // idle.
        if (RecallDelayTime.TimeCheck())
        {
            MonsterAniplayer.ingame_character_ani_order("attack");
            Create_Boomb();
            Update_Idle();
        }
    }

    protected virtual void _Process_Recall3()
    {
        // Enemies are placed by Recall_Enemy once EnemyRecallTime ends.
        if (EnemyRecallTime.TimeCheck())
        {
            MonsterAniplayer.ingame_character_ani_order("attack");
            Recall_Enemy();
            Update_Idle();
        }
    }



    public void Set_TeleportPos()
    {
        int r = UnityEngine.Random.Range(2, 4);
        int rt = 0;
        int count = 0;
        Vector3 pos = Vector3.zero;
        Vector3 myPos = myTrans.position;

        do
        {
            count++;
            // Random.Range with ints excludes its upper bound, so each offset is a whole number
            // from -10 to 9 units.
            Vector3 tempNode = new Vector3(UnityEngine.Random.Range(-10, 10), UnityEngine.Random.Range(-10, 10), 0);
            Vector3 CreatePos = myPos + tempNode;

            // Clamping to the bounds from basicInit keeps each candidate inside the map before the
            // grid test.
            if (maxX < CreatePos.x)
            {
                CreatePos = new Vector3(maxX, CreatePos.y, CreatePos.z);
            }

            if (minX > CreatePos.x)
            {
                CreatePos = new Vector3(minX, CreatePos.y, CreatePos.z);
            }

            if (maxY < CreatePos.y)
            {
                CreatePos = new Vector3(CreatePos.x, maxY, CreatePos.z);
            }

            if (minY > CreatePos.y)
            {
                CreatePos = new Vector3(CreatePos.x, minY, CreatePos.z);
            }

            // The first candidate accepted by Create_InGrid becomes the destination.
            if (Create_InGrid(CreatePos))
            {
                pos = CreatePos;
                rt++;
            }


            if (rt != 0)
            {
                break;
            }

            else if (count > 100)
            {
                // After 101 rejected candidates the method gives up. teleportPos keeps its
                // previous value and no destination effect is shown.
                return;
            }
        } while (true);

        teleportPos = pos;

        Call_NewEffect("Es_Move_N01", teleportPos, 2f);
    }


    public void Recall_Enemy()
    {
        int count = 0;
        int c = 0;
        // One slot per enemy to summon. Slots that are never filled stay at Vector3.zero.
        Vector3[] recallPos = new Vector3[enemyRecallNum];

        Vector3 myPos = myTrans.position;

        do
        {
            c++;
            Vector3 tempNode = new Vector3(UnityEngine.Random.Range(-10, 10), UnityEngine.Random.Range(-10, 10), 0);
            Vector3 CreatePos = myPos + tempNode;

            //불필요한 레이어 연산을 위한 몬스터 소환 가능한 위치값 미리 지정
            if (maxX < CreatePos.x)
            {
                CreatePos = new Vector3(maxX, CreatePos.y, CreatePos.z);
            }

            if (minX > CreatePos.x)
            {
                CreatePos = new Vector3(minX, CreatePos.y, CreatePos.z);
            }

            if (maxY < CreatePos.y)
            {
                CreatePos = new Vector3(CreatePos.x, maxY, CreatePos.z);
            }

            if (minY > CreatePos.y)
            {
                CreatePos = new Vector3(CreatePos.x, minY, CreatePos.z);
            }

            if (Create_InGrid(CreatePos))
            {
                bool overLap = false;
                // Repeated positions are rejected. Empty slots hold zero, which a clamped
                // candidate cannot equal while minX and minY are above zero.
                for (int j = 0; j < recallPos.Length; j++)
                {
                    if (recallPos[j] == CreatePos)
                    {
                        overLap = true;
                        break;
                    }
                }

                if (!overLap)
                {
                    recallPos[count] = CreatePos;
                    count++;
                }
                if (c > 100)
                {
                    return;
                }
            }
            // The search stops once enemyRecallNum distinct spots are found; for example, with
            // enemyRecallNum 3 it stops when count reaches 3.
            if (count > enemyRecallNum - 1)
            {

                break;
            }
            else if (c > 100)
            {
                // After more than 100 tries the summon is dropped entirely. No effect plays and no
                // enemy appears, even if some spots were already found.
                return;
            }

        } while (true);

        Call_NewEffect("Eb_Summon_N01", 1f);

        for (int j = 0; j < recallPos.Length; j++)
        {
            EnemyMg.Recall_Enemy(recallPos[j]);
        }
    }


    public void Create_Boomb()
    {
        // Places two or three bombs, because the int upper bound is exclusive.
        int randomBoomb = UnityEngine.Random.Range(2, 4);
        int count = 0;
        int c = 0;
        Vector3[] recallPos = new Vector3[randomBoomb];
        Vector3 myPos = myTrans.position;

        do
        {
            c++;
            Vector3 tempNode = new Vector3(UnityEngine.Random.Range(-10, 10), UnityEngine.Random.Range(-10, 10), 0);
            Vector3 CreatePos = myPos + tempNode;

            //불필요한 레이어 연산을 위한 몬스터 소환 가능한 위치값 미리 지정
            if (maxX < CreatePos.x)
            {
                CreatePos = new Vector3(maxX, CreatePos.y, CreatePos.z);
            }

            if (minX > CreatePos.x)
            {
                CreatePos = new Vector3(minX, CreatePos.y, CreatePos.z);
            }

            if (maxY < CreatePos.y)
            {
                CreatePos = new Vector3(CreatePos.x, maxY, CreatePos.z);
            }

            if (minY > CreatePos.y)
            {
                CreatePos = new Vector3(CreatePos.x, minY, CreatePos.z);
            }

            if (Create_InGrid(CreatePos))
            {
                bool overLap = false;
                for (int j = 0; j < recallPos.Length; j++)
                {
                    if (recallPos[j] == CreatePos)
                    {
                        overLap = true;
                        break;
                    }
                }

                if (!overLap)
                {
                    recallPos[count] = CreatePos;
                    count++;
                }
            }

            if (count > randomBoomb - 1)
            {
                break;
            }
            else if (c > 100)
            {
                // This uses the same all-or-nothing give-up after 100 tries as Recall_Enemy.
                return;
            }
        } while (true);


        for (int j = 0; j < recallPos.Length; j++)
        {
            EnemyMg.Apper_BoobmEnemy(recallPos[j]);
        }
    }

    public Vector3 Get_RecallPos()
    {
        int r = UnityEngine.Random.Range(0, 4);
        Vector3 pos = Vector3.zero;

        switch (r)
        {
            case 0:
                pos = new Vector3(0, 2f, 0);
                break;
            case 1:
                pos = new Vector3(2f, 0, 0);
                break;
            case 2:
                pos = new Vector3(0, -2f, 0);
                break;
            case 3:
                pos = new Vector3(-2f, 0, 0);
                break;
        }

        // The result is the boss's own x and y, with z fixed at -0.2.
        pos = new Vector3(myTrans.position.x, myTrans.position.y, -0.2f);
        return pos;
    }

    protected override bool Check_InGridSize(Vector3 _pos)

    {
        int curr = 0;

        // plus is half of the boss's width plus moveSize, so each probe lands just beyond its
        // edge. With localScale.x 2 and moveSize 1, plus is 1.5.
        float plus = (myTrans.localScale.x + moveSize) * 0.5f;

        bool isOnMoveGrid = false;

        du_MaxX = gameSystemMgr.tileController._grid.map.width;
        du_MaxY = gameSystemMgr.tileController._grid.map.height;

        // Only the directions returned by Get_MoveCheckDirect are probed. If it returns none,
        // isOnMoveGrid stays false and the method returns false.
        foreach (int dir in Get_MoveCheckDirect())
        {
            if (dir == (int)DIR.downRight)
            {
                // Multiplying by 3.125, which is 1 / 0.32, turns world units into cell indices,
                // matching the 0.32 units per cell used in basicInit. For example, x 6.5 gives
                // cell 20.
                _tempX = (int)((_pos.x + plus) * 3.125f);
                _tempY = (int)((_pos.y - plus) * 3.125f);

                // The indices pass through Check_MapIndex_x and Check_MapIndex_y before gridMap is
                // indexed.
                _tempX = Check_MapIndex_x(_tempX);
                _tempY = Check_MapIndex_y(_tempY);

                curr = gameSystemMgr.gridMap[_tempX, _tempY];
            }
            else if (dir == (int)DIR.right)
            {
                _tempX = (int)((_pos.x + plus) * 3.125f);
                _tempY = (int)(_pos.y * 3.125f);

                _tempX = Check_MapIndex_x(_tempX);
                _tempY = Check_MapIndex_y(_tempY);

                curr = gameSystemMgr.gridMap[_tempX, _tempY];
            }
            else if (dir == (int)DIR.upRight)
            {
                _tempX = (int)((_pos.x + plus) * 3.125f);
                _tempY = (int)((_pos.y + plus) * 3.125f);

                _tempX = Check_MapIndex_x(_tempX);
                _tempY = Check_MapIndex_y(_tempY);

                curr = gameSystemMgr.gridMap[_tempX, _tempY];
            }
            else if (dir == (int)DIR.up)
            {
                _tempX = (int)(_pos.x * 3.125f);
                _tempY = (int)((_pos.y + plus) * 3.125f);

                _tempX = Check_MapIndex_x(_tempX);
                _tempY = Check_MapIndex_y(_tempY);

                curr = gameSystemMgr.gridMap[_tempX, _tempY];
            }
            else if (dir == (int)DIR.upLeft)
            {
                _tempX = (int)((_pos.x - plus) * 3.125f);
                _tempY = (int)((_pos.y + plus) * 3.125f);

                _tempX = Check_MapIndex_x(_tempX);
                _tempY = Check_MapIndex_y(_tempY);

                curr = gameSystemMgr.gridMap[_tempX, _tempY];
            }
            else if (dir == (int)DIR.left)
            {
                _tempX = (int)((_pos.x - plus) * 3.125f);
                _tempY = (int)(_pos.y * 3.125f);

                _tempX = Check_MapIndex_x(_tempX);
                _tempY = Check_MapIndex_y(_tempY);

                curr = gameSystemMgr.gridMap[_tempX, _tempY];
            }
            else if (dir == (int)DIR.downLeft)
            {
                _tempX = (int)((_pos.x - plus) * 3.125f);
                _tempY = (int)((_pos.y - plus) * 3.125f);

                _tempX = Check_MapIndex_x(_tempX);
                _tempY = Check_MapIndex_y(_tempY);

                curr = gameSystemMgr.gridMap[_tempX, _tempY];
            }
            else if (dir == (int)DIR.down)
            {
                _tempX = (int)(_pos.x * 3.125f);
                _tempY = (int)((_pos.y - plus) * 3.125f);

                _tempX = Check_MapIndex_x(_tempX);
                _tempY = Check_MapIndex_y(_tempY);

                curr = gameSystemMgr.gridMap[_tempX, _tempY];
            }


            // A single blocked, empty or hole cell at any probe rejects the whole position.
            if (curr != gameSystemMgr.blockImageNumber && curr != gameSystemMgr.emptyImageNumber && curr != gameSystemMgr.holeImageNumber)
            {
                isOnMoveGrid = true;
            }
            else
            {
                return false;
            }

        }

        return isOnMoveGrid;
    }

    /// <summary>
    /// Fires 12 shots, 0.1 s apart. The spawn point and direction for each shot come from
    /// the Update_Angle table row for the current attackCount (0 to 11).
    /// </summary>
    protected override void _Process_AttackAction()
    {
        if (shotCheck && (attackCount == 0 || Time.timeSinceLevelLoad >= AttackTimeDelay))
        {
            // Update_Angle reads attackCount before it is incremented, so shot n uses table row n.
            Update_Angle();
            BulletMg.Shoot_Bullet3(shootPos, 0f, add_bulletPos);

            // The row 11 shot fires before this test, so the volley ends right after its twelfth
            // bullet. Bullet8, by contrast, ends on a pass that fires nothing.
            if (attackCount < 11)
            {
                AttackTimeDelay = Time.timeSinceLevelLoad + 0.1f;
                ++attackCount;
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

    protected override void _Process_Idle()
    {
        // For skills other than move and showtime, the colour toggles between 3 and 0 every
        // SkillStartTime period, which is 0.1 s, throughout the idle pause.
        if(SelectPattern != SkillPattern.showtime && SelectPattern != SkillPattern.move && changeSkillEffect)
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

        if (IdleTime.TimeCheck())
        {
            // The colour is reset before the skill loads, so a flash never carries over into the
            // skill.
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
                // Nothing happens in attack2 until the 1.5 s wind-up started in Skill_Load ends.
                // After that the dash runs every frame.
                if (AttackRushDelayTime.TimeCheck())
                {
                    if (!attackRushFlag)
                    {
                        attackRushFlag = true;
                    }

                    _Process_Attack2();
                }
                break;
            case ActionState.attackSlow:
                _Process_AttackSlow();
                break;
        }
    }

    /// <summary>
    /// Bounce used by ScaleChange. It probes the X-only and Y-only moves. If only X is free, Y is
    /// flipped; if only Y is free, X is flipped; if both or neither are free, both are flipped. The
    /// velocity it flips is supMovePos when speed-up is on, otherwise movePos.
    /// </summary>
    Vector3 Decide_pos()
    {
        Vector3 pos = Vector3.zero;
        int r = 0;
        // The axis probes use whichever velocity is active. r adds 1 for a free X and 2 for a free
        // Y, so a value of 3 falls through to the flip-both branch.
        Vector3 probe = speedUpCheck ? supMovePos : movePos;

        pos = myTrans.position + new Vector3(probe.x, 0, 0);
        if (Check_InGrid(pos))
        {
            r++;
        }

        pos = myTrans.position + new Vector3(0, probe.y, 0);
        if (Check_InGrid(pos))
        {
            r += 2;
        }

        if (r == 2)
        {
            if( !speedUpCheck)
                movePos = new Vector3(movePos.x * -1, movePos.y, 0);
            else
                supMovePos = new Vector3(supMovePos.x * -1, supMovePos.y, 0);
        }
        else if (r == 1)
        {
            if (!speedUpCheck)
                movePos = new Vector3(movePos.x, movePos.y * -1, 0);
            else
                supMovePos = new Vector3(supMovePos.x, supMovePos.y * -1, 0);
        }
        else
        {
            if (!speedUpCheck)
            {
                movePos *= -1;
            }
            else
            {
                supMovePos *= -1;
            }
        }

        // The returned point is one step along the reflected velocity. Callers assign it to the
        // position without testing it again.
        if (speedUpCheck)
        {
            pos = myTrans.position + supMovePos;
        }
        else
        {
            pos = myTrans.position + movePos;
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
        return pos;
    }

    protected override Vector3 Decide_posSize()
    {
        Vector3 pos = Vector3.zero;
        int r = 0;
        Vector3 probe = speedUpCheck ? supMovePos : movePos;

        // This uses the same reflection as Decide_pos, but each probe goes through the size-aware
        // Check_InGridSize, and the facing is left unchanged.
        pos = myTrans.position + new Vector3(probe.x, 0, 0);
        if (Check_InGridSize(pos))
        {
            r++;
        }

        pos = myTrans.position + new Vector3(0, probe.y, 0);
        if (Check_InGridSize(pos))
        {
            r += 2;
        }

        if (r == 2)
        {
            if (!speedUpCheck)
                movePos = new Vector3(movePos.x * -1, movePos.y, 0);
            else
                supMovePos = new Vector3(supMovePos.x * -1, supMovePos.y, 0);
        }
        else if (r == 1)
        {
            if (!speedUpCheck)
                movePos = new Vector3(movePos.x, movePos.y * -1, 0);
            else
                supMovePos = new Vector3(supMovePos.x, supMovePos.y * -1, 0);
        }
        else
        {
            if (!speedUpCheck)
                movePos *= -1;
            else
                supMovePos *= -1;
        }

        if (!speedUpCheck)
            pos = myTrans.position + movePos;
        else
            pos = myTrans.position + supMovePos;

        return pos;
    }


    void _Process_Attack2()
    {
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
            Call_D3NewEffect("boss", "skill_dash", Vector3.zero, currentRushAngle);

            // Each frame the boss moves twice movePos. Update_Attack set movePos to direction *
            // speed * 0.04, so with speed 5 a diagonal rush advances (0.4, 0.4) per frame.
            Vector3 tempMovePos = myTrans.position + movePos * 2f;
            Update_Direct(movePos.x, movePos.y);

            if (Check_InGridSize(tempMovePos))
            {
                myTrans.position = tempMovePos;
            }
            else
            {
                // Hitting a wall ends the rush at once, and clearing firstStartFlag makes the next
                // skill a plain move.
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

    protected override void _Process_Move()
    {
        // Speed-up ends on its own timer, independently of the move phase.
        if(SpeedUpTime.TimeCheck())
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
            Vector3 tempMovePos;
            if (speedUpCheck)
            {
                tempMovePos = myTrans.position + supMovePos;
                Update_Direct(supMovePos.x, supMovePos.y);
            }
            else
            {
                tempMovePos = myTrans.position + movePos;
            }
            Update_Direct(movePos.x, movePos.y);

            if (Check_InGridSize(tempMovePos))
            {
                myTrans.position = tempMovePos;
            }
            else
            {
                MonsterAniplayer.ingame_character_ani_order("wall");
                myTrans.position = Decide_posSize();
            }

            Check_GridLine(myTrans.position);

            // Contact damage applies on each frame the player stays within attackDistance while
            // IsGrid is true, and the move carries on.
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
            // The direction is re-aimed at the player every frame. Its step length is speed *
            // 0.02, which is 0.1 with speed 5, multiplied by speedUpPercent while sped up.
            Vector3 tempMovePos = TargetOb.position - myTrans.position;
            tempMovePos.Normalize();
            Update_Direct(tempMovePos.x, tempMovePos.y);
            if (speedUpCheck)
            {
                tempMovePos = myTrans.position + tempMovePos * this.speed * speedUpPercent * 0.02f;
            }
            else
            {
                tempMovePos = myTrans.position + tempMovePos * this.speed * 0.02f;
            }

            if (Check_InGridSize(tempMovePos))
            {
                myTrans.position = tempMovePos;
            }
            else
            {
                // Unlike a straight move, a chase that meets a wall ends its phase after one
                // bounce.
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
                    // A chase also ends right after it touches the player, so contact damage lands
                    // once per chase.
                    MoveDelayTime.Set_timeCount(Get_MoveTimeCount() + 5);
                    MoveDelayTime.Update_TimeCheck();
                    Update_Idle();
                }
            }
        }


    }


    #endregion

    void Init_MovePos()
    {
        float yMove = 0;

        float r = UnityEngine.Random.Range(0.1f, 1.0f);
        // r is rounded to the nearest tenth, so 0.47 becomes 0.5. The guard covers a value that
        // rounds to zero.
        r = Mathf.Round(r / 0.1f) * 0.1f;
        if (r == 0)    //0일 가능성이 있음 불상사 방지
            r = 0.1f;

        if (UnityEngine.Random.Range(0, 2) == 0)
        {
            yMove = 1;
        }
        else
        {
            yMove = -1;
        }

        if (UnityEngine.Random.Range(0, 2) == 0)
        {
            r *= -1;
        }

        // supMovePos is rebuilt only while speedUpCheck is on, whereas movePos is rebuilt on every
        // call. With r 0.5, yMove -1 and speed 5, movePos is (0.05, -0.1, 0).
        if (speedUpCheck)
        {

            supMovePos = new Vector3(r, yMove, 0) * this.speed * speedUpPercent * 0.02f;
        }
            movePos = new Vector3(r, yMove, 0) * this.speed * 0.02f;
    }

    public override void Update_Live(Vector3 _pos)
    {
        // A fresh random velocity is drawn before the boss is placed and switched on.
        Init_MovePos();
        imDead = false;
        myTrans.position = _pos;
        imAlive = true;
        nowHp = maxHp;
        actionState = ActionState.idle;
    }

    public override void ImHurt(Vector3 _pos, bool _nonPush = false, int _attack = 1, bool _dead = false, bool resultScore = false)
    {
        // Hits are ignored while the boss is dead or inactive, which includes the whole death
        // animation window.
        if (imDead || !imAlive) return;
        isResultScore = resultScore;
        nowHp -= _attack;
        // Every hit lowers nowHp, but death also needs _dead to be true. With _dead false the boss
        // keeps acting at zero or negative hp.
        if (_dead && nowHp <= 0)
        {
            imDead = true;
            // Death clears the slow flag so the aura cannot outlast the boss, drops the gold item,
            // and starts the 1.5 s DeadMotionTime.
            characterbase.slowMoveBoss = false;
            EnemyMg.ShowItem(myTrans.localPosition, myGold);
            actionState = ActionState.dead;
            DeadMotionTime.Update_TimeCheck();
        }
    }

    public override void Set_Alive(bool _bool)
    {
        imAlive = _bool;

        // A new velocity is drawn each time the alive flag is set, whether it is set on or off.
        Init_MovePos();
    }

    Vector3 Get_ChargeDirect()
    {
        // There are eight directions, 45 degrees apart and running clockwise from up: case 1 is
        // (1, 1) at 45, and case 4 is (0, -1) at 180. The vectors are not normalized, so diagonal
        // steps are about 1.41 times longer.
        int r = UnityEngine.Random.Range(0, 8);
        Vector3 pos = Vector3.zero;

        switch (r)
        {
            case 0:
                pos = new Vector3(0, 1, 0);
                Call_D3NewEffect("boss", "warning_attack", Vector3.zero, -1f, 5f);
                Call_D3NewEffect("boss", "arrow1_1way", Vector3.zero, 0f, 5f);
                currentRushAngle = 0;
                break;
            case 1:
                pos = new Vector3(1, 1, 0);
                Call_D3NewEffect("boss", "warning_attack", Vector3.zero, -1f, 5f);
                Call_D3NewEffect("boss", "arrow1_1way", Vector3.zero, 45f, 5f);
                currentRushAngle = 45;
                break;
            case 2:
                pos = new Vector3(1, 0, 0);
                Call_D3NewEffect("boss", "warning_attack", Vector3.zero, -1f, 5f);
                Call_D3NewEffect("boss", "arrow1_1way", Vector3.zero, 90f, 5f);
                currentRushAngle = 90;
                break;
            case 3:
                pos = new Vector3(1, -1, 0);
                Call_D3NewEffect("boss", "warning_attack", Vector3.zero, -1f, 5f);
                Call_D3NewEffect("boss", "arrow1_1way", Vector3.zero, 135f, 5f);
                currentRushAngle = 135;
                break;
            case 4:
                pos = new Vector3(0, -1, 0);
                Call_D3NewEffect("boss", "warning_attack", Vector3.zero, 1f, 5f);
                Call_D3NewEffect("boss", "arrow1_1way", Vector3.zero, 180f, 5f);
                currentRushAngle = 180;
                break;
            case 5:
                pos = new Vector3(-1, -1, 0);
                Call_D3NewEffect("boss", "warning_attack", Vector3.zero, 1f, 5f);
                Call_D3NewEffect("boss", "arrow1_1way", Vector3.zero, 225f, 5f);
                currentRushAngle = 225;
                break;
            case 6:
                pos = new Vector3(-1, 0, 0);
                Call_D3NewEffect("boss", "warning_attack", Vector3.zero, 1f, 5f);
                Call_D3NewEffect("boss", "arrow1_1way", Vector3.zero, 270f, 5f);
                currentRushAngle = 270;
                break;
            case 7:
                pos = new Vector3(-1, 1, 0);
                Call_D3NewEffect("boss", "warning_attack", Vector3.zero, 1f, 5f);
                Call_D3NewEffect("boss", "arrow1_1way", Vector3.zero, 315f, 5f);
                currentRushAngle = 315;
                break;
        }

        return pos;
    }

    void Update_Attack()
    {
        movePos = Get_ChargeDirect() * speed * 2f * 0.02f;
        // The rush uses the base move count, without the extra 5 that plain moves get.
        MoveDelayTime.Set_timeCount(Get_MoveTimeCount());
        MoveDelayTime.Update_TimeCheck();
    }

    protected override void _Process_Dead()
    {
        // imDead stays set while the state stays dead until the timer fires. During that
        // window, ImHurt's imDead guard keeps blocking hits.
        imDead = true;
        MonsterAniplayer.ingame_character_ani_order("dead");
        // After 1.5 s the boss is taken out of play. imAlive false stops action(), EnemyMg is told
        // of the death, and the body is parked at y 10000 rather than destroyed.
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

    IEnumerator DeadEffect()
    {
        // Plays ten death puffs, 0.1 s apart, each placed up to 1.5 units from deadPosition on x
        // and y.
        for(int i=0;i<10;i++)
        {
            float factorX = UnityEngine.Random.Range(-1.5f, 1.5f);
            float factorY = UnityEngine.Random.Range(-1.5f, 1.5f);
            D3newEff4charaBase.special_eff_order("monster", "common_dead", new Vector3(deadPosition.x + factorX, deadPosition.y + factorY, deadPosition.z), 1, 0, 10.0f, 0, 0);
            yield return new WaitForSeconds(0.1f);
        }
    }




    #region Excel
    public void Update_Angle()
    {
        // The table has twelve rows, one per attackCount. Each row sets shootPos to the boss
        // position plus a small offset; row 3, for example, spawns 2 units left with add_bulletPos
        // (-200, 0, 0). A count outside 0 to 11 leaves both values unchanged.
        switch (attackCount)
        {
            case 0:
                add_bulletPos = new Vector3(0, -200, 0);
                shootPos = new Vector3(0, +1, 0);
                shootPos = shootPos + myTrans.position;
                break;
            case 1:
                add_bulletPos = new Vector3(-150, -200, 0);
                shootPos = new Vector3(0.5f, -1, 0);
                shootPos = shootPos + myTrans.position;
                break;
            case 2:
                add_bulletPos = new Vector3(-200, -150, 0);
                shootPos = new Vector3(-1.0f, -0.5f, 0);
                shootPos = shootPos + myTrans.position;
                break;
            case 3:
                add_bulletPos = new Vector3(-200, 0, 0);
                shootPos = new Vector3(-2f, 0, 0);
                shootPos = shootPos + myTrans.position;
                break;
            case 4:
                add_bulletPos = new Vector3(-200, 150, 0);
                shootPos = new Vector3(-2f, 1.5f, 0);
                shootPos = shootPos + myTrans.position;
                break;
            case 5:
                add_bulletPos = new Vector3(-150, 200, 0);
                shootPos = new Vector3(-1.5f, 2f, 0);
                shootPos = shootPos + myTrans.position;
                break;
            case 6:
                add_bulletPos = new Vector3(0, 200, 0);
                shootPos = new Vector3(0, 2, 0);
                shootPos = shootPos + myTrans.position;
                break;
            case 7:
                add_bulletPos = new Vector3(150, 200, 0);
                shootPos = new Vector3(1.5f, 2, 0);
                shootPos = shootPos + myTrans.position;
                break;
            case 8:
                add_bulletPos = new Vector3(200, 150, 0);
                shootPos = new Vector3(2f, 1.5f, 0);
                shootPos = shootPos + myTrans.position;
                break;
            case 9:
                add_bulletPos = new Vector3(200, -150, 0);
                shootPos = new Vector3(2f, -0.5f, 0);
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
    protected bool Get_AttackAngle(Vector3 Pos)
    {
        float angle = GetAngle(myTrans.position, Pos);

        // temp is the gap between the stored beam angle and the bearing from the boss to Pos.
        float temp = this.angle - angle;

        // This wraps the gap across 0/360 when the stored angle is below 10 and the bearing is
        // above 350. A stored angle of 2 with a bearing of 359 gives 2 + 360 - 359 = 3, a hit,
        // rather than 357.
        if (this.angle < 10 && angle > 350)
        {
            temp = this.angle + 360 - angle;
        }

        temp = Mathf.Abs(temp);

        // Any gap under 5 degrees counts as aligned.
        if (temp < 5)
        {
            return true;
        }

        // As a second test, the two angles also match when they round up to the same whole degree.
        int ceilAngle = Mathf.CeilToInt(angle);
        int ceilUPAngle = Mathf.CeilToInt(this.angle);
        if (ceilAngle == ceilUPAngle)
        {
            return true;
        }
        return false;
    }
    #endregion
}
