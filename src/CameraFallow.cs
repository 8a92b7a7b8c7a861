/*
 * Moves the camera toward a target's y each physics step, clamped between minY and maxY, and
 * leaves x and z untouched. Nothing moves until Update_Target supplies a target and sets fallow.
 */
using UnityEngine;

public class CameraFallow : MonoBehaviour {

    [SerializeField]
    private Transform Target;
    Transform myTrans;

    [SerializeField]
    private bool UpCamera;
    [SerializeField]
    private bool FallCamera;

    [SerializeField]
    private float accel;

    [SerializeField]
    private Transform BgTrans;
    [SerializeField]
    private float bgPosVal;
    [SerializeField]
    private float bgPosAceel;
    [SerializeField]
    private bool bgMove;

    [SerializeField]
    private bool fallChange;

    [SerializeField]
    private CharacterBase CharacterInfo;

    [SerializeField]
    public bool fallow;

    [SerializeField]
    private float minY;
    [SerializeField]
    private float maxY;

    void Start()
    {
        accel = 1.8f;
        bgPosAceel = 3.4f;
        Set_FallCamera();
        myTrans = this.transform;
        Load_GameData();

    }

    public void Update_Target(Transform _trans)
    {
        Target = _trans;

        fallow = true;
    }
    public void Load_GameData()
    {
        bgPosAceel = PlayerPrefs.GetFloat("data4");

        bgPosAceel = 3.4f;
    }


    void FixedUpdate()
    {
        if (!fallow) { return; }

        // The lerp factor is Time.deltaTime (the fixed step inside FixedUpdate) times accel. With
        // a 0.02 step and accel 1.8, the camera covers 3.6% of the remaining gap per step, so it
        // slows as it nears the target.
        Vector3 _target_pos = Vector3.Lerp(myTrans.position, Target.position, Time.deltaTime * accel);
        if(_target_pos.y <= minY)
        {
            _target_pos.y = minY;
        }
        if(_target_pos.y >= maxY)
        {
            _target_pos.y = maxY;
        }
        myTrans.position = new Vector3(myTrans.position.x, _target_pos.y, myTrans.position.z);
    }
    public void set_BgMove(bool _check)
    {
        bgMove = _check;
    }

    /// <summary>
    /// Sets a slower follow rate (1.3) than Set_UpCamera (1.8).
    /// </summary>
    public void Init_Camera()
    {
        accel = 1.3f;
        UpCamera = true;
        FallCamera = false;
    }

    public void Set_UpCamera()
    {
        accel = 1.8f;
        UpCamera = true;
        FallCamera = false;
    }

    public void Set_FallChange()
    {
        fallChange = true;
    }

    public void Set_FallCamera()
    {
        UpCamera = false;
        FallCamera = true;
        fallChange = true;
    }
}
