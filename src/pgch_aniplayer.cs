/*
 * Drives one character's legacy Unity Animation from five view angles (90, 45, 0, -45 and -90)
 * plus a left/right mirror made by flipping localScale.x. Callers pass a 0–360 degree direction to
 * order_act, order_hurt or order_special_eff; set_angle quantizes it into target_*, next_* or
 * attack_* fields, and order_act leaves one request in target_action. Update consumes that request
 * the next frame: it crossfades idle or walk clips on the base layer, or plays attack clips on
 * layer 29 over them, and swaps materials through my_skin_changer. Animation events named
 * anitime_* close hit windows, free the busy flags and promote a queued next_action. Shake and
 * stun timers run on Time.timeSinceLevelLoad, and effect requests are published through the public
 * eff_data/eff_call pair.
 */
using UnityEngine;

public class pgch_aniplayer : MonoBehaviour
{
	/// <summary>
	/// When true, Update turns keys into test orders: z/x/c for hurt/dead/live, digits for idle at
	/// ten angles, q–r for attack, t for a "stun" effect and y–p for attack4 when hero is set.
	/// </summary>
	public bool key_test;
	/// <summary>
	/// When true, the keys a to ; issue walk orders at the same ten angles the digit keys use.
	/// </summary>
	public bool attack2_key_test;

	/// <summary>
	/// Last attack-family action started by Update ("attack", "attack2" or "attack4"); it is joined
	/// with an angle suffix, as in "attack_45".
	/// </summary>
	public string now_action = "idle";
	/// <summary>
	/// One-slot request read by Update. Every order_act branch writes it only while it is "none",
	/// and Update resets it to "none" once handled, so at most one order per frame is taken.
	/// </summary>
	public string target_action = "none";
	/// <summary>
	/// Action kept while an attack runs; the attack-end events copy it, with next_right and
	/// next_angle, into the target fields.
	/// </summary>
	public string next_action = "none";
	/// <summary>
	/// Attack clip that the anitime_* end events stop.
	/// </summary>
	private string now_ani_name = "idle_0";
	/// <summary>
	/// Base-layer clip last started. Update only crossfades when the new name differs, so storing
	/// "stun" or "dead" here forces the next idle to play again.
	/// </summary>
	private string before_idle = "idle_0";
	/// <summary>
	/// Base-layer family ("idle", "walk", "walk2" or "idle_attack") that gets an angle suffix to
	/// form a clip name.
	/// </summary>
	public string now_idle = "idle";
	public string target_idle = "idle";
	/// <summary>
	/// Last attack clip played; ordering the same clip again stops it first, which rewinds it
	/// before Play.
	/// </summary>
	private string before_attack = "none";
	public string now_attack = "none";
	public string target_attack = "none";

	/// <summary>
	/// Current facing: localScale.x is 1 when true and -1 when false, mirroring the model for the
	/// left half of the circle.
	/// </summary>
	public bool im_right = true;
	public bool target_right = true;
	/// <summary>
	/// Facing that belongs with next_action.
	/// </summary>
	private bool next_right = true;

	/// <summary>
	/// Lets order_hurt set hurt_skin; when false, hits shake the model without switching materials.
	/// </summary>
	public bool bool_hurt_skin;
	/// <summary>
	/// While true, my_skin_changer picks the mat_view_N_2 sets ahead of every other set.
	/// </summary>
	private bool hurt_skin;
	/// <summary>
	/// Makes the hurt flash apply once per shake: set to 1 when the hurt materials go on, back to 0
	/// when they come off.
	/// </summary>
	private int hurt_skin_no;

	/** view 영역 **/
	public bool set_head_view;
	/// <summary>
	/// Head clip names by view; my_skin_changer plays index 0 to 3 for 90, 45, 0 and -45.
	/// </summary>
	public string[] head_view;
	/// <summary>
	/// Start reads entries 0 to 4, so it needs at least five transforms when set_head_view is on.
	/// </summary>
	public Transform[] temp_face;
	/** view 영역 **/


	/** skinchange 영역 **/
	public SkinnedMeshRenderer my_skin_render;
	/// <summary>
	/// Enables the mat2 sets (with skin2_on) and lets Update reapply materials after a flash.
	/// </summary>
	public bool skin_changer;
	/// <summary>
	/// Marks that the hurt materials were applied; the non-shaking branch of Update clears it and
	/// reapplies materials when skin_changer is on.
	/// </summary>
	public bool now_skin_change;
	public bool skin2_on;

	/// <summary>
	/// Normal materials; suffixes 0 to 4 match views 90, 45, 0, -45 and -90.
	/// </summary>
	public Material[] mat_view_0;	
	public Material[] mat_view_1;
	public Material[] mat_view_2;
	public Material[] mat_view_3;
	public Material[] mat_view_4;
	
	/// <summary>
	/// Same views, used while hurt_skin is true.
	/// </summary>
	public Material[] mat_view_0_2;	
	public Material[] mat_view_1_2;
	public Material[] mat_view_2_2;
	public Material[] mat_view_3_2;
	public Material[] mat_view_4_2;
	
	/// <summary>
	/// Same views, used when skin_changer and skin2_on are both true and hurt_skin is false.
	/// </summary>
	public Material[] mat2_view_0;	
	public Material[] mat2_view_1;
	public Material[] mat2_view_2;
	public Material[] mat2_view_3;
	public Material[] mat2_view_4;
	/** skinchange 영역 **/


	int i;
	/// <summary>
	/// Start adds this bone to each attack clip as its mixing transform, so attack clips animate
	/// only that hierarchy while the base clip drives the rest.
	/// </summary>
	public Transform attack_bone;
	
	/** common info 영역 **/
	public Animation my_ani;
	/// <summary>
	/// Set only by an idle_attack order; while true, idle and walk orders are dropped.
	/// </summary>
	public bool busy;
	/// <summary>
	/// Set when an attack order is accepted; blocks further attacks until an end event, stun or
	/// "live" clears it.
	/// </summary>
	public bool attack_busy;
	/// <summary>
	/// While true, order_act ignores everything and order_hurt accepts only "live".
	/// </summary>
	public bool dead;
	
	/// <summary>
	/// Current view; the angle chains in Update and order_hurt react only to the exact values 90,
	/// 45, 0, -45 and -90.
	/// </summary>
	public float my_angle;
	/// <summary>
	/// View whose materials are applied; "no_skin" mode reuses it.
	/// </summary>
	public float skin_angle;
	/// <summary>
	/// Quantized view for attack4, written by set_angle mode 2; attack_right is its facing.
	/// </summary>
	public float attack_angle;
	public bool attack_right;
	/// <summary>
	/// View requested for the next idle, walk or attack.
	/// </summary>
	public float target_angle;
	private float next_angle;

