/*
 * A wandering enemy that moves by a fixed per-frame offset, turns back at grid edges, and hurts
 * the player on contact. FixedUpdate runs the state machine, and idle hands over to move. Update
 * then applies the movement while the state is move and time is not paused. A spawn can be
 * delayed: Update_Live stores the position and starts a 2 second timer. action holds the enemy
 * until the timer passes, then places it, or kills it at once if the spot is not standable. Death
 * plays a 0.5 second motion and then parks the enemy far above the field.
 */
using UnityEngine;

public class CirclleMon_Base : EnemyBase
{
		Vector3 targetPos;
		
		float angle;

		DuTimeCheck DeadMotionTime;
		
		/// <summary>
		/// These hold the grid cell indices last computed by Check_InGridSize.
		/// </summary>
		public int _tempX;
		public int _tempY;
		/// <summary>
		/// Check_InGridSize refreshes these from the tile map's width and height on every call.
		/// </summary>
		public int du_MaxX;
		public int du_MaxY;
		
		void Awake ()
		{
				DeadMotionTime = new DuTimeCheck();
				DeadMotionTime.Set_timeCount (0.5f);

				_init();
		}//Awake ()

		void FixedUpdate ()
		{
				if(PlayerPrefs.GetInt("break")	== 1) return;

				action();
		}//FixedUpdate ()

		void Update ()
		{
				if(PlayerPrefs.GetInt("break")	== 1) return;

				// Movement runs once per rendered frame and only while time is not paused. State
				// changes happen in FixedUpdate.
				if(Time.timeScale != 0)
				{
						UpAction();
				}
		}//Update ()

		public override void _init()
		{
				MoveDelayTime =  new DuTimeCheck();  MoveDelayTime.Set_timeCheck(0);   MoveDelayTime.Set_timeCount(Get_MoveTimeCount());
				AttackDelayTime =  new DuTimeCheck();  AttackDelayTime.Set_timeCheck(0);   AttackDelayTime.Set_timeCount(3);
				AMoveDelayTime =  new DuTimeCheck();  AMoveDelayTime.Set_timeCheck(0);   AMoveDelayTime.Set_timeCount(1);
				AliveDelayTime =  new DuTimeCheck();  AliveDelayTime.Set_timeCheck(0);   AliveDelayTime.Set_timeCount(2);

				myType 				= EnemyType.circle01;
				myTrans					= this.transform;
				imDead					= false;
				icanAttack			= true;
				imAlive				= false;
				targeting				= false;
				actionState		= ActionState.idle;
				
				if(PlayerPrefs.GetInt("AttackGrid") == 1) attackGrid = true;
				else attackGrid = false;
		}

		protected override void action()
		{
				if(imAlive == false)	return;

				// During a delayed spawn every physics step returns early until AliveDelayTime (2
				// seconds) passes.
				if(avlieDelayCheck)
				{
					if(AliveDelayTime.TimeCheck())
					{
	    			myTrans.position = tempLivePos;
						
						// If the stored spawn position is not standable, the enemy dies with
						// health -1. The dispatch below then starts the death motion in the same
						// step.
						if(Check_InGridSize(myTrans.position))
						{avlieDelayCheck = false;}
						else
						{
							actionState = ActionState.dead;
							imDead = true;
							nowHp = -1;
							avlieDelayCheck = false;
							
							DeadMotionTime.Update_TimeCheck();
						}
					}
					else
					{
						return;
					}
	    }
		
				switch(actionState)
				{
				case ActionState.idle			: _Process_Idle 		(); break;
				case ActionState.hurt			: actionState = ActionState.idle; break;
				case ActionState.dead			: _Process_Dead		(); break;

				case ActionState.attack			: _Process_AttackAction		(); break;
				case ActionState.stun		 	: _Process_Stun		(); break;
				}
		}

		protected override void _Process_Idle()
		{
				actionState = ActionState.move;
		}

		protected override void UpAction()
		{
				switch(actionState)
				{
				case ActionState.move	: 	_Process_Move(); break;
				}
		}//UpAction ()
		
		Vector3 Decide_pos()
		{
		   Vector3 temp_pos = Vector3.zero;
		   int checkCount = 0;
		   
		   // Each axis is tested on its own. A valid x step adds 1 and a valid y step adds 2, so
		   // the count ranges from 0 to 3.
		   temp_pos 		= myTrans.position + new Vector3(movePos.x,0,0);
		   if(Check_InGrid(temp_pos)){ checkCount++;}
		   
		   temp_pos 		= myTrans.position + new Vector3(0,movePos.y,0);
		   if(Check_InGrid(temp_pos)){ checkCount += 2;}
		   
		   if(checkCount == 2)
		   {//0이 나오면 계층이 뒤로 밀리는 것이니 movePos.x에 값을 적용한다. 음수 값으로	
				// A count of 2 means only the y step is valid, so only x reverses. Example:
				// movePos (0.2, -0.4) with only the x step on the grid gives 1, which flips y to
				// give (0.2, 0.4). A count of 0 or 3 flips both axes.
				movePos = new Vector3(movePos.x * -1, movePos.y ,0);
		   }
		   else if(checkCount == 1)
		   {//1일땐 abs(movePos.y)에 값을 적용한다.음수 값으로
				movePos = new Vector3(movePos.x, movePos.y * -1 ,0);
		   }
		   else
		   {
		   //그외엔 movePos =에 값을 적용한다.음수 값으로
				movePos = movePos * -1;
		   }
		   
		   
		   temp_pos = myTrans.position + movePos ;
		   
		   return temp_pos;
		}
		
