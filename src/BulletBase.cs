/*
 * Drives one pooled enemy projectile. BulletMG creates it, wires it through the Set_ setters,
 * launches it with a Set_Bullet variant and then calls Update_Active(true). While the bullet is
 * active, each physics step Action moves it by directPos and reads gameSystemMgr.gridMap at the
 * matching cell. Normal bullets stop on block or empty cells and hurt the target on line cells,
 * while big bullets stop only on blocks. Touching a Player-tagged collider also ends the flight,
 * with damage depending on type and safe-zone state. Every ending clears active, plays the
 * fireball-off effect and parks the bullet far above the map after 0.3 seconds.
 */
using UnityEngine;
using System.Collections;

public class BulletBase : MonoBehaviour {

    public Transform myTrans;
    [SerializeField]
    protected CharacterBase TargetBase;
    [SerializeField]
    protected Transform TargetTrans;
    /// <summary>
    /// Index of this bullet in its BulletMG array, used on a line hit to ask the pool to change
    /// this same bullet's texture.
    /// </summary>
    protected int myNum;
    [SerializeField]
    protected bool active;
    [SerializeField]
    protected float angleAttack;
    [SerializeField]
    protected Vector3 directPos;
    [SerializeField]
    protected BulletMG BulletMg;
    [SerializeField]
    protected bool tt;
    [SerializeField]
    protected float speed;
    [SerializeField]
    protected int attack;
    [SerializeField]
    protected int attack2;
    [SerializeField]
    protected int myAttack;
    [SerializeField]
    protected GameSystemMgr gameSystemMgr;
    [SerializeField]
    protected Renderer myMaterial;
    [SerializeField]
    public bool attackGrid;
    [SerializeField]
    protected eff_manager eff_Mgr;
    [SerializeField]
    protected D3eff_manager d3eff_Mgr;
    [SerializeField]
    protected D3new_eff4chara d3new_eff;
    [SerializeField]
    protected BulletType myBulletType;
    /// <summary>
    /// While true, Action skips movement; both the line-hit path and the Player hit leave it false.
    /// </summary>
    protected bool onDrawLine;
    /// <summary>
    /// When true, a normal bullet touching the Player hurts it if gameSystemMgr.IsGrid() returns
    /// true; the aimed Set_Bullet copies it from attackGrid and Set_Bullet2 forces it true.
    /// </summary>
    protected bool ignore_safezon;
    [SerializeField]
    protected DuTimeCheck ApperTime;
    [SerializeField]
    protected Transform CameraTrans;

    /// <summary>
    /// Largest valid column and row indices (map size minus one), used to clamp cell lookups in
    /// Action.
    /// </summary>
    [SerializeField]
    protected int mapWidth;
    [SerializeField]
    protected int mapHeight;

    [SerializeField]
    protected bool bossBullet;

    public void Update_attackGrid(bool _state)
    {
        this.attackGrid = _state;
    }

    public void Set_CameraTrans(Transform _trans)
    {
        this.CameraTrans = _trans;
    }

    public void Set_BulletMg(BulletMG _BulletMg)
    {
        BulletMg = _BulletMg;
    }

    void Start() {
        // Needs gameSystemMgr already set; BulletMG calls Set_GameSystemMgr right after
        // Instantiate, which is before Start runs.
        mapHeight = gameSystemMgr.tileController._grid.map.height - 1;
        mapWidth = gameSystemMgr.tileController._grid.map.width - 1;
        
        myTrans = this.transform;

        // A missing AttackGrid key reads as 0, so attackGrid starts false;
        // BulletMG.Update_attackGridState can change it later.
        if (PlayerPrefs.GetInt("AttackGrid") == 1)
        {
            attackGrid = true;
        }
        else
        {
            attackGrid = false;
        }

    }
    
    /// <summary>
    /// Movement runs in fixed steps, so directPos is a distance per physics step rather than per
    /// second.
    /// </summary>
    void FixedUpdate() {
        if (active) {
            Action();
        }
        
    }

    /// <summary>
    /// No effect here; GBulletBase overrides it to set its appear delay.
    /// </summary>
    public virtual void Set_ApperTime(float _time)
    {

    }

    /// <summary>
    /// Hands the 3D effect manager to d3new_eff if it has none, then orders the boss skill_fireball
    /// effect; BulletMG calls this before each targeted shot and again on a line hit.
    /// </summary>
    public void Update_Texure(Texture _Texture)
    {
        if (d3new_eff.eff_manager == null)
        {
            d3new_eff.eff_manager = d3eff_Mgr;
        }

        d3new_eff.special_eff_order("boss", "skill_fireball", new Vector3(0f,0f,-1f), -1, 0f, 1f, 0, 0);
    }

