/*
 * A rotating-beam enemy that stays in place and sweeps a beam around itself once it is alive.
 * FixedUpdate drives the state machine: idle switches straight to attack, and each attack step
 * turns the beam by addAngle, resizes the beam body against the grid, and hurts the player when
 * they sit inside the beam's length and angle. ImHurt can move the enemy to the dead state, which
 * plays a 0.5 second motion before the enemy is parked far above the field.
 */
using UnityEngine;

public class BurningEye_Base : EnemyBase
{
		Vector3 targetPos;

		[SerializeField] beam_control 	BeamControl;
		[SerializeField] Transform 			BeamBodyTrans;
		[SerializeField] Transform 			BeamAngleTrans;
		[SerializeField] Transform 			BeamHeadTrans;
		[SerializeField] Transform 			BeamBottomTrans;

		/// <summary>
		/// The step added each physics step comes from BurningSpeed in _init: 2.5 for fast, 1.75
		/// for middle, 1 otherwise.
		/// </summary>
		[SerializeField] float				angle;			//빔의 회전 각도
		[SerializeField] BurningSpeedType		BurningSpeed;	//빔의 회전 속도
		[SerializeField] float				addAngle;		//회전속도에 따른 증가 각도값

		DuTimeCheck DeadMotionTime;

		void Awake ()
		{
				// This timer measures the death motion; ImHurt restarts it and _Process_Dead waits
				// for it.
				DeadMotionTime = new DuTimeCheck();
				DeadMotionTime.Set_timeCount (0.5f);

				_init();
		}//Awake ()

		void FixedUpdate ()
		{
				// While the "break" preference is 1 the whole state machine is frozen, beam
				// rotation included.
				if(PlayerPrefs.GetInt("break")	== 1) return;

				action();
		}//FixedUpdate ()

		void Rotation_Beam()
		{
			// When the angle passes 360 it resets to 0 and the excess is dropped. Example at fast
			// speed: 359 + 2.5 = 361.5 becomes 0, not 1.5.
			angle += addAngle;
			if(angle > 360) angle = 0;

			BeamAngleTrans.eulerAngles = new Vector3 (
				0,
				180,
				angle
			);
		}

		float Search_Height()
		{
			float return_height;
			Vector3 tempHeadPos = BeamHeadTrans.position; 
			
			Vector3 tempBottomPos = BeamBottomTrans.position;
			
			Vector3 checkDirect 	= BeamHeadTrans.position - BeamBottomTrans.position;
			checkDirect.Normalize();
			
			Vector3 checkScale = new Vector3(0,0.5f,0);
			Vector3 saveScale = new Vector3 (0,0,0);
			Vector3 nowScale = new Vector3 (0,0.03f,0);
			
			while(true)
			{
				tempBottomPos += checkDirect * 0.3f;
				
				if(!Check_InGrid(tempHeadPos + nowScale))
				{
				}
				
				if( Vector3.Distance(tempHeadPos, tempBottomPos) < 0.5f) break;
			}
			
			//빔의 길이 계산
			checkScale = new Vector3(0,0.5f,0);
			
			while(true)
				{
					if(!Check_InGrid(tempHeadPos + nowScale))
					{
						return_height = saveScale.y;
						print ("BeamBodyTrans.localScale : " + BeamBodyTrans.localScale);
						break;
					}
					
					saveScale = nowScale;
					nowScale += checkScale;
					
					if(nowScale.y > 3)
					{
						return_height = 3;
						print ("BeamBodyTrans.localScale : " + BeamBodyTrans.localScale);
						break;
					}
				}
			
			return return_height;
		}

		void Control_Height()
		{
			//빔과 빔밑에서부터 바다까지의 거리와 같아야 한다.
			Vector3 checkScale = new Vector3(0,0.5f,0);
			
			Vector3 tempHeadPos = BeamHeadTrans.position; 
		
			Vector3 tempBottomPos = BeamBottomTrans.position;
			
			int checkHeight = 0;
			
			Vector3 scalePos = new Vector3 (0,0.3f,0);
			
			Vector3 checkDirect 	= BeamHeadTrans.position - BeamBottomTrans.position;
			checkDirect.Normalize();
			
			Vector3 saveScale = new Vector3 (0,0,0);
			Vector3 nowScale = new Vector3 (0,0.03f,0);
			
			bool Check = false;
			
			// Samples walk from the beam bottom toward the head in 0.3 steps. Each sample that
			// falls outside the grid shrinks the body by 0.3, as long as its height is still
			// positive. Sampling stops once a sample is within 0.5 of the head.
			while(true)
			{
				tempBottomPos += checkDirect * 0.3f;
				
				if(!Check_InGrid(tempBottomPos))
				{
					if(BeamBodyTrans.localScale.y > 0) {BeamBodyTrans.localScale -= scalePos;}
					
					Check = true;
				}
				
				if(Vector3.Distance(tempHeadPos, tempBottomPos) < 0.5f) break;
			}
			
			// The beam only grows when every sample stayed on the grid. It gains 0.3 *
			// fixedDeltaTime per call and is capped at a height of 3, so it grows slowly but
			// shrinks at once.
			if(!Check)
			{
				if(BeamBodyTrans.localScale.y < 3)
				{
					BeamBodyTrans.localScale += scalePos * Time.fixedDeltaTime;
				
					if(BeamBodyTrans.localScale.y > 3)
					{
						BeamBodyTrans.localScale = 
						new Vector3(BeamBodyTrans.localScale.x,3f,BeamBodyTrans.localScale.z);
					}
				}
			}
		}

