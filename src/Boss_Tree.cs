/*
 * Runs a tree boss as a state machine over actionState. FixedUpdate calls action() for the timed
 * skill states, and Update calls UpAction() for the per-frame movement states (move, move2,
 * attack2, attackSlow). Both are skipped while the PlayerPrefs key "break" is 1. Each skill ends
 * by calling Update_Idle, which picks the next SkillPattern at random and restarts IdleTime.
 * _Process_Idle then flashes a warning colour and hands off to Select_Pattern and Skill_Load,
 * which set the new state and restart its DuTimeCheck timer. Movement is validated against
 * gameSystemMgr.gridMap and bounces off invalid cells, and closeness within attackDistance hurts
 * the player while IsGrid() holds.
 */
using UnityEngine;
using System.Collections;

public class Boss_Tree : EnemyBase 
{
    private Vector3 targetPos;
    private DuTimeCheck patternTime;
   
    /// <summary>
    /// Set true by the bullet360 and bullet8 skill loads and gates firing in _Process_AttackAction
    /// and _Process_Bullet8Attack. Each volley clears it when it finishes, so a new volley needs a
    /// new Skill_Load.
    /// </summary>
    [SerializeField]private bool shotCheck;
    [SerializeField]private BulletBase Bulletbase;
    /// <summary>
    /// Whatever the inspector holds here is replaced in _init by the component on the scene object
    /// named "BulletMG".
    /// </summary>
    [SerializeField]private BulletMG BulletMg;
    /// <summary>
    /// World spawn point for the ring volley, rebuilt by Update_Angle from the current attackCount
    /// plus the boss position.
    /// </summary>
    Vector3 shootPos;
    /// <summary>
    /// Direction handed to Shoot_Bullet3. Update_Angle overwrites it per shot, and it goes back to
    /// Vector3.right after each volley.
    /// </summary>
    Vector3 add_bulletPos;
    float attackAngle;
    /// <summary>
    /// Shot index shared by both bullet processes and Update_Angle. While it is 0 the first shot
    /// fires at once, whatever AttackTimeDelay holds from the previous cooldown.
    /// </summary>
    int attackCount;
    
    /// <summary>
    /// How long the boss waits in idle before Select_Pattern runs. The count of 2 is set in _init.
    /// </summary>
    DuTimeCheck IdleTime;
    /// <summary>
    /// Interval between colour flips of the pre-skill warning flash in _Process_Idle, 0.1 per flip.
    /// </summary>
    DuTimeCheck SkillStartTime;
    [SerializeField] protected bool icanRecall;
    /// <summary>
    /// Its count is taken from recallTime inside _init, so the inspector value of recallTime must
    /// be set before Awake runs. Changes made after _init do not reach the timer.
    /// </summary>
    [SerializeField] protected DuTimeCheck RecallDelayTime;
    public float recallTime;
    /// <summary>
    /// False forces the next Select_Pattern to load a plain move and ignore SelectPattern.
    /// _Process_Attack2 clears it when a rush ends, so a rush is always followed by a move.
    /// </summary>
    bool firstStartFlag;
    Vector3 teleportPos;

    /// <summary>
    /// Pool that Update_Idle draws from with uniform odds, so listing a pattern twice doubles its
    /// chance. An empty array makes the index in Update_Idle throw, because Random.Range(0, 0)
    /// returns 0.
    /// </summary>
    [SerializeField] protected SkillPattern[] skillPattern;

    /// <summary>
    /// One timer per timed skill. Skill_Load restarts the matching timer when the skill begins, and
    /// the matching _Process method ends the skill once TimeCheck reports true.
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

    [SerializeField] protected float teleportTime;
    [SerializeField] protected float speedUpTime;
    /// <summary>
    /// While true, Init_MovePos also builds supMovePos and the move routines step with it instead
    /// of movePos. _Process_Move and _Process_Move2 clear it once SpeedUpTime elapses.
    /// </summary>
    [SerializeField] protected bool speedUpCheck;
    [SerializeField] protected float speedUpPercent;
    /// <summary>
    /// Faster copy of the wander step, computed in Init_MovePos only while speedUpCheck is already
    /// true. That is why the speedUp case of Skill_Load sets the flag before calling Init_MovePos.
    /// </summary>
    [SerializeField] protected Vector3 supMovePos;
    /// <summary>
    /// Count used for ScaleChangeTime, the pause between successive grow or shrink ticks in
    /// ScaleChange.
    /// </summary>
    [SerializeField] protected int scaleChangeTime;
    /// <summary>
    /// Counts grow ticks during the sizeUp skill. It is capped at 10, then reset when shrinking
    /// begins.
    /// </summary>
    protected int scaleChangeCount;
    protected bool scaleUp;
    protected bool scaleDown;
    protected bool scaleChangeCheck;
    /// <summary>
    /// Scale and attack range saved when sizeUp starts. Every grow or shrink tick is a fraction of
    /// these, and they are restored exactly when the skill ends.
    /// </summary>
    protected Vector3 originScale;
    protected float originAttackRange;
    /// <summary>
    /// Beam heading in degrees, fixed by Skill_Load when straightBeam is cast. It is reused when
    /// the beam fires and compared against the player by Get_AttackAngle.
    /// </summary>
    [SerializeField] float angle;
    [SerializeField] protected float sasinRecallTime;
    [SerializeField] protected float enemyRecallTime; 
    /// <summary>
    /// Number of distinct spawn points Recall_Enemy must find. It also sizes its position array, so
    /// 0 spawns nothing.
    /// </summary>
    [SerializeField] protected int enemyRecallNum;
    [SerializeField] protected float enemyBombTime; 
    [SerializeField] protected float enemyBeamTime; 
    protected Vector3 beamPos;
    /// <summary>
    /// Chooses the slow-field variant. Its integer enum value is the count given to
    /// EnemySlowAttackTime in _init.
    /// </summary>
    [SerializeField] protected MoveSlow myMoveSlow; 
    /// <summary>
    /// Makes the rush sound play once per rush, on the first frame after the wind-up ends.
    /// </summary>
    protected bool attackRushFlag;
    /// <summary>
    /// Wind-up of 1.5 between loading attackRush and the boss starting to dash.
    /// </summary>
    protected DuTimeCheck AttackRushDelayTime;
    
    /// <summary>
    /// Pattern drawn by Update_Idle and executed by Select_Pattern when the idle period ends.
    /// </summary>
    protected SkillPattern SelectPattern;
    [SerializeField] protected boss_type1_con MonsterAniplayer;
    /// <summary>
    /// Length of the death animation, 1.5, before the boss is removed from play in _Process_Dead.
    /// </summary>
    DuTimeCheck DeadMotionTime;
    
    /// <summary>
    /// Last grid cell indices and map size written by Check_InGridSize on every probe.
    /// </summary>
    public int _tempX;
    public int _tempY;
    public int du_MaxX;
    public int du_MaxY;

    /// <summary>
    /// Set by Update_Idle for non-move patterns and enables the warning flash in _Process_Idle
    /// until the pattern starts.
    /// </summary>
    bool changeSkillEffect;
    bool changeSkillStartColor;
    /// <summary>
    /// Rush heading in degrees chosen by Get_ChargeDirect, passed to the dash effect on each frame
    /// of the rush.
    /// </summary>
    float currentRushAngle;

    /// <summary>
    /// Centre around which DeadEffect scatters its death bursts.
    /// </summary>
    Vector3 deadPosition;


    void Awake()
    {
        // Created here rather than in _init, so calling _init again does not replace the death
        // timer.
        DeadMotionTime = new DuTimeCheck();
        DeadMotionTime.Set_timeCount(1.5f);
        _init();
    }
    