	/// <summary>
	/// Unquantized direction of the last mode-0 order; anitime_reset_idle re-orders idle with it
	/// and whirlwind picks its slide angles from it.
	/// </summary>
	private float real_my_angle;
	private float real_next_angle;
	/// <summary>
	/// Raw attack4 direction; anitime_reset_idle derives the whirlwind return angle from it.
	/// </summary>
	private float real_attack_angle;

	/// <summary>
	/// Scratch values from set_angle; temp_angle also carries the view in my_skin_changer and the
	/// return angle in anitime_reset_idle.
	/// </summary>
	private bool temp_right;
	private float temp_angle;

	/// <summary>
	/// Base clip name built in Update; if the target angle is not one of the five views it keeps
	/// its old value.
	/// </summary>
	private string temp_action;

	private Transform my_transform;

	/// <summary>
	/// Start sets up the attack4 clips only when true.
	/// </summary>
	public bool hero;
	/// <summary>
	/// Makes attack4 two passes: an outbound slide, then a return pass ordered by
	/// anitime_reset_idle with windback set.
	/// </summary>
	public bool whirlwind;
	/// <summary>
	/// True during the whirlwind return pass; hit and effect events are suppressed while it is set.
	/// </summary>
	private bool windback;

	/// <summary>
	/// Last string from anitime_event; both attack-end events reset it to null.
	/// </summary>
	public string action_event;
	public string effect_event;

	/// <summary>
	/// Hit window: true from anitime_attack until anitime_attack_stop, an attack end, stun, death
	/// or "live".
	/// </summary>
	public bool iCanAttack;

	/** 흔들림 **/
	public float shake_time = 0.2f;
	/// <summary>
	/// Radius of the random offset; shake_time is how many seconds it lasts.
	/// </summary>
	public float shake_factor = 0.05f;
	/// <summary>
	/// Time.timeSinceLevelLoad at which the current shake ends.
	/// </summary>
	private float shake_now_time;
	private bool shake_on;
	/** 흔들림 **/

	private string attack4_effname="none";

	
	/// <summary>
	/// Effect request: eff_call is set true whenever eff_data receives a new effect name.
	/// </summary>
	public string eff_data = "none";
	public bool eff_call;
	/// <summary>
	/// order_hurt calls play_eff on it, so it must be assigned before a hurt or dead order.
	/// </summary>
	public pgch_eff4chara eff4chara;
	/** common info 영역 **/

	/** stun 영역 **/
	public bool im_stun;
	/// <summary>
	/// True once the stun clip has started, so the clip is played only once per stun.
	/// </summary>
	private bool play_stun;
	private float stun_now_time;
	/// <summary>
	/// Seconds between on and off switches of the hurt materials while stunned.
	/// </summary>
	private float stun_time = 0.1f;
	/** stun 영역 **/

	/** 초기설정 영역 **/
	void Start ()
	{
		// Each head clip is limited to the five face transforms, blended on layer 30 above the
		// attack layer.
		if(set_head_view)
		{
			for(i=0; i<head_view.Length; i++)
			{
				string str = head_view[i];
				GetComponent<Animation>()[str].AddMixingTransform(temp_face[0]);
				GetComponent<Animation>()[str].AddMixingTransform(temp_face[1]);
				GetComponent<Animation>()[str].AddMixingTransform(temp_face[2]);
				GetComponent<Animation>()[str].AddMixingTransform(temp_face[3]); 
				GetComponent<Animation>()[str].AddMixingTransform(temp_face[4]);
				
				GetComponent<Animation>()[str].blendMode = AnimationBlendMode.Blend;
				// ClampForever holds the last frame, so a head pose stays until another head clip
				// replaces it.
				GetComponent<Animation>()[str].wrapMode = WrapMode.ClampForever;
				GetComponent<Animation>()[str].layer = 30;
			}
		}

		// Every attack family gets the same setup: mixed onto attack_bone and blended on layer 29,
		// above the base clips.
		GetComponent<Animation>()["attack_90"].AddMixingTransform(attack_bone);
		GetComponent<Animation>()["attack_45"].AddMixingTransform(attack_bone);
		GetComponent<Animation>()["attack_0"].AddMixingTransform(attack_bone); 
		GetComponent<Animation>()["attack_m45"].AddMixingTransform(attack_bone);
		GetComponent<Animation>()["attack_m90"].AddMixingTransform(attack_bone);
		
		GetComponent<Animation>()["attack_90"].blendMode = AnimationBlendMode.Blend;
		GetComponent<Animation>()["attack_90"].layer = 29;
		GetComponent<Animation>()["attack_45"].blendMode = AnimationBlendMode.Blend;
		GetComponent<Animation>()["attack_45"].layer = 29;
		GetComponent<Animation>()["attack_0"].blendMode = AnimationBlendMode.Blend;
		GetComponent<Animation>()["attack_0"].layer = 29;
		GetComponent<Animation>()["attack_m45"].blendMode = AnimationBlendMode.Blend;
		GetComponent<Animation>()["attack_m45"].layer = 29;
		GetComponent<Animation>()["attack_m90"].blendMode = AnimationBlendMode.Blend;
		GetComponent<Animation>()["attack_m90"].layer = 29;
		
		GetComponent<Animation>()["attack2_90"].AddMixingTransform(attack_bone);
		GetComponent<Animation>()["attack2_45"].AddMixingTransform(attack_bone);
		GetComponent<Animation>()["attack2_0"].AddMixingTransform(attack_bone); 
		GetComponent<Animation>()["attack2_m45"].AddMixingTransform(attack_bone);
		GetComponent<Animation>()["attack2_m90"].AddMixingTransform(attack_bone);
		
		GetComponent<Animation>()["attack2_90"].blendMode = AnimationBlendMode.Blend;
		GetComponent<Animation>()["attack2_90"].layer = 29;
		GetComponent<Animation>()["attack2_45"].blendMode = AnimationBlendMode.Blend;
		GetComponent<Animation>()["attack2_45"].layer = 29;
		GetComponent<Animation>()["attack2_0"].blendMode = AnimationBlendMode.Blend;
		GetComponent<Animation>()["attack2_0"].layer = 29;
		GetComponent<Animation>()["attack2_m45"].blendMode = AnimationBlendMode.Blend;
		GetComponent<Animation>()["attack2_m45"].layer = 29;
		GetComponent<Animation>()["attack2_m90"].blendMode = AnimationBlendMode.Blend;
		GetComponent<Animation>()["attack2_m90"].layer = 29;

		// Only hero characters carry attack4 clips; the clip lookups here would fail on a model
		// without them.
		if(hero)
		{
			GetComponent<Animation>()["attack4_90"].AddMixingTransform(attack_bone);
			GetComponent<Animation>()["attack4_45"].AddMixingTransform(attack_bone);
			GetComponent<Animation>()["attack4_0"].AddMixingTransform(attack_bone); 
			GetComponent<Animation>()["attack4_m45"].AddMixingTransform(attack_bone);
			GetComponent<Animation>()["attack4_m90"].AddMixingTransform(attack_bone);

			GetComponent<Animation>()["attack4_90"].blendMode = AnimationBlendMode.Blend;
			GetComponent<Animation>()["attack4_90"].layer = 29;
			GetComponent<Animation>()["attack4_45"].blendMode = AnimationBlendMode.Blend;
			GetComponent<Animation>()["attack4_45"].layer = 29;
			GetComponent<Animation>()["attack4_0"].blendMode = AnimationBlendMode.Blend;
			GetComponent<Animation>()["attack4_0"].layer = 29;
			GetComponent<Animation>()["attack4_m45"].blendMode = AnimationBlendMode.Blend;
			GetComponent<Animation>()["attack4_m45"].layer = 29;
			GetComponent<Animation>()["attack4_m90"].blendMode = AnimationBlendMode.Blend;
			GetComponent<Animation>()["attack4_m90"].layer = 29;
		}

		// Resets the state to an alive, right-facing character at view 90.
		busy = false;
		dead = false;
		im_right = true;
		target_right = true;
		next_right = true;
		my_angle = 0;
		skin_angle = 0;
		target_angle = 0;
		next_angle = 0;
		now_idle="idle";
		target_idle="none";

		// Cached because Update, order_act and the events move, scale and mirror this transform.
		my_transform = transform;
	}
	/** 초기설정 영역 **/

