/*
 * Drives a single enemy on a tile grid. It chases or wanders, tests each candidate position
 * against the game manager's gridMap, and runs a small state machine over idle, attack, stun and
 * dead. Setup order matters: SetGameSysemMg must come first because every grid test reads
 * gameSystemMgr's tile controller, then _init resets flags, HP and timers, and Update_Live or
 * Set_Alive(true) makes the enemy active, since action() does nothing while imAlive is false.
 * World positions become grid cells by multiplying by 3.125, which is one cell per 0.32 units, the
 * same factor basicInit uses for the map bounds. Touching a grid-line cell can start the manager's
 * LineHit coroutine, damage arrives through ImHurt, and attacks reach the player through
 * characterbase.ImHurt.
 */
using UnityEngine;
using System.Collections.Generic;

/// <summary>
///  몬스터들 넘들
/// </summary>

public class EnemyBase : MonoBehaviour
{

    /// <summary>
    /// Every chase step and angle calculation reads this. It is set together with characterbase
    /// through Update_Target, and the chase code uses it without a null check, so it must be
    /// assigned before action() runs.
    /// </summary>
    public Transform TargetOb;                          // 타겟
    public EnemyType myType;                            // 몬스터 타입
    
    public CharacterBase characterbase;                 //  공격할 캐릭터 컨트롤러
    /// <summary>
    /// Supplies the grid map, the tile controller, the cell-value constants, the line-hit coroutine
    /// and the UI. It is set by SetGameSysemMg and is needed before any grid test.
    /// </summary>
    public GameSystemMgr gameSystemMgr; 
    public Transform myTrans;                           //  전나 쓰이는 트랜스폼 
    /// <summary>
    /// Compared each chase frame against Vector3.Distance between this transform and TargetOb. A
    /// strike starts only when that distance is strictly smaller.
    /// </summary>
    public float attackDistance;                        //  공격 범위 거리
    public float viewDistance;                          //  시야 범위 거리



    public bool  spawnEnemy;
    [SerializeField]
    protected Dnew_eff4chara            DnewEff4charaBase;
    [SerializeField]
    protected D3new_eff4chara           D3newEff4charaBase;

    /// <summary>
    /// Seconds added to the current level time when an attack starts. With 2 and an attack at 10 s,
    /// AttackTimeDelay becomes 12, and icanAttack turns back on in the first _Process_AttackCheck
    /// after 12 s.
    /// </summary>
    [SerializeField]
    protected float attackCoolTime;                     // 공격 쿨타임
    [SerializeField]
    protected float AttackTimeDelay;                    //공격 쿨타임 계산
    /// <summary>
    /// Cleared when an attack starts and set again by _Process_AttackCheck once AttackTimeDelay has
    /// passed. _init sets it to true.
    /// </summary>
    [SerializeField]
    protected bool icanAttack;                        //  공격할수 있냐?
    [SerializeField]
    protected pgch_aniplayer AngelAniplayer;            //  나의 회전용 SkinMeshAnimation
    [SerializeField]
    protected common_enemy_con common_enemy_controller;   //  나의 입자효과들 조작 공용 컨트롤러
    [SerializeField]
    protected Transform BodayTrans;                     //  나의 본체 트랜스폼
    /// <summary>
    /// ImHurt subtracts the attack value from this and treats 0 or below as death or stun. A
    /// finished stun refills it to maxHp.
    /// </summary>
    public int nowHp;
    public int maxHp;
    /// <summary>
    /// Amount shown in the score popup when the enemy finishes dying with isResultScore set.
    /// </summary>
    public int resultScore;

    /// <summary>
    /// True from the killing hit until the delay in fallPos runs out. imAlive stays true during
    /// that time, so action() keeps reaching _Process_Dead, and both flags end up false.
    /// </summary>
    [SerializeField]
    protected bool imDead;
    [SerializeField]
    protected bool imAlive;
    /// <summary>
    /// Holds an absolute Time.timeSinceLevelLoad deadline, set by ImHurt on death, after which
    /// _Process_Dead retires the enemy.
    /// </summary>
    [SerializeField]
    protected float fallPos;                            //  내려가는 속도값.
    [SerializeField]
    protected Renderer myMaterial;                      //  나의 머테리얼 끊어오기용.
    [SerializeField]
    protected EnemyMG EnemyMg;                          //  내 몬스터 매니져
    /// <summary>
    /// Used in two ways: as the Lerp factor Time.deltaTime * speed in the chase code, and as the
    /// step multiplier in Ran_movePos, Ran_movePos2 and Change_Direct.
    /// </summary>
    [SerializeField]
    protected float speed;
    /// <summary>
    /// Chooses the branch in action() and _Process_ActionState. Stun, attack and dead are set by
    /// the methods in this class.
    /// </summary>
    [SerializeField]
    protected ActionState actionState;
    [SerializeField]
    protected float hurtAngle;                          //  충돌처리후 튕겨나가는 앵글값.
    /// <summary>
    /// Passed to EnemyMg.ShowItem together with the local position when the enemy is killed.
    /// </summary>
    [SerializeField]
    protected int myGold;

    /// <summary>
    /// Boss deaths call EnemyMg.Update_BossDead, use a 2 s death delay instead of 3 s, and skip the
    /// regular kill counters in _Process_Dead.
    /// </summary>
    [SerializeField]
    public bool imBoss;                                  //  일반 잡몹 보스 몬스터 구분.
    /// <summary>
    /// Absolute level time at which a stun ends. Both Stun() and ImHurt write it.
    /// </summary>
    [SerializeField]
    protected float stunTime;                          //  기절한 시간.
    /// <summary>
    /// Stun length in seconds that ImHurt adds to the current level time when a non-lethal hit
    /// takes HP to 0 or below.
    /// </summary>
    [SerializeField]
    protected float stunTimeCount;                     //  기절한 시간 계수.

    /// <summary>
    /// Walk bounds in world units, set by basicInit from the map size. A 50-cell wide map gives
    /// maxX = 50 * 0.32 - 0.5 = 15.5, while minX stays 0.5.
    /// </summary>
    public float maxX;
    public float maxY;
    public float minX;
    public float minY;


    //  이펙트
    [SerializeField]
    protected eff_manager        eff_managerBase;
    [SerializeField]
    protected Deff_manager           Deff_managerBase;

    //  몬스터 처음 이동 타임 딜레이
    [SerializeField]
    protected DuTimeCheck MoveDelayTime;

    //  몬스터 공격 타임 딜레이
    [SerializeField]
    protected DuTimeCheck AttackDelayTime;

    //  몬스터 A타입 이동 타임 딜레이
    [SerializeField]
    protected DuTimeCheck AMoveDelayTime;

    //  어택 딜레이 체크.
    [SerializeField]
    protected bool AttackDelayCancle;

    /// <summary>
    /// Current eight-way heading. Update_Direct sets it, Change_Direct rotates it and
    /// Reverse_Direct flips it. The two before_ fields keep the previous headings only when
    /// Update_Direct is called with beforeCheck.
    /// </summary>
    public moveDirection myDirection;                   //  나의 Move 방향
    public moveDirection before_Dircect1;               // 캐릭터 전 방향
    public moveDirection before_Dircect2;               // 캐릭터 전 전 방향
    /// <summary>
    /// Per-frame offset that the pattern methods add to the position. Its length is fixed when it
    /// is chosen, using that frame's deltaTime, and is not rescaled on later frames.
    /// </summary>
    [SerializeField]
    protected Vector3 movePos;                          //  이동시 사용되는 Vec값
    /// <summary>
    /// Last angle the enemy walked at. It is passed to the idle animation so the enemy keeps facing
    /// that way while paused.
    /// </summary>
    [SerializeField]
    protected int beforeAngle;                          //  이 몬스터의 이전 방향
    [SerializeField]
    protected int moveAngle;                            //  몬스터의 현재 진행 방향
    [SerializeField]
    protected bool targeting;                           //  이 몬스터가 적을 향해 Boun  타고 가는지 정찰하는지

    [SerializeField]
    protected int myIndex;

    /// <summary>
    /// 그리드 몬스터 구분.
    /// </summary>
    [SerializeField]
    public bool gEmeny;
    /// <summary>
    /// 공격 그리드.
    /// </summary>
    [SerializeField]
    public bool attackGrid;

    [SerializeField]
    protected int attack = 1;

