/*
 * An enemy that steps along the edge of the region Check_InGrid accepts, turning whenever the next
 * step would leave it, and damages the target on contact while gameSystemMgr.IsGrid holds.
 * Update_Live places it, Init_Pos pushes it outward past the edge and points it back, and a
 * one-second alive delay keeps its body lifted away. FixedUpdate runs the state machine through
 * action (idle becomes move at once, hurt returns to idle), while Update calls UpAction, which
 * does the actual moving. moveDirect, blockDirect and the step vector movePos are shared between
 * the search methods and must stay consistent.
 */
using UnityEngine;

public class Sawtooth_Base : EnemyBase
{
	/// <summary>
	/// Set_Alive forces this to 12 and Init_Pos picks it opposite to the spawn side; directions are
	/// the ints 3, 6, 9 and 12, which Get_DirectPos turns into step vectors.
	/// </summary>
	[SerializeField] 	private int moveDirect;	//실행시 방향이 초기화 되고 막히기 전엔 바뀌지 않음.
	/// <summary>
	/// While it is 0, its default, _Process_Move calls Search_BD instead of Move.
	/// </summary>
	private int blockDirect;	//초기화는 하지 않지만 에디터에서 볼 수 있게만 정의
	private DuTimeCheck DeadMotionTime;

	private void Awake()
	{
		DeadMotionTime = new DuTimeCheck();
		// A count of 0.5 that ImHurt restarts on death; _Process_Dead finishes when it elapses.
		DeadMotionTime.Set_timeCount(0.5f);
		
		_init();
	}
	
	
	private void FixedUpdate()
	{
		// A stored "break" value of 1 stops the state machine, though Update can still move the
		// enemy through UpAction.
		if(PlayerPrefs.GetInt("break") == 1)
		{
			return;
		}
		action();
	}

	public override void Set_moveDirect(int _direct)
	{
		moveDirect = _direct;
		// movePos is recomputed here so the step vector always matches the new direction.
		movePos = Get_DirectPos(moveDirect);
	}

	//몬스터의 행동
	protected override	 void action()
	{
		if(!imAlive)
		{
			return;
		}
		
		//출생
		if(avlieDelayCheck)
		{
			// Update_Live lifts the body to local y 10000; it drops back to local zero only when
			// AliveDelayTime elapses, and until then both action and Update return early.
			if(AliveDelayTime.TimeCheck())
			{
				BodayTrans.localPosition = new Vector3(0.0f, 0.0f, 0.0f);
				avlieDelayCheck = false;
			}
			else
			{
				return;
			}
		}
		
		switch(actionState)
		{
			case ActionState.idle:
				_Process_Idle();
				break;
				
			case ActionState.hurt:
				// hurt lasts exactly one fixed step.
				actionState = ActionState.idle;
				break;
				
			case ActionState.dead:
				_Process_Dead();
				break;

			case ActionState.attack:
				_Process_AttackAction();
				break;

			case ActionState.stun:
				_Process_Stun();
				break;

			default:
				break;
		}
		
		return;
	}

	public override void _init()
	{
		//경직 딜레이용
		MoveDelayTime = new DuTimeCheck();
		MoveDelayTime.Set_timeCheck(0.0f);
		MoveDelayTime.Set_timeCount(Get_MoveTimeCount());
		//이동 딜레이
		AttackDelayTime = new DuTimeCheck();
		AttackDelayTime.Set_timeCheck(0.0f);
		AttackDelayTime.Set_timeCount(3.0f);
		//안씀
		AMoveDelayTime = new DuTimeCheck();
		AMoveDelayTime.Set_timeCheck(0.0f);
		AMoveDelayTime.Set_timeCount(1.0f);
		//생성 딜레이
		
		myType = EnemyType.sawtooth;
		
		myTrans = transform;
	
		AliveDelayTime = new DuTimeCheck();
		AliveDelayTime.Set_timeCheck(0.0f);
		AliveDelayTime.Set_timeCount(1.0f);

		imDead = false;
		icanAttack = true;
		imAlive = false;
		targeting = false;
		actionState = ActionState.idle;
		// A missing key reads as 0 in PlayerPrefs.GetInt, so attackGrid is true only when the key
		// is exactly 1.
		if(PlayerPrefs.GetInt("AttackGrid") == 1)
		{
			attackGrid = true;
		}
		else
		{
			attackGrid = false;
		}
	}
	