    /// <summary>
    /// Also caches myTrans, so Set_Bullet can place the bullet even if Start has not yet run.
    /// </summary>
    public void Update_TargetData(Transform _trans, CharacterBase _base) {
        myTrans = this.transform;
        TargetTrans = _trans;
        TargetBase = _base;
    }

    public void Set_GameSystemMgr(GameSystemMgr _gameSystemMgr) {
        gameSystemMgr = _gameSystemMgr;
    }

    public void Set_eff_Mgr(eff_manager _eff_manager) {
        eff_Mgr = _eff_manager;

    }

    public void Set_d3eff_Mgr(D3eff_manager _d3eff_manager)
    {
        d3eff_Mgr = _d3eff_manager;

    }

    public virtual void Update_Active(bool _actvie) {
        active = _actvie;
        
    }

    public bool Active() {
        return active;
    }

    /// <summary>
    /// Angle-based launch: 0.1 per step on one axis for 0 or ±90 degrees, on both axes otherwise,
    /// then each axis sign is pointed toward TargetTrans. The angle comparisons are exact, so 89.9
    /// counts as diagonal.
    /// </summary>
    public virtual void Set_Bullet(float _angle, Vector3 _pos) {
        myBulletType = BulletType.normal;
        myAttack = attack;
        angleAttack = _angle;
        myTrans.position = _pos;
        ignore_safezon = false;
        if (angleAttack == 0) {
            directPos = new Vector3(0.1f, 0f, 0f);
        } else if (angleAttack == 90 || angleAttack == -90) {
            directPos = new Vector3(0f, 0.1f, 0f);
        } else {
            directPos = new Vector3(0.1f, 0.1f, 0f);
        }

        // Example: angle 45 from (2,3) with the target at (1,5) starts as (0.1,0.1), then x flips
        // because 1 < 2, giving (-0.1,0.1).
        if (TargetTrans.position.x < _pos.x) {
            directPos = new Vector3(directPos.x * (-1f), directPos.y, directPos.z);
        }
        if (TargetTrans.position.y < _pos.y) {
            directPos = new Vector3(directPos.x, directPos.y * (-1f), directPos.z);
        }
        
    }

    /// <summary>
    /// Boss bullets pick texture 4 instead of 3 on a line hit; ending a normal bullet clears the
    /// flag.
    /// </summary>
    public virtual void Set_BossBullet(bool _check)
    {
        bossBullet = _check;
    }

    /// <summary>
    /// Aimed launch: each step is the unit direction to _targetPos times 0.25, so from (0,0) toward
    /// (3,4) it is (0.15,0.2). If _targetPos equals _pos, the normalized vector is zero and the
    /// bullet does not move.
    /// </summary>
    public virtual void Set_Bullet(float _angle, Vector3 _pos, Vector3 _targetPos) {

        myBulletType = BulletType.normal;
        myAttack = attack;
        angleAttack = _angle;
        myTrans.position = _pos;
        // attackGrid is read at launch, so a change through Update_attackGrid only affects later
        // shots.
        if (attackGrid == true) {
            ignore_safezon = true;
        } else {
            ignore_safezon = false;
        }
        directPos = (_targetPos - _pos).normalized * 0.25f;
    }

    /// <summary>
    /// Big variant: uses attack2 and the same 0.25 aimed step, and in Action it stops only on block
    /// cells.
    /// </summary>
    public virtual void Set_Bullet2(float _angle, Vector3 _pos, Vector3 _targetPos)
    {
        myBulletType = BulletType.big;
        myAttack = attack2;
        angleAttack = _angle;
        myTrans.position = _pos;
        ignore_safezon = true;
        directPos = (_targetPos - _pos).normalized * 0.25f;

    }

    /// <summary>
    /// Any touch by a Player-tagged collider ends an active bullet, but damage depends on type: big
    /// always hurts, normal hurts only when ignore_safezon is set and IsGrid() is true, and
    /// otherwise the bullet simply vanishes.
    /// </summary>
    void OnTriggerEnter2D(Collider2D other) {

        if (!active) { return; }
        if (other.tag != "Player") { return; }
        if (myBulletType == BulletType.big) {
            ignore_safezon = false;
            gameSystemMgr.LifeLog("mon crash");
            TargetBase.ImHurt(myAttack, false);
        }

        if (ignore_safezon) {
            if (gameSystemMgr.IsGrid()) {
                if (myBulletType != BulletType.big)
                {
                    ignore_safezon = false;
                    gameSystemMgr.LifeLog("mon crash");
                    TargetBase.ImHurt(myAttack, false);
                }                
            }
        }

        active = false;
        bossBullet = false;

        if (d3new_eff.eff_manager == null)
        {
            d3new_eff.eff_manager = d3eff_Mgr;
        }

        d3new_eff.special_eff_order("boss", "skill_fireball_off", myTrans.position, -1, 0f, 1f, 0, 0);

        StartCoroutine(resetPosition());
        onDrawLine = false;

    }