		protected override void _Process_Move ()
		{
		   Vector3 temp_pos = myTrans.position + movePos;
		   
			Update_Direct(movePos.x, movePos.y);
				
		// Blocked moves do not stop the enemy: it plays the "action" animation and takes the
		// position from Decide_posSize instead.
		if(Check_InGridSize(temp_pos))
		{//순수 필드 상황
        	myTrans.position = temp_pos;
   		}
        else
        {//모서리 때문에 문제가 발생할 경우
        	common_enemy_controller.ingame_character_ani_order("action");
        	// This angle turns 30 degrees per blocked move and resets to 0 once it passes 360.
        	angle += 30;
        	if(angle > 360) angle = 0;
        	
        	myTrans.position = Decide_posSize();
        }
	     
	     Check_GridLine(myTrans.position);
			
			// Contact damage uses attackDistance and is applied on every frame while the player
			// stays that close and the grid check holds.
			if(Vector3.Distance(myTrans.position, TargetOb.position) < attackDistance && gameSystemMgr.IsGrid())
			{
					gameSystemMgr.LifeLog ("mon crash");
				
					characterbase.ImHurt(attack,false);
			}
	     	
		}//_Process_Move()
		protected override bool Check_InGridSize(Vector3 _pos)
		{
				int checkInt			= 0;
				// addSize is half of the scale plus moveSize, so probes sit at the body's edge.
				// Direction codes 0 to 7 test right-down, right, right-up, up, left-up, left,
				// left-down and down.
				float addSize		= (myTrans.localScale.x + moveSize ) * 0.5f;
				
				bool returnBool = false;
				
				du_MaxX = gameSystemMgr.tileController._grid.map.width;
				du_MaxY = gameSystemMgr.tileController._grid.map.height;
				
				foreach(int Num in Get_MoveCheckDirect())
				{
						//방향으로 인한 index 조작
						switch(Num)
						{
							// World units become cell indices through multiplying by 3.125 and
							// truncating. Example: x 1.0 with addSize 0.3 gives 1.3 * 3.125 =
							// 4.0625, which is cell 4.
							case 0	: _tempX = (int)((_pos.x + addSize) * 3.125f);  _tempY = (int)((_pos.y - addSize) * 3.125f); 
								_tempX = Check_MapIndex_x(_tempX);
								_tempY = Check_MapIndex_y(_tempY);
								checkInt = gameSystemMgr.gridMap[_tempX,_tempY];
								break;
							
							case 1	: _tempX = (int)((_pos.x + addSize) * 3.125f);  _tempY = (int)(_pos.y * 3.125f); 	
								_tempX = Check_MapIndex_x(_tempX);
								_tempY = Check_MapIndex_y(_tempY);
								checkInt = gameSystemMgr.gridMap[_tempX,_tempY];
								break;
							
							case 2	: _tempX = (int)((_pos.x + addSize) * 3.125f);  _tempY = (int)((_pos.y + addSize) * 3.125f); 	
								_tempX = Check_MapIndex_x(_tempX);
								_tempY = Check_MapIndex_y(_tempY);
								checkInt = gameSystemMgr.gridMap[_tempX,_tempY];
								break;
							
							case 3	: _tempX = (int)((_pos.x) * 3.125f);	        _tempY = (int)((_pos.y + addSize) * 3.125f); 		
								_tempX = Check_MapIndex_x(_tempX);
								_tempY = Check_MapIndex_y(_tempY);
								checkInt = gameSystemMgr.gridMap[_tempX,_tempY];
								break;
							
							case 4	: _tempX = (int)((_pos.x - addSize) * 3.125f);  _tempY = (int)((_pos.y + addSize) * 3.125f); 	
								_tempX = Check_MapIndex_x(_tempX);
								_tempY = Check_MapIndex_y(_tempY);
								checkInt = gameSystemMgr.gridMap[_tempX,_tempY];
								break;
							
							case 5	: _tempX = (int)((_pos.x - addSize) * 3.125f);  _tempY = (int)(_pos.y * 3.125f); 		
								_tempX = Check_MapIndex_x(_tempX);
								_tempY = Check_MapIndex_y(_tempY);
								checkInt = gameSystemMgr.gridMap[_tempX,_tempY];
								break;
							
							case 6	: _tempX = (int)((_pos.x - addSize) * 3.125f);  _tempY = (int)((_pos.y - addSize) * 3.125f); 	
								_tempX = Check_MapIndex_x(_tempX);
								_tempY = Check_MapIndex_y(_tempY);
								checkInt = gameSystemMgr.gridMap[_tempX,_tempY];
								break;
							
							case 7	: _tempX = (int)((_pos.x) * 3.125f);	        _tempY = (int)((_pos.y - addSize) * 3.125f); 		
								_tempX = Check_MapIndex_x(_tempX);
								_tempY = Check_MapIndex_y(_tempY);
								checkInt = gameSystemMgr.gridMap[_tempX,_tempY];
								break;
						}
						
						// A cell counts only if it is not a block, empty or hole tile and not 0.
						// The first failing direction returns false, and an empty direction list
						// also returns false.
						if(checkInt != gameSystemMgr.blockImageNumber && checkInt != gameSystemMgr.emptyImageNumber && checkInt != gameSystemMgr.holeImageNumber && checkInt != 0)
						{//안전? 벽이 아니고 공간이 아니고 바늘이 아니면 안전
							returnBool = true;
						}
						else
						{
							return false;
						}
				}
				
				return returnBool;
		}

