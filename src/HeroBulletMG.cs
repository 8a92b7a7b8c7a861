/*
 * Builds a fixed pool of HeroBullet copies of BulletData in Awake, so bulletNum and BulletData
 * must already be set. Each shot reuses the first inactive bullet, and when every bullet is active
 * the shot is dropped.
 */
using UnityEngine;

public class HeroBulletMG : MonoBehaviour {

    [SerializeField]
    private EnemyBase TargetBase;
    [SerializeField]
    private Transform TargetTrans;

    public Transform BulletData;
    public int bulletNum;

    [SerializeField]
    private Transform[] BulletTrans;
    [SerializeField]
    private HeroBullet[] BulletBase;

    Transform myTrans;

    void Awake()
    {
        myTrans = this.transform;

        CreateBullet();
    }

    public void Set_TargetData(Transform _Trans, EnemyBase _Base)
    {
        TargetTrans = _Trans;
        TargetBase = _Base;
    }

    public void CreateBullet()
    {
        BulletTrans = new Transform[bulletNum];
        BulletBase = new HeroBullet[bulletNum];

        for (int i = 0; i < BulletTrans.Length; i++)
        {
            // Copies start parked at y 10000.
            BulletTrans[i] = Instantiate(BulletData, new Vector3(0, 10000f, 0), Quaternion.identity) as Transform;

            BulletBase[i] = BulletTrans[i].GetComponent<HeroBullet>();
            BulletTrans[i].parent = myTrans;
            BulletTrans[i].name = "hBullet0" + (i + 1);
        }
    }

    /// <summary>
    /// _Trans becomes the bullet's target, setting both the sign of each step and the center of the
    /// 5-unit range.
    /// </summary>
    public void Shoot_Bullet(Vector3 _Pos, float _angle, Transform _Trans)
    {
        for (int i = 0; i < BulletTrans.Length; i++)
        {
            if (!BulletBase[i].Active())
            {
                BulletBase[i].Update_TargetData(_Trans);
                BulletBase[i].Set_Bullet(_angle, _Pos);
                BulletBase[i].Update_Active(true);
                break;
            }
        }
    }

    /// <summary>
    /// Direction and range use the target stored by Set_TargetData.
    /// </summary>
    public void Shoot_Bullet(Vector3 _Pos, float _angle, Transform _Trans, EnemyBase _Base)
    {
        for (int i = 0; i < BulletTrans.Length; i++)
        {
            if (!BulletBase[i].Active())
            {
                BulletBase[i].Update_TargetData(TargetTrans, TargetBase);
                BulletBase[i].Set_Bullet(_angle, _Pos);
                BulletBase[i].Update_Active(true);
                break;
            }
        }
    }
}
