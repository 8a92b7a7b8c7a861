/*
 * Player character base class that holds health, invulnerability, gold, lock-on and facing state,
 * and exposes virtual per-frame steps (AttackCheck, PosCheck, unbeatableCheck, the _Process_*
 * methods). Its own Start and Update are empty, so nothing in this class calls those steps itself.
 * CharacterMG passes it scene references through Get_ScriptInfo, and enemy lists arrive through
 * the three Update_*TargetData setters. Search_Enemy picks the nearest living enemy across those
 * lists. Process_LockOn turns that lock into a cooldown-gated attack, and _Process_ActionState
 * lands the hit once the angel animation raises iCanAttack. Every timer here is an absolute
 * deadline on Time.timeSinceLevelLoad.
 */
using UnityEngine;
using System.Collections.Generic;
using Quaredex.Protocols;
using Quaredex;
public class CharacterBase : MonoBehaviour
{

    [SerializeField]
    protected bool whirWind; // 소용돌이 상태인지
    public bool shield; // 쉴드 있는지
    public bool resurrection; // 부활

    /// <summary>
    /// Facing recorded by Update_Direction, whose codes map 1 to up, 4 to upright, 3 to right, 2 to
    /// downright, -1 to down, -4 to leftdown, -3 to left and -2 to leftup; any unknown code becomes
    /// idle.
    /// </summary>
    public enum direction
    {
        idle,
        up,
        upright,
        right,
        downright,
        down,
        leftdown,
        left,
        leftup
    }
    protected direction myDirection;
    [SerializeField]
    protected PosState posState;
    [SerializeField]
    protected ActionState actionState;
    [SerializeField]
    protected LockOnState lockOnState;
    protected Transform myTrans;
    [SerializeField]
    protected SkinnedMeshRenderer myMeshRenderer;

    [SerializeField]
    protected HeroBulletMG BulletsMg;

    // 슬로우 모션
    public bool slowMoveBoss;
    public bool slowMoveTrap;
    public bool fastStamina;
    
    [SerializeField]
    protected Transform TargetOb;
    [SerializeField]
    public pgch_aniplayer AngelAniplayer;
    [SerializeField]
    public player_type1_con PlayerAniplayer;
    [SerializeField]
    protected float attackDistance;
    [SerializeField]
    protected float attackRange;
    [SerializeField]
    protected float attackCoolTime;
    /// <summary>
    /// Absolute time (timeSinceLevelLoad) after which AttackCheck re-enables attacking;
    /// Process_LockOn sets it to now plus attackCoolTime when it starts an attack.
    /// </summary>
    [SerializeField]
    protected float AttackTimeDelay;
    [SerializeField]
    protected bool icanAttack;
    [SerializeField]
    protected EnemyBase enemyBase;
    /// <summary>
    /// Last background Y used by PosCheck; it is re-read from BgTrans on every call.
    /// </summary>
    [SerializeField]
    protected float BgPos;

    [SerializeField]
    protected Transform BgTrans;
    [SerializeField]
    protected CameraFallow CameraFallowBase;

    // Target
    [SerializeField]
    protected float attackAngle; // 실제 캐릭터 애니메이션 모션 결정
    /// <summary>
    /// Maximum distance at which an enemy can become a lock-on candidate in Search_Enemy.
    /// </summary>
    [SerializeField]
    protected float lockonDistance;
    [SerializeField]
    protected EnemyBase[] TargetBase;
    [SerializeField]
    protected Transform[] TargetTrans;
    [SerializeField]
    protected bool targetSearch;
    /// <summary>
    /// Index of the current lock in whichever list (normal, g or Sasin) last won the distance
    /// comparison in Search_Enemy; gTarget and sasinTarget tell which list it is.
    /// </summary>
    [SerializeField]
    protected int firstLockon;
    /// <summary>
    /// Running nearest distance in Search_Enemy: a candidate must be no farther than this. The
    /// value is kept between calls and reset to 100 only when nothing is found; _init starts it at
    /// 10.
    /// </summary>
    [SerializeField]
    protected float firstLockonDistance;

    [SerializeField]
    public new_ingame_ui InGameUIBase;
    [SerializeField]
    public cook_controller Cook_controller;