    /// <summary>
    /// 생존 딜레이 시간.
    /// </summary>
    [SerializeField]
    protected DuTimeCheck AliveDelayTime;
    /// <summary>
    /// 생존 딜레이 체크 여부.
    /// </summary>
    [SerializeField]
    protected bool avlieDelayCheck;
    /// <summary>
    /// 생존하고 가만히 있을 포지션 저장용.
    /// </summary>
    [SerializeField]
    protected Vector3 tempLivePos;
    /// <summary>
    /// 가만히 있을 때 Move 시간.
    /// </summary>
    protected float rotateTime;
    /// <summary>
    /// rotateTime is the level time at which LRMove draws its next sideways drift, and rotatePos is
    /// that drift, added to every chase step until the next draw.
    /// </summary>
    protected bool rotateMove;
    protected Vector2 rotatePos;

    /// <summary>
    /// 사이즈 여유범위 (++ 몬스터 충돌 범위 증)
    /// </summary>
    [SerializeField]
    protected float moveSize;

    protected List<int> beforeblock;
    protected List<int> hBeforeblock;
    protected List<int> vBeforeblock;

    /// <summary>
    /// 요거 되돌리기.
    /// </summary>
    public bool moveBack;

    public bool OppositeDirection;

    /// <summary>
    /// 데미지 표시가 필요한가?
    /// </summary>
    public bool isResultScore;

    public ActionState BeforeMoveAction;

    //  Direct 설정 함수
    public virtual void Set_moveDirect(int _direct) { }

    #region BasicSet

    /// <summary>
    /// Basic Int
    /// </summary>
    protected virtual void basicInit()
    {
        // The grid is initialised first because the bounds below read its map size. Cells are 0.32
        // world units wide and half a unit is kept clear on each side: a 40x30 map gives maxX 12.3
        // and maxY 9.1.
        gameSystemMgr.tileController._grid.Init();

        maxX = gameSystemMgr.tileController._grid.map.width * 0.32f - 0.5f;
        maxY = gameSystemMgr.tileController._grid.map.height * 0.32f - 0.5f;
        minX = 0.5f;
        minY = 0.5f;

    }

    /// <summary>
    /// 그리드 대응 Set
    /// </summary>
    /// <param name="_state"></param>
    public void Update_attackGrid(bool _state)
    {
        // Lets outside code switch attackGrid at runtime, overriding the value _init read from
        // PlayerPrefs.
        attackGrid = _state;
    }


    /// <summary>
    /// Set_D3EffMg and Set_DEffMg write into the serialized effect components, which must already
    /// be assigned in the inspector. Set_EffMg below only stores the reference.
    /// </summary>
    public void Set_D3EffMg(D3eff_manager _effMg, Transform _trans)
    {
        D3newEff4charaBase.eff_manager = _effMg;
        D3newEff4charaBase.eff_trans = _trans;
    }

    public void Set_DEffMg(Deff_manager _effMg, Transform _trans)
    {
        DnewEff4charaBase.eff_manager = _effMg;
        DnewEff4charaBase.eff_trans = _trans;
    }

    public void Set_EffMg(eff_manager _effMg)
    {
        eff_managerBase = _effMg;
    }

    /// <summary>
    /// Creates the wander timer as soon as the component loads, so a timer exists before _init
    /// runs. _init later replaces it with a new one.
    /// </summary>
    void Awake()
    {
        MoveDelayTime = new DuTimeCheck();
        MoveDelayTime.Set_timeCheck(0f);
        MoveDelayTime.Set_timeCount(Get_MoveTimeCount());
    }
    #endregion

    /// <summary>
    /// Random pause length for the wander timer. Random.Range with floats includes both ends, so
    /// values run from 0.5 to 2.5.
    /// </summary>
    protected float Get_MoveTimeCount()
    {
        return Random.Range(0.5f, 2.5f);
    }

    /// <summary>
    /// 살아있는지
    /// </summary>
    public virtual void Set_Alive(bool _bool)
    {
        // imAlive gates action(). While it is false the enemy neither moves, attacks nor finishes
        // dying.
        imAlive = _bool;
    }
    public bool ImAlive()
    {
        return imAlive;
    }

    /// <summary>
    /// 죽어있는지.
    /// </summary>
    /// <returns></returns>
    public bool ImDead()
    {
        return imDead;
    }

    /// <summary>
    /// Must run before _init and any movement, since basicInit and every grid test dereference
    /// gameSystemMgr.
    /// </summary>
    public void SetGameSysemMg(GameSystemMgr _GameSystemMgr)
    {
        gameSystemMgr = _GameSystemMgr;
        basicInit();
    }

    /// <summary>
    /// 에너미의 각종 셋팅
    /// 
    /// 1.사용하는 트랜스폼.
    /// 2.공격 가능 상태.
    /// 3.HP 설정.
    /// 4.공격 그리드 설정.
    /// 5.이동, 공격 타임 딜레이.
    /// </summary>
    public virtual void _init()
    {
        // Caches the transform that all movement code uses, and leaves the enemy inactive (imAlive
        // false) until a respawn call.
        myTrans = this.transform;
        imDead = false;
        icanAttack = true;

        imAlive = false;

        // The HP key is built from another stored level: if mon_hp_percent_lv holds 3, the key
        // read is mon_hp_lv3. PlayerPrefs.GetInt returns 0 for a missing key, so an unset level
        // gives maxHp 0.
        maxHp = 1 * PlayerPrefs.GetInt("mon_hp_lv" + PlayerPrefs.GetInt("mon_hp_percent_lv"));
        nowHp = maxHp;
        // Any stored value other than 1, including a missing key, leaves attackGrid off.
        if (PlayerPrefs.GetInt("AttackGrid") == 1)
        {
            attackGrid = true;
        }
        else
        {
            attackGrid = false;
        }

        // New timers on every init. The wander pause gets a fresh random count, the attack delay a
        // count of 3, and the _AMovePattern direction change a count of 1.
        MoveDelayTime = new DuTimeCheck();
        MoveDelayTime.Set_timeCheck(0f);
        MoveDelayTime.Set_timeCount(Get_MoveTimeCount());

        AttackDelayTime = new DuTimeCheck();
        AttackDelayTime.Set_timeCheck(0f);
        AttackDelayTime.Set_timeCount(3f);

        AMoveDelayTime = new DuTimeCheck();
        AMoveDelayTime.Set_timeCheck(0f);
        AMoveDelayTime.Set_timeCount(1f);

    }

    public virtual void Search_Target() { }


    /// <summary>
    /// Tier table: 0, 1 and 2 give 1, 2 and 3 HP with speeds 48.5, 49 and 49.5, and refill nowHp.
    /// Any other value changes nothing. It overwrites the PlayerPrefs-based HP set by _init, so
    /// whichever runs last decides the HP.
    /// </summary>
    public virtual void Update_EnemyData(int _select)
    {
        switch (_select)
        {
            case 0:
                maxHp = 1;
                nowHp = maxHp;
                speed = 48.5f;
                break;
            case 1:
                maxHp = 2;
                nowHp = maxHp;
                speed = 49f;
                break;
            case 2:
                maxHp = 3;
                speed = 49.5f;
                nowHp = maxHp;
                break;
        }
    }

    //  몬스터가 스테이지 매니져 데이터 받아오기.
    public void Updat_StageMG(EnemyMG _EnemyMg)
    {
        EnemyMg = _EnemyMg;
    }


    //  몬스터가 타겟으로 할 캐릭터트렌스폼 설정.
    public void Update_Target(Transform _target, CharacterBase _targetBase)
    {
        TargetOb = _target;                                     //  몬스터를 공격할 타겟(플레이어).
        characterbase = _targetBase;
    }

    /// <summary>
    /// 머테리얼 교체
    /// </summary>
    /// <param name="_Material"></param>
    public void Update_Material(Material _Material)
    {
        // myMaterial is already a Renderer. GetComponent<Renderer>() fetches the renderer on the
        // same GameObject, and assigning material replaces it for that renderer only.
        myMaterial.GetComponent<Renderer>().material = _Material;
    }

    public void Update_Texure(Texture _Texture)
    {
        // Reading Renderer.material gives this renderer its own material instance, so the texture
        // change does not alter the shared material used by other enemies.
        myMaterial.GetComponent<Renderer>().material.mainTexture = _Texture;
    }
    #region 아야야야
    /// <summary>
    /// 리스폰.
    /// </summary>
    /// <param name="_pos"></param>
    public virtual void Update_Live(Vector3 _pos)
    {
        // Short respawn: it only clears imDead, moves the enemy and plays the live animation.
        // Unlike the overload below, it does not refill HP or reset actionState.
        imDead = false;
        myTrans.position = _pos;
        AngelAniplayer.order_hurt("live");
        imAlive = true;
    }

