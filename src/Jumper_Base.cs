/*
 * Drives a jumping grid enemy whose steps surge and fade. movePos is multiplied by per-axis
 * factors that shrink every frame and are re-rolled, together with a new direction, once they fade
 * out. FixedUpdate runs the revival and state machine, and Update runs only the move state while
 * time is not paused. Unlike FlyMon_Base, there is no stun case and no "break" check, and a death
 * is finished on the very next physics step.
 */
using UnityEngine;

public class Jumper_Base : EnemyBase {

	public enum ArrowNumber {
		ARROW4,
		ARROW8,
	}
	public ArrowNumber arrowNumber;
	
	
	private Vector3 targetPos;
	
	private float angle;

	/// <summary>
	/// Per-axis step multipliers. Both start at 5, so the first jump begins at full strength.
	/// </summary>
	private float accelX = 5;
	private float accelY = 5;

	// Use this for initialization
	private void Awake () {

		_init();
	}
	

	private void FixedUpdate () {
		action();
	}

	//업데이트.
	private void Update() {
		if( Time.timeScale != 0 ) {
			UpAction();
		}
	}

	public override void _init()
	{		
		
		
		MoveDelayTime		= new DuTimeCheck();
		MoveDelayTime.Set_timeCheck(0);
		MoveDelayTime.Set_timeCount( Get_MoveTimeCount() );
		
		AttackDelayTime 	= new DuTimeCheck();
		AttackDelayTime.Set_timeCheck(0);
		AttackDelayTime.Set_timeCount(3.0f);
		
		AMoveDelayTime		= new DuTimeCheck();
		AMoveDelayTime.Set_timeCheck(0);
		AMoveDelayTime.Set_timeCount(1.0f);
		
		
		AliveDelayTime = new DuTimeCheck();
		AliveDelayTime.Set_timeCheck(0);
		AliveDelayTime.Set_timeCount(2.0f);
		
		myType		= EnemyType.circle01;
		myTrans		= transform;
		imDead		= false;
		icanAttack	= true;
		imAlive		= false;
		targeting	= false;
		
		actionState = ActionState.idle;

		if( PlayerPrefs.GetInt("AttackGrid") == 1)
			attackGrid = true;
		else
			attackGrid = false;
	}
	
	//행동조건을 결정해줍니다.
	protected override void action() {
		
		if( !imAlive )
			return;
		
		// This is the same delayed revival as FlyMon_Base, but a blocked spot only sets the dead
		// state, and _Process_Dead then parks the enemy on the next step without an animation
		// wait.
		if( avlieDelayCheck ) {
			if( AliveDelayTime.TimeCheck() ) {
				myTrans.position	= tempLivePos;
				
				if( Check_InGridSize( myTrans.position ) ) {
					avlieDelayCheck = false;
				}
				else {
					actionState			= ActionState.dead;
					imDead				= true;
					nowHp				= -1;
					avlieDelayCheck		= false;

					print( transform.name + " : Dead" );
				}
			}
			else {
				
				return;
			}
		}
		
		
		switch( actionState ) {
			
		case ActionState.idle :
			
			_Process_Idle();
			
			break;
			
		case ActionState.hurt :
			
			actionState = ActionState.idle;
			
			break;
			
		case ActionState.dead :
			
			_Process_Dead();
			
			break;
			
		case ActionState.attack :
			
			_Process_AttackAction();
			
			break;
		}
	}

	
	protected override void _Process_Idle() {
		
		actionState = ActionState.move;
	}
	
	
	protected override void UpAction() {
		switch( actionState ) {
		case ActionState.move :
			
			_Process_Move();
			
			break;
			
			
		}
		
	}
	
	//이동하는 위치를 뽑아줍니다.
	private Vector3 Decide_pos()
	{
		Vector3 returnPos		= Vector3.zero;
		int _val				= 0;
		
		returnPos				= myTrans.position + new Vector3(movePos.x, 0, 0);
		
		if( Check_InGrid(returnPos) )
			_val				+= 1;
		
		returnPos				= myTrans.position + new Vector3(0, movePos.y, 0);
		
		if( Check_InGrid(returnPos	) )
			_val				+= 2;
		
		// The bits pair with the opposite axes from FlyMon_Base: _val 2 (only the y step fits)
		// reverses x, _val 1 reverses y, and anything else reverses both.
		if( _val == 2 )
			movePos				= new Vector3(movePos.x * -1 , movePos.y, 0);
		else if( _val == 1 )
			movePos				= new Vector3(movePos.x, movePos.y * -1, 0);
		else
			movePos				*= -1;
		
		returnPos				= myTrans.position + movePos;
		
		return returnPos ;
	}
	
	
	