    /// <summary>
    /// Waits 0.3 seconds, then moves the bullet far off-screen only if it is still inactive, so a
    /// bullet the pool has already relaunched keeps its new position.
    /// </summary>
    IEnumerator resetPosition()
    {
        yield return new WaitForSeconds(0.3f);
        if (!active)
        {
            myTrans.localPosition = new Vector3(0f, 10000f, 0f);
        }
    }


    protected virtual void Action() {
        if (onDrawLine) { return; }

        

        Vector3 target_pos = myTrans.position + directPos;

        // Cells are 0.32 world units: position times 3.125, truncated. For example, x 1.0 gives
        // 3.125, which is cell 3; x -0.5 gives -1, which is clamped to 0.
        int _gridPosX = (int)(target_pos.x * 3.125f);
        int _gridPosY = (int)(target_pos.y * 3.125f);

        // Clamping keeps the lookup inside gridMap, so off-map positions read the nearest edge
        // cell.
        if (_gridPosX <= 0) {
            _gridPosX = 0;
        } else if (_gridPosX >= mapWidth) {
            _gridPosX = mapWidth;
        }

        if (_gridPosY <= 0) {
            _gridPosY = 0;
        } else if (_gridPosY >= mapHeight) {
            _gridPosY = mapHeight;
        }

        int SlectedGridMap = gameSystemMgr.gridMap[_gridPosX, _gridPosY];

        switch (myBulletType) {
            case BulletType.normal:
                // A normal bullet advances only onto cells that are neither block nor empty.
                if (SlectedGridMap != gameSystemMgr.blockImageNumber && SlectedGridMap != gameSystemMgr.emptyImageNumber) {
                    myTrans.position = target_pos;
                    // After moving, the current cell is rechecked with strict bounds, so row 0,
                    // column 0 and anything past the map never count as a line hit.
                    if ((int)(myTrans.position.x * 3.125f) < gameSystemMgr.tileController._grid.map.width) {
                        if ((int)(myTrans.position.y * 3.125f) < gameSystemMgr.tileController._grid.map.height) {
                            if ((int)(myTrans.position.x * 3.125f) > 0) {
                                if ((int)(myTrans.position.y * 3.125f) > 0) {
                                    // Landing on a line cell hurts the target, logs it and ends
                                    // the bullet the same way a Player hit does.
                                    if (gameSystemMgr.gridMap[(int)(myTrans.position.x * 3.125f), (int)(myTrans.position.y * 3.125f)] == gameSystemMgr.gridLineImageNumber) {
                                        if (myBulletType != BulletType.big)
                                        {
                                            onDrawLine = true;
                                            // Asks BulletMG to retexture this bullet through
                                            // myNum: 4 for boss bullets, 3 otherwise.
                                            if (bossBullet)
                                            {
                                                BulletMg.Set_BulletTexture(myNum, 4);
                                            }
                                            else
                                            {
                                                BulletMg.Set_BulletTexture(myNum, 3);
                                            }

                                            gameSystemMgr.LifeLog("line crash");
                                            TargetBase.ImHurt(myAttack, false);

                                            active = false;
                                            bossBullet = false;

                                            if (d3new_eff.eff_manager == null)
                                            {
                                                d3new_eff.eff_manager = d3eff_Mgr;
                                            }

                                            d3new_eff.special_eff_order("boss", "skill_fireball_off", myTrans.position, -1, 0f, 1f, 0, 0);

                                            StartCoroutine(resetPosition());
                                            onDrawLine = false;
                                        }
                                        
                                    }
                                }
                            }
                        }
                    }
                } else {
                    // With a block or empty cell ahead, the bullet ends where it is, without
                    // moving in and without damage.
                    active = false;
                    bossBullet = false;
                    if (d3new_eff.eff_manager == null)
                    {
                        d3new_eff.eff_manager = d3eff_Mgr;
                    }

                    d3new_eff.special_eff_order("boss", "skill_fireball_off", myTrans.position, -1, 0f, 1f, 0, 0);

                    StartCoroutine(resetPosition());
                }
                break;
            case BulletType.big:
                // Big bullets pass over line and empty cells and stop only at blocks.
                if (SlectedGridMap != gameSystemMgr.blockImageNumber) {
                    myTrans.position = target_pos;
                } else {
                    active = false;
                    if (d3new_eff.eff_manager == null)
                    {
                        d3new_eff.eff_manager = d3eff_Mgr;
                    }

                    d3new_eff.special_eff_order("boss", "skill_fireball_off", myTrans.position, -1, 0f, 1f, 0, 0);

                    StartCoroutine(resetPosition());
                }
                break;
        }


    }

    public void Set_MyNum(int _myNum) {
        myNum = _myNum;
    }

    public int Get_MyNum() {
        return myNum;
    }
}