	protected override void _Process_Idle()
	{
			// Every spawn and every stun recovery therefore starts moving on the next Update.
			actionState = ActionState.move;
	}

	void Update()
	{
		if(avlieDelayCheck)
		{
			return;
		}
		
		// Update runs even with timeScale 0, so this check is what freezes movement while the game
		// is paused.
		if(Time.timeScale != 0)
		{
			UpAction();
		}
	}

	protected override void _Process_Move()
	{
		// Contact damage is applied on every Update frame while the target stays within
		// attackDistance and IsGrid holds.
		if(Vector3.Distance(myTrans.position, TargetOb.position) < attackDistance && gameSystemMgr.IsGrid())
		{
         gameSystemMgr.LifeLog("mon crash");
			characterbase.ImHurt(attack, false);
		}

		
		//대가리가 이동을 안한다면 진행 방법을 탐지한다.
		if(moveDirect == 0 || blockDirect == 0)
		{
			//방향 탐지
			Search_BD();
		}
		else 
		{
			Move();
			// World coordinates map to grid cells by multiplying by 3.125 and truncating; for
			// example x 1.0 gives cell 3 and x 0.5 gives 1 (from 1.5625). A cell equal to
			// gridLineImageNumber starts the LineHit coroutine.
			if(gameSystemMgr.gridMap[(int)(myTrans.position.x * 3.125f),(int)(myTrans.position.y * 3.125f)] == gameSystemMgr.gridLineImageNumber)
			{
				StartCoroutine(gameSystemMgr.LineHit((int)(myTrans.position.x * 3.125f),(int)(myTrans.position.y * 3.125f)));
			}
		}
	}
	
	protected override void UpAction()
	{
		switch(actionState)
		{
			case ActionState.move:
				_Process_Move();
				break;
				
			default:
				break;
		}
	}

	//		//EnemyMg가 몬스터 출생. 생체리스트에 달아 놓을까 했지만 방식에서 소모되는 자원 효율을 생각하여 현 방식으로 고수함.
		public override void Update_Live(Vector3 _pos)
		{
//			//EnemyMg가 토우를 보고 출력하지만 토우는 1만 2400124412이동 가능하다. 결국 몬스터를 텔포 시켜야함.
			imDead = false;
			myTrans.position = _pos;
			imAlive = true;
			nowHp = maxHp;
			
			actionState = ActionState.idle;
			// Init_Pos runs after the position is set, so the spawn point is only where the
			// outward walk begins.
			Init_Pos();

			// Hides the body until action resets it after the alive delay.
			BodayTrans.localPosition = new Vector3(0.0f, 10000.0f, 0.0f);
			AliveDelayTime.Update_TimeCheck();
			avlieDelayCheck = true;
		}

		//몬스터가 데미지을 입을때
		public override void ImHurt(Vector3 _pos, bool _nonPush = false, int _attack=1, bool _dead = false, bool resultScore = false)
		{
			if(imDead || !imAlive)
			{
				return;
			}
			
			isResultScore = resultScore;
			nowHp -= _attack;
			
			// A hit kills only when _dead is true; with _dead false hp can reach zero or below and
			// the enemy stays alive, e.g. maxHp 1 hit once with _dead false leaves hp 0 and still
			// moving.
			if(_dead && nowHp <= 0)
			{
				imDead = true;
				EnemyMg.ShowItem(myTrans.localPosition, myGold);
				actionState = ActionState.dead;
				
				//이펙트 처리
				DeadMotionTime.Update_TimeCheck();
			}
		}

		public override void Set_Alive(bool _bool)
		{
			imAlive = _bool;
			// The direction is reset to 12 whichever value _bool has.
			Set_moveDirect(12);
		}

