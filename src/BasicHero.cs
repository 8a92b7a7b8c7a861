/*
 * Drives the player hero on top of CharacterBase. _init sets the starting stats and heart UI.
 * Update runs the action-state machine every frame, and FixedUpdate only blinks the hero while it
 * is invulnerable. Process_LockOn starts an attack on the locked target, but the damage lands
 * later in _Process_ActionState, when AngelAniplayer raises iCanAttack. ImHurt spends a shield
 * first, then a resurrection, then hit points, and at zero HP sets the dead state that
 * _Process_Dead turns into a game over one second later.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using ANGELICA.AniCharaMaker;

public class BasicHero : CharacterBase
{
	/// <summary>
	/// Tracks which hit of attack2 is pending: 1 is the first hit and 2 is the second. Any other
	/// value leaves attack2 only clearing iCanAttack.
	/// </summary>
	private int attackCount=0;
	
	public float moveUpMinY;
	public float moveUpMaxY;
	public float moveDownMinY;
	public float moveDownMaxY;
	public Transform top_transform;
	public float speed;
	public int moveGauge;
	
	public string name, info, status, required, grade , unlockCondition;
	public string name_kr, name_en, name_jp, name_cs, name_ct;
	public string info_kr, info_en, info_jp, info_cs, info_ct;
	public string status_kr, status_en, status_jp, status_cs, status_ct;
	public string required_kr, required_en, required_jp, required_cs, required_ct;
	
	public Transform body_transform;

	public HEROSKILL[] hero_skills;
	public string[] hero_skills_value;
	public HEROSKILLCONDITION[] hero_skill_conditions;
	public string[] hero_skill_conditions_value;

	private void Start()
	{
		_init();
	}
	/// <summary>
	/// HP is fixed at 3 here, and mAttackChance is 1, so _mAttack succeeds on about 2 rolls in 100.
	/// The character starts hidden until SetActiveCharacter(true).
	/// </summary>
	protected override void _init()
	{
		myTrans = this.transform;
		
		AngelAniplayer.whirlwind=whirWind;
		
		// Needs the hero to have a parent transform, or this line throws.
		top_transform = myTrans.parent.transform;
		
		posState = PosState.falling;

		firstLockonDistance = 10;
		icanAttack = true;
		attackDamageLv = PlayerPrefs.GetInt("damage_percent_lv");
		mattackChanceLv = PlayerPrefs.GetInt("mattack_chance_lv");
		hpPercentLv = PlayerPrefs.GetInt("hp_percent_lv");
		
		maxHp = 3;
		nowHp = 3;
		attackAngle = 0;
		myAttack = 1;
		mAttackChance = 1 + 0;
		myGold = PlayerPrefs.GetInt("my_money");
		
		// The maximum hearts are set before the current life, so the UI shows three full hearts.
		InGameUIBase.ui_order("heart","max3","none","none");
		InGameUIBase.ui_order("heart","life"+nowHp.ToString(),"none","none");
		
		SetActiveCharacter(false);
	}
	
	private void FixedUpdate()
	{
		// Once dead, blinking stops, and any invulnerability left in progress is not ended here.
		if(actionState==ActionState.dead){return;}
		if(imUnbeatable){unbeatableCheck();}
	}
	
	private void Update()
	{
		_Process_ActionState();
		
		
		
		if(actionState==ActionState.dead){return;}
		
	}
	
	/// <summary>
	/// Damages every living target within attackRange in the three target groups. Distance is taken
	/// from this hero's world position to each target's localPosition.
	/// </summary>
	public void RangeAttack()
	{
		// The loop is bounded by gEnemyTranss.Count and indexes gEnemyBases with the same index, so
		// both lists must have the same length and order. The same holds for
		// TargetBase/TargetTrans and SasinBase/SasinTrans.
		for ( int i = 0; i < gEnemyTranss.Count; i++)
		{
			if (gEnemyBases[i].ImAlive() && !gEnemyBases[i].ImDead())
			{
				float dis = Vector3.Distance(myTrans.position, gEnemyTranss[i].localPosition);
				// The test is inclusive, so a target exactly at attackRange is hit.
				if (attackRange >= dis)
				{
					
					gEnemyBases[i].ImHurt(myTrans.TransformDirection(gEnemyTranss[i].position), false, myAttack,false,false);
				}
			}
		}
		
		for ( int i = 0; i < TargetBase.Length; i++)
		{
			if (TargetBase[i].ImAlive() && !TargetBase[i].ImDead())
			{
				float dis = Vector3.Distance(myTrans.position, TargetTrans[i].localPosition);
				if (attackRange >= dis)
				{
					TargetBase[i].ImHurt(myTrans.TransformDirection(TargetTrans[i].position), false, myAttack,false,false);
				}
			}
		}
		
		for ( int i = 0; i < SasinBase.Length; i++)
		{
			if (SasinBase[i].ImAlive() && !SasinBase[i].ImDead())
			{
				float dis = Vector3.Distance(myTrans.position, SasinTrans[i].localPosition);
				if (attackRange >= dis)
				{
					SasinBase[i].ImHurt(myTrans.TransformDirection(SasinTrans[i].position), false, myAttack,false,false);
				}
			}
		}
	}
	
	/// <summary>
	/// Each attack state waits for AngelAniplayer.iCanAttack and clears it after use, so each
	/// raised flag produces at most one hit.
	/// </summary>
	protected override void _Process_ActionState()
	{
		switch (actionState)
		{	
			case ActionState.idle:
				break;
				
			case ActionState.attack:
				if (AngelAniplayer.iCanAttack)
				{
					AngelAniplayer.iCanAttack = false;
					RangeAttack();
					actionState = ActionState.idle;
					attacking = false;
				}
				break;
			case ActionState.attack2:
				if (AngelAniplayer.iCanAttack)
				{
					// Trace: with attackCount 1, the first hit is passed true, the count becomes 2
					// and the state stays attack2. The next raised flag passes false and returns
					// the state to idle.
					if(attackCount == 1)
					{
						// attackIndex must still be a valid index in the list the lock came from
						// when the hit frame arrives, because it is read after the frame and not
						// when the attack begins.
						Hurt_AttackTarget(true, myAttack);
						attackCount++;				
					}else if(attackCount == 2)
					{
						Hurt_AttackTarget(false, myAttack);
						actionState = ActionState.idle;
					}
					
					AngelAniplayer.iCanAttack = false;
					
				}
				break;
			case ActionState.hurt:
				break;
				
			case ActionState.dead:
				_Process_Dead();
				break;
		}
	}
	/// <summary>
	/// Attacks only when icanAttack is set and the target is strictly closer than attackDistance.
	/// Otherwise the hero plays idle facing angle a.
	/// </summary>
	protected override void Process_LockOn()
	{
		float a = GetAngle(myTrans.position, TargetOb.position);
		if (icanAttack && (Vector3.Distance(myTrans.position, TargetOb.position) < attackDistance))
		{
			attacking = true;
			// Sets the cooldown deadline and clears icanAttack, so this method cannot start
			// another attack until icanAttack is set true again.
			AttackTimeDelay = Time.timeSinceLevelLoad + attackCoolTime;
			icanAttack = false;
			
			// Both branches play the same "attack4" animation and differ only in the state chosen.
			// attackAngle is recorded only for the single hit.
			if(_mAttack())
			{
				AngelAniplayer.order_act(a, "attack4");

				if (gTarget)
				{
					gTargetFlag = true;
				}
				actionState = ActionState.attack2;
				// attackCount = 1 arms the first hit of attack2.
				// Only a state of attack2 steps through the two hits in _Process_ActionState.
				attackCount = 1;
			}
			else
			{
				if (gTarget)
				{
					gTargetFlag = true;
				}
				AngelAniplayer.order_act(a, "attack4");
				attackAngle = a;
				actionState = ActionState.attack;
			}
			attackIndex = firstLockon;
			attackFromSasin = sasinTarget;
			// A Sasin lock takes precedence, so attackFromG is true only for a g-target that is
			// not also a Sasin target.
			attackFromG = gTarget && !sasinTarget;

		}
		else
		{
			attacking = false;
			AngelAniplayer.order_act(a, "idle");
		}
	}

	/// <summary>
	/// Random.Range(0, 100) returns an int from 0 to 99, so the chance is (mAttackChance + 1) in
	/// 100. For example, 1 gives 2 in 100.
	/// </summary>
	bool _mAttack()
	{
		int a = UnityEngine.Random.Range(0, 100);
		if ( mAttackChance >= a)
		{
			return true;
		}
		return false;
	}
	public override void ImHurt(int _damage = 0, bool attactFirst = false)
	{
		// A "break" pref of 1 marks a respawn or resurrection window, and every hit is ignored
		// during it.
		if (imUnbeatable || imDead || PlayerPrefs.GetInt("break") == 1 || gameSystemMgr.isMissionClear)
			return;
		
		moveUnbeatable = false;
		// The shield absorbs the hit unless attactFirst is set, and it grants invulnerability
		// instead of costing HP.
		if(shield && !attactFirst)
		{
			SetShield(false);
			Update_UnbeatableState(true);
		}
		else
		{
			// A resurrection is spent once and costs no HP.
			if(resurrection)
			{
				resurrection = false;
				StartCoroutine(Resurrection());
			}
			else
			{
				gameSystemMgr.soundMgr.PlaySound("8_PlayerDie");
				// _damage defaults to 0, so a call without a damage value still plays the hurt
				// sequence but loses no HP.
				nowHp -= _damage;
				PlayerPrefs.SetInt("bgfood_color", 1);
				InGameUIBase.ui_order("heart","life"+nowHp.ToString(),"none","none");
				
				// The cook's mood follows the remaining HP: above 2 is happy, 2 is idle, and 1 or
				// less is sad. For example, 3 HP minus 1 damage gives idle.
				if(nowHp>2)
				{ 
					Cook_controller.cook_order("idle", "happy");  
				}
				else if(nowHp>1)
				{
					Cook_controller.cook_order("idle", "idle");
				}
				else
				{
					Cook_controller.cook_order("idle", "sad");
				}
				
				// Random.Range(0, 3) on ints returns 0, 1 or 2, so one of the three sad reactions
				// always plays.
				int randomSad = UnityEngine.Random.Range(0,3);
				if(randomSad == 0)
				{
					Cook_controller.cook_order("sad", "1");
				}
				else if(randomSad == 1)
				{
					Cook_controller.cook_order("sad", "2");
				}
				else if(randomSad == 2)
				{
					Cook_controller.cook_order("sad", "3");
				}
				gameSystemMgr.checkSkill(HEROSKILLCONDITION.HERODEAD);
				
				// With HP left, the hero respawns through Alive with "break" set. At zero or
				// below, it enters the dead state.
				if(nowHp>0)
				{
					AngelAniplayer.order_hurt("hurt");
					PlayerAniplayer.ingame_character_ani_order("dead");
					d3new_eff4charaBase.special_eff_order("player", "bad_hit", transform.position, 1 , 0.0f, 3.5f, 0,0);
					StartCoroutine(Alive());
					PlayerPrefs.SetInt("break", 1);
				}
				else
				{
					imDead = true;
					actionState = ActionState.dead;
					AngelAniplayer.order_hurt("dead");
					PlayerAniplayer.ingame_character_ani_order("dead");
					deadTimeCheck = true;
					// _Process_Dead compares against this deadline, so the game-over screen
					// appears one second after death.
					deadTimeCount = Time.timeSinceLevelLoad + 1.0f;
					gameSystemMgr.ingameUI_Mgr.ui_order("now_bar_off","none","none","none");
				}
				if(gameSystemMgr.isSpeedUpMode)
				{
					gameSystemMgr.isSpeedUpMode = false;
					d3new_eff4charaBase.special_eff_order("player", "eff_wing_off", new Vector3(0, 0.75f, -1), 1, 0.0f, 1.0f, 0,0);
				}
				if(ES2.Load<int>("Vibrate") == 1)
					Handheld.Vibrate();
			}
			// Clears a shield that attactFirst bypassed, so a shield never outlasts a hit that got
			// through it.
			if(shield)
			{
				SetShield(false);
			}
		}
		
	}
	/// <summary>
	/// Runs two one-second waits. "break" stays 1, blocking ImHurt, until invulnerability has begun
	/// at the end.
	/// </summary>
	IEnumerator Resurrection()
	{
		gameSystemMgr.soundMgr.PlaySound("8_PlayerDie");
		PlayerPrefs.SetInt("bgfood_color", 1);
		PlayerAniplayer.ingame_character_ani_order("dead");
		d3new_eff4charaBase.special_eff_order("player", "bad_hit", transform.position, 1, 0.0f, 3.5f, 0,0);
		PlayerPrefs.SetInt("break", 1);
		yield return new WaitForSeconds(1.0f);
		PlayerAniplayer.ingame_character_ani_order("skill_alive");
		d3new_eff4charaBase.special_eff_order("player", "good_alive", new Vector3(0, 0f, -1), 1, 0.0f, 3f, 0,0);
		d3new_eff4charaBase.special_eff_order("player", "chara_skill_under", new Vector3(0, 0f, 1), 1, 0.0f, 3f, 0,0);
		yield return new WaitForSeconds(1.0f);
		Update_UnbeatableState(true);
		PlayerPrefs.SetInt("break", 0);
	}
	/// <summary>
	/// Hides the hero and resets the grid after one second. The last life shows "last_Alive" at a
	/// fixed position, and otherwise "alive" plays at the player position.
	/// </summary>
	IEnumerator Alive()
	{
		gameSystemMgr.ingameUI_Mgr.ui_order("now_bar_off","none","none","none");
		yield return new WaitForSeconds(1.0f);
		
		SetActiveCharacter(false);
		gameSystemMgr.resetGridPosition();
		if(nowHp==1)
		{
			print("last_Alive");
			InGameUIBase.ui_effect_order("last_Alive", new Vector3(5,5,0),0);
		}
		else
			InGameUIBase.ui_effect_order("alive",new Vector3(gameSystemMgr.playerPosition.position.x,gameSystemMgr.playerPosition.position.y,gameSystemMgr.playerPosition.position.z),0);
	}
	/// <summary>
	/// Runs every frame in the dead state and re-orders the dead animation until AngelAniplayer
	/// reports dead. Clearing deadTimeCheck makes the game-over count and save happen only once.
	/// </summary>
	protected override void _Process_Dead()
	{
		if(!AngelAniplayer.dead)
		{
			AngelAniplayer.order_hurt("dead");
			PlayerAniplayer.ingame_character_ani_order("dead");
		}
		if(deadTimeCheck && deadTimeCount < Time.timeSinceLevelLoad)
		{
			GameLogMgr.fail_type = "life spend";
			deadTimeCheck = false;
			GlobalData2.achievementInfo.gameoverCount++;
			GlobalData2.achievementInfo.once_GameoverCount++;
			ES2.Save(GlobalData2.achievementInfo.gameoverCount,"gameoverCount");
			InGameUIBase.ui_order("game_over","data", "DEAD", gameSystemMgr.totalScore.ToString());
			InGameUIBase.ui_order("game_over","on", "none", "none");
		}
	}
	
	protected void chara_xyz()
	{
		myTrans.localPosition = new Vector3(-0.16f,-0.16f,-0.2f);
	}
	
	/// <summary>
	/// Only a positive score triggers one of three random happy reactions.
	/// </summary>
	public void ViewScore(int score)
	{
		if(score>0)
		{
			int randomSad = UnityEngine.Random.Range(0,3);
			if(randomSad == 0)
			{
				Cook_controller.cook_order("happy", "1");
			}
			else if(randomSad == 1)
			{
				Cook_controller.cook_order("happy", "2");
			}
			else if(randomSad == 2)
			{
				Cook_controller.cook_order("happy", "3");
			}
		}
	}
	public bool GetUnbeatableState()
	{
		return imUnbeatable;
	}
	
	public void SetActiveCharacter(bool val)
	{
		if(val)
			PlayerAniplayer.change_show(1);
		else
			PlayerAniplayer.change_show(0);
	}
	/// <summary>
	/// Replaces the visual model with the prefab found by name, mirrored on x under body_transform.
	/// It updates myMeshRenderer so that unbeatableCheck blinks the new model.
	/// </summary>
	public void SetCharacter(string name)
	{
		if(PlayerAniplayer.gameObject != null)
			Destroy(PlayerAniplayer.gameObject);
		
		GameObject ob = Instantiate(gameSystemMgr.resourceMgr.Find("PNB_Origin_Ingame", name)) as GameObject;
		
		ob.transform.parent = body_transform;
		ob.transform.localScale = new Vector3(-1,1,1);
		ob.transform.localPosition = new Vector3(-0.16f,0,0);
		ob.name = name;
		PlayerAniplayer = ob.GetComponent<player_type1_con>();
		myMeshRenderer = PlayerAniplayer.my_mesh;

		PlayerAniplayer.change_show(0);

		gameSystemMgr.currentCharacterName = name;
		// For each index that the HEROSPAWN condition returns, all four skill types are checked.
		List<int> hero_skill = gameSystemMgr.checkHeroSkillCondition(HEROSKILLCONDITION.HEROSPAWN, "100");
		if(hero_skill != null)
		{
			for(int i=0; i<hero_skill.Count; i++)
			{
				gameSystemMgr.checkHeroSkill(HEROSKILL.SHIELD, hero_skill[i]);
				gameSystemMgr.checkHeroSkill(HEROSKILL.SPEED, hero_skill[i]);
				gameSystemMgr.checkHeroSkill(HEROSKILL.STUN, hero_skill[i]);
				gameSystemMgr.checkHeroSkill(HEROSKILL.RESURRECTION, hero_skill[i]);
			}
		}
	}
	/// <summary>
	/// Toggles visibility every 0.05 seconds unless moveUnbeatable is set. When unbeatableTimeCount
	/// passes, it ends invulnerability, forces the hero visible, and plays "shield_off" once if
	/// unbeatableEffect is set.
	/// </summary>
	protected override void unbeatableCheck()
	{
		if (moveUnbeatable == false && unbeatableShowTime < Time.timeSinceLevelLoad)
		{
			if(myMeshRenderer.enabled)
				PlayerAniplayer.change_show(0);
			else
				PlayerAniplayer.change_show(1);
			unbeatableShowTime = Time.timeSinceLevelLoad + 0.05f;
		}
		if(unbeatableTimeCount < Time.timeSinceLevelLoad)
		{
			imUnbeatable = false;
			PlayerAniplayer.change_show(1);
			if(unbeatableEffect)
			{
				unbeatableEffect = false;
				pgch_eff4charaBase.play_eff("shield_off");
			}
			moveUnbeatable = false;
		}
	}
}
