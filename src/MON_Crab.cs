/*
 * Drives a crab enemy that idles, walks left or right along the grid, and fires a twelve-shot
 * volley when the player comes within viewDistance. Everything runs from FixedUpdate through
 * action. Idle waits on IdleTime and MoveDelayTime; move checks the attack cooldown and either
 * starts an attack or walks; attack fires one bullet per entry and hands back to move. attackCount
 * and AttackTimeDelay are shared by the volley, by Update_Angle, which sets where each shot
 * starts, and by ImHurt, which resets the volley.
 */
using UnityEngine;

public class MON_Crab : EnemyBase {
	[SerializeField]
	float safeDistance;
	[SerializeField]
	private BulletBase Bulletbase;
	[SerializeField]
	private BulletMG BulletMg;

	[SerializeField]
	bool shotCheck;
	private float attackAngle;
	public float pushDistance = 2;
	

	private int attackCount;
	
	
	private DuTimeCheck bmoveTimeCheck;
	
	private float awayAngle;
	
	private Vector3 shootPos;

	private DuTimeCheck IdleTime;

	Vector3 add_bulletPos;

	// Use this for initialization
	void Start () {
		_init();
	}
	
	void FixedUpdate () {
		action();
		
	}

	public override void _init()
	{
		MoveDelayTime				= new DuTimeCheck();
		MoveDelayTime.Set_timeCheck(0);
		MoveDelayTime.Set_timeCount( Get_MoveTimeCount() );

		IdleTime					= new DuTimeCheck();
		IdleTime.Set_timeCheck(0);
		IdleTime.Set_timeCount(2.0f);

		myType						= EnemyType.mon_c;
		myTrans						= transform;
		imDead						= false;
		icanAttack					= true;
		imAlive						= false;
		
		actionState					= ActionState.idle;

		BulletMg 					= GameObject.Find("BulletMG").GetComponent<BulletMG>();

		add_bulletPos				= Vector3.right;

		if( PlayerPrefs.GetInt("AttackGrid") == 1)
			attackGrid = true;
		else {
			attackGrid = false;
			Update_Angle();
		}

		// imAlive is set false with the shared defaults above and then true here, so a crab placed
		// in the scene acts from its first step.
		imAlive						= true;
	}
	

	/// <summary>
	/// 몬스터를 다시 생성합니다.
	/// </summary>
	/// <param name="_pos">Position.</param>
	public override void Update_Live(Vector3 _pos) {
		
		imDead				= false;
		myTrans.position	= _pos;
		
		AngelAniplayer.must_nomal_skin();
		AngelAniplayer.order_hurt("live");
		imAlive				= true;
		
		
		
		nowHp				= maxHp;
		actionState			= ActionState.idle;
	}


	protected override void _Process_Idle() {

		// The crab leaves idle only after both IdleTime (2 s) and MoveDelayTime have elapsed, then
		// picks left or right at random.
		if(IdleTime.TimeCheck()) {
		
			if( MoveDelayTime.TimeCheck() ){

				MoveDelayTime.Update_TimeCheck();
				actionState = ActionState.move;
				
				int _val = Random.Range(0, 2);
				
				switch(_val) {
					
				case 0 :
					
					// Inside FixedUpdate, Time.deltaTime is the fixed step, so with the default
					// 0.02 s the crab moves 0.016 units per step.
					movePos	= Vector3.right * Time.deltaTime * 0.8f;
					break;
					
				case 1 :
					movePos	= Vector3.right * Time.deltaTime  * -0.8f;
					break;
					
				}
				
			}

		}
	}