	//시작시 4곳 중 한곳을 선택해서 등장
	private void Init_Pos()
	{
		// Random.Range with int arguments excludes the upper bound, so s is 3, 6, 9 or 12.
		int s = Random.Range(1,5) * 3;
		Vector3 movePos = Get_DirectPos(s);
		Vector3 truePos = myTrans.position + movePos;
		// Steps outward while Check_OutGrid returns true for the point, then adds two more steps
		// beyond the first point where it is false.
		while(true)
		{
			if(!Check_OutGrid(truePos))
			{
				break;
			}
			truePos = truePos + movePos;
		}
		truePos = truePos + movePos * 2;

		// The new direction is the opposite of s, so the enemy heads back the way it was pushed.
		switch(s)
		{
		case 12:	moveDirect = 6;
			break;
		case 3:	moveDirect = 9;
			break;
		case 6:	moveDirect = 12;
			break;
		case 9:	moveDirect = 3;
			break;
		}

		this.movePos = Get_DirectPos(moveDirect);

		myTrans.position = truePos;
	}

	//Direct를 모름. 그래서 torch가 이미 지나간 방향을 알아낸다, 현재위치에서 targetPos를 이미 넘었다면 몬스터는 자기가 있는 위치.
	private void Search_BD()
	{
		// When the next step stays in the grid the enemy simply takes it, and blockDirect remains
		// 0 so the next move comes here again.
		Vector3 targetPos = myTrans.position + movePos;

		//일발적 진행
		if(!Check_InGrid(targetPos))
		{
			// On a blocked step a random turn is picked; r 0 records the old direction as
			// blockDirect, so the next call goes to Move, while r 1 turns the other way with
			// blockDirect unchanged. Example: moving 12 with r 0 gives blockDirect 12 and
			// moveDirect 3.
			int r = Random.Range(0,2);
			
			switch(moveDirect)
			{
			case 12:
				if(r == 0)		//좌로 틀.
				{
					blockDirect = moveDirect;
					moveDirect = 3;
				}
				else				//우로 틀.
				{ 
					moveDirect = 9;
				}
			break;
			case 3:
				if(r == 0)		//좌로 틀.
				{
					blockDirect = moveDirect;
					moveDirect = 12;
				}
				else				//우로 틀.
				{
					moveDirect = 6;
				}
			break;
			case 6:
				if(r == 0)		//좌로 틀.
				{
					blockDirect = moveDirect;
					moveDirect =3;
				}
				else				//우로 틀.
				{
					moveDirect = 9;
				}
				break;
			case 9:
				if(r == 0)		//좌로 틀.
				{
					blockDirect = moveDirect;
					moveDirect = 12;
				}
				else				//우로 틀.
				{
					moveDirect = 6;
				}
				break;
			case 10: break;
			case 11: break;
			}
		}	
		else
		{
			myTrans.position = targetPos;
		}
	}

	private void Move()
	{
		bool canTurn = false;
		bool canMove = false;
		//이동방향과 blockDirect의 격자선 포착 유무
		if(check_block())
		{
			canTurn = true;	
		}
		else 
		{
			Search_Block();
		}

		//bd 기반으로 다른 방향 포착 유무
		if(canTurn)
		{
			Vector3 targetPos = myTrans.position + movePos;

			// When the forward step would leave the grid, Search_Direct picks a new heading
			// instead of moving this tick.
			if(Check_InGrid(targetPos))
			{
				canMove = true;
			}
			else
			{
				Search_Direct();
			}

			if(canMove)
			{
				myTrans.position = targetPos;
			}
		}
	}

	
	//방해물(격자선)포착
	private bool check_block()
	{
		Vector3 targetPos =  Get_DirectPos(blockDirect);
		
		if(Check_InGrid(myTrans.position + targetPos))
		{
			return false;
		}
		else
		{
			return true;
		}
	}

