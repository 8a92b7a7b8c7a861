/*
 * A general enemy that each fixed step moves toward the target with a random sideways drift, and
 * starts its attack animation once within attackDistance and off cooldown; damage lands only when
 * the animation player raises iCanAttack. Update_Live just stores the spawn point, and action
 * applies it after a one-second alive delay and plays the live animation. Update keeps the
 * position inside minX..maxX and minY..maxY every frame, and skinState records whether the last
 * position was inside the grid.
 */
using UnityEngine;

//기본 몬스터의 행동. 원격, 근접 일반화함
public class Mon_DBase : EnemyBase
{
	/// <summary>
	/// ImHurt multiplies the hit position by this before passing it to the base class.
	/// </summary>
	public float pushDistance = 2;

	private Vector3 targetPos;	//targetOb의 공격 당시 위치, 공격 모션을 위한 데이터
	private Vector3 backPos;	//monster의 공격 당시 위치
	private bool attackMove;	 
	private float attackAngle;
	private bool attackCheck;
	private int skinState;	//0은 고정 되지 않음, 1은 격자선 위, 2는 격자선 밖

	private void Awake()
	{
		_init();
	}

	public override void ImHurt(Vector3 _pos, bool _nonPush, int _attack, bool _dead = false, bool resultScore = false)
	{
		// _dead is always passed as true, whatever the caller sent.
		base.ImHurt(_pos* pushDistance, _nonPush, _attack, true, resultScore);
	}

	private void FixedUpdate()
	{
		action();
	}
	//생성, 출생 이전에만 초기화 시키니까 이 코드는 대체로 시작 , 혹은 아웃도어때 쓰일듯
	public override void _init()
	{
		myTrans = transform;
		myType = EnemyType.mon_d;
		
		imDead = false;
		icanAttack = true;
		imAlive = false;
		AliveDelayTime = new DuTimeCheck();
		AliveDelayTime.Set_timeCheck(0.0f);
		AliveDelayTime.Set_timeCount(1.0f);
		
		actionState = ActionState.idle;
		if(PlayerPrefs.GetInt("AttackGrid") == 1)
		{
			attackGrid = true;
		}
		else
		{
			attackGrid = false;
		}
	}