	/** 스킨체인지 영역 **/
	void my_skin_changer(float angle, string mode)
	{
		// "no_reset" syncs skin_angle to my_angle, "no_skin" keeps skin_angle, and "yes_skin"
		// takes the angle argument. Any other string, such as the "yes_reset" passed by attack4,
		// changes neither field, so temp_angle keeps the value left by its last writer.
		if(mode == "no_reset") { skin_angle = my_angle; temp_angle = skin_angle; }
		else if(mode == "no_skin") temp_angle = skin_angle;
		else if(mode == "yes_skin") { skin_angle = angle; temp_angle = skin_angle; }

		// Exact comparisons: an angle outside the five views changes nothing.
		if(temp_angle==90f)
		{
			my_ani.Play (head_view[0]);
			// Priority in each view is hurt materials first, then the mat2 set, then the normal
			// set.
			if(hurt_skin == true) my_skin_render.materials = mat_view_0_2;
			else if(skin_changer == true && skin2_on == true) my_skin_render.materials = mat2_view_0;
			else my_skin_render.materials = mat_view_0;
		}
		else if(temp_angle==45f)
		{	
			my_ani.Play (head_view[1]);
			if(hurt_skin == true) my_skin_render.materials = mat_view_1_2;
			else if(skin_changer == true && skin2_on == true) my_skin_render.materials = mat2_view_1;
			else my_skin_render.materials = mat_view_1;
		}
		else if(temp_angle==0f)
		{
			my_ani.Play (head_view[2]);
			if(hurt_skin == true) my_skin_render.materials = mat_view_2_2;
			else if(skin_changer == true && skin2_on == true) my_skin_render.materials = mat2_view_2;
			else my_skin_render.materials = mat_view_2;
		}
		else if(temp_angle==-45f)
		{
			my_ani.Play (head_view[3]);
			if(hurt_skin == true) my_skin_render.materials = mat_view_3_2;
			else if(skin_changer == true && skin2_on == true) my_skin_render.materials = mat2_view_3;
			else my_skin_render.materials = mat_view_3;
		}
		else if(temp_angle==-90f)
		{	
			if(hurt_skin == true) my_skin_render.materials = mat_view_4_2;
			else if(skin_changer == true && skin2_on == true) my_skin_render.materials = mat2_view_4;
			else my_skin_render.materials = mat_view_4;
		}
	}

	/// <summary>
	/// Drops shake, hurt and alternate-skin state and reapplies the normal materials for the stored
	/// skin_angle.
	/// </summary>
	public void must_nomal_skin()
	{
		now_skin_change = false;
		shake_on = false;
		hurt_skin = false;
		skin2_on = false;
		hurt_skin_no = 0;
		my_skin_changer(0f, "no_skin");
	}
	/** 스킨체인지 영역 **/