    [SerializeField]
    protected int secLockon;
    [SerializeField]
    protected Texture[] myTexture;
    [SerializeField]
    protected int attackIndex;
    // Which list attackIndex refers to (normal list when both are false).
    protected bool attackFromG;
    protected bool attackFromSasin;
    [SerializeField]
    protected float nowHp;

    [SerializeField]
    protected float maxHp;
    //체력

    // 무적 상태 체크
    [SerializeField]
    protected bool imUnbeatable;
    [SerializeField]
    protected float unbeatableTime;
    /// <summary>
    /// Absolute time at which unbeatableCheck ends invulnerability.
    /// </summary>
    [SerializeField]
    protected float unbeatableTimeCount;
    [SerializeField]
    protected bool unbeatableEffect;
    // 무적시 반짝거림 보여주는 시간
    [SerializeField]
    protected float unbeatableShowTime;
    // 사망시 스테이트 카운트
    [SerializeField]
    protected float deadTimeCount;
    [SerializeField]
    protected bool deadTimeCheck;
    // 마이 골드
    [SerializeField]
    protected int myGold;


    //스탯
    [SerializeField]
    protected int attackDamageLv;
    [SerializeField]
    protected int mattackChanceLv;
    [SerializeField]
    protected int hpPercentLv;
    [SerializeField]
    protected int myAttack;
    [SerializeField]
    protected float mAttackChance;

    //HeroJoystick
    [SerializeField]
    protected float moveAngle;
    /// <summary>
    /// Facing as 0, 90, 180 or 270, set by Update_Direction; Check_AngleAttack only recognises
    /// those values and 360.
    /// </summary>
    [SerializeField]
    protected int beforeAngle;
    //AttackButton
    [SerializeField]
    public bool attacking; // 공격중인지,

    [SerializeField]
    public float minAttackAngle; // 공격중 시야범위.
    [SerializeField]
    protected float maxAttackAngle; //시야범위.
    [SerializeField]
    protected float myAngle; //시야범위.


    [SerializeField]
    protected bool imDead; // 사망 체크
    [SerializeField]
    protected eff_manager EffMgBase; //이펙트 관리
    [SerializeField]
    protected D3eff_manager D3EffMgBase; //이펙트 관리
    [SerializeField]
    public pgch_eff4chara pgch_eff4charaBase; // 캐릭터 이펙트
    [SerializeField]
    public D3new_eff4chara d3new_eff4charaBase; // 캐릭터 3d이펙트
    [SerializeField]
    protected bool imSafeZon;
    // 회수몹 추가
    [SerializeField]
    protected Transform[] gEnemyTrans;
    /// <summary>
    /// List collections set by Update_GTargetData; Search_Enemy and Hurt_AttackTarget read these
    /// lists, not the arrays above.
    /// </summary>
    protected List<Transform> gEnemyTranss;
    [SerializeField]
    protected EnemyBase[] gEnemyBase;
    protected List<EnemyBase> gEnemyBases;

    // 사신몹 추가
    [SerializeField]
    protected Transform[] SasinTrans;
    [SerializeField]
    protected EnemyBase[] SasinBase;

    // 회수몹 체킹
    [SerializeField]
    protected bool gTarget;
    [SerializeField]
    protected bool gTargetFlag; // (공통) 대상 몹 체크

    // 사신몹 체킹
    [SerializeField]
    protected bool sasinTarget;
    /// <summary>
    /// While true, unbeatableCheck skips blinking. The two-argument Update_UnbeatableState sets it;
    /// it is cleared when invulnerability ends or when ImHurt runs.
    /// </summary>
    [SerializeField]
    protected bool moveUnbeatable;

    public GameSystemMgr gameSystemMgr;

    private string aniName;
    private float moveSpeed;

    void Start()
    {
        
    }
    public bool IsInAngle(Transform target, float fAngle)
    {
        // Works in the character's local space: Atan2(x, z) is the target's yaw from the local
        // forward axis, negative to the left. With fAngle 90, a target 30° off forward passes and
        // one 50° off fails.
        Vector3 P = transform.InverseTransformPoint(target.position);
        float fTanVal = Mathf.Atan2(P.x, P.z) * Mathf.Rad2Deg;

        if (-fAngle / 2 <= fTanVal && fTanVal <= fAngle / 2)
        {
            // 앵글안으로 들어왔을때
            return true;
        }
        else
        {
            // 앵글밖으로 나갔을때
            return false;
        }

    }
    public float RotateTowardsPosition(Vector3 targetPos)
    {
        // 회전
        Vector3 P = transform.InverseTransformPoint(targetPos);
        // Same local yaw as IsInAngle, in degrees from -180 to 180.
        return Mathf.Atan2(P.x, P.z) * Mathf.Rad2Deg;
    }