    /// <summary>
    /// 리스폰.
    /// </summary>
    /// <param name="_pos"></param>
    public virtual void Update_Live(Vector3 _pos, bool _aliveDelayCheck)
    {
        // Full respawn: refills HP, returns to idle and calls Update_TimeCheck on AliveDelayTime.
        // With _aliveDelayCheck true the transform is not moved here; the target stays in
        // tempLivePos, and avlieDelayCheck records the choice.
        imDead = false;
        imAlive = true;
        nowHp = maxHp;
        actionState = ActionState.idle;
        tempLivePos = _pos;
        AliveDelayTime.Update_TimeCheck();

        avlieDelayCheck = _aliveDelayCheck;
        if (!_aliveDelayCheck)
        {
            myTrans.position = _pos;
        }
    }

    /// <summary>
    /// Maps the heading to three consecutive values that count down and wrap from 0 to 7. Each
    /// clockwise step from up lowers the first value by one: up gives 4,3,2, right gives 2,1,0, and
    /// downright wraps to 1,0,7. A new array is returned on each call.
    /// </summary>
    public int[] Get_MoveCheckDirect()
    {
        int[] _dir = new int[3];

        switch (myDirection)
        {
            case moveDirection.up:
                _dir[0] = 4;
                _dir[1] = 3;
                _dir[2] = 2;
                break;
            case moveDirection.upright:
                _dir[0] = 3;
                _dir[1] = 2;
                _dir[2] = 1;
                break;
            case moveDirection.right:
                _dir[0] = 2;
                _dir[1] = 1;
                _dir[2] = 0;
                break;
            case moveDirection.downright:
                _dir[0] = 1;
                _dir[1] = 0;
                _dir[2] = 7;
                break;
            case moveDirection.down:
                _dir[0] = 0;
                _dir[1] = 7;
                _dir[2] = 6;
                break;
            case moveDirection.downleft:
                _dir[0] = 7;
                _dir[1] = 6;
                _dir[2] = 5;
                break;
            case moveDirection.left:
                _dir[0] = 6;
                _dir[1] = 5;
                _dir[2] = 4;
                break;
            case moveDirection.upleft:
                _dir[0] = 5;
                _dir[1] = 4;
                _dir[2] = 3;
                break;
        }
        return _dir;
    }

    /// <summary>
    /// All three cases are empty in this class, so the method has no effect unless overridden.
    /// </summary>
    public virtual void Update_LockonOdrer(int _select)
    {
        switch (_select)
        {
            case 1:
                break;
            case 2:
                break;
            case 3:
                break;
        }
    }

    protected virtual bool LRMove(float _angle)
    {
        // Lerp runs from the target toward the current position. With deltaTime 0.02 and speed
        // 48.5 the factor is 0.97, so the enemy closes 3% of the gap each frame. Vector3.Lerp
        // clamps the factor to 1, so when deltaTime * speed reaches 1 the enemy does not move.
        Vector3 _tempPos = Vector3.Lerp(TargetOb.position, myTrans.position, Time.deltaTime * speed);

        // Every 3 seconds of level time a new drift is drawn. Random.Range(0, 3) yields 0, 1 or 2,
        // giving +0.008, -0.008 or no x offset per frame.
        if (rotateTime < Time.timeSinceLevelLoad)
        {            
            int _randomIndex = UnityEngine.Random.Range(0, 3);

            if (_randomIndex == 0)
            {
                rotateMove = true;
                rotatePos = Vector2.right * 0.008f;            
            }
            else if (_randomIndex == 1)
            {
                rotateMove = true;
                rotatePos = Vector2.right * -0.008f;                
            }
            else
            {
                rotatePos = new Vector2(0f, 0f);
            }
            rotateTime = Time.timeSinceLevelLoad + 3f;
        }

        // z is forced to -0.3 on every step, the same depth the other chase code uses.
        _tempPos = new Vector3(_tempPos.x + rotatePos.x, _tempPos.y + rotatePos.y, -0.3f);
       
        // The step is applied only when the cell is passable, and the return value tells the
        // caller whether the enemy moved. Check_InGrid may also start a line hit as a side effect.
        if(Check_InGrid(_tempPos))
        {
            myTrans.position = _tempPos;
            AngelAniplayer.order_act(_angle, "walk2");
            return true;
        }
        
        return false;
    }

    #endregion


    //  어택 or 인식거리 이동방향 정하기.
    protected void Ran_movePos()
    {
         // Picks one of four headings; Random.Range with ints excludes the upper bound 4. movePos
         // is scaled by this frame's deltaTime and keeps that length until the next pick.
         int  randomNum = UnityEngine.Random.Range(0, 4);

        switch (randomNum)
        {
            case 0:
                movePos = Vector3.up * Time.deltaTime * speed;      //   상
                moveAngle = 0;
                break;
            case 1:
                movePos = Vector3.right * Time.deltaTime * speed;       //   우
                moveAngle = 90;
                break;
            case 2:
                movePos = Vector3.up * -Time.deltaTime * speed;     //   하
                moveAngle = 180;
                break;
            case 3:
                movePos = Vector3.right * -Time.deltaTime * speed;      //   좌
                moveAngle = 240;
                break;
        }
    }

    /// <summary>
    /// 그리드 무브용
    /// </summary>
    protected void Ran_movePos2()
    {
        //  8방향
        int randomNum = UnityEngine.Random.Range(0, 8);

        // Eight-way version for grid movement. Diagonal offsets add two unit axes without
        // normalising, so they are about 1.41 times as long as straight ones.
        switch (randomNum)
        {
            case 0:
                movePos = Vector3.up * Time.deltaTime * speed;      //   상
                moveAngle = 0;
                break;
            case 1:
                Vector3 _upright = Vector3.up + Vector3.right;
                movePos = _upright * Time.deltaTime * speed;       //   우상
                moveAngle = 45;
                break;
            case 2:
                movePos = Vector3.right * Time.deltaTime * speed;       //   우
                moveAngle = 90;
                break;
            case 3:
                Vector3 _downright = Vector3.right + Vector3.down;
                movePos = _downright * Time.deltaTime * speed;       //   우하
                moveAngle = 135;
                break;
            case 4:
                movePos = Vector3.down * Time.deltaTime * speed;     // 하
                moveAngle = 180;
                break;
            case 5:
                Vector3 _leftup = Vector3.up + Vector3.left;
                movePos = _leftup * Time.deltaTime * speed;       //   좌상
                moveAngle = 225;
                break;
            case 6:
                movePos = Vector3.left * Time.deltaTime * speed;      //   좌
                moveAngle = 240;
                break;
            case 7:
                Vector3 _upleft = Vector3.left + Vector3.up;
                movePos = _upleft * Time.deltaTime * speed;       //   좌상
                moveAngle = 315;
                break;
        }
    }

    /// <summary>
    /// Returns the angle the animation player is turning toward. It is read from AngelAniplayer,
    /// not computed here.
    /// </summary>
    public float get_Angle()
    {
        return AngelAniplayer.target_angle;
    }

    /// <summary>
    /// 기절처리
    /// </summary>
    public virtual void Stun(float time)
    {
        // A dead enemy cannot be stunned. stunTime is an absolute deadline, so Stun(2) at 10 s
        // ends once _Process_Stun runs after 12 s. Calling it again while stunned replaces the
        // deadline and plays the effect again.
        if (imDead)
        {
            return;
        }
        stunTime = time + Time.timeSinceLevelLoad;
        actionState = ActionState.stun;

        D3newEff4charaBase.special_eff_order("monster", "eff_stun_on", new Vector3(0f, 0f, -1f), 1, 0f, 3f, 0, 0);
    }


    #region 상태 처리 함수들

    protected virtual void _Process_Stun()
    {
        // On expiry the enemy returns to idle with full HP, so a stun from zero HP in ImHurt ends
        // as a knock-out rather than a kill.
        if (stunTime < Time.timeSinceLevelLoad)
        {
            actionState = ActionState.idle;
            nowHp = maxHp;

            D3newEff4charaBase.special_eff_order("monster", "eff_stun_off", new Vector3(0f, 0f, -1f), 1, 0f, 3f, 0, 0);
        }
        // Runs on every stunned frame, not just at expiry, so a stunned enemy still triggers line
        // hits on contact.
        Check_GridLine(myTrans.position);
    }