    void FixedUpdate()
    {
        // A PlayerPrefs flag of 1 freezes the boss completely: neither update path runs.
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
        // Movement states only advance while the game is not paused with timeScale 0.
        if (Time.timeScale != 0)
        {
            UpAction();
        }
    }
    //변수 초기화
    public override void _init() 
    {
        // Resets every timer and flag. Counts that come from serialized fields are read now, so
        // those fields must already hold their final values.
        MoveDelayTime = new DuTimeCheck();
        MoveDelayTime.Set_timeCheck (0);
        MoveDelayTime.Set_timeCount (Get_MoveTimeCount() + 5);
        //공격 변수 초기화
        AttackDelayTime = new DuTimeCheck();
        AttackDelayTime.Set_timeCheck(0);
        AttackDelayTime.Set_timeCount(1.5f);
        AMoveDelayTime = new DuTimeCheck();
        AMoveDelayTime.Set_timeCheck(0);
        AMoveDelayTime.Set_timeCount(1f); 
        IdleTime = new DuTimeCheck();
        IdleTime.Set_timeCheck(0);
        IdleTime.Set_timeCount(2);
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
        EnemySlowAttackTime.Set_timeCount((int)myMoveSlow);
        EnemyShowTime = new DuTimeCheck();
        EnemyShowTime.Set_timeCount(2);
        AttackRushDelayTime = new DuTimeCheck();
        AttackRushDelayTime.Set_timeCount(1.5f);
        myTrans = transform;
        imDead = false;
        icanAttack = true;
        // The boss stays inert in action() until Update_Live or Set_Alive(true) makes it alive.
        imAlive = false;

        actionState = ActionState.idle;
        // GameObject.Find returns null when no object has that name, so this line throws in a
        // scene without "BulletMG".
        BulletMg = GameObject.Find("BulletMG").GetComponent<BulletMG>();
        
        add_bulletPos = Vector3.right;
       
        // With attackGrid off, Update_Angle runs once with attackCount 0 to seed shootPos and
        // add_bulletPos with the first ring entry.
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
        // moveSize widens the probe square in Check_InGridSize. With scale 1 and moveSize 1 the
        // half-size is 1.
        moveSize = 1;
    }
    void Select_Pattern()
    {
        // The very first pattern after spawning is always a move, whatever Update_Idle drew.
        if (!firstStartFlag)
        {
            firstStartFlag = true;
            Skill_Load(SkillPattern.move);
            return;
        }
        Skill_Load(SelectPattern);
        // Rush and beam are excluded because their own process methods play this sound when they
        // actually strike.
        if (SelectPattern != SkillPattern.move && SelectPattern != SkillPattern.attackRush &&
            SelectPattern != SkillPattern.straightBeam)
            gameSystemMgr.soundMgr.PlaySound("17_SkillOn");
    }
    //패턴 구현 부분
    protected virtual void Skill_Load(SkillPattern _select) //패턴 세팅 구간
    {
        switch (_select)
        {
            // Rolls 0..2, so about one move in three chases the player as move2. When the previous
            // action was already move2 it falls back to move and leaves BeforeMoveAction at move2,
            // which keeps move2 blocked until another skill overwrites it.
            case SkillPattern.move: //계속 같은 패턴으로 움직이기
                MoveDelayTime.Set_timeCount(Get_MoveTimeCount() + 5);
                MoveDelayTime.Update_TimeCheck();
                Init_MovePos();
                int moveType = UnityEngine.Random.RandomRange(0, 3);
                if (moveType == 0)
                {
                    actionState = ActionState.move2;
                    if (BeforeMoveAction == actionState)
                    {
                        actionState = ActionState.move;
                        break;
                    }
                    BeforeMoveAction = actionState;
                    break;
                }
                actionState = ActionState.move;
                BeforeMoveAction = actionState;
                break;
            // The 360-way marker is shown at cast time. action() then runs _Process_AttackAction,
            // which fires the 12-bullet ring.
            case SkillPattern.bullet360:
                MonsterAniplayer.ingame_character_ani_order("attack");
                actionState = ActionState.attack;
                shotCheck = true;
                D3newEff4charaBase.special_eff_order("boss", "arrow1_360way", new Vector3(0, 0, -1), -1, 0, 1, 0, 0);
                BeforeMoveAction = actionState;
                break;
            // Update_Attack picks the rush direction and resets MoveDelayTime, and
            // AttackRushDelayTime starts the wind-up. The dash itself runs in Update through
            // _Process_Attack2.
            case SkillPattern.attackRush:
                Update_Attack();
                AttackRushDelayTime.Update_TimeCheck();
                actionState = ActionState.attack2;
                BeforeMoveAction = actionState;
                break;
            case SkillPattern.recallBomb:
                RecallDelayTime.Update_TimeCheck();
                actionState = ActionState.recall;
                BeforeMoveAction = actionState;
                break;
            case SkillPattern.teleport:
                // Set_TeleportPos returns false after 11 failed samples. The boss then does a
                // normal move load instead, with the same move2 rule as the move case.
                if (Set_TeleportPos())
                {
                    MonsterAniplayer.ingame_character_ani_order("attack");
                    TeleportTime.Update_TimeCheck();
                    actionState = ActionState.teleport;
                    BeforeMoveAction = actionState;
                }
                else
                {
                    MoveDelayTime.Set_timeCount(Get_MoveTimeCount() + 5);
                    MoveDelayTime.Update_TimeCheck();
                    Init_MovePos();
                    int moveType2 = UnityEngine.Random.RandomRange(0, 3);
                    if (moveType2 == 0)
                    {
                        actionState = ActionState.move2;
                        if (BeforeMoveAction == actionState)
                        {
                            actionState = ActionState.move;
                            break;
                        }
                        BeforeMoveAction = actionState;
                        break;
                    }
                    actionState = ActionState.move;
                    BeforeMoveAction = actionState;
                }
                break;
            case SkillPattern.speedUp:
                // Must come before Init_MovePos, because only then is supMovePos rebuilt for the
                // faster step.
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
                MonsterAniplayer.ingame_character_ani_order("attack");
                shotCheck = true;
                // The fan marker points from the boss toward the player at cast time.
                D3newEff4charaBase.special_eff_order("boss", "arrow1_manyway", new Vector3(0, 0, -1), -1,
                    GetAngle(myTrans.position, TargetOb.position), 1, 0, 0);
                actionState = ActionState.bullet8;
                BeforeMoveAction = actionState;
                break;
            case SkillPattern.sizeUp:
                Call_NewEffect("Eb_Buff_N02", myTrans.position, 1, 90);
                // Growth starts on the next action() tick through _Process_SizeUp. Init_MovePos
                // gives the drift step ScaleChange uses while resizing.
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
                MonsterAniplayer.ingame_character_ani_order("attack");
                actionState = ActionState.recall2;
                Call_NewEffect("Eb_Summon_N02", myTrans.position, 2, 90);
                SasinRecallTime.Update_TimeCheck();
                BeforeMoveAction = actionState;
                break;
            case SkillPattern.reacllEnemy:
                MonsterAniplayer.ingame_character_ani_order("attack");
                actionState = ActionState.reacll3;
                // A spawn effect plays at the boss now. The enemies themselves appear at random
                // points when EnemyRecallTime elapses.
                D3newEff4charaBase.special_eff_order("monster", "mon_spawn", myTrans.position, 1, 0, 3, 0, 0);
                EnemyRecallTime.Update_TimeCheck();
                BeforeMoveAction = actionState;
                break;
            case SkillPattern.Bomb:
                actionState = ActionState.Bomb;
                // The coroutine shows the warnings. Damage is dealt separately by _Process_Bomb
                // when EnemyBombTime elapses.
                StartCoroutine(SkillBombSign());
                break;
            case SkillPattern.attackSlow:
                actionState = ActionState.attackSlow;
                MonsterAniplayer.ingame_character_ani_order("attack");
                EnemySlowAttackTime.Update_TimeCheck();
                Call_D3NewEffect("boss", "skill_slow_deco", new Vector3(0, 0, 30.5f), -1, 2);
                if (myMoveSlow == MoveSlow.cho5)
                {
                    Call_D3NewEffect("boss", "skill_slow", new Vector3(0, 0, 30.5f), -1, 2);
                }
                else if (myMoveSlow == MoveSlow.cho10)
                {
                    Call_D3NewEffect("boss", "skill_slow", new Vector3(0, 0, 30.5f), -1, 2);
                }
                else
                {
                    Call_D3NewEffect("boss", "skill_slow", new Vector3(0, 0, 30.5f), -1, 2);
                }

                // Gives _Process_AttackSlow a fresh drift direction for the length of the slow
                // field.
                Init_MovePos();
                BeforeMoveAction = actionState;
                break;
            case SkillPattern.straightBeam:
                actionState = ActionState.straightBeam;
                MonsterAniplayer.ingame_character_ani_order("attack");
                EnemyBeamTime.Update_TimeCheck();
                // The aim is frozen here, so the beam fires later along where the player stood at
                // cast time.
                beamPos = TargetOb.position;
                angle = GetAngle(myTrans.position, beamPos);
                D3newEff4charaBase.special_eff_order("boss", "arrow1_laserway", new Vector3(0, 0, -1), -1, angle, 3, 0,
                    0);
                BeforeMoveAction = actionState;
                break;
            case SkillPattern.showtime:
                actionState = ActionState.showTime;
                BeforeMoveAction = actionState;
                // Uses the overload that takes 0.5 for the showtime timer, which otherwise has a
                // count of 2 set in _init.
                EnemyShowTime.Update_TimeCheck(0.5f);
                int showMotion = Random.Range(0, 2);
                if (showMotion == 1)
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
    /// Restarts the bomb timer, then shows the warning ring three times, one second apart. Each
    /// ring is given attackDistance * 2, while _Process_Bomb hurts within attackDistance * 3.
    /// </summary>
    IEnumerator SkillBombSign()
    {
        EnemyBombTime.Update_TimeCheck();
        D3newEff4charaBase.special_eff_order("boss", "skill_bomb_deco", new Vector3(0, 0, -1), -1,
                0, attackDistance * 2, 0, 0);
        yield return new WaitForSeconds(1);
        D3newEff4charaBase.special_eff_order("boss", "skill_bomb_deco", new Vector3(0, 0, -1), -1,
                0, attackDistance * 2, 0, 0);
        yield return new WaitForSeconds(1);
        D3newEff4charaBase.special_eff_order("boss", "skill_bomb_deco", new Vector3(0, 0, -1), -1,
                0, attackDistance * 2, 0, 0);
        yield return new WaitForSeconds(1);

        // Runs only after the three warnings, about three seconds after the skill began.
        BeforeMoveAction = actionState;
    }

    //action 구간
    protected virtual void _Process_AttackSlow()
    {
        // When the slow timer ends, the closing effect plays, the boss returns to idle and the
        // player's slow flag is cleared.
        if (EnemySlowAttackTime.TimeCheck())
        {
            Call_D3NewEffect("boss", "skill_slow_off", Vector3.zero, -1, 2);
            Update_Idle();
            characterbase.slowMoveBoss = false;
        }
        else
        {
            // The slow applies only inside twice attackDistance and only while IsGrid() holds.
            // Inside range with IsGrid() false, the flag keeps its previous value.
            if (Vector2.Distance(myTrans.position, TargetOb.position) < attackDistance * 2 )
            {
                if (gameSystemMgr.IsGrid())
                {
                    characterbase.slowMoveBoss = true;
                }
            }
            else
            {
                characterbase.slowMoveBoss = false;
            }
           
            Vector3 getPos = (myTrans.position + movePos);
            Update_Direct(movePos.x, movePos.y, false);
            // Uses the size-aware probe. A blocked step bounces through Decide_posSize, which
            // flips movePos or supMovePos for the following frames.
            if (Check_InGridSize(getPos))
            {
                myTrans.position = getPos;
            }
            else
            {
                MonsterAniplayer.ingame_character_ani_order("attack");
                myTrans.position = Decide_posSize();
            }
            Check_GridLine(myTrans.position);
            // Contact damage is dealt on every frame the player stays inside attackDistance.
            if (Vector2.Distance(myTrans.position, TargetOb.position) < attackDistance && gameSystemMgr.IsGrid())
            {
                gameSystemMgr.LifeLog("mon crash");
                characterbase.ImHurt(attack, false);
            }
        }
    }

    protected override void action() //몬스터 행동 구현
    {
        // Dead-and-removed or not-yet-spawned bosses do nothing here. UpAction in Update has no
        // such check.
        if (!imAlive)
        {
            return;
        }
        // move, move2, attack2 and attackSlow are absent on purpose. UpAction drives them from
        // Update.
        switch (actionState)
        {
            case ActionState.idle: //idle 상태
                _Process_Idle();
                break;
            case ActionState.hurt: //HIt 상태
                // A hit state lasts one tick and goes straight back to idle without picking a new
                // pattern.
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
        // Becomes false once ScaleChange has restored the original size, after which sizeUp waits
        // with no effect.
        if (scaleChangeCheck)
        {
            ScaleChange();
        }
    }

    protected virtual void _Process_Beam()
    {
        // Fires once when the beam timer elapses, along the angle saved at cast, and then idles.
        if (EnemyBeamTime.TimeCheck())
        {
            gameSystemMgr.soundMgr.PlaySound("17_SkillOn");
            D3newEff4charaBase.special_eff_order("boss", "laser_beam", new Vector3(0, 0, -1), -1, angle, 3, 0, 0);
            D3newEff4charaBase.special_eff_order("boss", "laser_beam_under", new Vector3(0, 0, -1), -1, angle, 3, 0, 0);
            RangeAttack();
            Update_Idle();
        }
    }

    public void RangeAttack()
    {
        // The beam only hurts the player within 30 units and along the aimed line. The player's
        // current position is checked against the angle aimed at cast time, so a player who moved
        // out of the line is not hit.
        if (gameSystemMgr.IsGrid() && Vector2.Distance(myTrans.position, TargetOb.position) < 30 &&
            Get_AttackAngle(TargetOb.position))
        {
            MonsterAniplayer.ingame_character_ani_order("attack");
            gameSystemMgr.LifeLog("mon crash");
            // Deals the boss's attack value once per beam.
            characterbase.ImHurt(attack, false);
        }
    }

    protected virtual void _Process_Bomb()
    {
        // Only the final detonation is handled here. Example: with attackDistance 2 the player is
        // hurt when closer than 6.
        if (EnemyBombTime.TimeCheck())
        {
            gameSystemMgr.ingameUI_Mgr.ui_effect_order("bomber", myTrans.position, 0);
            if (Vector2.Distance(myTrans.position, TargetOb.position) < attackDistance * 3)
            {
                gameSystemMgr.LifeLog("mon crash");
                characterbase.ImHurt(attack, false);
            }

            Update_Idle();
        }
    }

    protected virtual void SasinRecall()
    {
        if (SasinRecallTime.TimeCheck())
        {
            // Asks EnemyMg to bring in one sasin, then returns to idle.
            EnemyMg.Set_ApperSasin(1);
            Update_Idle();
        }
    }

    protected virtual void ScaleChange()
    {
        
        // Growth phase: each tick adds 20% of the original scale and range. Ten ticks reach 3x the
        // original, for example scale 1 becomes 3. The eleventh tick grows nothing and switches to
        // shrinking.
        if (scaleUp && ScaleChangeTime.TimeCheck())
        {
            if (scaleChangeCount < 10)
            {
                Call_NewEffect("Eb_Buff_N02", myTrans.position, 1, 90);
                myTrans.localScale = new Vector3(myTrans.localScale.x + originScale.x * 0.2f,
                    myTrans.localScale.y + originScale.y * 0.2f, myTrans.localScale.z + originScale.z * 0.2f);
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
            myTrans.localScale = new Vector3(myTrans.localScale.x - originScale.x * 0.3f,
                myTrans.localScale.y - originScale.y * 0.3f, myTrans.localScale.z - originScale.z * 0.3f);
            attackDistance = attackDistance - originAttackRange * 0.3f;
            // Only the x component is compared, so the end test relies on uniform scaling with a
            // positive original x.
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
        // The boss keeps drifting while resizing. This uses Check_InGrid and Decide_pos, not the
        // size-aware versions.
        Vector3 getPos = (myTrans.position + movePos);
        if (Check_InGrid(getPos))
        {
            myTrans.position = getPos;
        }
        else
        {
            MonsterAniplayer.ingame_character_ani_order("walk");
            myTrans.position = Decide_pos();
        }
        // The range here is the growing or shrinking attackDistance, so the contact zone widens
        // with the boss.
        if (Vector2.Distance(myTrans.position, TargetOb.position) < attackDistance && gameSystemMgr.IsGrid())
        {
            gameSystemMgr.LifeLog("mon crash");
            characterbase.ImHurt(attack, false);
        }
    }

    /// <summary>
    /// Fires 7 aimed bullets, 0.1 s apart, each aimed at the player plus a random horizontal
    /// offset of 2 to 5.5 units, leaning left two times out of three.
    /// </summary>
    protected virtual void _Process_Bullet8Attack()
    {
        // The extra call after the seventh shot fires nothing. It only starts the attackCoolTime
        // cooldown and hands control back to idle.
        if (shotCheck && (attackCount == 0 || Time.timeSinceLevelLoad >= AttackTimeDelay))
        {
            Update_Angle();
            if (attackCount < 7)
            {
                Vector3 randpos = Vector3.right;
                int randEach = UnityEngine.Random.Range(4, 12);
                if (UnityEngine.Random.Range(0, 3) == 0)
                {
                    randpos *= (randEach * 0.5f);
                }
                else
                {
                    randpos *= (-randEach * 0.5f);
                }
                float angle = GetAngle(myTrans.position, TargetOb.position);
                // Each bullet aims from the boss at the player's current position plus the random
                // sideways offset.
                BulletMg.Shoot_Bullet(myTrans.position, angle, TargetOb.position + randpos);
                AttackTimeDelay = Time.timeSinceLevelLoad + 0.1f;
                attackCount++;
                icanAttack = false;
            }
            else
            {
                
                AttackTimeDelay = Time.timeSinceLevelLoad + attackCoolTime;
                shotCheck = false;
                Update_Idle();
                // Restarts the move timer so the next move begins with a full duration.
                MoveDelayTime.Update_TimeCheck();
                add_bulletPos = Vector3.right;
                icanAttack = false;
                attackCount = 0;
            }
        }
    }

    protected virtual void Update_Idle()
    {
        actionState = ActionState.idle;
        IdleTime.Update_TimeCheck();
        // Random.Range with int bounds excludes the upper bound, so every array entry is reachable
        // with equal odds.
        int patternSelect = UnityEngine.Random.Range(0, skillPattern.Length);
        SelectPattern = skillPattern[patternSelect];
        // Non-move patterns get a telegraph: one of two warning animations, the warning sound, and
        // a restart of the flash timer.
        if (SelectPattern != SkillPattern.move)
        {
            print("SelectPattern : " + SelectPattern);
            int motionSelect = UnityEngine.Random.Range(0, 2);
            switch (motionSelect)
            {
                case 0:
                    MonsterAniplayer.ingame_character_ani_order("action_01");
                    gameSystemMgr.soundMgr.PlaySound("16_Warning");
                    break;
                case 1:
                    MonsterAniplayer.ingame_character_ani_order("action_02");
                    gameSystemMgr.soundMgr.PlaySound("16_Warning");
                    break;
            }
            SkillStartTime.Update_TimeCheck();
        }
        // Arms the colour flash that _Process_Idle runs until the chosen pattern starts.
        if (SelectPattern != SkillPattern.move || SelectPattern == SkillPattern.showtime)
        {
            changeSkillEffect = true;
        }
    }

    protected virtual void _Process_Teleport()
    {
        // The destination and the marker effect were set at cast by Set_TeleportPos. The jump
        // happens only when TeleportTime elapses.
        if (TeleportTime.TimeCheck())
        {
            D3newEff4charaBase.special_eff_order("boss", "boss_teleport_smoke", teleportPos, 1, 0, 3, 0, 0);
            myTrans.position = teleportPos;
            MonsterAniplayer.ingame_character_ani_order("attack");
            Update_Idle();
        }
    }
    
    protected override void _Process_ReCall()
    {
        // When the delay ends the boss drops 2 or 3 bomb enemies through Create_Boomb, then idles.
        if (RecallDelayTime.TimeCheck())
        {
            MonsterAniplayer.ingame_character_ani_order("attack");
            Create_Boomb();
            Update_Idle();
        }
    }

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
    /// Samples up to 11 integer offsets in -10..9 on each axis, because the int Random.Range
    /// excludes 10. Each candidate is clamped to the basicInit bounds, and the first that passes
    /// Check_InGridSize8 is kept. Example: boss at (5,5), offset (-8,3) gives (-3,8), which is
    /// clamped on x to minX.
    /// </summary>
    public bool Set_TeleportPos()
    {
        int findCount = 0;
        int count = 0;
        Vector3 setPos = Vector3.zero;
        Vector3 orginPos = myTrans.position;
        while (true)
        {
            count++;
            Vector3 randPos = new Vector3(UnityEngine.Random.Range(-10, 10), UnityEngine.Random.Range(-10, 10), 0);
            Vector3 getPos = orginPos + randPos;
            if (maxX < getPos.x)
            {
                getPos = new Vector3(maxX, getPos.y, getPos.z);
            }
            if (minX > getPos.x)
            {
                getPos = new Vector3(minX, getPos.y, getPos.z);
            }
            if (maxY < getPos.y)
            {
                getPos = new Vector3(getPos.x, maxY, getPos.z);
            }
            if (minY > getPos.y)
            {
                getPos = new Vector3(getPos.x, minY, getPos.z);
            }
            if (Check_InGridSize8(getPos) == true)
            {
                setPos = getPos;
                findCount++;
            }
            if (findCount != 0)
            {
                break;
            }
            // count reaches 11 on the eleventh failed sample, so the caller falls back to a move.
            if (count > 10)
            {
                return false;
            }
        }
        teleportPos = setPos;
        D3newEff4charaBase.special_eff_order("boss", "boss_teleport", teleportPos, 1, 0, 3, 0, 0);
        return true;
    }

    /// <summary>
    /// Collects enemyRecallNum distinct clamped points that pass Create_InGrid, then spawns one
    /// enemy with an effect at each. More than 100 samples ends the call with no spawns at all.
    /// </summary>
    public void Recall_Enemy()
    {
        int findCount = 0;
        int count = 0;
        Vector3[] recallPos = new Vector3[enemyRecallNum];
        Vector3 orginPos = myTrans.position;
        while (true)
        {
            count++;
            Vector3 randPos = new Vector3(UnityEngine.Random.Range(-10, 10), UnityEngine.Random.Range(-10, 10), 0);
            Vector3 setPos = orginPos + randPos;
            if (maxX < setPos.x)
            {
                setPos = new Vector3(maxX, setPos.y, setPos.z);
            }
            if (minX > setPos.x)
            {
                setPos = new Vector3(minX, setPos.y, setPos.z);
            }
            if (maxY < setPos.y)
            {
                setPos = new Vector3(setPos.x, maxY, setPos.z);
            }
            if (minY > setPos.y)
            {
                setPos = new Vector3(setPos.x, minY, setPos.z);
            }
            if (Create_InGrid(setPos))
            {
                bool overlab = false;
                // A candidate equal to any slot is rejected. Unfilled slots still hold
                // Vector3.zero, so a candidate at the origin is also rejected.
                for (int i = 0; i < recallPos.Length; i++)
                {
                    if (recallPos[i] == setPos)
                    {
                        overlab = true;
                        break;
                    }
                }
                if (overlab == false)
                {
                    recallPos[findCount] = setPos;
                    findCount++;
                }
                if (count > 100)
                {
                    return;
                }
            }
            // findCount reaching enemyRecallNum means every slot is filled. With enemyRecallNum 0
            // this is true on the first pass.
            if (findCount > (enemyRecallNum - 1))
            {
                break;
            }
            if (count > 100)
            {
                return;
            }
        }
        for (int i = 0; i < recallPos.Length; i++)
        {
            D3newEff4charaBase.special_eff_order("monster", "mon_spawn", recallPos[i], 1, 0, 3, 0, 0);
            EnemyMg.Recall_Enemy(recallPos[i]);
        }
    }

    public void Create_Boomb()
    {
        // Int bounds make this 2 or 3 bombs. The search below follows the same rules as
        // Recall_Enemy, including the 100-sample limit.
        int setCount = UnityEngine.Random.Range(2, 4);
        int findCount = 0;
        int count = 0;
        Vector3[] recallPos = new Vector3[setCount];
        Vector3 orginPos = myTrans.position;
        while (true)
        {
            count++;
            Vector3 randPos = new Vector3(UnityEngine.Random.Range(-10, 10), UnityEngine.Random.Range(-10, 10), 0);
            Vector3 setPos = orginPos + randPos;
            if (maxX < setPos.x)
            {
                setPos = new Vector3(maxX, setPos.y, setPos.z);
            }
            if (minX > setPos.x)
            {
                setPos = new Vector3(minX, setPos.y, setPos.z);
            }
            if (maxY < setPos.y)
            {
                setPos = new Vector3(setPos.x, maxY, setPos.z);
            }
            if (minY > setPos.y)
            {
                setPos = new Vector3(setPos.x, minY, setPos.z);
            }
            if (Create_InGrid(setPos))
            {
                bool overlab = false;
                for (int i = 0; i < recallPos.Length; i++)
                {
                    if (recallPos[i] == setPos)
                    {
                        overlab = true;
                        break;
                    }
                }
                if (overlab == false)
                {
                    recallPos[findCount] = setPos;
                    findCount++;
                }
            }
            if (findCount > (setCount - 1))
            {
                break;
            }
            if (count > 100)
            {
                return;
            }
        }
        for (int i = 0; i < recallPos.Length; i++)
        {
            EnemyMg.Apper_BoobmEnemy(recallPos[i]);
        }
    }

    /// <summary>
    /// Computes the movement bounds used by the teleport and spawn searches. Tiles are 0.32 world
    /// units, and each bound is pulled in by half the boss width plus 0.5. Example: map width 50
    /// with scale 1 gives maxX = 16 - 1 = 15 and minX = 1.
    /// </summary>
    protected override void basicInit()
    {
        float sizeValue = myTrans.localScale.x * 0.5f;
        gameSystemMgr.tileController._grid.Init();
        maxX = gameSystemMgr.tileController._grid.map.width * 0.32f - (0.5f + sizeValue);
        maxY = gameSystemMgr.tileController._grid.map.height * 0.32f - (0.5f + sizeValue);
        minX = sizeValue + 0.5f;
        minY = sizeValue + 0.5f;
    }
    public Vector3 Get_RecallPos()
    {
        int randNum = UnityEngine.Random.Range(0, 4);
        Vector3 _temp = Vector3.zero;
        switch (randNum)
        {
            case 0:
                _temp = new Vector3(0, 2, 0);
                break;
            case 1:
                _temp = new Vector3(2, 0, 0);
                break;
            case 2:
                _temp = new Vector3(0, -2, 0);
                break;
            case 3:
                _temp = new Vector3(-2, 0, 0);
                break;
        }
        _temp = new Vector3(myTrans.position.x, myTrans.position.y, -0.2f);
        return _temp;
    }

    /// <summary>
    /// Tests the square around _pos with half-size (scale.x + moveSize) * 0.5 at the points named
    /// by Get_MoveCheckDirect. Each point is converted to a cell index with 3.125, the reciprocal
    /// of the 0.32 tile size, and clamped by Check_MapIndex.
    /// </summary>
    protected override bool Check_InGridSize(Vector3 _pos)
    {
        int _tempLayer = 0;
        float size = (myTrans.localScale.x + moveSize) * 0.5f;
        bool waterCheck = false;
        du_MaxX = gameSystemMgr.tileController._grid.map.width;
        du_MaxY = gameSystemMgr.tileController._grid.map.height;
        foreach (int chk in Get_MoveCheckDirect()) //GameMode에 따른 4방향 or 8방향 체크
        {
            // Cases 0 to 7 go round the square from the right-bottom corner through right-middle,
            // right-top, top-middle, left-top, left-middle and left-bottom to bottom-middle.
            // Example: size 1 at (5,5), case 0 samples (6,4), which is cell (18,12).
            switch (chk)//방향에 따른 정사각형 4변 체크
            {
                case 0:
                    _tempX = (int) ((_pos.x + size) * 3.125f);
                    _tempY = (int) ((_pos.y - size) * 3.125f);
                    _tempX = Check_MapIndex_x(_tempX);
                    _tempY = Check_MapIndex_y(_tempY);
                    _tempLayer = gameSystemMgr.gridMap[_tempX, _tempY];
                    break;
                case 1:
                    _tempX = (int) ((_pos.x + size) * 3.125f);
                    _tempY = (int) (_pos.y * 3.125f);
                    _tempX = Check_MapIndex_x(_tempX);
                    _tempY = Check_MapIndex_y(_tempY);
                    _tempLayer = gameSystemMgr.gridMap[_tempX, _tempY];
                    break;
                case 2:
                    _tempX = (int) ((_pos.x + size) * 3.125f);
                    _tempY = (int) ((_pos.y + size) * 3.125f);
                    _tempX = Check_MapIndex_x(_tempX);
                    _tempY = Check_MapIndex_y(_tempY);
                    _tempLayer = gameSystemMgr.gridMap[_tempX, _tempY];
                    break;
                case 3:
                    _tempX = (int) (_pos.x * 3.125f);
                    _tempY = (int) ((_pos.y + size) * 3.125f);
                    _tempX = Check_MapIndex_x(_tempX);
                    _tempY = Check_MapIndex_y(_tempY);
                    _tempLayer = gameSystemMgr.gridMap[_tempX, _tempY];
                    break;
                case 4:
                    _tempX = (int) ((_pos.x - size) * 3.125f);
                    _tempY = (int) ((_pos.y + size) * 3.125f);
                    _tempX = Check_MapIndex_x(_tempX);
                    _tempY = Check_MapIndex_y(_tempY);
                    _tempLayer = gameSystemMgr.gridMap[_tempX, _tempY];
                    break;
                case 5:
                    _tempX = (int) ((_pos.x - size) * 3.125f);
                    _tempY = (int) (_pos.y * 3.125f);
                    _tempX = Check_MapIndex_x(_tempX);
                    _tempY = Check_MapIndex_y(_tempY);
                    _tempLayer = gameSystemMgr.gridMap[_tempX, _tempY];
                    break;
                case 6:
                    _tempX = (int) ((_pos.x - size) * 3.125f);
                    _tempY = (int) ((_pos.y - size) * 3.125f);
                    _tempX = Check_MapIndex_x(_tempX);
                    _tempY = Check_MapIndex_y(_tempY);
                    _tempLayer = gameSystemMgr.gridMap[_tempX, _tempY];
                    break;
                case 7:
                    _tempX = (int) (_pos.x * 3.125f);
                    _tempY = (int) ((_pos.y - size) * 3.125f);
                    _tempX = Check_MapIndex_x(_tempX);
                    _tempY = Check_MapIndex_y(_tempY);
                    _tempLayer = gameSystemMgr.gridMap[_tempX, _tempY];
                    break;
            }
            // Any sample on a block, empty, hole or zero cell fails the whole test at once. The
            // result is true only when every listed point passes, and false when
            // Get_MoveCheckDirect yields nothing.
            if (_tempLayer != gameSystemMgr.blockImageNumber && _tempLayer != gameSystemMgr.emptyImageNumber &&
                _tempLayer != gameSystemMgr.holeImageNumber && _tempLayer != 0)
            {
                waterCheck = true;
            }
            else
            {
                return false;
            }
        }
        return waterCheck;
    }


    /// <summary>
    /// Fires 12 bullets, 0.1 s apart. attackCount 0..11 indexes Update_Angle's table of
    /// spawn offsets and directions, giving a ring around the boss.
    /// </summary>
    protected override void _Process_AttackAction()
    {
        if (shotCheck && (attackCount == 0 || Time.timeSinceLevelLoad >= AttackTimeDelay))
        {
            // Must run before the shot, because it reads attackCount to choose this bullet's spawn
            // offset and direction.
            Update_Angle();
            BulletMg.Shoot_Bullet3(shootPos, 0,add_bulletPos);

            // The shot is fired before this test, so count 11 still fires the twelfth bullet and
            // then ends the volley in the same call.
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

    protected override void _Process_Idle()
    {
        // While idling toward a real skill, the tint toggles between colour 3 and 0 every
        // SkillStartTime interval. With the 2 idle and 0.1 interval that is about 20 flips.
        if (SelectPattern != SkillPattern.showtime
        && SelectPattern != SkillPattern.move && changeSkillEffect && SkillStartTime.TimeCheck())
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
            // The tint is reset before the new pattern starts, so the boss never enters a skill
            // tinted.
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
                _Process_Attack2();
                break;
            case ActionState.attackSlow:
                _Process_AttackSlow();
                break;
        }
    }

    /// <summary>
    /// Bounces off walls. If only the X step is valid, Y is flipped; if only Y is valid, X is
    /// flipped; if both or neither are valid, both axes flip. Whichever of movePos or supMovePos is
    /// active gets changed.
    /// </summary>
    private Vector3 Decide_pos()
    {
        Vector3 temp = Vector3.zero;
        int checkCount = 0;
        Vector3 probe = speedUpCheck ? supMovePos : movePos;
        temp = myTrans.position + new Vector3(probe.x, 0, 0);
        // Bit 1 marks the X-only step as valid and bit 2 the Y-only step. Example: movePos (0.1,
        // 0.2) with only X valid gives 1, and movePos becomes (0.1, -0.2).
        if (Check_InGrid(temp)) checkCount += 1;
        temp = myTrans.position + new Vector3(0, probe.y, 0);
        if (Check_InGrid(temp)) checkCount += 2;
        if (checkCount == 2)
        {
            if (speedUpCheck)
            {
                supMovePos = new Vector3(supMovePos.x * -1f, supMovePos.y, 0);
            }
            else
            {
                movePos = new Vector3(movePos.x * -1f, movePos.y, 0);
            }
        }
        else if (checkCount == 1)
        {
            if (speedUpCheck)
            {
                supMovePos = new Vector3(supMovePos.x, supMovePos.y * -1f, 0);
            }
            else
            {
                movePos = new Vector3(movePos.x, movePos.y * -1f, 0);
            }
        }
        else
        {
            if (speedUpCheck)
            {
                supMovePos = supMovePos * -1f;
            }
            else
            {
                movePos = movePos * -1f;
            }
        }
        if (speedUpCheck)
        {
            temp = myTrans.position + supMovePos;
        }
        else
        {
            temp = myTrans.position + movePos;
        }
        return temp;
    }

    protected override Vector3 Decide_posSize()
    {
        Vector3 temp = Vector3.zero;
        int checkCount = 0;
        Vector3 probe = speedUpCheck ? supMovePos : movePos;
        temp = myTrans.position + new Vector3(probe.x, 0, 0);
        // Same bounce rule as Decide_pos, but probed with the size-aware Check_InGridSize.
        // Afterwards it also turns the boss to face its new step.
        if (Check_InGridSize(temp)) checkCount += 1;
        temp = myTrans.position + new Vector3(0, probe.y, 0);
        if (Check_InGridSize(temp)) checkCount += 2;
        if (checkCount == 2)
        {
            if (speedUpCheck)
            {
                supMovePos = new Vector3(supMovePos.x * -1f, supMovePos.y, 0);
            }
            else
            {
                movePos = new Vector3(movePos.x * -1f, movePos.y, 0);
            }
        }
        else if (checkCount == 1)
        {
            if (speedUpCheck)
            {
                supMovePos = new Vector3(supMovePos.x, supMovePos.y * -1f, 0);
            }
            else
            {
                movePos = new Vector3(movePos.x, movePos.y * -1f, 0);
            }
        }
        else
        {
            if (speedUpCheck)
            {
                supMovePos = supMovePos * -1f;
            }
            else
            {
                movePos = movePos * -1f;
            }
        }
        if (speedUpCheck)
        {
            temp = myTrans.position + supMovePos;
        }
        else
        {
            temp = myTrans.position + movePos;
        }
        if (speedUpCheck)
        {
            Update_Direct(supMovePos.x, supMovePos.y, true);
        }
        else
        {
            Update_Direct(movePos.x, movePos.y, true);
        }
        // When the new facing equals before_Dircect2, Change_Direct is called.
        if (myDirection == before_Dircect2)
        {
            Change_Direct();
        }
        return temp;
    }

    private void _Process_Attack2()
    {
        
        // Nothing moves during the 1.5 wind-up that Skill_Load started.
        if (!AttackRushDelayTime.TimeCheck())
        {
            return;
        }
        if (!attackRushFlag)
        {
            attackRushFlag = true;
            gameSystemMgr.soundMgr.PlaySound("17_SkillOn");
        }
        
        MoveDelayTime.Update_TimeCheck();
        if (MoveDelayTime.TimeCheck())
        {
            MoveDelayTime.Set_timeCount(Get_MoveTimeCount() + 5);
            MoveDelayTime.Update_TimeCheck();
            Update_Idle();
            attackRushFlag = false;
            firstStartFlag = false;
            return;
        }
        Call_D3NewEffect("boss", "skill_dash", Vector3.zero, currentRushAngle, 3.5f);
        // movePos already holds twice the normal speed from Update_Attack, and it is doubled again
        // here. Example: speed 5 straight up gives 0.2 from Update_Attack, so 0.4 per frame.
        Vector3 getPos = (myTrans.position + movePos * 2);
        Update_Direct(movePos.x, movePos.y, false);
        if (Check_InGridSize(getPos))
        {
            myTrans.position = getPos;
        }
        else
        {
            // A blocked dash step ends the rush at once instead of bouncing.
            MoveDelayTime.Set_timeCount(Get_MoveTimeCount() + 5);
            MoveDelayTime.Update_TimeCheck();
            Update_Idle();
            attackRushFlag = false;
            firstStartFlag = false;
            return;
        }
        if (Vector2.Distance(myTrans.position, TargetOb.position) < attackDistance && gameSystemMgr.IsGrid())
        {
            gameSystemMgr.LifeLog("mon crash");
            characterbase.ImHurt(attack, false);
        }
    }

    protected override void _Process_Move()
    {
        // An elapsed speed-up switches the boss back to normal speed mid-move.
        if (SpeedUpTime.TimeCheck())
        {
            speedUpCheck = false;
        }
        // At the end of the move the long duration is re-armed before idling, so the next move
        // starts with a full timer.
        if (MoveDelayTime.TimeCheck())
        {
            MoveDelayTime.Set_timeCount(Get_MoveTimeCount() + 5);
            MoveDelayTime.Update_TimeCheck();
            Update_Idle();
            return;
        }
        else
        {
            Vector3 getPos;
            if (speedUpCheck)
            {
                getPos = (myTrans.position + supMovePos);
                Update_Direct(supMovePos.x, supMovePos.y, false);
            }
            else
            {
                getPos = (myTrans.position + movePos);
            }
            Update_Direct(movePos.x, movePos.y, false);
            if (Check_InGridSize(getPos))
            {
                myTrans.position = getPos;
            }
            else
            {
                // Bouncing changes the stored step vector, so the new direction holds for the
                // following frames too.
                MonsterAniplayer.ingame_character_ani_order("wall");
                myTrans.position = Decide_posSize();
            }
        }
        Check_GridLine(myTrans.position);
        // Unlike move2, touching the player here does not end the move.
        if (Vector2.Distance(myTrans.position, TargetOb.position) < attackDistance && gameSystemMgr.IsGrid())
        {
            gameSystemMgr.LifeLog("mon crash");
            characterbase.ImHurt(attack, false);
        }
    }


    protected virtual void _Process_Move2() //플레이어 향해 움직이기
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
        else
        {
            // Chase step: the unit vector to the player times speed * 0.02, times speedUpPercent
            // while sped up. Example: speed 5 gives 0.1 per frame.
            Vector3 getPos = (TargetOb.position - myTrans.position);
            getPos.Normalize();
            Update_Direct(getPos.x, getPos.y, false);
            if (speedUpCheck)
            {
                getPos = myTrans.position + (getPos * speed * speedUpPercent * 0.02f);
            }
            else
            {
                getPos = myTrans.position + (getPos * speed * 0.02f);
            }
            if (Check_InGridSize(getPos))
            {
                myTrans.position = getPos;
            }
            else
            {
                // In a chase, a blocked step bounces once and then ends the move outright.
                MonsterAniplayer.ingame_character_ani_order("walk");
                myTrans.position = Decide_posSize();
                MoveDelayTime.Set_timeCount(Get_MoveTimeCount() + 5);
                MoveDelayTime.Update_TimeCheck();
                Update_Idle();
            }
        }
        Check_GridLine(myTrans.position);
        if (Vector2.Distance(myTrans.position, TargetOb.position) < attackDistance && gameSystemMgr.IsGrid())
        {
            gameSystemMgr.LifeLog("mon crash");
            characterbase.ImHurt(attack, false);
            // Hitting the player also ends the chase, so one chase deals at most one contact hit.
            MoveDelayTime.Set_timeCount(Get_MoveTimeCount() + 5);
            MoveDelayTime.Update_TimeCheck();
            Update_Idle();
        }
    }

    private void Init_MovePos() //움직임 초기화 
    {
        // Picks a vertical sign of ±1 and a horizontal part rounded to tenths in 0.1..1 with a
        // random sign. Example: 0.46 rounds to 0.5, and with speed 5 the step becomes (0.05, 0.1)
        // before the sign flips.
        float movV = 0;
        float movH = UnityEngine.Random.Range(0.1f, 1);
        movH = Mathf.Round(movH / 0.1f) * 0.1f;
        if (movH == 0)
        {
            movH = 0.1f;
        }
        if (UnityEngine.Random.Range(0, 2) == 0)
        {
            movV = 1;
        }
        else
        {
            movV = -1;
        }
        if (UnityEngine.Random.Range(0, 2) == 0)
        {
            movH = movH * -1f;
        }
        if (speedUpCheck)
        {
            supMovePos = (new Vector3(movH, movV, 0) * speed * speedUpPercent * 0.02f);
        }
        movePos = (new Vector3(movH, movV, 0) * speed * 0.02f);
        Update_Direct(movePos.x, movePos.y, false);
    }

    public override void Update_Live(Vector3 _pos)
    {
        // Revival: new drift direction, placement at _pos, full HP, and idle so the pattern cycle
        // restarts.
        Init_MovePos();
        imDead = false;
        myTrans.position = _pos ;
        imAlive = true;
        nowHp = maxHp;
        actionState = ActionState.idle;
    }

    public override void ImHurt(Vector3 _pos, bool _nonPush = false, int _attack = 1, bool _dead = false, bool resultScore = false)
    {
        // Hits on a dead or not-yet-spawned boss are ignored.
        if (imDead || !imAlive)
        {
            return;
        }
        isResultScore = resultScore;
        nowHp = nowHp - _attack;
        // Death requires the _dead flag. Without it HP can drop to zero or below and the boss
        // keeps acting. Example: nowHp 3 and _attack 5 give -2 while alive.
        if (_dead && nowHp <= 0)
        {
            imDead = true;
            // The player's slow flag is cleared at once, because the slow state will not run again
            // to clear it.
            characterbase.slowMoveBoss = false;
            EnemyMg.ShowItem(myTrans.localPosition, myGold);
            actionState = ActionState.dead;
            DeadMotionTime.Update_TimeCheck();
            gameSystemMgr.soundMgr.PlaySound("24_BossDie");
        }
    }

    public override void Set_Alive(bool _bool)
    {
        // Also rolls a new drift direction, whichever value is passed.
        imAlive = _bool;
        Init_MovePos();
    }

    private Vector3 Get_ChargeDirect()
    {
        print("Get_ChargeDirect ");
        // One of eight headings, starting straight up and going clockwise in 45-degree steps,
        // stored in currentRushAngle. Diagonal vectors are not normalized, so their length is √2
        // and diagonal rushes cover more ground per frame.
        int randomChargeAngle = UnityEngine.Random.Range(0, 8);
        Vector3 temp = Vector3.zero;
        switch (randomChargeAngle)
        {
            case 0: //상단
                temp = new Vector3(0, 1, 0);
                //이펙트 함수
                Call_D3NewEffect("boss", "warning_attack", Vector3.zero, -1, 5);
                Call_D3NewEffect("boss", "arrow1_1way", Vector3.zero, 0, 5);
                currentRushAngle = 0;
                break;
            case 1: //우측 상단
                temp = new Vector3(1, 1, 0);
                //이펙트 함수
                Call_D3NewEffect("boss", "warning_attack", Vector3.zero, -1, 5);
                Call_D3NewEffect("boss", "arrow1_1way", Vector3.zero, 45, 5);
                currentRushAngle = 45;
                break;
            case 2: //우측
                temp = new Vector3(1, 0, 0);
                //이펙트 함수
                Call_D3NewEffect("boss", "warning_attack", Vector3.zero, -1, 5);
                Call_D3NewEffect("boss", "arrow1_1way", Vector3.zero, 90, 5);
                currentRushAngle = 90;
                break;
            case 3: //우측 하단
                temp = new Vector3(1, -1, 0);
                //이펙트 함수
                Call_D3NewEffect("boss", "warning_attack", Vector3.zero, -1, 5);
                Call_D3NewEffect("boss", "arrow1_1way", Vector3.zero, 135, 5);
                currentRushAngle = 135;
                break;
            case 4: //하단
                temp = new Vector3(0, -1, 0);
                //이펙트 함수
                Call_D3NewEffect("boss", "warning_attack", Vector3.zero, 1, 5);
                Call_D3NewEffect("boss", "arrow1_1way", Vector3.zero, 180, 5);
                currentRushAngle = 180;
                break;
            case 5: //왼쪽 하단
                temp = new Vector3(-1, -1, 0);
                //이펙트 함수
                Call_D3NewEffect("boss", "warning_attack", Vector3.zero, 1, 5);
                Call_D3NewEffect("boss", "arrow1_1way", Vector3.zero, 225, 5);
                currentRushAngle = 225;
                break;
            case 6: //왼쪽
                temp = new Vector3(-1, 0, 0);
                //이펙트 함수
                Call_D3NewEffect("boss", "warning_attack", Vector3.zero, 1, 5);
                Call_D3NewEffect("boss", "arrow1_1way", Vector3.zero, 270, 5);
                currentRushAngle = 270;
                break;
            case 7: //왼쪽 상단
                temp = new Vector3(-1, 1, 0);
                //이펙트 함수
                Call_D3NewEffect("boss", "warning_attack", Vector3.zero, 1, 5);
                Call_D3NewEffect("boss", "arrow1_1way", Vector3.zero, 315, 5);
                currentRushAngle = 315;
                break;
        }
        return temp;
    }

    private void Update_Attack()
    {
        // Rush step is twice the normal speed. The duration uses Get_MoveTimeCount() without the
        // +5 a normal move gets.
        movePos = Get_ChargeDirect() * speed * 2 * 0.02f;
        MoveDelayTime.Set_timeCount(Get_MoveTimeCount());
        MoveDelayTime.Update_TimeCheck();
    }

    protected override void _Process_Dead()
    {
        // The death animation is re-ordered on every tick until DeadMotionTime elapses.
        MonsterAniplayer.ingame_character_ani_order("dead");
        if (DeadMotionTime.TimeCheck())
        {
            // From here action() stops running. EnemyMg is told of the death and the death bursts
            // start.
            imAlive = false;
            actionState = ActionState.idle;
            EnemyMg.Update_EnemyDead();
            StartCoroutine(DeadEffect());
            deadPosition = myTrans.position;
            if (isResultScore)
            {
                gameSystemMgr.ingameUI_Mgr.ui_effect_order("score_plus", myTrans.position, resultScore);
            }
            // The object is parked at y 10000 rather than destroyed. Update_Live later puts it
            // back at a given position.
            myTrans.position = new Vector3(myTrans.position.x, 10000, myTrans.position.z);
        }
    }

    IEnumerator DeadEffect()
    {
        int i = 0;
        // Ten bursts 0.1 apart, each scattered up to 1.5 on both axes around deadPosition, each
        // with its sound.
        while (i < 10)
        {
            float factorX = UnityEngine.Random.Range(-1.5f, 1.5f);
            float factorY = UnityEngine.Random.Range(-1.5f, 1.5f);
            D3newEff4charaBase.special_eff_order("monster", "common_dead", new Vector3(deadPosition.x + factorX, deadPosition.y + factorY, deadPosition.z), 1, 0, 10, 0, 0);
            gameSystemMgr.soundMgr.PlaySound("33_BossEffect_1");
            yield return new WaitForSeconds(0.1f);
            i++;
        }
    }

    
    /// <summary>
    /// Table of twelve spawn offsets and directions indexed by attackCount, going round the boss.
    /// An attackCount outside 0..11 matches no case and leaves the previous values.
    /// </summary>
    public void Update_Angle()
    {
        switch (attackCount)
        {
            case 0:
                add_bulletPos = new Vector3(0f, -200f, 0f);
                shootPos = new Vector3(0, 1, 0);
                shootPos += myTrans.position;
                break;
            case 1:
                add_bulletPos = new Vector3(-150f, -200f, 0f);
                shootPos = new Vector3(0.5f, -1f, 0);
                shootPos += myTrans.position;
                break;
            case 2:
                add_bulletPos = new Vector3(-200f, -150f, 0f);
                shootPos = new Vector3(-1f, -0.5f, 0);
                shootPos += myTrans.position;
                break;
            case 3:
                add_bulletPos = new Vector3(-200f, 0f, 0f);
                shootPos = new Vector3(-2f, 0, 0);
                shootPos += myTrans.position;
                break;
            case 4:
                add_bulletPos = new Vector3(-200f, 150f, 0f);
                shootPos = new Vector3(-2f, 1.5f, 0);
                shootPos += myTrans.position;
                break;
            case 5:
                add_bulletPos = new Vector3(-150f, 200f, 0f);
                shootPos = new Vector3(-1.5f, 2f, 0);
                shootPos += myTrans.position;
                break;
            case 6:
                add_bulletPos = new Vector3(0f, 200f, 0f);
                shootPos = new Vector3(0f, 2, 0);
                shootPos += myTrans.position;
                break;
            case 7:
                add_bulletPos = new Vector3(150f, 200f, 0f);
                shootPos = new Vector3(1.5f, 2f, 0);
                shootPos += myTrans.position;
                break;
            case 8:
                add_bulletPos = new Vector3(200f, 150f, 0f);
                shootPos = new Vector3(2, 1.5f, 0);
                shootPos += myTrans.position;
                break;
            case 9:
                add_bulletPos = new Vector3(200f, -150f, 0f);
                shootPos = new Vector3(2, -0.5f, 0);
                shootPos += myTrans.position;
                break;
            case 10:
                add_bulletPos = new Vector3(150f, -200f, 0f);
                shootPos = new Vector3(0.5f, -1, 0);
                shootPos += myTrans.position;
                break;
            case 11:
                add_bulletPos = new Vector3(0, -200, 0);
                shootPos = new Vector3(0, -1, 0);
                shootPos += myTrans.position;
                break;
        }
    }

    protected bool Get_AttackAngle(Vector3 Pos)
    {
        // True when the player's bearing is within 5 degrees of the beam angle, or has the same
        // rounded-up degree.
        float deg = GetAngle(myTrans.position, Pos);
        float baseAngle = angle - deg;
        // Wrap case for a beam near 0 degrees. Example: angle 2 and deg 359 give 2 + 360 - 359 =
        // 3, which is under 5, so the player is hit.
        if (angle < 10 && deg > 350)
        {
            baseAngle = angle + 360 - deg;
        }
        baseAngle = Mathf.Abs(baseAngle);
        if (baseAngle < 5)
        {
            return true;
        }
        if (Mathf.CeilToInt(deg) == Mathf.CeilToInt(angle))
        {
            return true;
        }
        return false;
    }

    protected override void _Process_Stun()
    {
        if (imDead)
        {
            actionState = ActionState.dead;
        }
        // When the stun expires the boss returns to idle and refills its HP to maxHp.
        if (stunTime < Time.timeSinceLevelLoad)
        {
            actionState = ActionState.idle;
            nowHp = maxHp;
            D3newEff4charaBase.special_eff_order("monster", "eff_stun_off", new Vector3(0, 0, -1), 1, 0, 3, 0, 0);
            MonsterAniplayer.ingame_character_ani_order("idle");
            print("hurt");
        }
        // Runs on every stunned tick, whether or not the stun has ended.
        Check_GridLine(myTrans.position);
    }

    public override void Stun(float time)
    {
        if (imDead)
        {
            return;
        }
        // stunTime holds an absolute expiry time in level seconds, which _Process_Stun compares
        // with the current time.
        stunTime = time + Time.timeSinceLevelLoad;
        actionState = ActionState.stun;
        D3newEff4charaBase.special_eff_order("monster", "eff_stun_on", new Vector3(0, 0, -1), 1, 0, 3, 0, 0);
        MonsterAniplayer.ingame_character_ani_order("idle_hurt");
        MonsterAniplayer.ingame_character_ani_order("hurt");
        print("hurt");
    }
}
