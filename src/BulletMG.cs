/*
 * Keeps two fixed pools of enemy bullets, instantiated from BulletData and GBulletData, parked far
 * above the scene and parented to this object. Set_TargetData and Set_GameSystemMg must come
 * before CreateBullet or CreateGBullet, because creation copies those references and the effect
 * managers into each bullet. Each Shoot_ method launches the first inactive normal bullet with a
 * texture choice and a Set_Bullet variant, and does nothing when every bullet is active. The
 * second pool is switched on and off as a group through Set_GBulletActive.
 */
using UnityEngine;

public class BulletMG : MonoBehaviour {

    public eff_manager eff_Mgr;
    public D3eff_manager d3eff_Mgr;
    [SerializeField]
    private Transform CameraTrans;
    [SerializeField]
    private CharacterBase TargetBase;
    [SerializeField]
    private Transform TargetTrans;

    [SerializeField]
    private Texture2D[] BulletTexture;

    //지속형 총알
    public Transform BulletData;
    /// <summary>
    /// Pool size; set it before CreateBullet, which allocates the arrays from it.
    /// </summary>
    public int bulletNum;
    [SerializeField]
    private Transform[] BulletTrans;
    [SerializeField]
    private BulletBase[] BulletBase;

    //스콜링 총알
    public Transform GBulletData;
    /// <summary>
    /// CreateGBullet sets this even when it is zero or negative, so the other G-pool methods can
    /// return early instead of touching arrays that were never allocated.
    /// </summary>
    public int gBulletNum;
    [SerializeField]
    private Transform[] GBulletTrans;
    [SerializeField]
    private BulletBase[] GBulletBase;


    Transform myTrans;
    GameSystemMgr gameSystemMgr;

    void Awake()
    {
        myTrans = this.transform;

        // Found by object name in Awake; G-bullets receive it at creation and place themselves
        // around the camera's y.
        CameraTrans = GameObject.Find("Main Camera").GetComponent<Transform>();

    }

    public void Set_TargetData(Transform _Trans, CharacterBase _Base)
    {
        TargetTrans = _Trans;
        TargetBase = _Base;
    }

    public void Set_GameSystemMg(GameSystemMgr _gameSystemMgr)
    {
        gameSystemMgr = _gameSystemMgr;
    }

    /// <summary>
    /// 지속형 총알만큼 생성
    /// </summary>

    public void CreateBullet()
    {
        BulletTrans = new Transform[bulletNum];
        BulletBase = new BulletBase[bulletNum];

        for (int i = 0; i < BulletTrans.Length; i++)
        {
            // Each bullet starts parked at y 10000 and is then reparented under this object.
            BulletTrans[i] = Instantiate(BulletData, new Vector3(0, 10000f, 0), Quaternion.identity) as Transform;

            BulletBase[i] = BulletTrans[i].GetComponent<BulletBase>();

            BulletBase[i].Update_TargetData(TargetTrans, TargetBase);
            BulletBase[i].Set_GameSystemMgr(gameSystemMgr);
            BulletBase[i].Set_eff_Mgr(eff_Mgr);
            BulletBase[i].Set_d3eff_Mgr(d3eff_Mgr);
            BulletBase[i].Set_BulletMg(this);

            // The array index is stored so the bullet can later request its own texture change.
            BulletBase[i].Set_MyNum(i);
            BulletTrans[i].parent = myTrans;
            BulletTrans[i].name = "Bullet0" + (i + 1);
        }
    }

    /// <summary>
    /// Passes one appear delay to every G-bullet.
    /// </summary>
    public void Set_GbulletApperTime(float _time)
    {
        if (gBulletNum <= 0) { return; }
        for (int i = 0; i < GBulletTrans.Length; i++)
        {

            GBulletBase[i].Set_ApperTime(_time);
        }

    }

    /// <summary>
    /// 스콜링 총알만큼 생성
    /// </summary>