    //  몬스터가 죽는 상황 처리
    protected virtual void _Process_Dead()
    {
        // The dead animation and the boss notification are issued only while AngelAniplayer.dead
        // is false.
        if (!AngelAniplayer.dead)
        {
            AngelAniplayer.order_hurt("dead");

            if (imBoss)
            {
                EnemyMg.Update_BossDead();
            }
        }

        // Once the fallPos deadline passes, the enemy is retired: both flags go false and the
        // state goes to idle, so action() ignores it from then on.
        if (fallPos < Time.timeSinceLevelLoad)
        {
            imDead = false;
            imAlive = false;

            actionState = ActionState.idle;


            //  죽었을때 몬스터 수 카운트 증가
            if(!imBoss)
            {
                // Only non-boss enemies with gEmeny false are counted here. mon_d goes to its own
                // counter in EnemyMg and every other type to the regular one.
                if(!gEmeny)
                {
                    if (myType == EnemyType.mon_d)
                    {
                        EnemyMg.Update_SasinDead();
                    }
                    else
                    {
                        EnemyMg.Update_EnemyDead();
                    }
                }
            }
            // The popup depends on the flag stored by the most recent ImHurt call.
            if (isResultScore)
            {
                gameSystemMgr.ingameUI_Mgr.ui_effect_order("score_plus", myTrans.position, resultScore);
            }
            // The enemy is parked at y = 10000 with x and z kept, rather than being disabled or
            // destroyed.
            myTrans.position = new Vector3(myTrans.position.x, 10000, myTrans.position.z);
        }
    }

    //  몬스터 공격 쿨타임 체크.
    protected virtual void _Process_AttackCheck()
    {
        // Acts only during cooldown. When the deadline passes it re-arms icanAttack and also sets
        // the attack state, so the next _Process_ActionState pass waits for
        // AngelAniplayer.iCanAttack.
        if (!icanAttack)
        {
            if (AttackTimeDelay < Time.timeSinceLevelLoad)
            {
                icanAttack = true;
                actionState = ActionState.attack;
            }
        }
    }


    /// <summary>
    ///  무대위를 돌아다니는 몬스터들 전용 무브
    /// </summary>
    protected virtual void _AMovePattern()
    {
        // When the timer reports true, the enemy plays idle at its last angle, refreshes the timer
        // and draws a new cardinal direction. It still moves in the same frame.
        if (AMoveDelayTime.TimeCheck())
        {
            AngelAniplayer.order_act(beforeAngle, "idle");
            AMoveDelayTime.Update_TimeCheck();
            Ran_movePos();
        }

        // Blocked steps are skipped, so an enemy facing a wall stands still until the next
        // direction draw.
        Vector3 _pos = myTrans.position + movePos;

        if (Check_InGrid(_pos))
        {
            myTrans.position = _pos;
            beforeAngle = moveAngle;
            AngelAniplayer.order_act(beforeAngle, "walk");
        }
    }

    /// <summary>
    /// 보스몹 무브
    /// </summary>
    protected virtual void _ProcessBmove()
    {

    }

    protected virtual void _Process_Idle()
    {

    }

    protected virtual void _Process_ShowTime()
    {

    }

    protected virtual void _Process_ReCall()
    {

    }

    protected virtual void _Process_Move()
    {

    }

    #endregion
    #region Move 처리

    //  그리드 크기로 체크.
    protected virtual bool Check_InGridSize8(Vector3 _pos)
    {
        // Samples eight points on a square around _pos, half of (scale.x + moveSize) from the
        // centre. It returns false at the first block, empty, hole or 0 cell, so true means the
        // whole footprint is on open cells. Example: _pos (2, 3) with scale 0.64 and moveSize 0
        // gives size 0.32, and the first sample (2.32, 2.68) maps to cell (7, 8).
        int gridValue = 0;
        float size = (myTrans.localScale.x + moveSize) * 0.5f;

        bool isMove = false;

        for (int i = 0; i < 8; i++)
        {
            switch (i)
            {
                case 0:
                    int _index_x = (int)((_pos.x + size) * 3.125f);
                    int _index_y = (int)((_pos.y - size) * 3.125f);

                    // Samples off the map are clamped to the edge cells rather than rejected, so
                    // the border cells decide the result for them.
                    _index_x = Check_MapIndex_x(_index_x);
                    _index_y = Check_MapIndex_y(_index_y);

                    gridValue = gameSystemMgr.gridMap[_index_x, _index_y];
                    break;
                case 1:
                    _index_x = (int)((_pos.x + size) * 3.125f);
                    _index_y = (int)(_pos.y * 3.125f);

                    _index_x = Check_MapIndex_x(_index_x);
                    _index_y = Check_MapIndex_y(_index_y);

                    gridValue = gameSystemMgr.gridMap[_index_x, _index_y];
                    break;
                case 2:
                    _index_x = (int)((_pos.x + size) * 3.125f);
                    _index_y = (int)((_pos.y + size) * 3.125f);

                    _index_x = Check_MapIndex_x(_index_x);
                    _index_y = Check_MapIndex_y(_index_y);

                    gridValue = gameSystemMgr.gridMap[_index_x, _index_y];
                    break;
                case 3:
                    _index_x = (int)(_pos.x * 3.125f);
                    _index_y = (int)((_pos.y + size) * 3.125f);

                    _index_x = Check_MapIndex_x(_index_x);
                    _index_y = Check_MapIndex_y(_index_y);

                    gridValue = gameSystemMgr.gridMap[_index_x, _index_y];
                    break;
                case 4:
                    _index_x = (int)((_pos.x - size) * 3.125f);
                    _index_y = (int)((_pos.y + size) * 3.125f);

                    _index_x = Check_MapIndex_x(_index_x);
                    _index_y = Check_MapIndex_y(_index_y);

                    gridValue = gameSystemMgr.gridMap[_index_x, _index_y];
                    break;
                case 5:
                    _index_x = (int)((_pos.x - size) * 3.125f);
                    _index_y = (int)(_pos.y * 3.125f);

                    _index_x = Check_MapIndex_x(_index_x);
                    _index_y = Check_MapIndex_y(_index_y);

                    gridValue = gameSystemMgr.gridMap[_index_x, _index_y];
                    break;
                case 6:
                    _index_x = (int)((_pos.x - size) * 3.125f);
                    _index_y = (int)((_pos.y - size) * 3.125f);

                    _index_x = Check_MapIndex_x(_index_x);
                    _index_y = Check_MapIndex_y(_index_y);

                    gridValue = gameSystemMgr.gridMap[_index_x, _index_y];
                    break;
                case 7:
                    _index_x = (int)(_pos.x * 3.125f);
                    _index_y = (int)((_pos.y - size) * 3.125f);

                    _index_x = Check_MapIndex_x(_index_x);
                    _index_y = Check_MapIndex_y(_index_y);

                    gridValue = gameSystemMgr.gridMap[_index_x, _index_y];
                    break;
            }

            if (gridValue != gameSystemMgr.blockImageNumber && gridValue != gameSystemMgr.emptyImageNumber && gridValue != gameSystemMgr.holeImageNumber && gridValue != 0)
            {
                isMove = true;
            }
            else
            {
                return false;
            }

        }

        return isMove;
    }


    #region Move 처리
    //  스테이지매니져로 몬스터 액션처리.
    protected virtual void _Process_MoveAction()
    {
        //  lerp함수(앞의 벡터값에서 뒤의 벡터값으로 가장 빠른선으로 이동) 몬스터는 Speed값으로 이동속도 처리
        Vector3 _pos = Vector3.Lerp(TargetOb.position, myTrans.position, Time.deltaTime * speed);
        // Same chase-and-strike step as action(): pull toward the target with Lerp and keep z at
        // -0.3. Then attack if armed and closer than attackDistance, otherwise face the target in
        // idle.
        _pos = new Vector3(_pos.x, _pos.y, -0.3f);

        myTrans.position = _pos;

        //  타겟 포지션 사이 앵글값
        float _targetAngle = GetAngle(myTrans.position, TargetOb.position);
        //  attackDistance : 몬스터 골격크기 + 플래이어 골격크기
        if (icanAttack && Vector3.Distance(myTrans.position, TargetOb.position) < attackDistance)
        {       //  공격 모션

            AngelAniplayer.order_act(_targetAngle, "attack");
            AttackTimeDelay = Time.timeSinceLevelLoad + attackCoolTime;           //   몬스터 공격 쿨타임 ( 현재시간 + 몬스터 공격 쿨타임)
            actionState = ActionState.attack;                   //  몬스터 상태 --> 공격
            icanAttack = false;
            
        }
        else
        {
            //  idle 모션
            AngelAniplayer.order_act(_targetAngle, "idle");
        }
    }


