/*
 * Moves one pooled player bullet, set up by HeroBulletMG, in 0.05-unit steps until it touches an
 * Enemy-tagged collider or gets more than 5 units from its target transform. Either way it
 * deactivates and parks far above the scene.
 */
using UnityEngine;

public class HeroBullet : MonoBehaviour
{

    [SerializeField]
    protected Transform myTrans;
    [SerializeField]
    protected EnemyBase TargetBase;
    [SerializeField]
    protected Transform TargetTrans;
    protected int myNum;
    [SerializeField]
    protected bool active;
    [SerializeField]
    protected float angleAttack;
    [SerializeField]
    protected Vector3 directPos;
    [SerializeField]
    protected bool tt;
    [SerializeField]
    protected float ggg;
    [SerializeField]
    protected float speed;
    [SerializeField]
    protected int attack;

    void Start()
    {
        myTrans = this.transform;
    }

    void FixedUpdate()
    {

        if (active)
        {
            Action();
        }

    }

    public void Update_TargetData(Transform _trans)
    {
        // Caching myTrans here lets Set_Bullet run before Start has.
        myTrans = this.transform;
        TargetTrans = _trans;
    }

    public void Update_TargetData(Transform _trans, EnemyBase _base)
    {
        myTrans = this.transform;
        TargetTrans = _trans;
        TargetBase = _base;
    }

    public virtual void Update_Active(bool _actvie)
    {
        active = _actvie;

    }

    public bool Active()
    {
        return active;
    }

    /// <summary>
    /// Uses the same direction rule as the enemy bullet at half the step: 0.05 on one axis for 0 or
    /// ±90 degrees, on both otherwise, with each sign pointed at TargetTrans.
    /// </summary>
    public virtual void Set_Bullet(float _angle, Vector3 _pos)
    {
        angleAttack = _angle;
        myTrans.position = _pos;
        if (angleAttack == 0)
        {
            directPos = new Vector3(0.05f, 0f, 0f);
        }
        else if (angleAttack == 90 || angleAttack == -90)
        {
            directPos = new Vector3(0f, 0.05f, 0f);
        }
        else
        {
            directPos = new Vector3(0.05f, 0.05f, 0f);
        }

        if (TargetTrans.position.x < _pos.x)
        {
            directPos = new Vector3(directPos.x * (-1f), directPos.y, directPos.z);
        }
        if (TargetTrans.position.y < _pos.y)
        {
            directPos = new Vector3(directPos.x, directPos.y * (-1f), directPos.z);
        }


    }

    /// <summary>
    /// 3D trigger: reads EnemyBase from the touched object and passes attack to its ImHurt.
    /// </summary>
    void OnTriggerEnter(Collider other)
    {

        if (!active)
        {
            return;
        }
        if (other.tag != "Enemy")
        {
            return;
        }

        EnemyBase _enemyBase = other.gameObject.GetComponent<EnemyBase>();
        _enemyBase.ImHurt(myTrans.TransformDirection(myTrans.localPosition), false, attack, false, false);
        active = false;
        myTrans.localPosition = new Vector3(0f, 10000f, 0f);
    }


    /// <summary>
    /// The distance is measured to TargetTrans after moving, so it acts as a range limit around
    /// that transform; for example, a bullet 5.1 units away ends on that step.
    /// </summary>
    protected virtual void Action()
    {
        myTrans.position = (myTrans.position + directPos);

        float _lenght = Vector3.Distance(TargetTrans.position, myTrans.position);

        if (_lenght > 5f)
        {
            active = false;
            myTrans.localPosition = new Vector3(0f, 10000f, 0f);
        }
    }

    public int MyNum()
    {
        return myNum;
    }



}