	//일반적 상황에 move 방향 우선. 안되면 방해물기준으로 쪼개서 이동.
	private void Search_Direct()
	{
		Vector3 targetPos;
		Vector3 NowPos = myTrans.position;

		switch(moveDirect)
		{
		// Each case first tries the perpendicular side not equal to blockDirect; on success it
		// moves one step and makes the direction just abandoned the new blockDirect, on failure it
		// reverses. Example: heading 12 with blockDirect 3 tries 9; if 9 is open, blockDirect
		// becomes 12 and heading 9, otherwise heading becomes 6.
		case 12	:	
			if(blockDirect != (int)dir.right)
			{
				targetPos = Get_DirectPos((int)dir.right);
				if(Check_InGrid(NowPos + targetPos))
				{
					myTrans.position =NowPos + targetPos;
					movePos = targetPos;
					blockDirect = (int)dir.top;
					moveDirect = (int)dir.right;
				}
				else
				{
					moveDirect = (int)dir.bottom;
				}
			}
			else if(blockDirect != (int)dir.left)
			{
				targetPos = Get_DirectPos((int)dir.left);
				
				if(Check_InGrid(NowPos + targetPos))
				{
					myTrans.position =NowPos + targetPos;
					blockDirect = (int)dir.top;
					moveDirect = (int)dir.left;
				}
				else
				{
					moveDirect = (int)dir.bottom;
				}
			}
			break;

		case 3	:	
			if(blockDirect != (int)dir.top)
			{
				targetPos = Get_DirectPos((int)dir.top);
				if(Check_InGrid(NowPos + targetPos))
				{
					myTrans.position =NowPos + targetPos;
					blockDirect = (int)dir.right;
					moveDirect = (int)dir.top;
				}
				else
				{
					moveDirect = (int)dir.left;
				}
			}
			else if(blockDirect != (int)dir.bottom)
			{
				targetPos = Get_DirectPos((int)dir.bottom);
				
				if(Check_InGrid(NowPos + targetPos))
				{
					myTrans.position =NowPos + targetPos;
					blockDirect = (int)dir.right;
					moveDirect = (int)dir.bottom;
				}
				else
				{
					moveDirect = (int)dir.left;
				}
			}
			break;

		case 6	:
			if(blockDirect != (int)dir.left)
			{
				targetPos = Get_DirectPos((int)dir.left);
				if(Check_InGrid(NowPos + targetPos))
				{
					myTrans.position =NowPos + targetPos;
					blockDirect = (int)dir.bottom;
					moveDirect = (int)dir.left;
				}
				else
				{
					moveDirect = (int)dir.top;
				}
			}
			else if(blockDirect != (int)dir.right)
			{
				targetPos = Get_DirectPos((int)dir.right);
				
				if(Check_InGrid(NowPos + targetPos))
				{
					myTrans.position =NowPos + targetPos;
					blockDirect = (int)dir.bottom;
					moveDirect = (int)dir.right;
				}
				else
				{
					moveDirect = (int)dir.top;
				}
			}
			break;

		case 9	:	
			if(blockDirect != (int)dir.top)
			{
				targetPos = Get_DirectPos((int)dir.top);
				if(Check_InGrid(NowPos + targetPos))
				{
					myTrans.position = NowPos + targetPos;
					blockDirect = (int)dir.left;
					moveDirect = (int)dir.top;
				}
				else
				{
					moveDirect = (int)dir.right;
				}
			}
			else if(blockDirect != (int)dir.bottom)
			{
				targetPos = Get_DirectPos((int)dir.bottom);
				
				if(Check_InGrid(NowPos + targetPos))
				{
					myTrans.position =NowPos + targetPos;
					blockDirect = (int)dir.left;
					moveDirect = (int)dir.bottom;
				}
				else
				{
					moveDirect = (int)dir.right;
				}
			}
			break;
			}
		// Recomputed after every case so movePos matches whatever moveDirect ended as.
		movePos = Get_DirectPos(moveDirect);
	}