		public override void _init()
		{
				MoveDelayTime =  new DuTimeCheck();  MoveDelayTime.Set_timeCheck(0);   MoveDelayTime.Set_timeCount(Get_MoveTimeCount());
				AttackDelayTime =  new DuTimeCheck();  AttackDelayTime.Set_timeCheck(0);   AttackDelayTime.Set_timeCount(3);
				AMoveDelayTime =  new DuTimeCheck();  AMoveDelayTime.Set_timeCheck(0);   AMoveDelayTime.Set_timeCount(1);

				myType 				= EnemyType.circle01;
				myTrans					= this.transform;
				imDead					= false;
				icanAttack			= true;
				imAlive				= false;
				targeting				= false;
				actionState		= ActionState.idle;
				
				// The grid-attack mode is read from player preferences on every init.
				if(PlayerPrefs.GetInt("AttackGrid") == 1) attackGrid = true;
				else attackGrid = false;
				
				if(BurningSpeed == BurningSpeedType.fast) addAngle =  2.5f;
				else if(BurningSpeed == BurningSpeedType.middle)addAngle =  1.75f;
				else addAngle = 1;
		}

		protected override void action()
		{
				if(imAlive == false)	return;
		
				switch(actionState)
				{
				case ActionState.idle			: _Process_Idle 		(); break;
				// A hurt state lasts only one step before the enemy returns to idle.
				case ActionState.hurt			: actionState = ActionState.idle; break;
				case ActionState.dead			: _Process_Dead		(); break;

				case ActionState.attack			: _Process_AttackAction		(); break;
				case ActionState.stun		 	: _Process_Stun		(); break;
				}
		}

		protected override void _Process_AttackAction()
		{
				Rotation_Beam ();
				Control_Height ();

				RangeAttack ();				
		}

		protected override void _Process_Idle()
		{
				// Idle is never held: the next step begins the beam sweep, so the beam runs for as
				// long as the enemy is alive.
				actionState = ActionState.attack;
		}

		void Update ()
		{

		}

		protected override void UpAction()
		{
				switch(actionState)
				{
				case ActionState.attack	: 	Control_Height (); break;
				}
		}//UpAction ()

		protected bool Get_AttackAngle(Vector3 Pos)
		{
				bool returnBool = false;
				
				float colAngle = GetAngle(myTrans.position , Pos);
				// The beam angle is compared with the direction from this enemy to Pos. When the
				// beam has just wrapped past 0 and the target sits just under 360, the beam angle
				// is shifted up by 360. Example: angle 2, colAngle 358 gives 362 - 358 = 4, which
				// is within 5 and counts as a hit.
				float subAngle = (angle - colAngle);
		
				if( (angle < 10) && (colAngle > 350) )
				{
					subAngle = (angle + 360) - colAngle;
				}
				
				subAngle = Mathf.Abs(subAngle);
				
				if(subAngle < 5)
				{
					return true;
				}
		
				float addAngle = angle - colAngle;
				
				// A second match: both angles round up to the same whole degree.
				if( Mathf.CeilToInt(colAngle) == Mathf.CeilToInt(angle))
				{
					return true;
				}
		
				return returnBool;
		}//Get_AttackAngle()

		public void RangeAttack()
		{	
			if(!gameSystemMgr.IsGrid())	return;

				// The beam body's y scale serves as its reach. A hit needs the target closer than
				// that scale and inside the beam's angle. The hit repeats on every physics step
				// while both stay true.
				if
				(
					Vector3.Distance(myTrans.position, TargetOb.position) < BeamBodyTrans.localScale.y && Get_AttackAngle(TargetOb.position)
				)
				{
					gameSystemMgr.LifeLog ("mon crash");
					
					characterbase.ImHurt(attack,false);
					
					print ("mon crash");
				}
		}

		public override void Update_Live(Vector3 _pos)
		{
				imDead										= false;
				myTrans.position						= _pos;
				imAlive										= true;
				nowHp										= maxHp;
				
				// Tells the beam's own controller that the enemy is alive again after being placed
				// at _pos.
				BeamControl.order ("alive");
				
				
				actionState = ActionState.idle;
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
				
				// The beam controller gets the same "alive" order whether _bool is true or false.
				BeamControl.order ("alive");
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
				// The dead animation is ordered on every step until the 0.5 second timer passes.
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
						
						// Moving the enemy to y = 10000 takes it far off the field until
						// Update_Live places it again.
						myTrans.position = new Vector3(myTrans.position.x , 10000, myTrans.position.z);
				}
			
		}//_Process_Dead()

}