	//행동조건을 결정해줍니다.
	protected override void action() {

		// This runs before the imAlive check, so the dead animation and boss notice are sent even
		// for an inactive crab, but only while the animator's dead flag is still off.
		if( imDead ) {
			if( !AngelAniplayer.dead )
			{
				AngelAniplayer.order_hurt("dead");
				
				if( imBoss ) {
					EnemyMg.Update_BossDead();
				}
			}
		}
		if( !imAlive )
			return;

		switch( actionState ) {
			
		case ActionState.idle :
			
			_Process_Idle();
			
			break;
			
		case ActionState.move :
			
			// AttackTimeDelay is a Time.timeSinceLevelLoad deadline; once it passes, attacks are
			// allowed again.
			if( !icanAttack ){
				if(AttackTimeDelay < Time.timeSinceLevelLoad )
					icanAttack = true;
			}
			
			_Process_Move();
			
			break;
			
		case ActionState.stun :
			
			_Process_Stun();
			
			break;


		case ActionState.hurt :
			
			break;

		case ActionState.dead :
			_Process_Dead();
			
			break;

		case ActionState.attack :
			_Process_AttackAction();
			
			break;
			
		}
	}

	
	protected override void _Process_Move() {
		_Process_MoveAction();
	}


	
	protected override void _Process_MoveAction() {

		float _angle = GetAngle( myTrans.position, TargetOb.position);
		
		// An attack starts only when it is allowed, the target is closer than viewDistance and
		// attack2 is not already playing; otherwise the crab walks.
		if( icanAttack && Vector3.Distance(myTrans.position , TargetOb.position) < viewDistance ) {
			if( AngelAniplayer.now_attack  != "attack2" ) {
				AngelAniplayer.order_act(180f , "attack2");
				attackAngle				= _angle;
				actionState				= ActionState.attack;
				shotCheck				= true;
			}
		}
		else {

			_MovePattern();
		}
	}

	
	protected override void _MovePattern() {
		
		// When MoveDelayTime elapses, the walk ends: a fresh move time is drawn, the timer
		// restarts and the crab returns to idle.
		if(MoveDelayTime.TimeCheck() ) {
			AngelAniplayer.order_act(180f , "idle");
			MoveDelayTime.Set_timeCount( Get_MoveTimeCount() );
			MoveDelayTime.Update_TimeCheck();
			actionState			= ActionState.idle;
			return;
		}
		
		
		Vector3 _checkPos				= myTrans.position	+ movePos;
		
		// A step that leaves the grid is not taken. A new random left or right direction is drawn
		// instead and tried on the next step.
		if ( Check_InGrid( _checkPos ) ) {
			myTrans.position	= _checkPos;
			beforeAngle			= moveAngle;

			AngelAniplayer.order_act(180f , "walk");
		}
		else {
			int _val = Random.Range(0, 2);
			
			switch(_val) {
				
			case 0 :
				
				movePos	= Vector3.right * Time.deltaTime * 0.8f;
				break;
				
			case 1 :
				movePos	= Vector3.right * Time.deltaTime  * -0.8f;
				break;
				
			}
		}
	}
	
	
	protected override void _Process_AttackAction() {

		if( shotCheck ) {

			shotCheck			= false;

			// Runs before shooting so shootPos follows the crab's current position and the current
			// attackCount.
			Update_Angle();

			
			BulletMg.Shoot_Bullet3(shootPos, 0 , add_bulletPos);

			// Shots at attackCount 0 through 10 each schedule the next one 0.1 s later through
			// move, so a volley has 12 shots. The twelfth starts attackCoolTime, restarts the idle
			// timers and resets the count.
			if( attackCount < 11 ) {
				AttackTimeDelay		= Time.timeSinceLevelLoad + 0.1f;
				attackCount			+= 1;
				actionState			= ActionState.move;
				icanAttack 			= false;
				AngelAniplayer.iCanAttack = false;
			}
			else {
				AttackTimeDelay		= Time.timeSinceLevelLoad + attackCoolTime;
				actionState			= ActionState.idle;

				IdleTime.Update_TimeCheck();
				MoveDelayTime.Update_TimeCheck();

				AngelAniplayer.order_act(180f , "idle");
				

				add_bulletPos = Vector3.right;
				
				icanAttack			= false;
				attackCount			= 0;
			}
		}
	}