    public void Get_ScriptInfo(Transform _bgtrans, CameraFallow _camera, HeroBulletMG _hBulletMg
                                , new_ingame_ui _InGameUIBase, eff_manager _effMg, cook_controller _cook_controller, D3eff_manager _d3effMg)
    {
        // Stores the scene references that SetHP, the unbeatable methods and SetShield later use.
        // It also wires the effect managers into the two character effect components, which must
        // already be assigned.
        BgTrans = _bgtrans;
        CameraFallowBase = _camera;
        BulletsMg = _hBulletMg;
        InGameUIBase = _InGameUIBase;
        EffMgBase = _effMg;
        Cook_controller = _cook_controller;
        D3EffMgBase = _d3effMg;

        pgch_eff4charaBase.eff_manager = _effMg;
        d3new_eff4charaBase.eff_manager = _d3effMg;
    }
    public float GetNowHP()
    {
        return nowHp;
    }
    public void Update_State(ActionState _state)
    {
        actionState = _state;
    }

    public float getMaxHp()
    {
        return maxHp;
    }
    public void SetHP(int val)
    {
        // Adds val and caps the result at maxHp, with no lower bound, so a negative val lowers HP.
        // Example: nowHp 2 with maxHp 3 and val 5 gives 3; val -1 from 2 gives 1.
        if ( nowHp + val > maxHp)
        {
            nowHp = maxHp;
        }
        else
        {
            nowHp += val;
        }
        // The UI key is built from the float value, so nowHp 3 sends "life3".
        InGameUIBase.ui_order("heart", "life" + nowHp.ToString(), "none", "none");
        
        // Cook mood bands: above 2 is happy, above 1 up to 2 is idle, and 1 or less is sad.
        if (nowHp > 2)
        {
            Cook_controller.cook_order("idle", "happy");
        }
        else if(nowHp > 1)
        {
            Cook_controller.cook_order("idle", "idle");
        }
        else
        {
            Cook_controller.cook_order("idle", "sad");
        }
    }

    protected virtual void unbeatableCheck()
    {
        // Blinks the mesh by toggling it every 0.05 s while invulnerable, unless moveUnbeatable is
        // set. Both checks compare against absolute deadlines, so invulnerability only ends when
        // this runs after the deadline has passed.
        if ( !moveUnbeatable && unbeatableShowTime < Time.timeSinceLevelLoad)
        {
            myMeshRenderer.enabled = !myMeshRenderer.enabled;
            unbeatableShowTime = Time.timeSinceLevelLoad + 0.05f;
        }

        // On expiry, restores visibility in case blinking left the mesh hidden, plays shield_off
        // once (guarded by unbeatableEffect), and clears moveUnbeatable.
        if (unbeatableTimeCount < Time.timeSinceLevelLoad)
        {
            imUnbeatable = false;
            myMeshRenderer.enabled = true;

            if (unbeatableEffect)
            {
                unbeatableEffect = false;
                pgch_eff4charaBase.play_eff("shield_off");
            }

            moveUnbeatable = false;
        }

    }

    // 무적상태 셋팅, 기본 무적은 3초간 유지
    public virtual void Update_UnbeatableState(bool _state)
    {
        // Duration is unbeatableTime, which _init sets to 3 s. Passing false clears the flag but
        // leaves the deadline and effects untouched.
        imUnbeatable = _state;
        if (imUnbeatable)
        {
            unbeatableTimeCount = Time.timeSinceLevelLoad + unbeatableTime;
        }
    }
    // 무적상태 셋팅, 타임 셋팅
    public virtual void Update_UnbeatableState(bool _state, float _unbeatableTime)
    {
        imUnbeatable = _state;
        // Unlike the one-argument overload, this also arms unbeatableEffect, so unbeatableCheck
        // later plays shield_off. It also sets moveUnbeatable, which suppresses blinking.
        unbeatableEffect = _state;
        if (unbeatableEffect)
        {
            moveUnbeatable = true;
            pgch_eff4charaBase.play_eff("exit_area");
            d3new_eff4charaBase.special_eff_order("player", "good_get_enter", myTrans.localPosition, 1, 0.0f, 5.0f, 0, 0);
        }
        if (imUnbeatable)
        {
            unbeatableTimeCount = Time.timeSinceLevelLoad + _unbeatableTime;
        }
    }