	/** 상시 업데이트 영역 **/
	void Update()
	{
		/** 흔들림 **/
		if(shake_on == true)
		{
			// Shake phase: each frame moves the model to a new random spot until shake_now_time
			// passes.
			if(Time.timeSinceLevelLoad < shake_now_time)
			{
				// insideUnitCircle returns a point within radius 1, so with shake_factor 0.05 the
				// offset is at most 0.05 units in x and y; z is kept.
				Vector2 temp_random = Random.insideUnitCircle * shake_factor;
				my_transform.localPosition = new Vector3(temp_random.x, temp_random.y, my_transform.localPosition.z);
				
				// The hurt materials are applied on the first shaking frame only; hurt_skin_no
				// stops repeats.
				if(hurt_skin == true && hurt_skin_no == 0)
				{ /** 데미지 입으면 스킨이 잠깐 하얗게 **/
					hurt_skin_no = 1;
					now_skin_change = true;
					my_skin_changer(0f, "no_skin");
				}
			}
			else
			{
				// The shake ends by snapping the model back to local x and y of 0.
				my_transform.localPosition = new Vector3(0f, 0f, my_transform.localPosition.z);
				shake_on = false;
				// The flash is removed only if it was applied during this shake.
				if(hurt_skin == true && hurt_skin_no != 0)
				{
					hurt_skin_no = 0;
					hurt_skin = false;
					now_skin_change = false;
					my_skin_changer(0f, "no_skin");		

				}
			}
		}
		else if(shake_on == false)
		{
			// Outside a shake, a pending now_skin_change reapplies the current materials once.
			if(skin_changer == true)
			{
				if(now_skin_change == true)
				{
					now_skin_change = false;
					// Each branch makes the same call, so the refresh happens only when my_angle
					// is one of the five views.
					if(my_angle==90f)
					{
						my_skin_changer(0f, "no_skin");
					}
					else if(my_angle==45f)
					{
						my_skin_changer(0f, "no_skin");
					}
					else if(my_angle==0f)
					{
						my_skin_changer(0f, "no_skin");
					}
					else if(my_angle==-45f)
					{
						my_skin_changer(0f, "no_skin");
					}
					else if(my_angle==-90f)
					{
						my_skin_changer(0f, "no_skin");
					}
				}
			}
		}
		/** 흔들림 **/

		/** 팔방향 테스트 리모컨 **/
		if(key_test == true)
		{
			/*** key_test **/
			if(Input.GetKeyDown("z")) order_hurt("hurt");
			if(Input.GetKeyDown("x")) order_hurt("dead");
			if(Input.GetKeyDown("c")) order_hurt("live");
			/*** key_test **/
			
			if(Input.GetKeyDown("1")) order_act(0 , "idle");
			else if(Input.GetKeyDown("2")) order_act(45 , "idle");
			else if(Input.GetKeyDown("3")) order_act(90 , "idle");
			else if(Input.GetKeyDown("4")) order_act(135 , "idle");
			else if(Input.GetKeyDown("5")) order_act(179 , "idle");
			else if(Input.GetKeyDown("6")) order_act(180 , "idle");
			else if(Input.GetKeyDown("7")) order_act(225 , "idle");
			else if(Input.GetKeyDown("8")) order_act(270 , "idle");
			else if(Input.GetKeyDown("9")) order_act(315 , "idle");
			else if(Input.GetKeyDown("0")) order_act(359 , "idle");
			
			else if(Input.GetKeyDown("q")) order_act(0 , "attack");
			else if(Input.GetKeyDown("w")) order_act(45 , "attack");
			else if(Input.GetKeyDown("e")) order_act(90 , "attack");
			else if(Input.GetKeyDown("r")) order_act(135 , "attack");

			else if(Input.GetKeyDown("t")) anitime_calleff("stun");
			else if(Input.GetKeyDown("y")) { if(hero == true) order_act(180 , "attack4"); }
			else if(Input.GetKeyDown("u")) { if(hero == true) order_act(225 , "attack4"); }
			else if(Input.GetKeyDown("i")) { if(hero == true)  order_act(270 , "attack4"); }
			else if(Input.GetKeyDown("o")) { if(hero == true)  order_act(315 , "attack4"); }
			else if(Input.GetKeyDown("p")) { if(hero == true)  order_act(359 , "attack4"); }
		}

		// Walk test keys; they use the same angle list as the idle digits.
		if(attack2_key_test == true)
		{
			if(Input.GetKeyDown("a")) order_act(0 , "walk");
			else if(Input.GetKeyDown("s")) order_act(45 , "walk");
			else if(Input.GetKeyDown("d")) order_act(90 , "walk");
			else if(Input.GetKeyDown("f")) order_act(135 , "walk");
			else if(Input.GetKeyDown("g")) order_act(179 , "walk");
			else if(Input.GetKeyDown("h")) order_act(180 , "walk");
			else if(Input.GetKeyDown("j")) order_act(225 , "walk");
			else if(Input.GetKeyDown("k")) order_act(270 , "walk");
			else if(Input.GetKeyDown("l")) order_act(315 , "walk");
			else if(Input.GetKeyDown(";")) order_act(359 , "walk");
		}
		/** 팔방향 테스트 리모컨 **/




		/************  스텁상태인가 ? **********/
		if(!dead)
		{
			// Stun overrides everything else while alive.
			if(im_stun == true)
			{
				if(play_stun == false)
				{
					// The first stunned frame cancels attacks and closes the hit window before the
					// stun clip starts.
					play_stun = true;
					
					hurt_skin = true;
					iCanAttack = false;
					busy = false;
					attack_busy = false;
					// Stopping every clip clears the attack and head layers before the stun clip
					// plays.
					my_ani.Stop();
					if(my_angle==90f)
						my_ani.GetComponent<Animation>().Play("stun_90");
					else if(my_angle==45f)
						my_ani.GetComponent<Animation>().Play("stun_45");
					else if(my_angle==0f)
						my_ani.GetComponent<Animation>().Play("stun_0");
					else if(my_angle==-45f)
						my_ani.GetComponent<Animation>().Play("stun_m45");
					else if(my_angle==-90f)
						my_ani.GetComponent<Animation>().Play("stun_m90");
					
					// Makes the next idle after the stun differ from before_idle, so it crossfades
					// in.
					before_idle = "stun";
				}
				else
				{
					// Every stun_time seconds the hurt materials toggle: with 0.1 s they go on at
					// one step and off at the next, giving a flash of 5 per second.
					if (Time.timeSinceLevelLoad > stun_now_time)
					{
						stun_now_time = Time.timeSinceLevelLoad + stun_time;
						if(hurt_skin == false)
						{ /** 데미지 입으면 스킨이 잠깐 하얗게 **/
							hurt_skin = true;
							hurt_skin_no = 1;
							now_skin_change = true;
							my_skin_changer(0f, "no_skin");
						}
						else
						{
							if(hurt_skin == true)
							{
								hurt_skin_no = 0;
								hurt_skin = false;
								now_skin_change = false;
								my_skin_changer(0f, "no_skin");		
								
							}
						}
					}
				}
				// Returning here leaves target_action untouched, so an order accepted during the
				// stun runs after it ends.
				return;
			}
			else
			{	//트루 플레이_스탭 펠스 idel로
				// On the first frame after a stun, idle is forced at the stored target angle and
				// any flash is removed.
				if(play_stun == true)
				{
					play_stun = false;
					target_action = "idle";

					if(hurt_skin == true)
					{
						hurt_skin_no = 0;
						hurt_skin = false;
						now_skin_change = false;
						my_skin_changer(0f, "no_skin");		
					}
				}
			}
		}
		/************  스텁상태인가 ? **********/
		

		/************  타겟 req를 받으면 목표를 부여   **********/
		/*** idle, walk ***/
		if(target_action == "idle" || target_action == "walk" || target_action == "walk2" || target_action == "idle_attack")
		{
			// Base-layer requests change now_idle and may flip the facing before the clip is
			// chosen.
			now_idle = target_action;
			target_action = "none";
			
			// Only a change of facing touches the scale.
			if(im_right != target_right)
			{
				im_right = target_right;
				if(im_right == true)
					my_transform.localScale = new Vector3(1,1,1);
				else
					my_transform.localScale = new Vector3(-1,1,1);
			}

			// Builds a clip name such as "walk_m45" from the family and view.
			if(target_angle == 90f)
			{
				temp_action = now_idle+"_90";
			}
			else if(target_angle == 45f)
			{	
				temp_action = now_idle+"_45";
			}
			else if(target_angle == 0f)
			{
				temp_action = now_idle+"_0";
			}
			else if(target_angle == -45f)
			{
				temp_action = now_idle+"_m45";
			}
			else if(target_angle == -90f)
			{	
				temp_action = now_idle+"_m90";
			}
			
			// The same family and view ordered twice yields the same name, so nothing restarts;
			// my_angle also changes only here.
			if(temp_action != before_idle)
			{
				my_angle = target_angle;
				if(my_angle==90f)
				{
					my_skin_changer(0f, "no_reset");
					// "no_reset" copies my_angle into skin_angle, so materials follow the new view
					// before the 0.1 s crossfade.
					my_ani.GetComponent<Animation>().CrossFade(temp_action, 0.1f );
					before_idle = temp_action;				
				}
				else if(my_angle==45f)
				{
					my_skin_changer(0f, "no_reset");
					my_ani.GetComponent<Animation>().CrossFade(temp_action, 0.1f );
					before_idle = temp_action;
				}
				else if(my_angle==0f)
				{
					my_skin_changer(0f, "no_reset");
					my_ani.GetComponent<Animation>().CrossFade(temp_action, 0.1f );
					before_idle = temp_action;
				}
				else if(my_angle==-45f)
				{
					my_skin_changer(0f, "no_reset");
					my_ani.GetComponent<Animation>().CrossFade(temp_action, 0.1f );
					before_idle = temp_action;
				}
				else if(my_angle==-90f)
				{
					my_skin_changer(0f, "no_reset");
					my_ani.GetComponent<Animation>().CrossFade(temp_action, 0.1f );
					before_idle = temp_action;
				}
			}
		}
		else if(target_action == "attack" || target_action == "attack2")
		{
			// Attack requests keep now_idle and play it instantly, then start the attack clip on
			// layer 29 over it.
			now_action = target_action;
			target_action = "none";
			
			if(im_right != target_right)
			{
				im_right = target_right;
				if(im_right == true)
					my_transform.localScale = new Vector3(1,1,1);
				else
					my_transform.localScale = new Vector3(-1,1,1);					
			}

			// Attacks turn the whole character, unlike attack4.
			if(my_angle != target_angle)
				my_angle = target_angle;

			if(target_angle == 90f)
			{
				temp_action = now_idle+"_90";
			}
			else if(target_angle == 45f)
			{	
				temp_action = now_idle+"_45";
			}
			else if(target_angle == 0f)
			{
				temp_action = now_idle+"_0";
			}
			else if(target_angle == -45f)
			{
				temp_action = now_idle+"_m45";
			}
			else if(target_angle == -90f)
			{	
				temp_action = now_idle+"_m90";
			}
			
			// Play's default mode stops only clips in the same layer, so the base clip and the
			// layer-29 attack run together.
			if(my_angle==90f)
			{	
				my_ani.Play(temp_action);
				before_idle = temp_action;
				
				now_ani_name = now_action+"_90";
				// A repeated attack in the same direction is stopped first, which rewinds it so
				// Play starts over.
				if(before_attack == now_ani_name)
					my_ani.GetComponent<Animation>().Stop(before_attack);
				my_skin_changer(0f, "no_reset");
				my_ani.Play(now_action+"_90");
				before_attack = now_action+"_90";
			}
			else if(my_angle==45f)
			{
				my_ani.Play(temp_action);
				before_idle = temp_action;
				
				now_ani_name = now_action+"_45";
				if(before_attack == now_ani_name)
					my_ani.GetComponent<Animation>().Stop(before_attack);
				my_skin_changer(0f, "no_reset");
				my_ani.Play(now_action+"_45");
				before_attack = now_action+"_45";
			}
			else if(my_angle==0f)
			{
				my_ani.Play(temp_action);
				before_idle = temp_action;
				
				now_ani_name = now_action+"_0";
				if(before_attack == now_ani_name)
					my_ani.GetComponent<Animation>().Stop(before_attack);
				my_skin_changer(0f, "no_reset");
				my_ani.Play(now_action+"_0");
				before_attack = now_action+"_0";
			}
			else if(my_angle==-45f)
			{
				my_ani.Play(temp_action);
				before_idle = temp_action;
				
				now_ani_name = now_action+"_m45";
				if(before_attack == now_ani_name)
					my_ani.GetComponent<Animation>().Stop(before_attack);
				my_skin_changer(0f, "no_reset");
				my_ani.Play(now_action+"_m45");
				before_attack = now_action+"_m45";
			}
			else if(my_angle==-90f)
			{
				my_ani.Play(temp_action);
				before_idle = temp_action;
				
				now_ani_name = now_action+"_m90";
				if(before_attack == now_ani_name)
					my_ani.GetComponent<Animation>().Stop(before_attack);
				my_skin_changer(0f, "no_reset");
				my_ani.Play(now_action+"_m90");
				before_attack = now_action+"_m90";
			}
		}
		else if(target_action == "attack4")
		{
			// attack4 uses the attack_* fields and leaves my_angle, im_right and target_* alone.
			now_action = target_action;
			target_action = "none";			

			// Mirrors without updating im_right; anitime_reset_idle later restores the scale from
			// im_right.
			if(attack_right == true)
				my_transform.localScale = new Vector3(1,1,1);
			else
				my_transform.localScale = new Vector3(-1,1,1);

			if(attack_angle == 90f)
			{
				temp_action = now_idle+"_90";
			}
			else if(attack_angle == 45f)
			{	
				temp_action = now_idle+"_45";
			}
			else if(attack_angle == 0f)
			{
				temp_action = now_idle+"_0";
			}
			else if(attack_angle == -45f)
			{
				temp_action = now_idle+"_m45";
			}
			else if(attack_angle == -90f)
			{	
				temp_action = now_idle+"_m90";
			}
			
			if(attack_angle==90f)
			{	
				my_ani.Play(temp_action);
				before_idle = temp_action;
				
				now_ani_name = now_action+"_90";
				if(before_attack == now_ani_name)
					my_ani.GetComponent<Animation>().Stop(before_attack);
				// The angle here is ignored because "yes_reset" is not a mode my_skin_changer
				// handles.
				my_skin_changer(90f, "yes_reset");
				my_ani.Play(now_action+"_90");
				before_attack = now_action+"_90";
			}
			else if(attack_angle==45f)
			{
				my_ani.Play(temp_action);
				before_idle = temp_action;
				
				now_ani_name = now_action+"_45";
				if(before_attack == now_ani_name)
					my_ani.GetComponent<Animation>().Stop(before_attack);
				my_skin_changer(45f, "yes_reset");
				my_ani.Play(now_action+"_45");
				before_attack = now_action+"_45";
			}
			else if(attack_angle==0f)
			{
				my_ani.Play(temp_action);
				before_idle = temp_action;
				
				now_ani_name = now_action+"_0";
				if(before_attack == now_ani_name)
					my_ani.GetComponent<Animation>().Stop(before_attack);
				my_skin_changer(0f, "yes_reset");
				my_ani.Play(now_action+"_0");
				before_attack = now_action+"_0";
			}
			else if(attack_angle==-45f)
			{
				my_ani.Play(temp_action);
				before_idle = temp_action;
				
				now_ani_name = now_action+"_m45";
				if(before_attack == now_ani_name)
					my_ani.GetComponent<Animation>().Stop(before_attack);
				my_skin_changer(-45f, "yes_reset");
				my_ani.Play(now_action+"_m45");
				before_attack = now_action+"_m45";
			}
			else if(attack_angle==-90f)
			{
				my_ani.Play(temp_action);
				before_idle = temp_action;
				
				now_ani_name = now_action+"_m90";
				if(before_attack == now_ani_name)
					my_ani.GetComponent<Animation>().Stop(before_attack);
				my_skin_changer(-90f, "yes_reset");
				my_ani.Play(now_action+"_m90");
				before_attack = now_action+"_m90";
			}
		}
		/************  타겟 req를 받으면 목표를 부여   **********/
	}
	/** 상시 업데이트 영역 **/