	//피격시에 해주는 행위
	//넉백이 필요할경우 넉백의 위치, 공격력, 넉백못할시의 사망타이밍 을 받습니다.
	public override void ImHurt(Vector3 _pos, bool _nonPush = false, int _attack = 1, bool _dead = false, bool resultScore = false) {
		
		if( imDead || !imAlive )
			return ;

		isResultScore = resultScore;

		Vector3 _returnPos		= myTrans.position;

		_pos					= new Vector3(_pos.x, _pos.y, 0) * pushDistance;

		// Any hit cancels the volley and blocks attacks for 3 s.
		AttackTimeDelay			= Time.timeSinceLevelLoad + 3.0f;
		attackCount				= 0;

		if( !Check_InGrid(_returnPos) )
			_nonPush				= true;
		
		nowHp				-= _attack;
		
		if( nowHp <= 0 ) {
			imDead					= true;
			AngelAniplayer.must_nomal_skin();
			AngelAniplayer.order_hurt("dead");
			
			// fallPos is set 2 s ahead for a boss and 3 s ahead otherwise, and a boss also
			// notifies the manager.
			if( imBoss ) {
				fallPos				= Time.timeSinceLevelLoad + 2.0f;
				EnemyMg.Update_BossDead();
			}
			else {
				fallPos				= Time.timeSinceLevelLoad + 3.0f;
			}

			EnemyMg.ShowItem( myTrans.localPosition ,  myGold );
			actionState				= ActionState.dead;
		}
		else {
			if( !_nonPush ) {
				myTrans.position	= _returnPos;		
			}
			AngelAniplayer.order_hurt("hurt");
		}
		
	}
	
	
	protected virtual void _Process_ActionState() {



		// Only the dead state does any work here.
		switch( actionState ) {
		case ActionState.idle :
			
			break;

		case ActionState.attack :
			
			break;
			
		case ActionState.hurt :

			break;
			
		case ActionState.dead :
			
			_Process_Dead();
			
			break;
		}
	}

	/// <summary>
	/// 방향을 계산해 줍니다.
	/// </summary>
	public void Update_Angle()
	{

		// Chooses the start offset from the crab and the vector passed to Shoot_Bullet3 for the
		// current attackCount. Over counts 0 to 11 that vector sweeps from (0,-200) through
		// (-200,0), (0,200) and (200,150) back to (0,-200), and counts outside 0..11 keep the
		// previous values. Example: count 3 starts the bullet 2 units left of the crab with
		// (-200,0).
		switch( attackCount )
		{
		case 0:
			add_bulletPos = new Vector3(0, -200, 0);
			shootPos	 = new Vector3(0,1 ,0 );
			shootPos	+= myTrans.position;
			break;
		case 1:
			add_bulletPos = new Vector3(-150, -200, 0);
			shootPos	 = new Vector3(0.5f,-1 ,0 );
			shootPos	+= myTrans.position;
			break;
		case 2:

			add_bulletPos = new Vector3(-200, -150, 0);
			shootPos	 = new Vector3(-1,-0.5f ,0 );
			shootPos	+= myTrans.position;
			break;
		case 3:
			add_bulletPos = new Vector3(-200, 0, 0);
			shootPos	 = new Vector3(-2,0 ,0 );
			shootPos	+= myTrans.position;
			break;
		case 4:
			add_bulletPos = new Vector3(-200, 150, 0);
			shootPos	 = new Vector3(-2,1.5f ,0 );
			shootPos	+= myTrans.position;
			break;
			
		case 5:
			add_bulletPos = new Vector3(-150, 200, 0);
			shootPos	 = new Vector3(-1.5f,2 ,0 );
			shootPos	+= myTrans.position;
			break;
			
		case 6:
			add_bulletPos = new Vector3(0, 200, 0);
			shootPos	 = new Vector3(0,2 ,0 );
			shootPos	+= myTrans.position;
			break;
		case 7:
			add_bulletPos = new Vector3(150, 200, 0);
			shootPos	 = new Vector3(1.5f,2 ,0 );
			shootPos	+= myTrans.position;
			break;
			
		case 8:
			add_bulletPos = new Vector3(200, 150, 0);
			shootPos	 = new Vector3(2,1.5f ,0 );
			shootPos	+= myTrans.position;
			break;
		case 9:
			add_bulletPos = new Vector3(200, -150, 0);
			shootPos	 = new Vector3(2,-0.5f ,0 );
			shootPos	+= myTrans.position;
			break;
		case 10:
			add_bulletPos = new Vector3(150, -200, 0);
			shootPos	 = new Vector3(0.5f,-1 ,0 );
			shootPos	+= myTrans.position;
			break;
		case 11:
			add_bulletPos = new Vector3(0, -200, 0);
			shootPos	 = new Vector3(0,-1 ,0 );
			shootPos	+= myTrans.position;
			break;
		}
		
	}
}