	protected override void _Process_Move() {
		
		
		if( MoveDelayTime.TimeCheck() ) {
			
			MoveDelayTime.Update_TimeCheck();
		}

		// Each frame both factors are divided by 1.05. Starting from 5, they fall to 0.2 after
		// about 66 frames (5 / 1.05^66 ≈ 0.1998). At that point accelX is re-rolled in 3..5
		// together with a new direction, and accelY, which decays in step with it, is reset to
		// that new value on the same frame.
		if( accelX > 0.2f ) {
			accelX = accelX / 1.05f;
		}
		else {
			accelX = Random.Range(3f, 5f);

			if( arrowNumber == ArrowNumber.ARROW4)
				Ran_movePos();
			else
				Ran_movePos2();
		}

		if( accelY > 0.2f ) {
			accelY = accelY / 1.05f;
		}
		else {
			accelY = accelX;
		}

		Vector3 _temppos			= myTrans.position + new Vector3(movePos.x * accelX, movePos.y * accelY, movePos.z);
		
		if( Check_InGridSize( _temppos ) ) {
			myTrans.position			= _temppos;
		}
		else {
			angle					+= 30;
			
			if( angle > 360 ) {
				angle				= 0;
			}
			
			BodayTrans.eulerAngles	= new Vector3(0, 0, angle);
			
			// On a blocked step the body turns 30 degrees. The enemy lands at Decide_posSize()
			// shifted back against the attempted step by 0.48 of its length, because position
			// minus _temppos is the negated step.
			myTrans.position = ( myTrans.position - _temppos)  * 0.32f * 1.5f + Decide_posSize();
		}
		
		// Contact here measures full 3D distance, so a z offset from the target also counts.
		if( Vector3.Distance(myTrans.position , TargetOb.position) < attackDistance && gameSystemMgr.IsGrid()) {
			characterbase.ImHurt( attack ) ;
		}
	}
	
	private void Init_MovePos() {
		float _y			= 0;
		float _x			= Random.Range(0.1f, 1.0f);
		
		_x					= Mathf.Round( _x / 0.1f ) * 0.1f;
		
		if( _x == 0 )
			_x				= 0.1f;
		
		if( Random.Range(0, 2) == 0 ) {
			_y				= 1;
		}
		else {
			_y				= -1;
		}
		
		if( Random.Range(0, 2) == 0 ) {
			_x				*= -1;
		}
		
		movePos = new Vector3(_x, _y, 0) * speed * 0.02f;
	}
	
	//부활시킬때.
	public override void Update_Live(Vector3 _pos) {
		
		Init_MovePos();
		
		imDead				= false;
		myTrans.position	= _pos;
		imAlive				= true;
		nowHp				= maxHp;
		
		actionState			= ActionState.idle;
	}
	
	
	/// <summary>
	/// 부활시킬때에 몬스터가 낑기면 잠시 딜레이를 주고, 제자리에서 만들어준다.
	/// </summary>
	/// <param name="_pos">부활위치.</param>
	public override void Update_Live(Vector3 _pos, bool _aliveDelayCheck) {
		
		Init_MovePos();
		
		imDead				= false;
		imAlive				= true;
		nowHp				= maxHp;
		
		actionState			= ActionState.idle;
		tempLivePos			= _pos;
		
		AliveDelayTime.Update_TimeCheck();
		
		avlieDelayCheck		= _aliveDelayCheck;
		if( !_aliveDelayCheck )
			myTrans.position	= _pos;
		
		Call_NewEffect ("Es_Summon_N02", _pos, 1f, 90f);
	}
	
	//피격시에 해주는 행위
	//넉백이 필요할경우 넉백의 위치, 공격력, 넉백못할시의 사망타이밍 을 받습니다.
	public override void ImHurt(Vector3 _pos, bool _nonPush = false, int _attack = 1, bool _dead = false, bool resultScore = false) {
		
		if( imDead || !imAlive )
			return ;

		isResultScore = resultScore;
		
		nowHp				-= _attack;
		
		// Death needs both the _dead flag and nowHp at or below 0; otherwise health just keeps
		// dropping.
		if( _dead && nowHp <= 0 ) {
			imDead			= true;
			EnemyMg.ShowItem( myTrans.localPosition ,  myGold );
			actionState		= ActionState.dead;
		}
		
	}
	
	
	
	//몬스터를 다시 꺼낼떄 필요한 함수
	public override void Set_Alive(bool _bool) {
		imAlive			= _bool;
		
		Init_MovePos();
	}
	
	/// <summary>
	/// 몬스터 사망후의 동작
	/// </summary>
	protected override void _Process_Dead() {
		
		

		// Finishes a death at once: it clears imDead and imAlive, tells the manager, and parks the
		// body at y 10000 until Update_Live or Set_Alive brings it back.
		imDead				= false;
		imAlive				= false;
		actionState			= ActionState.idle;

		EnemyMg.Update_EnemyDead();
		
		myTrans.position	= new Vector3(myTrans.position.x, 10000, myTrans.position.z);
	}
	
}