	/** 각도설정 영역 **/
	private void set_angle(int mode, float angle)
	{
		// 360 wraps to 0. Angles below 0 or above 360 match no branch and keep the previous temp
		// values.
		if(angle == 360f) angle = 0f;
		
		// The right half (0 to under 180) maps 0 to view 90 and 90 to view 0; the left half
		// mirrors it. For example, 100 gives right and 0, 200 gives left and -90, and 315 gives
		// left and 45.
		if(angle >= 0f && angle < 22.5f) {temp_right = true; temp_angle = 90f;}
		else if(angle >= 22.5f && angle < 67.5f) {temp_right = true; temp_angle = 45f;}
		else if(angle >= 67.5f && angle < 112.5f) {temp_right = true; temp_angle = 0f;}
		else if(angle >= 112.5f && angle < 157.5f) {temp_right = true; temp_angle = -45f;}
		else if(angle >= 157.5f && angle < 180f) {temp_right = true; temp_angle = -90f;}
		
		else if(angle >= 180f && angle < 202.5f) {temp_right = false; temp_angle = -90f;}
		else if(angle >= 202.5f && angle < 247.5f) {temp_right = false; temp_angle = -45f;}
		else if(angle >= 247.5f && angle < 292.5f) {temp_right = false; temp_angle = 0f;}
		else if(angle >= 292.5f && angle < 337.5f) {temp_right = false; temp_angle = 45f;}
		else if(angle >= 337.5f && angle < 360f) {temp_right = false; temp_angle = 90f;}
		
		// Because this is a separate if, mode 0 fills the target_* fields and then also the next_*
		// fields in the else below; mode 2 fills only attack_*; any other mode fills only next_*.
		if(mode == 0)
		{
			real_my_angle = angle;
			target_right = temp_right;
			target_angle = temp_angle;
		}
		if(mode == 2)
		{
			real_attack_angle = angle;
			attack_right = temp_right;
			attack_angle = temp_angle;
		}
		else
		{
			real_next_angle = angle;
			next_right = temp_right;
			next_angle = temp_angle;
		}
	}
	/** 각도설정 영역 **/