	//enemyMg가 몬스터 출생. 생체리스트에 달아 놓을까 했지만 방식에서 소모되는 자원 효율을 생각하여 현 방식으로 고수함.
	public override void Update_Live(Vector3 _pos)
	{
		imDead = false;
		// The enemy stays where it was until the alive delay elapses in action.
		tempLivePos = _pos;
		imAlive = true;
		nowHp = maxHp;
		AliveDelayTime.Update_TimeCheck();
		avlieDelayCheck = true;
		actionState = ActionState.idle;
	}
	
	
	//몬스터의 행동
	//3D 운동
	protected override void action()
	{
		if(imDead && !AngelAniplayer.dead)
		{
			AngelAniplayer.order_hurt("dead");
			if(imBoss)
			{
				EnemyMg.Update_BossDead();
			}
		}

		if(!imAlive)
		{
			return;
		}

		//출생
		if(avlieDelayCheck)
		{
			if(AliveDelayTime.TimeCheck())
			{
				// skinState is set at spawn and refreshed on every move step.
				if(Check_InGrid(tempLivePos))
				{
					skinState = 1;
				}
				else{
					skinState = 2;
				}
				AngelAniplayer.must_nomal_skin();
				
				myTrans.position = tempLivePos;
				AngelAniplayer.order_hurt("live");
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
				_Process_IdleAction();
				break;

			case ActionState.stun:
				_Process_Stun();
				break;
				
			case ActionState.move:
				// Cooldown ends only while in move state; an attack at time 10 with attackCoolTime
				// 2 allows the next one after time 12.
				if(icanAttack == false && AttackTimeDelay < Time.timeSinceLevelLoad)
				{
					icanAttack = true;
				}
				
				_Process_MoveAction();
				break;
				
			case ActionState.hurt:
				actionState = ActionState.idle;
				break;

			case ActionState.dead:
				_Process_Dead();
				break;

			case ActionState.attack:
				_Process_AttackAction();
				break;

			default:
				break;
		}
	}

	protected virtual void _Process_IdleAction()
	{
		actionState = ActionState.move;
	}
	

	protected override void _Process_MoveAction()
	{	
		float _speed = this.speed ;
		//move
		Vector3 newPosition = Vector3.Lerp(TargetOb.transform.position, myTrans.position, Time.deltaTime * _speed);
		
		//rotate
		if(rotateTime < Time.timeSinceLevelLoad)
		{
			// Every 3 seconds one of three options is picked at random: drift right 0.008 per
			// step, drift left 0.008, or no drift.
			int a = Random.Range(0,3);
			
			if(a == 0)
			{
				rotateMove = true;
				rotatePos = Vector2.right * 0.008f ;
			}
			else if(a == 1)
			{
				rotateMove = true;
				rotatePos = Vector2.right * -0.008f;
			}
			else
			{
				rotatePos = new Vector2(0,0);
			}
			rotateTime = Time.timeSinceLevelLoad + 3.0f;
		}
		
		//constant position(tell me where you are going)
		newPosition = new Vector3(newPosition.x + rotatePos.x, newPosition.y + rotatePos.y, -0.3f);
				
		if(Check_InGrid(newPosition))
		{
			if(skinState != 1)
			{
				skinState = 1;
			}
		}
		else
		{
			if(skinState != 2)
			{
				skinState = 2;
			}
		}
		
		myTrans.position = newPosition;
		float targetAngle = GetAngle(myTrans.position, TargetOb.position);
		// While icanAttack is false neither the walk nor the attack animation is ordered here.
		if(icanAttack && AngelAniplayer.now_attack != "idle_attack") 
		{
			if(Vector3.Distance(myTrans.position, TargetOb.position) < attackDistance)
			{
				AngelAniplayer.order_act(targetAngle,"idle_attack");
				AttackTimeDelay = Time.timeSinceLevelLoad + attackCoolTime;
				actionState = ActionState .attack;
				icanAttack = false;
				// Target position, own position and angle are snapshotted when the attack starts.
				targetPos = TargetOb.position;
				backPos = myTrans.position;
				attackAngle = AngelAniplayer.target_angle;
			}
			else
			{
				AngelAniplayer.order_act(targetAngle, "walk");
			}
		}
	}
	
	//몬스터 공격
	protected virtual void _Process_AttackAction()
	{
		if(AngelAniplayer.iCanAttack)
		{
			// Distance is checked again when iCanAttack rises, so a target that moved out of range
			// takes no damage.
			if(Vector3.Distance(myTrans.position, TargetOb.position) < attackDistance)
			{
				characterbase.ImHurt(attack, false);
			}
			AngelAniplayer.iCanAttack = false;
			actionState = ActionState.idle;
		}
	}

	private void _attackDistance()
	{
		Vector3 movePos = myTrans.position;
		
		if(attackAngle == 0)
		{
			movePos = new Vector3(-0.4f, 0, 0);
		}
		else if(attackAngle == 90 || attackAngle == -90)
		{
			movePos = new Vector3(0, -0.4f, 0);
		}
		else
		{
			movePos = new Vector3(-0.4f, -0.4f, 0);
		}
		
		if(targetPos.x > backPos.x)
		{
			movePos = new Vector3(movePos.x * -1.0f, movePos.y, movePos.z);
		}
		if(targetPos.y > backPos.y)
		{
			movePos = new Vector3(movePos.x, movePos.y * -1.0f, movePos.z);
		}

		myTrans.position += movePos;
	}

	void Update()
	{
		if(imDead || !imAlive)
		{
			return;
		}

		// Out-of-range positions are pulled 0.1 inside the bound; with maxX 5, x 5.3 becomes 4.9.
		if(maxX < myTrans.position.x)
		{
			myTrans.position = new Vector3(maxX-0.1f, myTrans.position.y, myTrans.position.z);
		}
		else if(minX > myTrans.position.x)
		{
			myTrans.position = new Vector3(minX+0.1f, myTrans.position.y, myTrans.position.z);
		}

		if(maxY< myTrans.position.y)
		{
			myTrans.position = new Vector3(myTrans.position.x, maxY-0.1f, myTrans.position.z);
		}
		else if(minY > myTrans.position.y)
		{
			myTrans.position = new Vector3(myTrans.position.x, minY+0.1f, myTrans.position.z);
		}
	}
}
