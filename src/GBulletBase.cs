/*
 * Turns a pooled bullet into a recurring comet that, once active, cycles through standby, ready
 * and fire states driven by three DuTimeCheck timers. After the appear delay it picks a random
 * left, right or top start relative to the camera and shows an arrow and comet effect through
 * commetControl. It then waits 1.5 seconds in ready and moves straight across for up to 10
 * seconds. It ignores the grid and stays active after hitting the Player, returning to standby, so
 * one activation keeps it attacking until Update_Active(false).
 */
using UnityEngine;

public class GBulletBase : BulletBase {

    [SerializeField]
    private GBulletState myGBulletState;

    [SerializeField]
    private commet_control commetControl;

    [SerializeField]
    private DuTimeCheck ReadyTime;
    [SerializeField]
    private DuTimeCheck FireTime;
    

    [SerializeField]
    private float apperTime;

    [SerializeField]
    private float posMinX;
    [SerializeField]
    private float posMaxX;
    [SerializeField]
    private float range_PosY;

    [SerializeField]
    private bool flag;
    [SerializeField]
    private int posSelect;

    [SerializeField]
    private float posReady;


    /// <summary>
    /// Replaces BulletBase's Start; here it builds the three timers.
    /// </summary>
    void Start()
    {

        myTrans = this.transform;

        ApperTime = new DuTimeCheck();
        ApperTime.Set_timeCheck(0f);

        // An apperTime of 0, meaning not set through Set_ApperTime or the inspector, falls back to
        // a 3-second appear delay.
        if (apperTime == 0f)
        {
            ApperTime.Set_timeCount(3f);
        }
        else
        {
            ApperTime.Set_timeCount(apperTime);
        }
        
        ReadyTime = new DuTimeCheck();
        ReadyTime.Set_timeCheck(0f);
        ReadyTime.Set_timeCount(1.5f);

        FireTime = new DuTimeCheck();
        FireTime.Set_timeCheck(0f);
        FireTime.Set_timeCount(10f);

        

    }

    /// <summary>
    /// Keeps the value in apperTime too, so if Start runs later it applies this delay instead of
    /// the 3-second default.
    /// </summary>
    public override void Set_ApperTime(float _time)
    {
        apperTime = _time;
        ApperTime.Set_timeCount(apperTime);
    }

    /// <summary>
    /// Replaces the base FixedUpdate. The first active step switches to standby and calls
    /// Update_TimeCheck on ApperTime; flag is never cleared, so this happens once per bullet.
    /// </summary>
    void FixedUpdate()
    {

        if (active)
        {
            if (!flag)
            {
                flag = true;
				this.myGBulletState = GBulletState.standby;
                ApperTime.Update_TimeCheck();
            }

            Action();
        }

    }

    int Select_ApperPos()
    {
        // Integer Random.Range excludes the maximum, so the pattern is 0, 1 or 2.
        int _rand = Random.Range(0, 3);
        

        posSelect = _rand;

        switch (_rand)
        {
            case 0:
                float _randPosY = Random.Range(-range_PosY, range_PosY);
                
                // Starts at the left edge, at a random height within range_PosY of the camera, and
                // heads right at speed * 0.1 per step; for example, speed 2 moves 0.2 units per
                // step.
                myTrans.position = new Vector3(posMinX, CameraTrans.position.y + _randPosY, myTrans.position.z);

                directPos = Vector3.right * (speed * 0.1f);
                break;
            case 1:
                _randPosY = Random.Range(-range_PosY, range_PosY);

                myTrans.position = new Vector3(posMaxX, CameraTrans.position.y + _randPosY, myTrans.position.z);

                directPos = Vector3.left * (speed * 0.1f);
                break;
            case 2:
                // The top pattern keeps 2.3 units from each side and starts 2 * range_PosY above
                // the camera; posReady remembers x for the drop in _Process_Ready.
                float _randPosX = Random.Range(posMinX + 2.3f, posMaxX - 2.3f);
                posReady = _randPosX;
                myTrans.position = new Vector3(_randPosX, CameraTrans.position.y + (range_PosY * 2), myTrans.position.z);

                directPos = Vector3.down * (speed * 0.1f);
                break;
        }

        return _rand;
    }