    protected virtual void _init()
    {
        // Most per-frame steps read myTrans, so this must run before them. It sets the defaults:
        // falling position, lock radius 10, 3 s invulnerability, gold loaded from PlayerPrefs
        // "my_money" (0 if the key is unset), and attacking allowed.
        myTrans = transform;
        posState = PosState.falling;
        firstLockonDistance = 10.0f;
        unbeatableTime = 3f;

        // 불러오는 부분 추가
        myGold = PlayerPrefs.GetInt("my_money");

        icanAttack = true;
    }
    public void Update_TargetData(EnemyBase[] _targetBase, Transform[] _targetTrans)
    {
        TargetBase = _targetBase;
        TargetTrans = _targetTrans;
        // Only this setter raises targetSearch; the Sasin and g setters replace their lists
        // without setting it.
        targetSearch = true;
    }
    public void Update_STargetData(EnemyBase[] _targetBase, Transform[] _targetTrans)
    {
        SasinTrans = _targetTrans;
        SasinBase = _targetBase;
    }
    public void Update_GTargetData(List<EnemyBase> _targetBase, List<Transform> _targetTrans)
    {
        // Keeps the caller's list references, so later changes to those lists show up in
        // Search_Enemy.
        gEnemyBases = _targetBase;
        gEnemyTranss = _targetTrans;
    }

    protected virtual void AttackCheck()
    {
        // Re-arms attacking once the cooldown deadline set in Process_LockOn has passed.
        if (!icanAttack)
        {
            if (AttackTimeDelay < Time.timeSinceLevelLoad)
            {
                icanAttack = true;
            }
        }
    }


    protected virtual void PosCheck()
    {
        // Keeps the background within 8 units of the player vertically, moving it in 8-unit steps,
        // one step per call. Example: with the background at 0, a player at -9 moves it to -8. A
        // player at -20 moves it to -8, then to -16 on the next call.
        BgPos = BgTrans.position.y;
        if (BgPos - 8 > myTrans.position.y)
        {
            BgPos = BgTrans.position.y - 8;
            BgTrans.position = new Vector3(BgTrans.position.x, BgPos, BgTrans.position.z);
        }
        else if (BgPos + 8 < myTrans.position.y)
        {
            BgPos = BgTrans.position.y + 8;
            BgTrans.position = new Vector3(BgTrans.position.x, BgPos, BgTrans.position.z);
        }
    }

    protected bool Get_AttackAngle(Vector3 Pos)
    {
        // Turns the target into a GetAngle bearing and asks Check_AngleAttack whether it lies in
        // the half-plane the character faces.
        float val = GetAngle(myTrans.position, Pos);
        float returnval = val - beforeAngle;
        if (Check_AngleAttack(val))
        {
            return true;
        }
        else
        {
            return false;

        }
    }

    protected bool Check_AngleAttack(float _angle)
    {
        // Accepts bearings within 90° either side of the facing. Example: when facing 90 (right),
        // a bearing of 170 passes and 200 fails. 360 is treated like 0, and any other beforeAngle
        // value rejects every bearing.
        switch (beforeAngle)
        {
            case 0:
                if (270 <= _angle || _angle <= 90)
                {
                    return true;
                }
                break;
            case 90:
                if (0 <= _angle && _angle <= 180)
                {
                    return true;
                }
                break;
            case 180:
                if (90 <= _angle && _angle <= 270)
                {
                    return true;
                }
                break;
            case 270:
                // For facing 270 this accepts bearings from 180 upward; GetAngle returns values
                // below 360, so the inner test passes for every such bearing.
                if (180 <= _angle)
                {
                    if (_angle <= 360 || _angle == 0)
                    {
                        return true;
                    }
                }
                break;
            case 360:
                if (270 <= _angle || _angle <= 90)
                {
                    return true;
                }
                break;
        }
        return false;
    }