    /// <summary>
    /// When the wander timer reports true, the enemy does not move this frame. It draws a new
    /// random pause length, refreshes the timer and falls back to idle. movePos keeps its old value
    /// here.
    /// </summary>
    protected virtual void _MovePattern()
    {
        if (MoveDelayTime.TimeCheck())
        {
            AngelAniplayer.order_act(beforeAngle, "idle");


            MoveDelayTime.Set_timeCount(Get_MoveTimeCount());
            MoveDelayTime.Update_TimeCheck();
            actionState = ActionState.idle;
            return;
        }

        Vector3 _pos = myTrans.position + movePos;

        if (Check_InGrid(_pos))
        {
            myTrans.position = _pos;
            beforeAngle = moveAngle;
            AngelAniplayer.order_act(beforeAngle, "walk");
        }
    }

    /// <summary>
    /// Identical to _Process_MoveAction. action() calls it in the attack state before its own chase
    /// step, so an attacking enemy is pulled twice in one call.
    /// </summary>
    protected virtual void _Process_AttackAction()
    {

        //  lerp함수(앞의 벡터값에서 뒤의 벡터값으로 가장 빠른선으로 이동) 몬스터는 Speed값으로 이동속도 처리
        Vector3 _pos = Vector3.Lerp(TargetOb.position, myTrans.position, Time.deltaTime * speed);

        _pos = new Vector3(_pos.x, _pos.y, -0.3f);

        myTrans.position = _pos;

        float _targetAngle = GetAngle(myTrans.position, TargetOb.position);
        //  attackDistance : 몬스터 골격크기 + 플래이어 골격크기
        if (icanAttack && Vector3.Distance(myTrans.position, TargetOb.position) < attackDistance)
        {       //  공격 모션

            AngelAniplayer.order_act(_targetAngle, "attack");
            AttackTimeDelay = Time.timeSinceLevelLoad + attackCoolTime;           //   몬스터 공격 쿨타임 ( 현재시간 + 몬스터 공격 쿨타임)
            actionState = ActionState.attack;                   //  몬스터 상태 --> 공격
            icanAttack = false;

        }
        else
        {
            //  idle 모션
            AngelAniplayer.order_act(_targetAngle, "idle");
            
        }
    }
    #endregion

    /// <summary>
    ///  인덱스 맵 체크 함수
    /// </summary>
    /// <param name="index"></param>
    /// <returns></returns>
    public int Check_MapIndex_x(int index)
    {
        // Clamps a column index into 0..width-1: with width 40, -2 becomes 0 and 45 becomes 39.
        if (index < 0)
        {
            index = 0;
        }
        if (index >= gameSystemMgr.tileController._grid.map.width)
        {
            index = gameSystemMgr.tileController._grid.map.width - 1;
        }

        return index;
    }

    /// <summary>
    ///  인덱스 맵 체크 함수
    /// </summary>
    /// <param name="index"></param>
    /// <returns></returns>
    public int Check_MapIndex_y(int index)
    {
        // Same clamping for rows, against the map height.
        if (index < 0)
        {
            index = 0;
        }
        if (index >= gameSystemMgr.tileController._grid.map.height)
        {
            index = gameSystemMgr.tileController._grid.map.height - 1;
        }

        return index;
    }

    /// <summary>
    ///  생성할때 사용하는 그리드가능판단 함수
    /// </summary>
    /// <param name="_pos"></param>
    /// <returns></returns>
    protected bool Create_InGrid(Vector3 _pos)
    {
        // Spawn test. The cell must lie strictly inside the map: index 0 and indices at or past
        // the size are refused. It must also not be block, empty or hole. Unlike Check_InGrid, a
        // cell value of 0 is accepted here.
        float _xIndex = _pos.x * 3.125f;
        float _yIndex = _pos.y * 3.125f;

        int _xIndex1 = (int)(_pos.x * 3.125f);
        int _yIndex1 = (int)(_pos.y * 3.125f);

        if (_xIndex1 >= gameSystemMgr.tileController._grid.map.width)
        {
            return false;
        }
        else if (_xIndex1 <= 0)
        {
            return false;
        }
        if (_yIndex1 >= gameSystemMgr.tileController._grid.map.height)
        {
            return false;
        }
        else if (_yIndex1 <= 0)
        {
            return false;
        }

        int _value = gameSystemMgr.gridMap[(int)_xIndex, (int)_yIndex];

        if (_value != gameSystemMgr.blockImageNumber && _value != gameSystemMgr.emptyImageNumber && _value != gameSystemMgr.holeImageNumber)
        {
            return true;
        }
        else
        {
            return false;
        }
    }

    /// <summary>
    /// 몬스터가 움직여봐도 되는가?
    /// </summary>
    /// <param name="_pos"></param>
    /// <returns></returns>
    protected bool Check_InGrid(Vector3 _pos)
    {
        //  몬스터 위치로 그리드 인덱스 판단.
        int _xIndex = (int)(_pos.x * 3.125f);
        // The cast truncates toward zero, so x = -0.1 gives -0.3125 and index 0; a slightly
        // negative position still counts as column 0.
        int _yIndex = (int)(_pos.y * 3.125f);

        // Positions outside the map are refused before gridMap is read.
        if (_xIndex < 0 || _xIndex > gameSystemMgr.tileController._grid.map.width - 1 || _yIndex < 0 || _yIndex > gameSystemMgr.tileController._grid.map.height - 1)
        {
            return false;
        }

        if (_xIndex < 0)
        {
            _xIndex = 0;
        }
        if (_xIndex > gameSystemMgr.tileController._grid.map.width - 1)
        {
            _xIndex = gameSystemMgr.tileController._grid.map.width - 1;
        }
        if (_yIndex < 0)
        {
            _yIndex = 0;
        }
        if (_yIndex > gameSystemMgr.tileController._grid.map.height - 1)
        {
            _yIndex = gameSystemMgr.tileController._grid.map.height - 1;
        }

        int _value = gameSystemMgr.gridMap[_xIndex, _yIndex];

        // A grid-line cell starts gameSystemMgr.LineHit with the cell index, unless this is a
        // sawtooth, a line hit is already running or the player is unbeatable. The log line is
        // written even when the coroutine is not started. The coroutine runs on this enemy, so
        // Unity stops it if this object is disabled or destroyed.
        if (_value == gameSystemMgr.gridLineImageNumber && myType != EnemyType.sawtooth)
        {
            gameSystemMgr.LifeLog("line crash");
            if (!gameSystemMgr.isLineHit && !gameSystemMgr.playerBase.GetUnbeatableState())
            {
                StartCoroutine(gameSystemMgr.LineHit(_xIndex, _yIndex));
            }
        }

        // Passable means any value other than block, empty, hole or 0.
        if (_value != gameSystemMgr.blockImageNumber && _value != gameSystemMgr.emptyImageNumber && _value != gameSystemMgr.holeImageNumber && _value != 0)
        {
            return true;
        }
        return false;
    }

    /// <summary>
    /// Reads outLineData without bounds checks, so the position must map inside the array, or C#
    /// throws IndexOutOfRangeException. It returns true only for the value 1.
    /// </summary>
    protected bool Check_OutLine(Vector3 _pos)
    {
        int _xIndex = (int)(_pos.x * 3.125f);
        int _yIndex = (int)(_pos.y * 3.125f);

        int _value = gameSystemMgr.tileController.outLineData[_xIndex, _yIndex];

        if(_value == 1)
        {
            return true;
        }

        return false;
    }

    /// <summary>
    /// Uses its own cell set: block, forg, hole and grid-line cells are refused while empty cells
    /// pass, unlike Check_InGrid. Border cells at index 0 or at the map size are refused as well.
    /// </summary>
    protected bool Check_OutGrid(Vector3 _pos)
    {
        int _xIndex = (int)(_pos.x * 3.125f);
        int _yIndex = (int)(_pos.y * 3.125f);

        if (_xIndex >= gameSystemMgr.tileController._grid.map.width)
        {
            return false;
        }
        else if (_xIndex <= 0)
        {
            return false;
        }
        if (_yIndex >= gameSystemMgr.tileController._grid.map.height)
        {
            return false;
        }
        else if (_yIndex <= 0)
        {
            return false;
        }

        int _value = gameSystemMgr.gridMap[(int)(_pos.x * 3.125f), (int)(_pos.y * 3.125f)];

        if (_value != gameSystemMgr.blockImageNumber && _value != gameSystemMgr.forgImageNumber && _value != gameSystemMgr.holeImageNumber && _value != gameSystemMgr.gridLineImageNumber)
        {
            return true;
        }

        return false;
    }