	//각도를 돌려 블럭 단위로 이동시킨다.하지만 torch가 격자선의 어느지점에서 만나느냐에 따라 movedir 변경
	private void Search_Block()
	{
		// Steps one step toward the blockDirect side, then sets the new block side to whichever
		// perpendicular neighbour of that point is outside the grid; if neither is, the directions
		// stay as they were.
		Vector3 Truepos = Get_DirectPos(blockDirect);
		Vector3 tarpos; 
		Vector3 NowPos = myTrans.position;

		switch(blockDirect)
		{
		case (int)dir.top	:	
			
			Vector3 left = Get_DirectPos((int)dir.left);
			Vector3 right = Get_DirectPos((int)dir.right);
			
			tarpos = NowPos + Truepos;	
			
			if(!Check_InGrid(tarpos + left ))
			{
				blockDirect = (int)dir.left;
				moveDirect = (int)dir.top;
			}
			else if(!Check_InGrid(tarpos + right))
			{
				blockDirect = (int)dir.right;
				moveDirect = (int)dir.top;
			}
			else
			{
				
			}
			
			break;

		case (int)dir.right	:	
			
			left = Get_DirectPos((int)dir.bottom);
			right = Get_DirectPos((int)dir.top);
			
			tarpos = NowPos + Truepos;	
			
			if(!Check_InGrid(tarpos +left))
			{
				blockDirect = (int)dir.bottom;
				moveDirect = (int)dir.right;
			}
			else if(!Check_InGrid(tarpos + right))
			{
				blockDirect = (int)dir.top;
				moveDirect = (int)dir.right;
			}
			else
			{
				
			}
			
			break;

		case (int)dir.left	:	
			
			left = Get_DirectPos((int)dir.bottom);
			right = Get_DirectPos((int)dir.top);
			
			tarpos = NowPos + Truepos;	
			
			if(!Check_InGrid(tarpos +left))
			{
				blockDirect = (int)dir.bottom;
				moveDirect = (int)dir.left;
			}
			else if(!Check_InGrid(tarpos +right))
			{
				blockDirect = (int)dir.top;
				moveDirect = (int)dir.left;
			}
			else
			{
				
			}
			
			break;

		case (int)dir.bottom	:	
			
			left = Get_DirectPos((int)dir.right);
			right = Get_DirectPos((int)dir.left);
			
			tarpos = NowPos + Truepos;	
			
			if(!Check_InGrid(tarpos + left))
			{
				blockDirect = (int)dir.right;
				moveDirect = (int)dir.bottom;
			}
			else if(!Check_InGrid(tarpos + right))
			{
				blockDirect = (int)dir.left;
				moveDirect = (int)dir.bottom;
			}
			else
			{
				
			}
			break;
		}

		myTrans.position = NowPos + Truepos;
		movePos = Get_DirectPos(moveDirect);
	}

	private Vector3 Get_DirectPos(int _driect)
	{
		Vector3 _pos = Vector3.zero;
		
		switch(_driect)
		{
		case (int)dir.top	: _pos = new Vector3(0,1,0); 
			break;
		case (int)dir.right	: _pos = new Vector3(1,0,0); 
			break;
		case (int)dir.bottom	: _pos = new Vector3(0,-1,0);
			break;
		case (int)dir.left	: _pos = new Vector3(-1,0,0);
			break;
		}

		// A unit vector scaled by speed and 0.02; for speed 5 each step is 0.1 units. An int no
		// case matches, such as 0, gives a zero step.
		return _pos * speed * 0.02f;
	}

		//몬스터 경직
	protected override void _Process_Stun()
	{
		if(imDead)
		{
			actionState = ActionState.dead;
		}
		// When stunTime has passed, hp is refilled to maxHp before returning to idle;
		// Check_GridLine runs on every stun tick.
		if(stunTime < Time.timeSinceLevelLoad)
		{
			actionState = ActionState.idle;
			nowHp = maxHp;
         D3newEff4charaBase.special_eff_order("monster", "eff_stun_off", new Vector3(0, 0, -1), 1, 0, 3, 0, 0);
         common_enemy_controller.ingame_character_ani_order("idle");
      }
      Check_GridLine(myTrans.position);
	}

	//monster is DEAD
	protected override void _Process_Dead()
	{
		common_enemy_controller.ingame_character_ani_order("dead");
      
		// The dead animation is ordered every tick until DeadMotionTime elapses; only then are the
		// death reported and the effect spawned.
		if(DeadMotionTime.TimeCheck())
		{
			imAlive = false;
			actionState = ActionState.idle;
			EnemyMg.Update_EnemyDead();
			Call_D3NewEffect("monster", "common_dead", myTrans.position, 0.0f, 5.0f);
		
			// isResultScore comes from the killing hit in ImHurt, so only such hits show the score
			// popup.
			if(isResultScore)
			{
				gameSystemMgr.ingameUI_Mgr.ui_effect_order("score_plus", myTrans.position, resultScore);
			}
			myTrans.position = new Vector3(myTrans.position.x, 10000.0f ,myTrans.position.z);		
		}
	}
}