    protected void Search_Enemy()
    {
        bool lockFlag = false;
        bool stockFlag = false;

        // Three passes share firstLockon and firstLockonDistance. Each later list wins only with a
        // distance no greater than the best so far, so on a tie the later list (g, then Sasin)
        // takes the lock. Distances are measured from the player to each enemy's localPosition.
        gTarget = false;
        sasinTarget = false;

        for (int i = 0; i < TargetBase.Length; i++)
        {
            if (TargetBase[i].ImAlive() && !TargetBase[i].ImDead())
            {
                float distance = Vector3.Distance(myTrans.position, TargetTrans[i].localPosition);
                if (lockonDistance >= distance)
                {
                    if (distance <= firstLockonDistance)
                    {
                        firstLockonDistance = distance;
                        firstLockon = i;
                        lockFlag = true;
                    }
                }
            }
        }
        // The normal list's result is applied right away; the g and Sasin passes below may
        // override it.
        if (lockFlag)
        {
            TargetOb = TargetTrans[firstLockon];
            enemyBase = TargetBase[firstLockon];
            lockOnState = LockOnState.lockon;
        }
        else
        {
            // Nothing was in range, so the threshold widens to 100 for the following passes and
            // for later calls.
            firstLockonDistance = 100f;
            lockOnState = LockOnState.search;
        }


        for (int i = 0; i < gEnemyBases.Count; i++)
        {
            if (gEnemyBases[i].ImAlive() && !gEnemyBases[i].ImDead())
            {
                float distance = Vector3.Distance(myTrans.position, gEnemyTranss[i].localPosition);
                if (lockonDistance >= distance)
                {
                    if (distance <= firstLockonDistance)
                    {
                        firstLockonDistance = distance;
                        firstLockon = i;
                        stockFlag = true;
                        gTarget = true;
                    }
                }
            }
        }

        for (int i = 0; i < SasinBase.Length; i++)
        {
            if (SasinBase[i].ImAlive() && !SasinBase[i].ImDead())
            {
                float distance = Vector3.Distance(myTrans.position, SasinTrans[i].localPosition);

                if (lockonDistance >= distance)
                {
                    if (distance <= firstLockonDistance)
                    {
                        firstLockonDistance = distance;
                        firstLockon = i;
                        stockFlag = true;
                        sasinTarget = true;
                    }
                }
            }
        }

        // firstLockon indexes the list that last won. Sasin is checked first because its pass ran
        // last, so when sasinTarget is true the index belongs to SasinBase.
        if (stockFlag)
        {
            if (sasinTarget)
            {
                TargetOb = SasinTrans[firstLockon];
                enemyBase = SasinBase[firstLockon];
                lockOnState = LockOnState.lockon;
            }
            else if (gTarget)
            {
                TargetOb = gEnemyTranss[firstLockon];
                enemyBase = gEnemyBases[firstLockon];
                lockOnState = LockOnState.lockon;
            }
        }
        else
        {
            // Resets only if the normal pass also failed; otherwise the lock from that pass stays.
            if (!lockFlag)
            {
                firstLockonDistance = 100f;
                lockOnState = LockOnState.search;
            }
        }
    }
    public virtual void Update_Attack()
    {
    }
    public virtual void Update_Direction(int _direct)
    {
        // Diagonal codes collapse onto the four cardinal angles: 1 and -2 face 0, 4 and 3 face 90,
        // 2 and -1 face 180, -4 and -3 face 270. While attacking, the angel plays attack4 toward
        // attackAngle instead of walking, but the facing is still updated.
        switch (_direct)
        {
            case 1:
                if (attacking)
                {
                    AngelAniplayer.order_act(attackAngle, "attack4");
                }
                else
                {
                    AngelAniplayer.order_act(0f, "walk");

                    PlayerAniplayer.ingame_character_ani_order("run");
                }
                moveAngle = 0f;
                beforeAngle = 0;
                myDirection = direction.up;
                break;
            case 4:
                if (attacking)
                {
                    AngelAniplayer.order_act(attackAngle, "attack4");
                }
                else
                {
                    AngelAniplayer.order_act(90f, "walk");
                    PlayerAniplayer.ingame_character_ani_order("run");
                }
                moveAngle = 90f;
                beforeAngle = 90;
                myDirection = direction.upright;
                break;
            case 3:
                if (attacking)
                {
                    AngelAniplayer.order_act(attackAngle, "attack4");
                }
                else
                {
                    AngelAniplayer.order_act(90f, "walk");

                    PlayerAniplayer.ingame_character_ani_order("run");
                    // Only pure right (3) and pure left (-3) flip the player model's X scale;
                    // diagonal codes keep the last flip.
                    PlayerAniplayer.transform.localScale = new Vector3(1f, 1f, 1f);
                }
                moveAngle = 90f;
                beforeAngle = 90;
                myDirection = direction.right;
                break;
            case 2:
                if (attacking)
                {
                    AngelAniplayer.order_act(attackAngle, "attack4");
                }
                else
                {
                    AngelAniplayer.order_act(180f, "walk");

                    PlayerAniplayer.ingame_character_ani_order("run");
                }
                moveAngle = 180f;
                beforeAngle = 180;
                myDirection = direction.downright;
                break;
            case -1:
                if (attacking)
                {
                    AngelAniplayer.order_act(attackAngle, "attack4");
                }
                else
                {
                    AngelAniplayer.order_act(180f, "walk");

                    PlayerAniplayer.ingame_character_ani_order("run");
                }
                myDirection = direction.down;
                moveAngle = 180f;
                beforeAngle = 180;
                break;
            case -4:
                if (attacking)
                {
                    AngelAniplayer.order_act(attackAngle, "attack4");
                }
                else
                {
                    AngelAniplayer.order_act(270f, "walk");

                    PlayerAniplayer.ingame_character_ani_order("run");
                }
                moveAngle = 270f;
                beforeAngle = 270;
                myDirection = direction.leftdown;
                break;
            case -3:
                if (attacking)
                {
                    AngelAniplayer.order_act(attackAngle, "attack4");
                }
                else
                {
                    AngelAniplayer.order_act(270f, "walk");

                    PlayerAniplayer.ingame_character_ani_order("run");
                    PlayerAniplayer.transform.localScale = new Vector3(-1f, 1f, 1f);
                }
                moveAngle = 270f;
                beforeAngle = 270;
                myDirection = direction.left;
                break;
            case -2:
                if (attacking)
                {
                    AngelAniplayer.order_act(attackAngle, "attack4");
                }
                else
                {
                    AngelAniplayer.order_act(0f, "walk");
                    PlayerAniplayer.ingame_character_ani_order("run");

                }
                moveAngle = 0f;
                beforeAngle = 0;
                myDirection = direction.leftup;
                break;
            // Code 0 only switches the player model to idle; the facing, moveAngle and the angel
            // animation stay as they were.
            case 0:


                PlayerAniplayer.ingame_character_ani_order("idle");

                break;
            default:
                // Any other code idles the angel toward the last moveAngle and marks the direction
                // as idle.
                print("default : " + _direct);
                if (attacking)
                {
                    AngelAniplayer.order_act(attackAngle, "attack4");
                }
                else
                {
                    AngelAniplayer.order_act(moveAngle, "idle");
                }
                myDirection = direction.idle;
                break;
        }
    }
    protected virtual void Process_LockOn()
    {
        // Expects TargetOb to have been set by a lock in Search_Enemy.
        float val = GetAngle(myTrans.position, TargetOb.position);

        if (icanAttack)
        {
            // When the target is in range and attacking is allowed, this starts the cooldown,
            // switches to the attack state, and records which enemy and list to hit.
            // _Process_ActionState deals the damage later.
            if (Vector3.Distance(myTrans.position, TargetOb.position) < attackDistance)
            {
                AttackTimeDelay = Time.timeSinceLevelLoad + attackCoolTime;
                icanAttack = false;

                actionState = ActionState.attack;
                // attackIndex is used later to index the list the lock came from.
                attackIndex = firstLockon;
                attackFromSasin = sasinTarget;
                attackFromG = gTarget && !sasinTarget;
            }
            else
            {
                // Out of range or still cooling down: the angel idles facing the target's bearing.
                AngelAniplayer.order_act(val, "idle");
            }
        }
        else
        {
            AngelAniplayer.order_act(val, "idle");
        }
    }