    /// <summary>
    /// Same eight samples as Check_InGridSize8, used only for line contact, and it returns nothing.
    /// Each sample on a grid-line cell logs and, behind the same guards as Check_InGrid, can start
    /// LineHit for that sample's cell.
    /// </summary>
    public void Check_GridLine(Vector3 _pos)
    {
        int gridValue = 0;
        float size = (myTrans.localScale.x + moveSize) * 0.5f;

        bool isMove = false;

        int _index_x = 0;
        int _index_y = 0;

        for (int i = 0; i < 8; i++)
        {
            switch (i)
            {
                case 0:
                    _index_x = (int)((_pos.x + size) * 3.125f);
                    _index_y = (int)((_pos.y - size) * 3.125f);

                    _index_x = Check_MapIndex_x(_index_x);
                    _index_y = Check_MapIndex_y(_index_y);

                    gridValue = gameSystemMgr.gridMap[_index_x, _index_y];
                    break;
                case 1:
                    _index_x = (int)((_pos.x + size) * 3.125f);
                    _index_y = (int)(_pos.y * 3.125f);

                    _index_x = Check_MapIndex_x(_index_x);
                    _index_y = Check_MapIndex_y(_index_y);

                    gridValue = gameSystemMgr.gridMap[_index_x, _index_y];
                    break;
                case 2:
                    _index_x = (int)((_pos.x + size) * 3.125f);
                    _index_y = (int)((_pos.y + size) * 3.125f);

                    _index_x = Check_MapIndex_x(_index_x);
                    _index_y = Check_MapIndex_y(_index_y);

                    gridValue = gameSystemMgr.gridMap[_index_x, _index_y];
                    break;
                case 3:
                    _index_x = (int)(_pos.x * 3.125f);
                    _index_y = (int)((_pos.y + size) * 3.125f);

                    _index_x = Check_MapIndex_x(_index_x);
                    _index_y = Check_MapIndex_y(_index_y);

                    gridValue = gameSystemMgr.gridMap[_index_x, _index_y];
                    break;
                case 4:
                    _index_x = (int)((_pos.x - size) * 3.125f);
                    _index_y = (int)((_pos.y + size) * 3.125f);

                    _index_x = Check_MapIndex_x(_index_x);
                    _index_y = Check_MapIndex_y(_index_y);

                    gridValue = gameSystemMgr.gridMap[_index_x, _index_y];
                    break;
                case 5:
                    _index_x = (int)((_pos.x - size) * 3.125f);
                    _index_y = (int)(_pos.y * 3.125f);

                    _index_x = Check_MapIndex_x(_index_x);
                    _index_y = Check_MapIndex_y(_index_y);

                    gridValue = gameSystemMgr.gridMap[_index_x, _index_y];
                    break;
                case 6:
                    _index_x = (int)((_pos.x - size) * 3.125f);
                    _index_y = (int)((_pos.y - size) * 3.125f);

                    _index_x = Check_MapIndex_x(_index_x);
                    _index_y = Check_MapIndex_y(_index_y);

                    gridValue = gameSystemMgr.gridMap[_index_x, _index_y];
                    break;
                case 7:
                    _index_x = (int)(_pos.x * 3.125f);
                    _index_y = (int)((_pos.y - size) * 3.125f);

                    _index_x = Check_MapIndex_x(_index_x);
                    _index_y = Check_MapIndex_y(_index_y);

                    gridValue = gameSystemMgr.gridMap[_index_x, _index_y];
                    break;
            }

            if(gridValue == gameSystemMgr.gridLineImageNumber && myType != EnemyType.sawtooth)
            {
                gameSystemMgr.LifeLog("line crash");
                if (!gameSystemMgr.isLineHit && !gameSystemMgr.playerBase.GetUnbeatableState())
                {
                    StartCoroutine(gameSystemMgr.LineHit(_index_x, _index_y));
                }
            }

        }

    }

    /// <summary>
    /// 몬스터 행동 종합처리
    /// </summary>
    protected virtual void UpAction()
    {

    }

    /// <summary>
    /// 이쪽에서 상태 조정한다.
    /// </summary>
    protected virtual void action()
    {
        // Inactive enemies, including retired dead ones, are skipped entirely.
        if (!imAlive)
        {
            return;
        }

        // Stun returns at once, so a stunned enemy neither moves nor attacks. Dead and attack fall
        // through to the general step below, and idle does nothing here.
        switch (actionState)
        {
            case ActionState.idle:
                break;
            case ActionState.stun:
                _Process_Stun();
                return;
            case ActionState.dead:
                _Process_Dead();
                break;
            case ActionState.attack:
                _Process_AttackCheck();
                _Process_AttackAction();
                break;
        }
        // A dying enemy stops here and skips the chase. With the dead state and imDead both set,
        // _Process_Dead runs twice in the same call.
        if (imDead)
        {
            _Process_Dead();
            return;
        }


        // Re-arm check, then the chase: pull toward the target, face it, and strike if armed and
        // in range. A strike only starts the animation; damage is dealt later in
        // _Process_ActionState.
        _Process_AttackCheck();
        //  lerp함수(앞의 벡터값에서 뒤의 벡터값으로 가장 빠른선으로 이동) 몬스터는 Speed값으로 이동속도 처리
        Vector3 _pos = Vector3.Lerp(TargetOb.position, myTrans.position, Time.deltaTime * speed);
        _pos = new Vector3(_pos.x, _pos.y, -0.3f);
        myTrans.position = _pos;

        float _targetAngle = GetAngle(myTrans.position, TargetOb.position);

        //  attackDistance : 몬스터 골격크기 + 플래이어 골격크기
        if (icanAttack && Vector3.Distance(myTrans.position, TargetOb.position) < attackDistance)
        {       //  공격 모션
            AngelAniplayer.order_act(_targetAngle, "attack");

            AttackTimeDelay = Time.timeSinceLevelLoad + attackCoolTime;           //   몬스터 공격 쿨타임 ( 현재시간 + 몬스터 공격 쿨타임)
            actionState = ActionState.attack;                   //  몬스터 상태 --> 공격
            icanAttack = false;
        }
        else
        {
            //  idle 모션
            AngelAniplayer.order_act(_targetAngle, "idle");
        }

        // Resolves the state set above in the same frame, including dealing damage when the
        // animation player reports it can attack.
        _Process_ActionState();
    }


    #endregion

    void FixedUpdate()
    {
    }

    //  포지션 끼리 사이의 앵글값을 구한다 z와 x축 앵글 비교.
    public float GetAngle(Vector3 fwd, Vector3 targetDir)
    {
        // Atan2(x, y) measures clockwise from straight up, so up is 0, right 90, down 180 and left
        // 270. Example: a target down and to the left gives (-1, -1), which is -135 degrees,
        // shifted by 360 to 225. Only x and y are used.
        float ang;	// this will hold the angle between the two positions

        // first find the vector to the point you want to look at from this object
        Vector3 vecTowardsPoint = targetDir - fwd;

        // now convert that vector to an angle
        ang = Mathf.Atan2(vecTowardsPoint.x, vecTowardsPoint.y);
        // from the answer at: http://answers.unity3d.com/questions/50269/how-to-get-angles-as-like-in-flash-using-actionscr.html
        ang *= 180 / Mathf.PI;
        if (ang < 0)
        {
            ang = 360 + ang;
        }

        return ang;
    }

    #region 피격 판단 처리

