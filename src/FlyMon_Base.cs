/*
 * Drives a flying grid enemy that moves in straight steps, turns away from blocked cells and hurts
 * the player on contact. FixedUpdate runs the action state machine (delayed revival, idle, hurt,
 * dead, attack, stun), and Update runs only the move state, so steps happen once per rendered
 * frame. Both loops do nothing while the stored int "break" is 1. Update_Live and Set_Alive roll a
 * fresh movePos. ImHurt marks a death, and _Process_Dead removes the body once DeadMotionTime has
 * run out.
 */
using UnityEngine;

public class FlyMon_Base : EnemyBase {

	public enum ArrowNumber {
		ARROW4,
		ARROW8,
	}
	public ArrowNumber arrowNumber;

	
	private Vector3 targetPos;
	
	private float angle;


	//사망 모션을 위해 책정한 시간
	private DuTimeCheck DeadMotionTime;

	public int _tempX;
	public int _tempY;

	//맵의 끝.
	public int du_MaxX;
	public int du_MaxY;

	// Use this for initialization
	private void Awake () {
		DeadMotionTime = new DuTimeCheck();
		DeadMotionTime.Set_timeCount(0.5f);
		_init();
	}


	private void FixedUpdate () {
		if( PlayerPrefs.GetInt("break") == 1)
			return;

		action();
	}