    /// <summary>
    /// Hurts the enemy at attackIndex in the list the lock came from.
    /// </summary>
    protected void Hurt_AttackTarget(bool _nonPush, int _attack)
    {
        // attackIndex and the list flags were captured in Process_LockOn, so the index is applied
        // to whatever that list holds now.
        if (attackFromSasin)
        {
            SasinBase[attackIndex].ImHurt(myTrans.TransformDirection(SasinTrans[attackIndex].position), _nonPush, _attack, false, false);
        }
        else if (attackFromG)
        {
            gEnemyBases[attackIndex].ImHurt(myTrans.TransformDirection(gEnemyTranss[attackIndex].position), _nonPush, _attack, false, false);
        }
        else
        {
            TargetBase[attackIndex].ImHurt(myTrans.TransformDirection(TargetTrans[attackIndex].position), _nonPush, _attack, false, false);
        }
    }

    void Process_Search()
    {
    }

    void Update()
    {
    }

    /// <summary>
    /// Process_Search is empty, so in search state this does nothing; a lock only appears after
    /// Search_Enemy runs.
    /// </summary>
    protected virtual void _Process_LockOnState()
    {
        switch (lockOnState)
        {
            case LockOnState.lockon:
                Process_LockOn();
                break;
            case LockOnState.search:
                Process_Search();
                break;
        }
    }