    //  몬스터가 피격됬을때 처리
    public virtual void ImHurt(Vector3 _pos, bool _nonPush = false, int _attack = 1, bool _dead = false,bool resultScore = false)
    {
        // Hits on dead or inactive enemies are ignored. Inside this method, resultScore names the
        // bool parameter, which hides the int field of the same name.
        if (imDead || !imAlive)
        {
            return;
        }
        isResultScore = resultScore;

        Vector3 tempPos = myTrans.position;
        _pos = new Vector3(_pos.x, _pos.y, 0f);

        // If the enemy stands on a non-passable cell, the hit does not push it. This Check_InGrid
        // call can also start a line hit.
        if (!Check_InGrid(tempPos))
        {
            _nonPush = true;
        }
            
        // With _dead true, HP at or below 0 kills; with _dead false (the default) it stuns
        // instead. Example: maxHp 2 and two default hits of 1 go 2 to 1 (hurt), then 1 to 0 (stun,
        // or death if _dead).
        nowHp = nowHp - _attack;

        if (_dead)
        {
            
            if (nowHp <= 0)
            {
                
                imDead = true;

                AngelAniplayer.must_nomal_skin();
                AngelAniplayer.order_hurt("dead");
                if (imBoss)
                {
                    // Boss and regular deaths differ in delay: 2 s and 3 s of level time before
                    // _Process_Dead retires the enemy.
                    fallPos = Time.timeSinceLevelLoad + 2f;         //  내려가는 속도 처리(보스 몹에 따라 다름)
                    EnemyMg.Update_BossDead();
                }
                else
                {
                    fallPos = Time.timeSinceLevelLoad + 3f;         //  내려가는 속도 처리(보스 몹에 따라 다름)
                }

                // Drops the reward at the local position with myGold, then switches to the dead
                // state so action() runs _Process_Dead each frame.
                EnemyMg.ShowItem(myTrans.localPosition, myGold);
                actionState = ActionState.dead;
            }
            else
            {
                if (!_nonPush)
                {
                    // The push writes back tempPos, the position read at the start of the hit.
                    myTrans.position = tempPos;
                }
                AngelAniplayer.order_hurt("hurt");
            }
        }
        else
        {
            if (nowHp <= 0)
            {
                // Non-lethal knock-out: stunTimeCount is a duration turned into an absolute
                // deadline, and im_stun informs the animation player. Unlike Stun(), no stun
                // effect is played here.
                stunTime = stunTimeCount + Time.timeSinceLevelLoad;
                actionState = ActionState.stun;

                AngelAniplayer.im_stun = true;
            }

            else
            {
                if (!_nonPush)
                {
                    myTrans.position = tempPos;
                }
                AngelAniplayer.order_hurt("hurt");
            }
        }
    }

    #endregion

    #region 좌 우 방향, 그걸로 직각이동

    /// <summary>
    /// 진행 방향 바꾸기
    /// </summary>
    public virtual void Change_Direct()
    {
        // Turns the heading 45 degrees counter-clockwise (up to upleft, right to upright, and so
        // on) and sets movePos to match. Axis parts are plus or minus speed * 0.02, so with speed
        // 48.5 a straight step is 0.97 units and a diagonal about 1.37.
        switch (myDirection)
        {
            case moveDirection.up:
                myDirection = moveDirection.upleft;
                movePos = new Vector3(-1, 1, 0) * speed * 0.02f;
                break;
            case moveDirection.upright:
                myDirection = moveDirection.up;
                movePos = new Vector3(0, 1, 0) * speed * 0.02f;
                break;
            case moveDirection.right:
                myDirection = moveDirection.upright;
                movePos = new Vector3(1, 1, 0) * speed * 0.02f;
                break;
            case moveDirection.downright:
                myDirection = moveDirection.right;
                movePos = new Vector3(1, 0, 0) * speed * 0.02f;
                break;
            case moveDirection.down:
                myDirection = moveDirection.downright;
                movePos = new Vector3(1, -1, 0) * speed * 0.02f;
                break;
            case moveDirection.downleft:
                myDirection = moveDirection.down;
                movePos = new Vector3(0, -1, 0) * speed * 0.02f;
                break;
            case moveDirection.left:
                myDirection = moveDirection.downleft;
                movePos = new Vector3(-1, -1, 0) * speed * 0.02f;
                break;
            case moveDirection.upleft:
                myDirection = moveDirection.left;
                movePos = new Vector3(-1, 0, 0) * speed * 0.02f;
                break;
        }
    }

    /// <summary>
    /// 보스 처리용
    /// </summary>
    /// <param name="_moveDirection"></param>
    public void Reverse_Direct(moveDirection _moveDirection)
    {
        // Sets myDirection to the opposite of the given heading, not of the current one. movePos
        // is left unchanged.
        switch (_moveDirection)
        {
            case moveDirection.up:
                myDirection = moveDirection.down;
                break;
            case moveDirection.upright:
                myDirection = moveDirection.downleft;
                break;
            case moveDirection.right:
                myDirection = moveDirection.left;
                break;

            case moveDirection.downright:
                myDirection = moveDirection.upleft;
                break;
            case moveDirection.down:
                myDirection = moveDirection.up;
                break;
            case moveDirection.downleft:
                myDirection = moveDirection.upright;
                break;
            case moveDirection.left:
                myDirection = moveDirection.right;
                break;
            case moveDirection.upleft:
                myDirection = moveDirection.downright;
                break;
        }
    }

    public void Update_Direct(float _x, float _y, bool beforeCheck = false)
    {
        // Encodes signs into one sum: x<0 adds 5, x>0 adds 3, y<0 adds 7, y>0 adds 1. Every
        // combination is distinct; for example x>0, y<0 gives 10 (downright) and x<0, y>0 gives 6
        // (upleft). A zero vector sums to 0, matches no case and keeps the heading.
        int _directIndex = 0;

        if (_x < 0f)
        {
            _directIndex += 5;
        }
        else if (_x > 0f)
        {
            _directIndex += 3;
        }

        if (_y < 0f)
        {
            _directIndex += 7;
        }
        else if (_y > 0f)
        {
            _directIndex++;
        }


        // History shifts before the new heading is set, even when the heading does not change.
        // Decide_posSize compares the result with before_Dircect2 to detect a return to the
        // heading from two updates ago.
        if (beforeCheck)
        {
            before_Dircect2 = before_Dircect1;
            before_Dircect1 = myDirection;
        }

        switch (_directIndex)
        {
            case 1:
                myDirection = moveDirection.up;
                break;
            case 3:
                myDirection = moveDirection.right;
                break;
            case 4:
                myDirection = moveDirection.upright;
                break;
            case 5:
                myDirection = moveDirection.left;
                break;
            case 6:
                myDirection = moveDirection.upleft;
                break;
            case 7:
                myDirection = moveDirection.down;
                break;
            case 10:
                myDirection = moveDirection.downright;
                break;
            case 12:
                myDirection = moveDirection.downleft;
                break;

        }
    }

    /// <summary>
    /// Takes the same encoded values as the sign-based overload and prints each value to the
    /// console. Other values leave the heading unchanged.
    /// </summary>
    public void Update_Direct(int _direct)
    {
        print("_direct " + _direct);
        switch (_direct)
        {
            case 1:
                myDirection = moveDirection.up;
                break;
            case 3:
                myDirection = moveDirection.right;
                break;
            case 4:
                myDirection = moveDirection.upright;
                break;
            case 5:
                myDirection = moveDirection.left;
                break;
            case 6:
                myDirection = moveDirection.upleft;
                break;
            case 7:
                myDirection = moveDirection.down;
                break;
            case 10:
                myDirection = moveDirection.downright;
                break;
            case 12:
                myDirection = moveDirection.downleft;
                break;
        }
    }

    #endregion