	/** 특수이팩트 **/
	public void order_special_eff(float angle, string action)
	{
		// 360 and any out-of-range angle keep this default, because no branch below matches them.
		string temp = "_0";
		
		if(angle == 360f) temp = "_0";
		
		// Same sectors as set_angle, but the left half gets an "l" in the suffix; for example, 200
		// gives "_lm90".
		if(angle >= 0f && angle < 22.5f) temp = "_90";
		else if(angle >= 22.5f && angle < 67.5f) temp = "_45";
		else if(angle >= 67.5f && angle < 112.5f) temp = "_0";
		else if(angle >= 112.5f && angle < 157.5f) temp = "_m45";
		else if(angle >= 157.5f && angle < 180f) temp = "_m90";
		
		else if(angle >= 180f && angle < 202.5f) temp = "_lm90";
		else if(angle >= 202.5f && angle < 247.5f) temp = "_lm45";
		else if(angle >= 247.5f && angle < 292.5f) temp = "_l0";
		else if(angle >= 292.5f && angle < 337.5f) temp = "_l45";
		else if(angle >= 337.5f && angle < 360f) temp = "_l90";

		// The action and suffix become one effect name, such as "slash_l45" for action "slash" at
		// 300.
		eff_data = action+temp;
		eff_call = true;
	}
	/** 특수이팩트 **/
	