    public void CreateGBullet(int _gBulletNum)
    {

        gBulletNum = _gBulletNum;

        if (gBulletNum <= 0)
        {
            return;
        }
        

        GBulletTrans = new Transform[gBulletNum];
        GBulletBase = new BulletBase[gBulletNum];

        for (int i = 0; i < GBulletTrans.Length; i++)
        {
            GBulletTrans[i] = Instantiate(GBulletData, new Vector3(0, 10000f, 0), Quaternion.identity) as Transform;

            // GetComponent<BulletBase> also returns a subclass component such as GBulletBase.
            GBulletBase[i] = GBulletTrans[i].GetComponent<BulletBase>();
            
            GBulletBase[i].Update_TargetData(TargetTrans, TargetBase);
            GBulletBase[i].Set_GameSystemMgr(gameSystemMgr);
            GBulletBase[i].Set_BulletMg(this);
            GBulletBase[i].Set_eff_Mgr(eff_Mgr);
            GBulletBase[i].Set_d3eff_Mgr(d3eff_Mgr);
            GBulletBase[i].Set_MyNum(i);
            GBulletBase[i].Set_CameraTrans(CameraTrans);
            GBulletTrans[i].parent = myTrans;
            GBulletBase[i].name = "GBullet0" + (i + 1);
        }
    }

    public void Set_GBulletActive(bool _active)
    {
        if (gBulletNum <= 0) { return; }

        for (int i = 0; i < GBulletBase.Length; i++)
        {
            GBulletBase[i].Update_Active(_active);
        }
    }

    /// <summary>
    /// Re-reads the AttackGrid setting (1 means on) for every normal bullet; it only affects shots
    /// fired afterward, because aimed launches copy attackGrid at that moment.
    /// </summary>
    public void Update_attackGridState()
    {
        bool _attackGridState;
        if (PlayerPrefs.GetInt("AttackGrid") == 1)
        {
            _attackGridState = true;
        }
        else
        {
            _attackGridState = false;
        }

        for (int i = 0; i < BulletTrans.Length; i++)
        {
            BulletBase[i].Update_attackGrid(_attackGridState);
        }

    }

    /// <summary>
    /// Unaimed shot: the first inactive bullet gets an angle-based direction, and no texture call
    /// is made.
    /// </summary>
    public void Shoot_Bullet(Vector3 _Pos, float _angle)
    {
        for (int i = 0; i < BulletTrans.Length; i++)
        {
            if (!BulletBase[i].Active())
            {
                BulletBase[i].Set_Bullet(_angle, _Pos);
                BulletBase[i].Update_Active(true);
                break;
            }
        }
    }

    /// <summary>
    /// Aimed shot using texture 0 and the aimed Set_Bullet.
    /// </summary>
    public void Shoot_Bullet(Vector3 _Pos, float _angle, Vector3 _target)
    {
        for (int i = 0; i < BulletTrans.Length; i++)
        {
            if (!BulletBase[i].Active())
            {
                BulletBase[i].Update_Texure(this.BulletTexture[0]);
                BulletBase[i].Set_Bullet(_angle, _Pos, _target);
                BulletBase[i].Update_Active(true);
                break;
            }
        }
    }

    /// <summary>
    /// _index is a pool position that comes from the bullet's own myNum; _texIndex picks from
    /// BulletTexture.
    /// </summary>
    public void Set_BulletTexture(int _index, int _texIndex)
    {
        this.BulletBase[_index].Update_Texure(this.BulletTexture[_texIndex]);
    }

    public void Set_GBulletTexture(int _index, int _texIndex)
    {
        this.GBulletBase[_index].Update_Texure(this.BulletTexture[_texIndex]);
    }

    /// <summary>
    /// Boss shot: texture 2 and the boss flag are set before launch, so a later line hit picks
    /// texture 4.
    /// </summary>
    public void Shoot_Bullet3(Vector3 _Pos, float _angle, Vector3 _target)
    {
        for (int i = 0; i < BulletTrans.Length; i++)
        {
            if (!BulletBase[i].Active())
            {
                BulletBase[i].Update_Texure(this.BulletTexture[2]);
                BulletBase[i].Set_BossBullet(true);
                BulletBase[i].Set_Bullet(_angle, _Pos, _target);
                BulletBase[i].Update_Active(true);
                break;
            }
        }
    }

    /// <summary>
    /// Big shot: texture 1 and Set_Bullet2, so the bullet uses attack2 and passes over non-block
    /// cells.
    /// </summary>
    public void Shoot_Bullet2(Vector3 _Pos, float _angle, Vector3 _target)
    {
        for (int i = 0; i < BulletTrans.Length; i++)
        {
            if (!BulletBase[i].Active())
            {
                BulletBase[i].Update_Texure(this.BulletTexture[1]);
                BulletBase[i].Set_Bullet2(_angle, _Pos, _target);
                BulletBase[i].Update_Active(true);
                break;
            }
        }
    }
}