    /// <summary>
    /// action_state val
    /// </summary>
    protected virtual void _Process_ActionState()
    {
        // In the attack state, the hit is dealt only once the animation player raises iCanAttack.
        // The flag is cleared first so one animation gives one hit; then characterbase.ImHurt(0,
        // false) is called and the enemy returns to idle.
        switch (actionState)
        {
            case ActionState.idle:
                break;
            case ActionState.stun:
                _Process_Stun();
                break;
            case ActionState.attack:
                if (AngelAniplayer.iCanAttack)
                {
                    AngelAniplayer.iCanAttack = false;
                    print("Attack : " + myTrans.name);
                    gameSystemMgr.LifeLog("mon crash");
                    characterbase.ImHurt(0, false);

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

    /// <summary>
    ///  적 Respon시 그리드 위치 잡는 함수.
    /// </summary>
    /// <param name="_check"></param>
    public virtual void Update_Recall(bool _check) { }


    #region 이펙트 사용처리 

    /// <summary>
    /// Plays a named effect at the enemy's current position, with default scale 1 and angle 90.
    /// </summary>
    public void Call_NewEffect(string _name, float _scale = 1, float _angle = 90)
    {
        Vector3 _effPos = new Vector3(myTrans.position.x, myTrans.position.y, myTrans.position.z - 30);
        DnewEff4charaBase.special_eff_order("effect", _name, myTrans.position, 1, _angle, _scale);
    }

    /// <summary>
    /// Overload for any position; the effect is placed 30 units lower on z than _pos.
    /// </summary>
    public void Call_NewEffect(string _name, Vector3 _pos, float _scale = 1, float _angle = 90)
    {
        Vector3 _effPos = new Vector3(_pos.x, _pos.y, _pos.z - 30);
        DnewEff4charaBase.special_eff_order("effect", _name, _effPos, 1, _angle, _scale);
    }

    /// <summary>
    /// The first argument is passed as the category string of the 3D effect component, next to the
    /// animation name. z is also lowered by 30.
    /// </summary>
    public void Call_D3NewEffect(string enemyType, string animationName, Vector3 _pos, float _angle = 0, float _scale = 1)
    {
        Vector3 _effPos = new Vector3(_pos.x, _pos.y, _pos.z - 30);
        D3newEff4charaBase.special_eff_order(enemyType, animationName, _effPos, 1, _angle, _scale, 0, 0);
    }

    #endregion


    #region 데이터 처리

    //  에너미 주변 그리드 라인 충돌 체크.
    protected virtual void Check_InAttackGridSize(Vector3 _pos)
    {
        // Line-contact check over points around _pos. Unlike Check_MapIndex_x, negative indices
        // clamp to 1 rather than 0, and indices past the edge clamp to the last cell. It reports
        // nothing back and can only start LineHit.
        int gridValue = 0;
        float size = (myTrans.localScale.x + moveSize) * 0.5f;

        bool isMove = true;

        int _index_x = 0;
        int _index_y = 0;

        int width = gameSystemMgr.tileController._grid.map.width;
        int height = gameSystemMgr.tileController._grid.map.height;

        for (int i = 0; i < 8; i++)
        {
            switch (i)
            {
                case 0:
                    _index_x = (int)((_pos.x + size) * 3.125f);
                    _index_y = (int)((_pos.y - size) * 3.125f);
                    break;
                case 1:
                    _index_x = (int)((_pos.x + size) * 3.125f);
                    _index_y = (int)(_pos.y * 3.125f);
                    break;
                case 2:
                    _index_x = (int)((_pos.x + size) * 3.125f);
                    _index_y = (int)((_pos.y + size) * 3.125f);
                    break;
                case 3:
                    _index_x = (int)(_pos.x * 3.125f);
                    _index_y = (int)((_pos.y + size) * 3.125f);
                    break;
                case 4:
                    _index_x = (int)((_pos.x - size) * 3.125f);
                    _index_y = (int)((_pos.y - size) * 3.125f);
                    break;
                case 5:
                    _index_x = (int)((_pos.x - size) * 3.125f);
                    _index_y = (int)(_pos.y * 3.125f);
                    break;
                case 6:
                    _index_x = (int)((_pos.x - size) * 3.125f);
                    _index_y = (int)((_pos.y - size) * 3.125f);
                    break;
                case 7:
                    _index_x = (int)(_pos.x * 3.125f);
                    _index_y = (int)((_pos.y - size) * 3.125f);
                    break;
            }

            if (_index_x < 0)
            {
                _index_x = 1;
            }
            else if (_index_x >= width)
            {
                _index_x = width - 1;
            }
            if (_index_y < 0)
            {
                _index_y = 1;
            }
            else if (_index_y >= height)
            {
                _index_y = height - 1;
            }

            gridValue = gameSystemMgr.gridMap[_index_x, _index_y];

            if (gridValue == gameSystemMgr.gridLineImageNumber && myType != EnemyType.sawtooth)
            {
                gameSystemMgr.LifeLog("line crash");
                if (!gameSystemMgr.isLineHit && !gameSystemMgr.playerBase.GetUnbeatableState())
                {
                    StartCoroutine(gameSystemMgr.LineHit(_index_x, _index_y));
                }
            }
        }
    }

    /// <summary>
    /// Tests points around _pos with the same clamping as Check_InAttackGridSize. Any block, empty
    /// or hole cell makes the result false; unlike Check_InGrid, 0 cells count as passable.
    /// </summary>
    protected virtual bool Check_InGridSize(Vector3 _pos)
    {
        int gridValue = 0;
        float size = (myTrans.localScale.x + moveSize) * 0.5f;
        bool isMove = true;
        int deadCount = 0;

        int _index_x = 0;
        int _index_y = 0;

        int width = gameSystemMgr.tileController._grid.map.width;
        int height = gameSystemMgr.tileController._grid.map.height;

        for (int i = 0; i < 8; i++)
        {
            switch (i)
            {
                case 0:
                    _index_x = (int)((_pos.x + size) * 3.125f);
                    _index_y = (int)((_pos.y - size) * 3.125f);
                    break;
                case 1:
                    _index_x = (int)((_pos.x + size) * 3.125f);
                    _index_y = (int)(_pos.y * 3.125f);
                    break;
                case 2:
                    _index_x = (int)((_pos.x + size) * 3.125f);
                    _index_y = (int)((_pos.y + size) * 3.125f);
                    break;
                case 3:
                    _index_x = (int)(_pos.x * 3.125f);
                    _index_y = (int)((_pos.y + size) * 3.125f);
                    break;
                case 4:
                    _index_x = (int)((_pos.x - size) * 3.125f);
                    _index_y = (int)((_pos.y - size) * 3.125f);
                    break;
                case 5:
                    _index_x = (int)((_pos.x - size) * 3.125f);
                    _index_y = (int)(_pos.y * 3.125f);
                    break;
                case 6:
                    _index_x = (int)((_pos.x - size) * 3.125f);
                    _index_y = (int)((_pos.y - size) * 3.125f);
                    break;
                case 7:
                    _index_x = (int)(_pos.x * 3.125f);
                    _index_y = (int)((_pos.y - size) * 3.125f);
                    break;
            }

            if (_index_x < 0)
            {
                _index_x = 1;
            }
            else if (_index_x >= width)
            {
                _index_x = width - 1;
            }
            if (_index_y < 0)
            {
                _index_y = 1;
            }
            else if (_index_y >= height)
            {
                _index_y = height - 1;
            }

            gridValue = gameSystemMgr.gridMap[_index_x, _index_y];


            if (gridValue != gameSystemMgr.blockImageNumber && gridValue != gameSystemMgr.emptyImageNumber && gridValue != gameSystemMgr.holeImageNumber)
            {
                if (isMove)
                {
                    isMove = true;
                }
            }
            else
            {
                isMove = false;
                deadCount++;
            }
        }
        // Five or more blocked samples out of eight kill the enemy outright: nowHp becomes -1 and
        // gameSystemMgr.currentMonsterState is incremented, without going through ImHurt.
        if (deadCount > 4)
        {
            actionState = ActionState.dead;
            imDead = true;
            nowHp = -1;
            gameSystemMgr.currentMonsterState++;
        }
        return isMove;
    }


    /// <summary>
    /// Tests the x and y parts of movePos separately and records them as bits in _i: 1 for x, 2 for
    /// y. Example: movePos (0.5, -0.3) with only the x test passing gives _i 1, so y is negated to
    /// (0.5, 0.3), and Update_Direct then sets upright.
    /// </summary>
    protected virtual Vector3 Decide_posSize()
    {
        Vector3 tempMovePos = Vector3.zero;

        int _i = 0;

        tempMovePos = myTrans.position + new Vector3(movePos.x, 0f, 0f);

        // Each probe goes through Check_InGridSize, so either one can also mark the enemy dead if
        // it is mostly surrounded by blocked cells.
        if (Check_InGridSize(tempMovePos))
        {
            _i += 1;
        }

        tempMovePos = myTrans.position + new Vector3(0f, movePos.y, 0f);

        if (Check_InGridSize(tempMovePos))
        {
            _i += 2;
        }

        // The blocked axis is the one that gets negated, so the enemy bounces off the wall along
        // the clear one. When both or neither are clear (_i is 3 or 0) the whole move
        // is reversed.
        if (_i == 2)
        {
            movePos = new Vector3(movePos.x * -1, movePos.y, 0);

        }
        else if (_i == 1)
        {
            movePos = new Vector3(movePos.x, movePos.y * -1, 0);
        }
        else
        {
            movePos = movePos * -1;
        }
        tempMovePos = myTrans.position + movePos;

        // The heading follows the bounced vector and the history shifts. If the heading matches
        // the one from two updates ago, Change_Direct turns it 45 degrees and replaces movePos,
        // but the returned position still uses the bounced movePos.
        Update_Direct(movePos.x, movePos.y, true);

        if (myDirection == before_Dircect2)
        {
            Change_Direct();
        }

        return tempMovePos;
    }

    #endregion
}