	/** Order 목표물 부여 영역 **/
	public void order_act(float angle, string action)
	{

		// A dead character ignores every order; "live" goes through order_hurt instead.
		if(dead == false)
		{
		// With both flags free, idle applies now at the new angle. During an attack it is also
		// queued.
		if(target_action == "none" && action == "idle")
		{
			if(attack_busy == false && busy == false)
			{
				set_angle(0, angle);
				target_action = action;
				next_action = "none";
			}
			else if(busy == false)
			{	
				// target_action is set while set_angle writes only next_*, so Update runs idle at
				// the old target angle, and the attack-end event later replays it at the queued
				// angle.
				target_action = action;
				set_angle(1, angle);
				next_action = action;
			}
		}
		else if(target_action == "none" && action == "idle_attack")
		{
			// idle_attack needs both flags free and holds both until anitime_idleattackend;
			// stopping every clip lets its crossfade start clean.
			if(busy == false && attack_busy == false)
			{
				busy = true;
				attack_busy = true;
				my_ani.Stop();
				set_angle(0, angle);
				target_action = action;
				next_action = "none";
			}
		}
		else if(target_action == "none" && (action == "walk" || action == "walk2"))
		{
			if(attack_busy == false && busy == false)
			{
				set_angle(0, angle);
				target_action = action;
				next_action = "none";
			}
			else if(busy == false)
			{	
				target_action = action;
				set_angle(1, angle);
				next_action = action;
			}
		}
		else if(target_action == "none" && (action == "attack" || action == "attack2"))
		{
			// Attacks check only attack_busy, so they can start during idle_attack's busy state.
			if(attack_busy == false)
			{
				attack_busy = true;
				set_angle(0, angle);
				target_action = action;
			}
		}	
		else if(target_action == "none" && action == "attack4")
		{
			if(attack_busy == false)
			{
				attack_busy = true;

				// The ordered angle first chooses the effect name; then the clip angle is replaced
				// by a fixed slide direction.
				if(whirlwind == true)
				{
					set_angle(2, angle);
					if(attack_angle == 90f && attack_right == true) attack4_effname="slide_whirl_90";
					else if(attack_angle == 45f && attack_right == true) attack4_effname="slide_whirl_45";
					else if(attack_angle == 0f && attack_right == true) attack4_effname="slide_whirl_0";
					else if(attack_angle == -45f && attack_right == true) attack4_effname="slide_whirl_m45";
					else if(attack_angle == -90f && attack_right == true) attack4_effname="slide_whirl_m90";
					if(attack_angle == 90f && attack_right == false) attack4_effname="slide_whirl_l90";
					else if(attack_angle == 45f && attack_right == false) attack4_effname="slide_whirl_l45";
					else if(attack_angle == 0f && attack_right == false) attack4_effname="slide_whirl_l0";
					else if(attack_angle == -45f && attack_right == false) attack4_effname="slide_whirl_lm45";
					else if(attack_angle == -90f && attack_right == false) attack4_effname="slide_whirl_lm90";
					
					// The slide direction depends on the quadrant of real_my_angle and the pass:
					// for example, 100 with windback false gives 0 (view 90, right), and on the
					// return pass 179 (view -90, right).
					if(real_my_angle >= 0f && real_my_angle < 67.5f)
					{
						if(windback == false)	angle = 179f;
						else					angle = 0f;
					}
					else if(real_my_angle >= 67.5f && real_my_angle < 180f)
					{
						if(windback == false)	angle = 0f;
						else					angle = 179f;
					}
					else if(real_my_angle >= 180f && real_my_angle < 292.5f)
					{
						if(windback == false)	angle = 359f;
						else					angle = 180f;
					}
					else
					{
						if(windback == false)	angle = 180f;
						else					angle = 359f;
					}

					
					set_angle(2, angle);
				}
				else
				{
					// Without whirlwind, the ordered angle sets both the clip view and the effect
					// name, such as "slide_4_l45" for 300.
					set_angle(2, angle);
					if(attack_angle == 90f && attack_right == true) attack4_effname="slide_4_90";
					else if(attack_angle == 45f && attack_right == true) attack4_effname="slide_4_45";
					else if(attack_angle == 0f && attack_right == true) attack4_effname="slide_4_0";
					else if(attack_angle == -45f && attack_right == true) attack4_effname="slide_4_m45";
					else if(attack_angle == -90f && attack_right == true) attack4_effname="slide_4_m90";
					if(attack_angle == 90f && attack_right == false) attack4_effname="slide_4_l90";
					else if(attack_angle == 45f && attack_right == false) attack4_effname="slide_4_l45";
					else if(attack_angle == 0f && attack_right == false) attack4_effname="slide_4_l0";
					else if(attack_angle == -45f && attack_right == false) attack4_effname="slide_4_lm45";
					else if(attack_angle == -90f && attack_right == false) attack4_effname="slide_4_lm90";
				}
				
				target_action = action;
			}
		}
		}
	}
	/** Order 목표물 부여 영역 **/
	
	///** 래빗우먼 영역 **/
	public void order_hurt(string action)
	{
		// Fallback hit effect if my_angle is not one of the five views.
		string temp = "hit_1_0";

		// hurt and dead work only while alive, and live only while dead.
		if(dead == false)
		{
		

		
		if(action == "hurt")
		{
			// The shake starts here; Update applies the flash if hurt_skin is set below.
			shake_now_time = Time.timeSinceLevelLoad+shake_time;
			shake_on = true;
			
			if(my_angle==90f)
			{	
				temp = "hit_1_90";
			}
			else if(my_angle==45f)
			{
				temp = "hit_1_45";
			}
			else if(my_angle==0f)
			{
				temp = "hit_1_0";
			}
			else if(my_angle==-45f)
			{
				temp = "hit_1_m45";
			}
			else if(my_angle==-90f)
			{
				temp = "hit_1_m90";
			}
			
			// Plays the directional hit effect picked from my_angle.
			eff4chara.play_eff(temp);

			if(bool_hurt_skin == true) hurt_skin = true;
		
		}
		else if(action == "dead")
		{
			// Death stops every clip, drops the alternate skin and still shakes and plays the hit
			// effect.
			dead = true;
			my_ani.Stop();
			skin2_on = false;
			shake_now_time = Time.timeSinceLevelLoad+shake_time;
			shake_on = true;
			if(bool_hurt_skin == true) hurt_skin = true;
			
			if(my_angle==90f)
			{	
				temp = "hit_1_90";
			}
			else if(my_angle==45f)
			{
				temp = "hit_1_45";
			}
			else if(my_angle==0f)
			{
				temp = "hit_1_0";
			}
			else if(my_angle==-45f)
			{
				temp = "hit_1_m45";
			}
			else if(my_angle==-90f)
			{
				temp = "hit_1_m90";
			}
			
			eff4chara.play_eff(temp);
			iCanAttack = false;
			// "yes_skin" moves skin_angle to -90, so the materials switch to the -90 set.
			my_skin_changer(-90f, "yes_skin");		
		}
		}
		else
		{
			// Revives the character: clears stun, windback and the busy flags and requests idle at
			// the stored target angle.
			if(action == "live")
			{
				my_ani.Stop();
				windback = false;
				
				im_stun = false;
				
				// "dead" can never match a built clip name, so the idle crossfade is sure to run.
				before_idle = "dead";
				target_action = "idle";
				iCanAttack = false;
				attack_busy = false;
				busy = false;
				dead = false;
			}
		}
	}
	
	/// <summary>
	/// Plays the "face_hurt" clip on my_ani.
	/// </summary>
	void face_hurt()
	{
		my_ani.GetComponent<Animation>().Play("face_hurt");
	}
	
	/// <summary>
	/// Plays the "face_normal" clip; anitime_hurtend calls it while alive.
	/// </summary>
	void face_normal()
	{
		my_ani.GetComponent<Animation>().Play("face_normal");
	}
	
	/** 래빗우먼 영역 **/
	
	/** 애니번호 에니메이션 이벤트 **/
	void anitime_attack() /** 공격일때 애니준비 **/
	{
		// Opens the hit window, except during the whirlwind return pass.
		if(whirlwind == true)
		{
			if(windback == false)
				iCanAttack = true;
		}
		else
			iCanAttack = true;
	}