    protected virtual void _Process_ActionState()
    {
        switch (actionState)
        {
            case ActionState.idle:
                break;
            case ActionState.attack:
                // The hit waits for the angel animation to raise iCanAttack. Consuming the flag
                // here and returning to idle makes each attack deal damage once, with push and 1
                // damage.
                if (AngelAniplayer.iCanAttack)
                {
                    AngelAniplayer.iCanAttack = false;
                    Hurt_AttackTarget(false, 1);
                    actionState = ActionState.idle;
                }
                break;
            case ActionState.hurt:
                break;
            case ActionState.dead:
                _Process_Dead();
                break;
        }
    }
    public virtual void ImHurt(int _damage = 0, bool attactFirst = false)
    {
        // The base version ignores _damage and attactFirst; it only ends the no-blink mode and
        // plays the hurt animation.
        moveUnbeatable = false;
        AngelAniplayer.order_hurt("idle");
    }

    public void Update_ActtionState(ActionState _state)
    {
        actionState = _state;
    }


    protected virtual void _Process_PosState()
    {
    }
    protected virtual void _Process_Dead()
    {

    }
    protected virtual void _Process_Hurt()
    {

    }

    // 몹 잡을 때 골드 부여 함수
    public void Update_Gold(int _gold)
    {
        // Changes only the in-memory count; _init reads "my_money", but nothing here writes it
        // back.
        myGold += _gold;
    }

    public float GetAngle(Vector3 fwd, Vector3 targetDir)
    {
        float Angle;
        // Bearing in the XY plane, measured clockwise from +Y and folded into the range 0 up to
        // 360; Z is ignored. Examples: straight up gives 0, right gives 90, below gives 180, and
        // left gives -90, which becomes 270.
        Vector3 toTarget = targetDir - fwd;
        Angle = Mathf.Atan2(toTarget.x, toTarget.y);
        Angle = Angle * 180 / 3.1415927f;
        if (Angle < 0)
        {
            Angle = 360 + Angle;
        }
        return Angle;
    }

    public void SetShield(bool val)
    {
        shield = val;
        // Turning the shield on plays two effects and turning it off plays one, all at the same
        // fixed local offset.
        if(shield)
        {
            d3new_eff4charaBase.special_eff_order("player", "good_get_shield", new Vector3(-0.15f, 0.75f, -1), 1, 0.0f, 4.0f, 0, 0);
            d3new_eff4charaBase.special_eff_order("player", "eff_shield_on", new Vector3(-0.15f, 0.75f, -1), 1, 0.0f, 4.0f, 0, 0);
        }
        else
        {
            d3new_eff4charaBase.special_eff_order("player", "eff_shield_off", new Vector3(-0.15f, 0.75f, -1), 1, 0.0f, 4.0f, 0, 0);
        }
    }

}