	//업데이트.
	private void Update() {
		if( PlayerPrefs.GetInt("break") == 1)
			return;

		// Movement adds a fixed movePos each frame rather than scaling by deltaTime, so this check
		// is what holds the enemy still while the game is paused.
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

		// A delayed revival waits for AliveDelayTime (2 s), then places the enemy at tempLivePos
		// and keeps it there only if that spot passes Check_InGridSize.
		if( avlieDelayCheck ) {
			if( AliveDelayTime.TimeCheck() ) {
				myTrans.position	= tempLivePos;

				if( Check_InGridSize( myTrans.position ) ) {
					avlieDelayCheck = false;
				}
				else {
					// The revival spot is blocked, so the enemy dies at once: nowHp becomes -1,
					// the state becomes dead, and DeadMotionTime restarts so _Process_Dead removes
					// it 0.5 s later.
					actionState			= ActionState.dead;
					imDead				= true;
					nowHp				= -1;
					avlieDelayCheck		= false;
					DeadMotionTime.Update_TimeCheck();
					print( transform.name + " : Dead" );
				}
			}
			else {

				// While still waiting, skipping the state machine keeps the enemy inert until it
				// is placed.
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

		case ActionState.stun :

			_Process_Stun();

			break;

		}
	}



	/// <summary>
	/// Returns true only when every direction from Get_MoveCheckDirect lands on a usable cell. Each
	/// index samples one point on a square of half-width _myWall around _pos: 0 and 2 are the right
	/// corners, 4 and 6 the left corners, and 1, 3, 5 and 7 the edge midpoints. The point is then
	/// scaled by 3.125 and truncated to a grid index. Example: _pos.x 1.0, scale.x 0.4 and moveSize
	/// 0.2 give _myWall 0.3, so direction 1 samples x (1.0 + 0.3) * 3.125 = 4.06, which becomes
	/// index 4.
	/// </summary>
	protected override bool Check_InGridSize(Vector3 _pos) {
		int checkType = 0;

		float _myWall = (myTrans.localScale.x + moveSize) * 0.5f;

		bool _returnReslt	= false;

		du_MaxX				= gameSystemMgr.tileController._grid.map.width;
		du_MaxY				= gameSystemMgr.tileController._grid.map.height;

		foreach( int i in Get_MoveCheckDirect() ) {

			switch( i ) {
			case 0 : 
				//뒤로 갔을떄의 체크.

				_tempX		= (int)( ( _pos.x + _myWall ) * 3.125f );
				_tempY		= (int)( ( _pos.y - _myWall ) * 3.125f );

				_tempX = Check_MapIndex_x(_tempX);
				_tempY = Check_MapIndex_y(_tempY);

				checkType	= gameSystemMgr.gridMap[_tempX, _tempY];

				break;
			case 1 :

				_tempX		= (int)( ( _pos.x + _myWall ) * 3.125f );
				_tempY		= (int)( ( _pos.y ) * 3.125f );

				_tempX = Check_MapIndex_x(_tempX);
				_tempY = Check_MapIndex_y(_tempY);

				checkType	= gameSystemMgr.gridMap[_tempX, _tempY];
				
				break;
			case 2 :
				//앞으로갔을때의 체크.

				_tempX		= (int)( ( _pos.x + _myWall ) * 3.125f );
				_tempY		= (int)( ( _pos.y + _myWall ) * 3.125f );

				_tempX = Check_MapIndex_x(_tempX);
				_tempY = Check_MapIndex_y(_tempY);

				checkType	= gameSystemMgr.gridMap[_tempX, _tempY];

				break;

			case 3 :

				_tempX		= (int)( ( _pos.x ) * 3.125f );
				_tempY		= (int)( ( _pos.y + _myWall ) * 3.125f );
				
				_tempX = Check_MapIndex_x(_tempX);
				_tempY = Check_MapIndex_y(_tempY);
				
				checkType	= gameSystemMgr.gridMap[_tempX, _tempY];
				
				break;


			case 4 :
				_tempX		= (int)( ( _pos.x - _myWall ) * 3.125f );
				_tempY		= (int)( ( _pos.y + _myWall ) * 3.125f );

				_tempX = Check_MapIndex_x(_tempX);
				_tempY = Check_MapIndex_y(_tempY);

				checkType	= gameSystemMgr.gridMap[_tempX, _tempY];

				break;

			case 5 :
				_tempX		= (int)( ( _pos.x - _myWall ) * 3.125f );
				_tempY		= (int)( ( _pos.y  ) * 3.125f );

				_tempX = Check_MapIndex_x(_tempX);
				_tempY = Check_MapIndex_y(_tempY);

				checkType	= gameSystemMgr.gridMap[_tempX, _tempY];
				
				break;

			case 6 :
				_tempX		= (int)( ( _pos.x - _myWall ) * 3.125f );
				_tempY		= (int)( ( _pos.y - _myWall ) * 3.125f );

				_tempX = Check_MapIndex_x(_tempX);
				_tempY = Check_MapIndex_y(_tempY);

				checkType	= gameSystemMgr.gridMap[_tempX, _tempY];
				
				break;


			case 7 :
				_tempX		= (int)( ( _pos.x ) * 3.125f );
				_tempY		= (int)( ( _pos.y - _myWall ) * 3.125f );

				_tempX = Check_MapIndex_x(_tempX);
				_tempY = Check_MapIndex_y(_tempY);

				checkType	= gameSystemMgr.gridMap[_tempX, _tempY];
				
				break;
			}


			// A cell fails if it holds the block, empty or hole image number, or 0. The first
			// failing sample ends the check with false, and an empty direction set also leaves the
			// result false.
			if( checkType != gameSystemMgr.blockImageNumber && checkType != gameSystemMgr.emptyImageNumber  && checkType != gameSystemMgr.holeImageNumber && checkType != 0 ) {
				_returnReslt = true;
			}
			else
				return false;
		}

		return _returnReslt;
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
		// Probes the x-only and y-only steps with Check_InGrid and packs the results as bits: 1
		// means the x step fits, 2 the y step, 3 both and 0 neither. When only one axis fits, that
		// axis is reversed; otherwise both are. Example: movePos (0.05, 0.1) with only the x step
		// inside gives _val 1 and movePos (-0.05, 0.1).
		Vector3 returnPos		= Vector3.zero;
		int _val				= 0;

		returnPos				= myTrans.position + new Vector3(movePos.x, 0, 0);

		if( Check_InGrid(returnPos) )
			_val				+= 1;

		returnPos				= myTrans.position + new Vector3(0, movePos.y, 0);

		if( Check_InGrid(returnPos	) )
			_val				+= 2;

		if( _val == 1 )
			movePos				= new Vector3(movePos.x * -1 , movePos.y, 0);
		else if( _val == 2 )
			movePos				= new Vector3(movePos.x, movePos.y * -1, 0);
		else
			movePos				*= -1;

		returnPos				= myTrans.position + movePos;

		return returnPos ;
	}



	protected override void _Process_Move() {


		// Each time MoveDelayTime elapses, the timer restarts and a new direction is rolled, using
		// Ran_movePos for ARROW4 and Ran_movePos2 otherwise.
		if( MoveDelayTime.TimeCheck() ) {

			MoveDelayTime.Update_TimeCheck();
			if( arrowNumber == ArrowNumber.ARROW4)
				Ran_movePos();
			else
				Ran_movePos2();
			
		}

		Vector3 _temppos			= myTrans.position + movePos;
		Update_Direct(movePos.x, movePos.y);

		// The step is taken only when its whole footprint is clear. Otherwise the body turns 30
		// degrees and Decide_posSize supplies the new position.
		if( Check_InGridSize( _temppos ) ) {
			myTrans.position			= _temppos;
		}
		else {
			angle					+= 30;

			if( angle > 360 ) {
				angle				= 0;
			}

			BodayTrans.eulerAngles	= new Vector3(0, 0, angle);

			myTrans.position = Decide_posSize();
		}

		Check_GridLine(myTrans.position );

		// Contact uses 2D distance, ignoring z, and only counts while IsGrid() is true. The player
		// is hurt on every frame the two stay that close.
		if( Vector2.Distance((Vector2)myTrans.position , (Vector2)TargetOb.position) < attackDistance && gameSystemMgr.IsGrid() ) {
			gameSystemMgr.LifeLog("mon crash");
			characterbase.ImHurt( attack ) ;
		}
	}

	private void Init_MovePos() {
		float _y			= 0;
		// Picks x in 0.1..1.0 rounded to one decimal and y as ±1, each with a random sign, then
		// scales by speed * 0.02. Example: 0.46 rounds to 0.5, so with y -1 and speed 5, movePos
		// is (±0.05, -0.1, 0).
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
		// The spot is stored so action can place the enemy after AliveDelayTime. Without the delay
		// it appears at once, and the summon effect plays at _pos in both cases.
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

		// Health drops on every hit, but death happens only when the caller passes _dead and nowHp
		// is 0 or below; otherwise nowHp can go negative while the enemy keeps moving.
		nowHp				-= _attack;

		if( _dead && nowHp <= 0 ) {
			imDead			= true;
			EnemyMg.ShowItem( myTrans.localPosition ,  myGold );
			actionState		= ActionState.dead;

			DeadMotionTime.Update_TimeCheck();
		}

	}



	//몬스터를 다시 꺼낼떄 필요한 함수
	public override void Set_Alive(bool _bool) {
		imAlive			= _bool;

		Init_MovePos();
	}


	protected override void _Process_Stun() {


		// A death during stun switches to the dead state. Once stunTime, a Time.timeSinceLevelLoad
		// deadline, passes, the enemy returns to idle with full health.
		if( imDead )
			actionState = ActionState.dead;

		if( stunTime < Time.timeSinceLevelLoad ) {
			actionState = ActionState.idle;
			nowHp = maxHp;
			D3newEff4charaBase.special_eff_order("monster" , "eff_stun_off" , new Vector3(0 , 0 , -1) , 1 , 0f , 3f , 0 , 0 );

			common_enemy_controller.ingame_character_ani_order("idle");
		}

		Check_GridLine(myTrans.position);
	}

	/// <summary>
	/// 몬스터 사망후의 동작
	/// </summary>
	protected override void _Process_Dead() {

		common_enemy_controller.ingame_character_ani_order("dead");



		// The dead animation is ordered on every step until DeadMotionTime runs out. Then the
		// enemy goes inactive, the manager is told, and a score popup shows only if the killing
		// hit set isResultScore.
		if( DeadMotionTime.TimeCheck() ) {

			imAlive				= false;
			actionState			= ActionState.idle;
			EnemyMg.Update_EnemyDead();
			
			Call_D3NewEffect ("monster" , "common_dead" , myTrans.position, 0, 5f);

			if(isResultScore)
				gameSystemMgr.ingameUI_Mgr.ui_effect_order ("score_plus" , myTrans.position , resultScore);

			// The body is parked at y 10000, keeping x and z, instead of being destroyed;
			// Update_Live later moves the same object back.
			myTrans.position	= new Vector3(myTrans.position.x, 10000, myTrans.position.z);
		}
	}
	
}