	/// <summary>
	/// Animation event that closes the hit window.
	/// </summary>
	void anitime_attack_stop() /** 공격일때 애니가 끝나면 공격 모션 중지 **/
	{
		iCanAttack = false;
	}

	/// <summary>
	/// Animation event that stores its string in action_event.
	/// </summary>
	void anitime_event(string data) /** 액션필요에 따라 이벤트 넘버 삽입 **/
	{
		action_event = null;
		action_event = data;
	}

	/// <summary>
	/// Animation event with an empty body.
	/// </summary>
	void anitime_dead_doing() /** 죽었을 때 애니중에서 마지막붙일것 **/
	{

	}

	/// <summary>
	/// Animation event that requests the attack4 effect chosen by order_act, except during the
	/// whirlwind return pass.
	/// </summary>
	void anitime_eff_attack4()
	{
		if(whirlwind == true)
		{
			if(windback == false)
			{
				eff_data = attack4_effname;
				eff_call = true;
			}
		}
		else
		{
			eff_data = attack4_effname;
			eff_call = true;
		}
	}

	/** 에니메이션 타입 이벤트 **/
	void anitime_calleff(string data) /** 에니중간에 원하는 이팩트를 부름 **/
	{
		// Any effect name can be requested here; the t test key sends "stun".
		eff_data = data;
		eff_call = true;
	}
	
	/// <summary>
	/// Animation event at the end of an attack. It closes the hit window and stops the clip. While
	/// alive it also frees attack_busy and promotes any queued next_* into the target fields, which
	/// Update plays next frame. busy is untouched, and action_event is cleared.
	/// </summary>
	void anitime_attackend() /** 공격이 끝나면 기본모션으로 강제 교체 **/
	{
		iCanAttack = false;
		
		if(dead == false)
		{
			my_ani.Stop(now_ani_name);
			attack_busy = false;
			
			if(next_action != "none")
			{	
				target_right = next_right;
				target_angle = next_angle;
				target_action = next_action;
				next_action = "none";
			}
		}
		else
		{
			my_ani.Stop(now_ani_name);
		}	
		action_event = null;
	}
	
	/// <summary>
	/// Animation event at the end of idle_attack. While alive it stops the clip, requests the
	/// queued action or else plain idle, and frees both attack_busy and busy. It does not change
	/// iCanAttack.
	/// </summary>
	void anitime_idleattackend() /** 공격이 끝나면 기본모션으로 강제 교체 **/
	{
		if(dead == false)
		{
			my_ani.Stop(now_ani_name);
			
			if(next_action != "none")
			{	
				target_right = next_right;
				target_angle = next_angle;
				target_action = next_action;
				next_action = "none";
			}
			else
			{	
				target_action = "idle";
				next_action = "none";
			}
			attack_busy = false;
			busy = false;
		}
		else
		{
			my_ani.Stop(now_ani_name);
		}	
		action_event = null;
	}
	
	/// <summary>
	/// Animation event that returns the face to face_normal unless dead.
	/// </summary>
	void anitime_hurtend() /** 피격이 끝나면 기본모션으로 강제 교체 **/
	{
		if(dead == false)
		{
			face_normal();
		}
	}
	
	/// <summary>
	/// Animation event with an empty body.
	/// </summary>
	void anitime_aniend() /** 기본모션이 끝나면 에니메이션 강제 교체용 **/
	{
	}
					
	/// <summary>
	/// Animation event that stores its string in effect_event.
	/// </summary>
	void anitime_effect(string data) /** 에니중간에 원하는 이팩트를 부름 **/
	{
		effect_event = null;
		effect_event = data;
	}
	
	
	/** 에니스트링 타입 이벤트 **/
	void anitime_middle_idle() /** idle의 중간에 들어감  **/
	{
		if(dead == false)
		{

		}
	}
						   
	/// <summary>
	/// Animation event that ends an attack early. Without whirlwind, it closes the hit window,
	/// stops the clip, frees attack_busy, restores the im_right scale and re-orders now_idle at
	/// real_my_angle. With whirlwind, the first call sets windback and orders attack4 at a return
	/// angle from real_attack_angle. For example, 100 gives 240, which order_act uses for the
	/// effect name before it swaps in the quadrant angle. The second call clears windback and goes
	/// back to idle the same way. Both re-orders need target_action to be "none".
	/// </summary>
	void anitime_reset_idle() /** 공격모션을 뛰쳐나올때 idle연결용 **/
	{
		if(dead == false)
		{
			if(whirlwind == false)
			{
				iCanAttack = false;
				my_ani.Stop(now_ani_name);
				attack_busy = false;
				
				if(im_right == true)
					my_transform.localScale = new Vector3(1,1,1);
				else
					my_transform.localScale = new Vector3(-1,1,1);					
				
				order_act(real_my_angle, now_idle);
			}
			else
			{
				if(windback == false)
				{	
					if(real_attack_angle == 360f)
					{
						temp_angle = 179f;
					}
					else if(real_attack_angle >= 0f && real_attack_angle < 22.5f) {temp_angle = 179f;}
					else if(real_attack_angle >= 22.5f && real_attack_angle < 67.5f) {temp_angle = 200f;}
					else if(real_attack_angle >= 67.5f && real_attack_angle < 112.5f) {temp_angle = 240f;}
					else if(real_attack_angle >= 112.5f && real_attack_angle < 157.5f) {temp_angle = 290f;}
					else if(real_attack_angle >= 157.5f && real_attack_angle < 180f) {temp_angle = 330f;}
					
					else if(real_attack_angle >= 180f && real_attack_angle < 202.5f) {temp_angle = 359f;}
					else if(real_attack_angle >= 202.5f && real_attack_angle < 247.5f) {temp_angle = 0f;}
					else if(real_attack_angle >= 247.5f && real_attack_angle < 292.5f) {temp_angle = 25f;}
					else if(real_attack_angle >= 292.5f && real_attack_angle < 337.5f) {temp_angle = 70f;}
					else if(real_attack_angle >= 337.5f && real_attack_angle < 360f) {temp_angle = 120f;}
					
					windback = true;
					my_ani.Stop(now_ani_name);
					attack_busy = false;
					order_act(temp_angle, "attack4");
				}
				else
				{
						windback = false;
					
					iCanAttack = false;
					my_ani.Stop(now_ani_name);
					attack_busy = false;
					
					if(im_right == true)
						my_transform.localScale = new Vector3(1,1,1);
					else
						my_transform.localScale = new Vector3(-1,1,1);					
					
					order_act(real_my_angle, now_idle);
				}
			}
		}
	}
}