    #region Action
    protected override void Action()
    {

        switch (myGBulletState)
        {
            case GBulletState.none:
                break;
            case GBulletState.standby:
                _Process_Standby();
                break;
            case GBulletState.ready:
                _Process_Ready();
                break;
            case GBulletState.fire:
                _Process_Fire();
                break;
        }

    }

    /// <summary>
    /// Once the appear timer passes, picks the start, shows the matching warning arrow and comet
    /// effect, then calls Update_TimeCheck on the ready timer.
    /// </summary>
    void _Process_Standby()
    {

        if (ApperTime.TimeCheck())
        {

            int _patten = Select_ApperPos();

            Set_ArrowSide(_patten);
            Set_BulletEffectDirection(_patten);
            
            ReadyTime.Update_TimeCheck();
            myGBulletState = GBulletState.ready;
        }
    }

    void _Process_Ready()
    {
        if (ReadyTime.TimeCheck())
        {
            myGBulletState = GBulletState.fire;
            FireTime.Update_TimeCheck();

            // A top start drops from 2 * range_PosY to range_PosY above the camera's current y as
            // firing begins.
            if (posSelect == 2)
            {
                myTrans.position = new Vector3(posReady, CameraTrans.position.y + range_PosY, myTrans.position.z);
            }
        }

    }

    /// <summary>
    /// Moves one directPos per step with no grid or block check; when the fire timer passes, it
    /// turns the effect off, parks the bullet and returns to standby for another appearance.
    /// </summary>
    void _Process_Fire()
    {

        Vector3 _target_pos = myTrans.position + directPos;
        
        if (FireTime.TimeCheck())
        {
            Call_OrderComet("off");
            myTrans.localPosition = new Vector3(0f, 10000f, 0f);
            ApperTime.Update_TimeCheck();
            myGBulletState = GBulletState.standby;
        }
        else
        {
            myTrans.position = _target_pos;
        }
        
    }
    #endregion

    #region Arrow
    /// <summary>
    /// Patterns 0 and 1 share the side arrow; 2 uses the down arrow.
    /// </summary>
    public void Set_ArrowSide(int _type)
    {
        if (_type == 1 || _type == 0)
        {
            Call_OrderComet("arrow_side");
        }
        else if (_type == 2)
        {
            Call_OrderComet("arrow_down");
        }
    }
    #endregion

    #region BulletEffect
    public void Set_BulletEffectDirection(int _dir)
    {
        if (_dir == 0)
        {
            Call_OrderComet("comet_right");
        }
        else if (_dir == 1)
        {
            Call_OrderComet("comet_left");
        }
        else if (_dir == 2)
        {
            Call_OrderComet("comet_down");
        }
    }

    
    #endregion

    /// <summary>
    /// Replaces the base handler: any Player touch deals myAttack with no grid or safe-zone
    /// condition and plays a boom effect whose z depends on the bullet's y. It then restarts the
    /// cycle while leaving active true.
    /// </summary>
    void OnTriggerEnter2D(Collider2D other)
    {

        if (!active) { return; }
        if (other.tag != "Player") { return; }

        TargetBase.ImHurt(myAttack, false);
        Call_OrderComet("off");

		this.eff_Mgr.call_effect(this.myTrans, new Vector3(this.myTrans.position.x, this.myTrans.position.y, -220.0f - this.myTrans.position.y), "range", "gun", "cannon", "boom", "eff_txt", "normal", 0.0f, "all_off", 1);

        ApperTime.Update_TimeCheck();
        myGBulletState = GBulletState.standby;
        myTrans.localPosition = new Vector3(0f, 10000f, 0f);
        onDrawLine = false;
    }

    /// <summary>
    /// "off" stops the looping comet effect; any other mode is passed to commetControl.order_comet.
    /// </summary>
    public void Call_OrderComet(string _mode)
    {
        if(_mode == "off")
        {
            commetControl.off_loop_eff();
        }
        else
        {
            commetControl.order_comet(_mode);
        }
        
    }

    public enum GBulletState
    {
        none, standby, ready, fire, end
    }

}