		void Init_MovePos()
		{
				float tempFloat = 0;

				// The x speed is drawn from 0.1 to 1 and rounded to a multiple of 0.1. Example:
				// 0.46 becomes round(4.6) * 0.1 = 0.5.
				float randomNum = Random.Range(0.1f, 1);
				
				//0.1 ~ 1
				randomNum = Mathf.Round(randomNum / 0.1f) * 0.1f;
				
				if(randomNum == 0) randomNum = 0.1f;

				// Random.Range with ints excludes the upper bound, so each test is a coin flip
				// between 0 and 1. The y part is always ±1, and x gets a random sign.
				if( Random.Range(0, 2) == 0)
				{
						tempFloat = 1;
				}else{
						tempFloat = -1;
				}

				if( Random.Range(0, 2) == 0 )
				{
						randomNum = randomNum * -1;
				}
				
				// Example: x -0.5 and y 1 with speed 10 give (-0.1, 0.2, 0) per frame.
				movePos = new Vector3(randomNum, tempFloat, 0) * speed * 0.02f;
		}
		
		public override void Update_Live(Vector3 _pos)
		{
				Init_MovePos();
		
				imDead									= false;
				myTrans.position 						= _pos;
				imAlive									= true;
				nowHp										= maxHp;
				actionState							= ActionState.idle;
		}
		
		public override void Update_Live(Vector3 _pos, bool _aliveDelayCheck)
		{
				Init_MovePos();
		
				imDead									= false;
				imAlive									= true;
				nowHp										= maxHp;
				actionState							= ActionState.idle;
				
				// The position is kept in tempLivePos, and action applies it after the delay.
				// Without a delay the enemy is placed at once. The spawn effect plays at _pos
				// either way.
				tempLivePos							= _pos;
				AliveDelayTime.Update_TimeCheck();
				avlieDelayCheck							= _aliveDelayCheck;
				if(!_aliveDelayCheck)	myTrans.position = _pos;
				
				Call_D3NewEffect("monster","marsh_spawn",_pos,0,1);
		}

		public override void ImHurt(Vector3 _pos, bool _nonPush = false, int _attack = 1, bool _dead = false, bool resultScore = false)
		{
				if(imDead == true || imAlive == false) return;
				
				isResultScore = resultScore;
			
				// Health can fall to zero or below without death. The enemy only dies when the
				// caller passes _dead as true.
				nowHp = nowHp - _attack;
				
				if(_dead && nowHp <= 0)
				{
						imDead = true;

						EnemyMg.ShowItem(myTrans.localPosition , myGold);
				
						actionState		= ActionState.dead;

						DeadMotionTime.Update_TimeCheck();
				}
		}//ImHurt ()

		public override void Set_Alive(bool _bool)
		{
				imAlive							= _bool;
				
				// Each call to Set_Alive draws a new random direction and speed.
				Init_MovePos();
		}

		protected override void _Process_Stun()
		{
				if(imDead)
				{
						actionState = ActionState.dead;
				}
		
				// This timeout check runs after the imDead check. When both hold, the state ends
				// as idle, and the stun ending also refills health.
				if(stunTime < Time.timeSinceLevelLoad)
				{
						actionState = ActionState.idle;
						nowHp = maxHp;
						D3newEff4charaBase.special_eff_order("monster", "eff_stun_off" , new Vector3(0,0,-1),1,0,3);
						
						common_enemy_controller.ingame_character_ani_order("idle");
				}
				Check_GridLine(myTrans.position);
		}

		protected override void _Process_Dead()
		{
				
				common_enemy_controller.ingame_character_ani_order("dead");			
				if(DeadMotionTime.TimeCheck())
				{
						imAlive 				= false;
						actionState	= ActionState.idle;
						
						EnemyMg.Update_EnemyDead();
						
						Call_D3NewEffect("monster","common_dead",myTrans.position,0,5);
							
						if(isResultScore)
						{
						gameSystemMgr.ingameUI_Mgr.ui_effect_order("score_plus", myTrans.position, resultScore);
						}
						
						// After the 0.5 second motion the enemy is counted as dead with the
						// manager and moved to y = 10000, out of play until the next Update_Live.
						myTrans.position = new Vector3(myTrans.position.x , 10000, myTrans.position.z);
				}
			
		}//_Process_Dead()

}
