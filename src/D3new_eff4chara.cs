/*
 * Turns named effect requests for one character into layered sprite effects started through a
 * shared D3eff_manager. special_eff_order picks a category (player, monster, boss, screen) and an
 * effect name, then calls eff_subcall once per part with a base size times re_scale, a small z
 * offset and a start delay. eff_subcall loads that part's texture and text asset from Resources,
 * works out position and facing, and passes everything to eff_manager.call_effect with my_script
 * as the first argument. set_angle turns a free angle into a side flag and rotation in temp_right
 * and temp_angle, which branches read right after calling it. Long-running effects are tracked by
 * flag and script field pairs that the loop_eff_*_stop methods clear and stop, and several *_off
 * orders call those stops before spawning a closing burst.
 */
using UnityEngine;

public class D3new_eff4chara : MonoBehaviour
{
	/// <summary>
	/// When true, Update maps the keys q through p to sample orders. GetKeyDown is true only on the
	/// frame a key goes down, and the else-if chain lets at most one key of this block through per
	/// frame.
	/// </summary>
	public bool test_key;
	/// <summary>
	/// Second set of sample bindings reusing q, w, e, r, t and y, so with both flags on a single
	/// press runs one order from each block.
	/// </summary>
	public bool test_key2;

	/// <summary>
	/// Parent handed to call_effect for parts anchored to the character: every "in_follow" part
	/// except walk_type1, plus the jelly, kingjelly and "_alone" parts and boss_skill_fireball_off,
	/// which use "all_off".
	/// </summary>
	public Transform my_trans;
	/// <summary>
	/// Parent for free-standing parts such as screen light, walk marks, smoke, hits and spawn
	/// circles, which mostly use the "all_off" mode.
	/// </summary>
	public Transform eff_trans;

	/// <summary>
	/// Every effect goes through this manager, so a null reference here makes each order throw at
	/// its first call_effect. Its img_white_block, img_walk1 and txt_walk1 fields also supply
	/// assets that are not loaded through get_img or get_text.
	/// </summary>
	public D3eff_manager eff_manager;
	/// <summary>
	/// Sent as the first argument of every call_effect call; the public loop flag and script fields
	/// below can be reached through it.
	/// </summary>
	public D3new_eff4chara my_script;

	/// <summary>
	/// One shared flag/script slot stopped by loop_eff_stop. The skill_slow_off, skill_tired_off,
	/// trap_*_off, target_candle_off and skill_fireball_off orders all stop this same slot.
	/// </summary>
	public bool get_loop;
	/// <summary>
	/// Must be non-null whenever get_loop is true, because loop_eff_stop calls effect_stop on it
	/// without a null check.
	/// </summary>
	public D3eff_play get_loop_script;

	/// <summary>
	/// Checked by loop_eff_stun_stop, which the monster eff_stun_off order runs before its dark
	/// smoke.
	/// </summary>
	public bool monster_get_loop_stun;
	public D3eff_play monster_get_loop_script_stun;

	/// <summary>
	/// Set true at the end of the eff_wing_on branch of eff_subcall. A second eff_wing_on while
	/// this is true stops the running pair first, so at most one pair is tracked at a time.
	/// </summary>
	public bool player_get_loop_wing;
	/// <summary>
	/// Replaced by a new two-slot array on every eff_wing_on, and the slots start null.
	/// loop_eff_wing_stop calls effect_stop on slot 0 and slot 1, so both must hold scripts by the
	/// time it runs.
	/// </summary>
	public D3eff_play[] player_get_loop_script_wing;

	/// <summary>
	/// Checked by loop_eff_shield_stop, which the player eff_shield_off order runs before it
	/// replays the ring and burst.
	/// </summary>
	public bool player_get_loop_shield;
	public D3eff_play player_get_loop_script_shield;

	/// <summary>
	/// Checked by loop_eff_tired_stop. The player eff_tired_off order does nothing except call that
	/// stop.
	/// </summary>
	public bool player_get_loop_tired;
	public D3eff_play player_get_loop_script_tired;

	/// <summary>
	/// Scratch position that each eff_subcall branch sets before its call_effect. laser_beam and
	/// laser_beam_under overwrite it between their two calls to move the second part 0.01 lower in
	/// z.
	/// </summary>
	private Vector3 temp_pos;

	/// <summary>
	/// Horizontal offset applied by the sign of temp_right: with side_factor 0.5 and temp_right -1,
	/// x moves by -0.5. Only branches whose position depends on temp_right use it.
	/// </summary>
	public float side_factor;
	/// <summary>
	/// Vertical lift added to y by most character-anchored parts; boss_warning_attack adds it
	/// twice. With center_factor 1.2 and pos.y 0, a part sits at y 1.2, and the warning sits at
	/// 2.4.
	/// </summary>
	public float center_factor;

	/// <summary>
	/// Scratch holders for the asset most recently returned by get_img and get_text. Each branch
	/// reloads them before use, so no value carries over between calls.
	/// </summary>
	private Texture load_img;
	private TextAsset load_txt;

	/// <summary>
	/// Outputs of set_angle: temp_right is 1 or -1 for the side and temp_angle is the rotation that
	/// gets passed on. If set_angle matches no range, for example for a negative angle, both keep
	/// their previous values.
	/// </summary>
	private int temp_right;
	private float temp_angle;
	private int i;
	private float inn_angle;


	/// <summary>
	/// Polled every frame. The sample orders pass re_scale 3 to 8, so for example "q" under
	/// test_key draws circle_purple at 0.15 × 3 = 0.45.
	/// </summary>
	void Update ()
	{
		// Nothing else in Update runs unless one of the two flags is set, so with both off the
		// method does no work.
		if( test_key )
		{
			if( Input.GetKeyDown("q") )
			{
				// One key can fire several orders in a single frame; these two land at z -1 and z
				// 1 on the same x and y.
				special_eff_order( "player" , "good_alive" , new Vector3( 0f , 0f , -1f ) , 1 , 0f , 3f ) ;
				special_eff_order( "player" , "chara_skill_under" , new Vector3( 0f , 0f , 1f ) , 1 , 0f , 3f ) ;
			}
			else if( Input.GetKeyDown("w") )
			{
				// The boss sample orders pass direction -1 and re_scale 8; most boss parts lift
				// pos by center_factor and ignore the facing when choosing a position.
				special_eff_order( "boss" , "trap_slow_off" , new Vector3( 0f , 0f , 1f ) , -1 , 0f , 8f ) ;
			}
			else if( Input.GetKeyDown("e") )
			{
				special_eff_order( "boss" , "trap_tired" , new Vector3( 0f , 0f , 1f ) , -1 , 0f , 8f ) ;
			}
			else if( Input.GetKeyDown("r") )
			{
				special_eff_order( "boss" , "trap_tired_off" , new Vector3( 0f , 0f , 1f ) , -1 , 0f , 8f ) ;
			}
			else if( Input.GetKeyDown("t") )
			{
				special_eff_order( "boss" , "trap_twin" , new Vector3( 0f , 0f , 1f ) , -1 , 0f , 8f ) ;
			}
			else if( Input.GetKeyDown("y") )
			{
				special_eff_order( "boss" , "trap_twin_off" , new Vector3( 0f , 0f , 1f ) , -1 , 0f , 8f ) ;
			}
			else if( Input.GetKeyDown("u") )
			{
				special_eff_order( "boss" , "skill_slow" , new Vector3( 0f , 0f , 1f ) , -1 , 0f , 8f ) ;
			}
			else if( Input.GetKeyDown("i") )
			{
				special_eff_order( "boss" , "skill_slow_off" , new Vector3( 0f , 0f , 1f ) , -1 , 0f , 8f ) ;
			}
			else if( Input.GetKeyDown("o") )
			{
				special_eff_order( "player" , "good_get_time" , new Vector3( 0f , 0f , -1f ) , 1 , 0f , 3f ) ;
			}
			else if( Input.GetKeyDown("p") )
			{
				// walk_type1 at (8, 9, 0): special_eff_order passes angle 90, eff_subcall adds 45
				// to get 135, and the size 0.04 × 3 = 0.12 is halved to 0.06.
				special_eff_order( "player" , "walk_type1" , new Vector3( 8f , 9f , 0f ) , 1 , 0f , 3f ) ;
			}
		}
		// This block is not an else of the test_key block, so when both flags are true both blocks
		// run in the same frame.
		if( test_key2 )
		{
			if( Input.GetKeyDown("q") )
			{
				// Starts the "loop_tired" effect. The "w" key below runs eff_tired_off, which
				// stops it through loop_eff_tired_stop only when player_get_loop_tired is true.
				special_eff_order( "player" , "eff_tired_on" , new Vector3( 0f , 0f , -1f ) , -1 , 0f , 5f ) ;
			}
			else if( Input.GetKeyDown("w") )
			{
				special_eff_order( "player" , "eff_tired_off" , new Vector3( 0f , 0f , -1f ) , -1 , 0f , 6f ) ;
			}
			else if( Input.GetKeyDown("e") )
			{
				// Eight arrows through boss_arrow_shot360. With add_angle 0, set_angle gives
				// temp_angle 90, so the arrows point at 90, 135 and so on up to 405 degrees, each
				// starting 0.05 s after the previous one.
				special_eff_order( "boss" , "arrow1_360way" , new Vector3( 0f , 0f , -1f ) , -1 , 0f , 6.5f ) ;
			}
			else if( Input.GetKeyDown("r") )
			{
				special_eff_order( "boss" , "skill_slow" , new Vector3( 0f , 0f , 0.1f ) , -1 , 0f , 8f ) ;
			}
			else if( Input.GetKeyDown("t") )
			{
				special_eff_order( "boss" , "skill_slow_off" , new Vector3( 0f , 0f , 0.1f ) , -1 , 0f , 8f ) ;
			}
			else if( Input.GetKeyDown("y") )
			{
				// Trace with add_angle 120: the dash body gets set_angle(120) = right side with
				// temp_angle -30. The three twinkles use 120, 110 and 130, giving -30, -20 and
				// -40, and each is turned +90 to 60, 70 and 50.
				special_eff_order( "boss" , "skill_dash" , new Vector3( 0f , 0f , -1f ) , -1 , 120f , 8f ) ;
			}
		}
	}


	public void eff_order( string order , string order2 )
	{
		if( order == "effect" )
		{
		}
		else if( order == "buff" )
		{
		}
	}




	/// <summary>
	/// Dispatches on order (the category) and then on order2 (the effect name); an unknown pair
	/// starts nothing. re_scale multiplies each part's base size, add_angle reaches only the parts
	/// that forward it, and to_layer and to_sort pass through unchanged except where a part fixes
	/// them to 0. Parts of one effect are separated by lowering z in 0.01 steps, and the float
	/// before to_layer in each eff_subcall call is a start delay in seconds.
	/// </summary>
	public void special_eff_order( string order , string order2 , Vector3 pos , int direction , float add_angle , float re_scale = 1f , int to_layer = 0 , int to_sort = 0 )
	{
		//**** player

		if( order == "player" )
		{
			// Three parts: a ring at pos, a shine 0.01 lower in z and a twinkle 0.02 lower, with
			// the last two starting 0.2 s late. With re_scale 2 the sizes become 0.3, 0.6 and 0.3.
			if( order2 == "good_get_score" )
			{
				eff_subcall( "effect" , "circle_purple" , string.Empty , new Vector3( pos.x , pos.y , pos.z ) , direction , 0f , 0.15f * re_scale , 0f , to_layer , to_sort ) ;
				eff_subcall( "effect" , "shiny_purple" , string.Empty , new Vector3( pos.x , pos.y , pos.z - 0.01f ) , direction , 0f , 0.3f * re_scale , 0.2f , to_layer , to_sort ) ;
				eff_subcall( "effect" , "twinkle_purple" , string.Empty , new Vector3( pos.x , pos.y , pos.z - 0.02f ) , direction , 0f , 0.15f * re_scale , 0.2f , to_layer , to_sort ) ;
			}

			else if( order2 == "good_alive" )
			{
				// Heart pickup: the heart sits at z - 0.03, below the twinkle's -0.02, and starts
				// after 0.1 s while the twinkle waits 0.2 s. alive_heart ignores the direction and
				// angle passed here and always faces upright on the right.
				eff_subcall( "effect" , "circle_purple" , string.Empty , new Vector3( pos.x , pos.y , pos.z ) , direction , 0f , 0.15f * re_scale , 0f , to_layer , to_sort ) ;
				eff_subcall( "effect" , "alive_heart" , string.Empty , new Vector3( pos.x , pos.y , pos.z - 0.03f ) , direction , 0f , 0.1f * re_scale , 0.1f , to_layer , to_sort ) ;
				eff_subcall( "effect" , "twinkle_purple" , string.Empty , new Vector3( pos.x , pos.y , pos.z - 0.02f ) , direction , 0f , 0.15f * re_scale , 0.2f , to_layer , to_sort ) ;
			}

			else if( order2 == "chara_skill" )
			{
				// Same ring and twinkle frame as good_alive, with the chara_skill upper image in
				// the middle. That part picks its own random rotation inside eff_subcall, so
				// add_angle is not forwarded.
				eff_subcall( "effect" , "circle_purple" , string.Empty , new Vector3( pos.x , pos.y , pos.z ) , direction , 0f , 0.15f * re_scale , 0f , to_layer , to_sort ) ;
				eff_subcall( "effect" , "chara_skill" , string.Empty , new Vector3( pos.x , pos.y , pos.z - 0.03f ) , direction , 0f , 0.25f * re_scale , 0.1f , to_layer , to_sort ) ;
				eff_subcall( "effect" , "twinkle_purple" , string.Empty , new Vector3( pos.x , pos.y , pos.z - 0.02f ) , direction , 0f , 0.15f * re_scale , 0.2f , to_layer , to_sort ) ;
			}

			else if( order2 == "chara_skill_under" )
			{
				// Lower half of the skill effect only, as a single part 0.01 below pos in z with
				// no delay.
				eff_subcall( "effect" , "chara_skill_under" , string.Empty , new Vector3( pos.x , pos.y , pos.z - 0.01f ) , direction , 0f , 0.2f * re_scale , 0f , to_layer , to_sort ) ;
			}

			else if( order2 == "good_get_enter" )
			{
				// Green two-part variant: ring and shine only, with the shine at 0.15 instead of
				// the purple 0.3 and starting after 0.2 s.
				eff_subcall( "effect" , "circle_green" , string.Empty , new Vector3( pos.x , pos.y , pos.z ) , direction , 0f , 0.15f * re_scale , 0f , to_layer , to_sort ) ;
				eff_subcall( "effect" , "shiny_green" , string.Empty , new Vector3( pos.x , pos.y , pos.z - 0.01f ) , direction , 0f , 0.15f * re_scale , 0.2f , to_layer , to_sort ) ;
			}

			else if( order2 == "good_get_heart" )
			{
				// The heart icon itself is given layer 0 and sort 0 whatever the caller passed,
				// while the shine and twinkle keep to_layer and to_sort.
				eff_subcall( "effect" , "heart" , string.Empty , new Vector3( pos.x , pos.y , pos.z ) , direction , 0f , 0.05f * re_scale , 0f , 0 , 0 ) ;
				eff_subcall( "effect" , "shiny_purple" , string.Empty , new Vector3( pos.x , pos.y , pos.z - 0.01f ) , direction , 0f , 0.3f * re_scale , 0.2f , to_layer , to_sort ) ;
				eff_subcall( "effect" , "twinkle_purple" , string.Empty , new Vector3( pos.x , pos.y , pos.z - 0.02f ) , direction , 0f , 0.15f * re_scale , 0.2f , to_layer , to_sort ) ;
			}
			else if( order2 == "good_get_shield" )
			{
				// Same three-part pattern as good_get_heart with the shield icon at 0.07, again
				// fixed to layer 0 and sort 0.
				eff_subcall( "effect" , "shield" , string.Empty , new Vector3( pos.x , pos.y , pos.z ) , direction , 0f , 0.07f * re_scale , 0f , 0 , 0 ) ;
				eff_subcall( "effect" , "shiny_purple" , string.Empty , new Vector3( pos.x , pos.y , pos.z - 0.01f ) , direction , 0f , 0.3f * re_scale , 0.2f , to_layer , to_sort ) ;
				eff_subcall( "effect" , "twinkle_purple" , string.Empty , new Vector3( pos.x , pos.y , pos.z - 0.02f ) , direction , 0f , 0.15f * re_scale , 0.2f , to_layer , to_sort ) ;
			}
			else if( order2 == "good_get_wing" )
			{
				// Two wing parts with fixed facings 1 and -1 instead of direction, which produces
				// a mirrored pair; the caller's direction still reaches the shine and twinkle.
				eff_subcall( "effect" , "wing" , string.Empty , new Vector3( pos.x , pos.y , pos.z ) , 1 , 0f , 0.06f * re_scale , 0f , to_layer , to_sort ) ;
				eff_subcall( "effect" , "wing" , string.Empty , new Vector3( pos.x , pos.y , pos.z ) , -1 , 0f , 0.06f * re_scale , 0f , to_layer , to_sort ) ;
				eff_subcall( "effect" , "shiny_purple" , string.Empty , new Vector3( pos.x , pos.y , pos.z - 0.01f ) , direction , 0f , 0.3f * re_scale , 0.2f , to_layer , to_sort ) ;
				eff_subcall( "effect" , "twinkle_purple" , string.Empty , new Vector3( pos.x , pos.y , pos.z - 0.02f ) , direction , 0f , 0.15f * re_scale , 0.2f , to_layer , to_sort ) ;
			}
			else if( order2 == "good_get_time" )
			{
				// Passes 90 as the angle. The time branch of eff_subcall forwards it unchanged to
				// two call_effects, one for each of its text assets.
				eff_subcall( "effect" , "time" , string.Empty , new Vector3( pos.x , pos.y , pos.z ) , direction , 90f , 0.05f * re_scale , 0f , to_layer , to_sort ) ;
				eff_subcall( "effect" , "shiny_purple" , string.Empty , new Vector3( pos.x , pos.y , pos.z - 0.01f ) , direction , 0f , 0.3f * re_scale , 0.2f , to_layer , to_sort ) ;
				eff_subcall( "effect" , "twinkle_purple" , string.Empty , new Vector3( pos.x , pos.y , pos.z - 0.02f ) , direction , 0f , 0.15f * re_scale , 0.2f , to_layer , to_sort ) ;
			}

			else if( order2 == "bad_hit" )
			{
				// boom_color at 0.3 with no delay, then two linehit parts after 0.1 s. Each
				// linehit rolls its own random angle and side, so the two lines usually differ in
				// both rotation and x position.
				eff_subcall( "effect" , "boom_color" , string.Empty , new Vector3( pos.x , pos.y , pos.z ) , direction , 0f , 0.3f * re_scale , 0f , to_layer , to_sort ) ;
				eff_subcall( "effect" , "ht_special_linehit" , string.Empty , new Vector3( pos.x , pos.y , pos.z - 0.01f ) , direction , 0f , 0.2f * re_scale , 0.1f , to_layer , to_sort ) ;
				eff_subcall( "effect" , "ht_special_linehit" , string.Empty , new Vector3( pos.x , pos.y , pos.z - 0.01f ) , direction , 0f , 0.2f * re_scale , 0.1f , to_layer , to_sort ) ;
			}
			else if( order2 == "walk_type1" )
			{
				// Passes 90 as the angle; eff_subcall then adds 45 and halves the size.
				eff_subcall( "effect" , "walk_type1" , string.Empty , new Vector3( pos.x , pos.y , pos.z ) , direction , 90f , 0.04f * re_scale , 0f , to_layer , to_sort ) ;
			}

			else if( order2 == "eff_wing_on" )
			{
				// order3 "_on" makes eff_subcall load eff_txt_on_left and eff_txt_on_right for the
				// two halves of the looping wing.
				eff_subcall( "effect" , "eff_wing_on" , "_on" , new Vector3( pos.x , pos.y , pos.z ) , direction , add_angle , 0.2f * re_scale , 0f , to_layer , to_sort ) ;
			}
			else if( order2 == "eff_wing_off" )
			{
				// The running wing pair is stopped before the closing animation is spawned;
				// eff_subcall then loads eff_txt_off for both mirrored halves.
				loop_eff_wing_stop() ;
				eff_subcall( "effect" , "eff_wing_off" , "_off" , new Vector3( pos.x , pos.y , pos.z ) , direction , add_angle , 0.2f * re_scale , 0f , to_layer , to_sort ) ;
			}
			else if( order2 == "eff_tired_on" )
			{
				// Very small base size of 0.02 with the caller's add_angle; the effect runs with
				// the style "loop_tired".
				eff_subcall( "effect" , "eff_tired_on" , string.Empty , new Vector3( pos.x , pos.y , pos.z ) , direction , add_angle , 0.02f * re_scale , 0f , to_layer , to_sort ) ;
			}
			else if( order2 == "eff_tired_off" )
			{
				// No new effect is started here; the tracked tired loop is only stopped.
				loop_eff_tired_stop() ;
			}

			else if( order2 == "eff_shield_on" )
			{
				// Ring at z - 0.02, the one-shot shield burst at z - 0.01 (its branch loads
				// eff_txt2), then the looping shield at pos. Only the loop receives add_angle.
				eff_subcall( "effect" , "dco_cl_bigger01" , "_w_to_r" , new Vector3( pos.x , pos.y , pos.z - 0.02f ) , direction , 0f , 0.1f * re_scale , 0f , to_layer , to_sort ) ;
				eff_subcall( "effect" , "eff_shield_off" , string.Empty , new Vector3( pos.x , pos.y , pos.z - 0.01f ) , direction , 0f , 0.1f * re_scale , 0f , to_layer , to_sort ) ;
				eff_subcall( "effect" , "eff_shield_on" , string.Empty , new Vector3( pos.x , pos.y , pos.z ) , direction , add_angle , 0.1f * re_scale , 0f , to_layer , to_sort ) ;
			}
			else if( order2 == "eff_shield_off" )
			{
				// Stops the tracked shield loop first, then replays the same ring and burst as
				// eff_shield_on without starting a new loop.
				loop_eff_shield_stop() ;
				eff_subcall( "effect" , "dco_cl_bigger01" , "_w_to_r" , new Vector3( pos.x , pos.y , pos.z - 0.02f ) , direction , 0f , 0.1f * re_scale , 0f , to_layer , to_sort ) ;
				eff_subcall( "effect" , "eff_shield_off" , string.Empty , new Vector3( pos.x , pos.y , pos.z - 0.01f ) , direction , 0f , 0.1f * re_scale , 0f , to_layer , to_sort ) ;
			}
		}

		//**** monster

		else if( order == "monster" )
		{
			// Circle at pos and light 0.01 lower in z after 0.3 s. Both branches roll a random
			// angle in eff_subcall, so each part lands side_factor to the left or to the right of
			// pos.
			if( order2 == "marsh_spawn" )
			{
				eff_subcall( "effect" , "mon_marsh_spawn_circle" , string.Empty , new Vector3( pos.x , pos.y , pos.z ) , direction , 0f , 0.15f * re_scale , 0f , to_layer , to_sort ) ;
				eff_subcall( "effect" , "mon_marsh_spawn_light" , string.Empty , new Vector3( pos.x , pos.y , pos.z - 0.01f ) , direction , 0f , 0.25f * re_scale , 0.3f , to_layer , to_sort ) ;
			}
			else if( order2 == "marsh_spawn_smoke" )
			{
				// Two smoke parts with identical arguments still differ, because each rolls its
				// own random angle and side.
				eff_subcall( "effect" , "mon_marsh_spawn_smoke" , string.Empty , new Vector3( pos.x , pos.y , pos.z ) , direction , 0f , 0.2f * re_scale , 0f , to_layer , to_sort ) ;
				eff_subcall( "effect" , "mon_marsh_spawn_smoke" , string.Empty , new Vector3( pos.x , pos.y , pos.z ) , direction , 0f , 0.2f * re_scale , 0f , to_layer , to_sort ) ;
				eff_subcall( "effect" , "mon_marsh_spawn_light2" , string.Empty , new Vector3( pos.x , pos.y , pos.z - 0.01f ) , direction , 0f , 0.2f * re_scale , 0f , to_layer , to_sort ) ;
			}
			
			// A separate if chain begins here, but every effect name in this block is distinct, so
			// at most one branch of the monster block runs per call.
			if( order2 == "mon_spawn" )
			{
				// Uses summon_mon's own circle at 0.1 and reuses the marsh light from marsh_spawn.
				eff_subcall( "effect" , "summon_mon" , string.Empty , new Vector3( pos.x , pos.y , pos.z ) , direction , 0f , 0.1f * re_scale , 0f , to_layer , to_sort ) ;
				eff_subcall( "effect" , "mon_marsh_spawn_light" , string.Empty , new Vector3( pos.x , pos.y , pos.z - 0.01f ) , direction , 0f , 0.25f * re_scale , 0.3f , to_layer , to_sort ) ;
			}
			else if( order2 == "mon_spawn_smoke" )
			{
				eff_subcall( "effect" , "mon_marsh_spawn_smoke" , string.Empty , new Vector3( pos.x , pos.y , pos.z ) , direction , 0f , 0.2f * re_scale , 0f , to_layer , to_sort ) ;
				eff_subcall( "effect" , "mon_marsh_spawn_smoke" , string.Empty , new Vector3( pos.x , pos.y , pos.z ) , direction , 0f , 0.2f * re_scale , 0f , to_layer , to_sort ) ;
				eff_subcall( "effect" , "mon_marsh_spawn_light2" , string.Empty , new Vector3( pos.x , pos.y , pos.z - 0.01f ) , direction , 0f , 0.2f * re_scale , 0f , to_layer , to_sort ) ;
			}
			
			// Starts a third chain in this block. The bomb circle is 0.08 and placed at pos
			// without a side offset, because summon_bomb's branch does not call set_angle.
			if( order2 == "bomb_spawn" )
			{
				eff_subcall( "effect" , "summon_bomb" , string.Empty , new Vector3( pos.x , pos.y , pos.z ) , direction , 0f , 0.08f * re_scale , 0f , to_layer , to_sort ) ;
				// Here the light is placed 0.01 higher in z (pos.z + 0.01), the opposite of the
				// marsh and mon spawn orders.
				eff_subcall( "effect" , "mon_marsh_spawn_light" , string.Empty , new Vector3( pos.x , pos.y , pos.z + 0.01f ) , direction , 0f , 0.25f * re_scale , 0.3f , to_layer , to_sort ) ;
			}
			else if( order2 == "bomb_spawn_smoke" )
			{
				eff_subcall( "effect" , "mon_marsh_spawn_smoke" , string.Empty , new Vector3( pos.x , pos.y , pos.z ) , direction , 0f , 0.2f * re_scale , 0f , to_layer , to_sort ) ;
				eff_subcall( "effect" , "mon_marsh_spawn_smoke" , string.Empty , new Vector3( pos.x , pos.y , pos.z ) , direction , 0f , 0.2f * re_scale , 0f , to_layer , to_sort ) ;
				eff_subcall( "effect" , "mon_marsh_spawn_light2" , string.Empty , new Vector3( pos.x , pos.y , pos.z - 0.01f ) , direction , 0f , 0.2f * re_scale , 0f , to_layer , to_sort ) ;
			}
			
			else if( order2 == "common_dead" )
			{
				// Two random smokes plus twinkle_dead at z - 0.02. twinkle_dead reuses the purple
				// twinkle assets but stays exactly at pos without center_factor.
				eff_subcall( "effect" , "common_dead_smoke" , string.Empty , new Vector3( pos.x , pos.y , pos.z ) , direction , 0f , 0.15f * re_scale , 0f , to_layer , to_sort ) ;
				eff_subcall( "effect" , "common_dead_smoke" , string.Empty , new Vector3( pos.x , pos.y , pos.z ) , direction , 0f , 0.15f * re_scale , 0f , to_layer , to_sort ) ;
				eff_subcall( "effect" , "twinkle_dead" , string.Empty , new Vector3( pos.x , pos.y , pos.z - 0.02f ) , direction , 0f , 0.1f * re_scale , 0f , to_layer , to_sort ) ;
			}
			else if( order2 == "eff_stun_on" )
			{
				// Starts the "loop_stun" effect with add_angle, plus one smoke that follows the
				// character at a random angle.
				eff_subcall( "effect" , "eff_stun_on" , string.Empty , new Vector3( pos.x , pos.y , pos.z ) , direction , add_angle , 0.2f * re_scale , 0f , to_layer , to_sort ) ;
				eff_subcall( "effect" , "common_dead_smoke_follow" , string.Empty , new Vector3( pos.x , pos.y , pos.z ) , direction , 0f , 0.15f * re_scale , 0f , to_layer , to_sort ) ;
			}
			else if( order2 == "eff_stun_off" )
			{
				// Stops the tracked stun loop, then spawns a follow-mode smoke using eff_txt_dark.
				loop_eff_stun_stop() ;
				eff_subcall( "effect" , "mon_marsh_spawn_smoke_follow" , "_dark" , new Vector3( pos.x , pos.y , pos.z ) , direction , 0f , 0.15f * re_scale , 0f , to_layer , to_sort ) ;
			}
		}

		//**** boss

		else if( order == "boss" )
		{
			// Single arrow. add_angle goes through set_angle, so 30 becomes temp_angle 60 on the
			// right side, and 250 becomes -20 on the left.
			if( order2 == "arrow1_1way" )
			{
				eff_subcall( "effect" , "boss_arrow1" , string.Empty , new Vector3( pos.x , pos.y , pos.z ) , direction , add_angle , 0.15f * re_scale , 0f , to_layer , to_sort ) ;
			}
			else if( order2 == "arrow1_manyway" )
			{
				// order3 "_many" selects eff_txt_many for all five staggered arrows of
				// boss_arrow_shot1.
				eff_subcall( "effect" , "boss_arrow_shot1" , "_many" , new Vector3( pos.x , pos.y , pos.z ) , direction , add_angle , 0.15f * re_scale , 0f , to_layer , to_sort ) ;
			}
			else if( order2 == "arrow1_360way" )
			{
				// order3 "_360" selects eff_txt_360 for the eight arrows of boss_arrow_shot360.
				eff_subcall( "effect" , "boss_arrow_shot360" , "_360" , new Vector3( pos.x , pos.y , pos.z ) , direction , add_angle , 0.15f * re_scale , 0f , to_layer , to_sort ) ;
			}
			else if( order2 == "warning_attack" )
			{
				// Base size 0.03. The warning is always drawn at angle 0, but add_angle still
				// picks which side it is offset to.
				eff_subcall( "effect" , "boss_warning_attack" , string.Empty , new Vector3( pos.x , pos.y , pos.z ) , direction , add_angle , 0.03f * re_scale , 0f , to_layer , to_sort ) ;
			}
			else if( order2 == "skill_dash" )
			{
				eff_subcall( "effect" , "boss_dash" , string.Empty , new Vector3( pos.x , pos.y , pos.z ) , direction , add_angle , 0.2f * re_scale , 0f , to_layer , to_sort ) ;
				eff_subcall( "effect" , "boss_dash_twinkle" , string.Empty , new Vector3( pos.x , pos.y , pos.z ) , direction , add_angle , 0.05f * re_scale , 0f , to_layer , to_sort ) ;
				// The flanking twinkles sit 10 degrees either side of add_angle and start 0.15 s
				// and 0.3 s after the first one.
				eff_subcall( "effect" , "boss_dash_twinkle" , string.Empty , new Vector3( pos.x , pos.y , pos.z ) , direction , add_angle - 10f , 0.05f * re_scale , 0.15f , to_layer , to_sort ) ;
				eff_subcall( "effect" , "boss_dash_twinkle" , string.Empty , new Vector3( pos.x , pos.y , pos.z ) , direction , add_angle + 10f , 0.05f * re_scale , 0.3f , to_layer , to_sort ) ;
			}
			else if( order2 == "skill_bomb_deco" )
			{
				// Two rings: bigger_02 with eff_txt_r_to_d at pos and size 0.2, then bigger_01
				// with eff_txt_w_to_r 0.01 lower in z at size 0.22.
				eff_subcall( "effect" , "dco_cl_bigger02" , "_r_to_d" , new Vector3( pos.x , pos.y , pos.z ) , direction , 0f , 0.2f * re_scale , 0f , to_layer , to_sort ) ;
				eff_subcall( "effect" , "dco_cl_bigger01" , "_w_to_r" , new Vector3( pos.x , pos.y , pos.z - 0.01f ) , direction , 0f , 0.22f * re_scale , 0f , to_layer , to_sort ) ;
			}
			else if( order2 == "skill_slow_deco" )
			{
				eff_subcall( "effect" , "dco_cl_bigger01" , "_w_to_r" , new Vector3( pos.x , pos.y , pos.z - 0.02f ) , direction , 0f , 0.2f * re_scale , 0f , to_layer , to_sort ) ;
			}
			else if( order2 == "skill_slow" )
			{
				// Three parts in this order: ring, on/off burst (eff_txt2), then the looping body.
				// The loop is the only part given add_angle.
				eff_subcall( "effect" , "dco_cl_bigger01" , "_w_to_r" , new Vector3( pos.x , pos.y , pos.z - 0.02f ) , direction , 0f , 0.2f * re_scale , 0f , to_layer , to_sort ) ;
				eff_subcall( "effect" , "boss_skill_slow_onoff" , string.Empty , new Vector3( pos.x , pos.y , pos.z - 0.01f ) , direction , 0f , 0.2f * re_scale , 0f , to_layer , to_sort ) ;
				eff_subcall( "effect" , "boss_skill_slow" , string.Empty , new Vector3( pos.x , pos.y , pos.z ) , direction , add_angle , 0.2f * re_scale , 0f , to_layer , to_sort ) ;
			}
			else if( order2 == "skill_slow_off" )
			{
				// The closing ring is 0.18 instead of 0.2. The shared get_loop slot is stopped
				// after the two closing parts have been requested.
				eff_subcall( "effect" , "dco_cl_bigger01" , "_w_to_r" , new Vector3( pos.x , pos.y , pos.z - 0.02f ) , direction , 0f , 0.18f * re_scale , 0f , to_layer , to_sort ) ;
				eff_subcall( "effect" , "boss_skill_slow_onoff" , string.Empty , new Vector3( pos.x , pos.y , pos.z - 0.01f ) , direction , 0f , 0.2f * re_scale , 0f , to_layer , to_sort ) ;
				loop_eff_stop() ;
			}
			else if( order2 == "skill_tired" )
			{
				// Uses the trap_tired asset branches rather than boss_skill_tired, so it produces
				// the same three parts as trap_tired below.
				eff_subcall( "effect" , "dco_cl_bigger01" , "_w_to_r" , new Vector3( pos.x , pos.y , pos.z - 0.02f ) , direction , 0f , 0.2f * re_scale , 0f , to_layer , to_sort ) ;
				eff_subcall( "effect" , "trap_tired_onoff" , string.Empty , new Vector3( pos.x , pos.y , pos.z - 0.01f ) , direction , 0f , 0.2f * re_scale , 0f , to_layer , to_sort ) ;
				eff_subcall( "effect" , "trap_tired" , string.Empty , new Vector3( pos.x , pos.y , pos.z ) , direction , add_angle , 0.2f * re_scale , 0f , to_layer , to_sort ) ;
			}
			else if( order2 == "skill_tired_off" )
			{
				eff_subcall( "effect" , "dco_cl_bigger01" , "_w_to_r" , new Vector3( pos.x , pos.y , pos.z - 0.02f ) , direction , 0f , 0.18f * re_scale , 0f , to_layer , to_sort ) ;
				eff_subcall( "effect" , "trap_tired_onoff" , string.Empty , new Vector3( pos.x , pos.y , pos.z - 0.01f ) , direction , 0f , 0.2f * re_scale , 0f , to_layer , to_sort ) ;
				loop_eff_stop() ;
			}
			else if( order2 == "trap_slow" )
			{
				// The trap orders follow the skill_slow pattern with their own asset folders: on
				// orders use sizes 0.2/0.2/0.2 and off orders 0.18/0.2 followed by loop_eff_stop.
				eff_subcall( "effect" , "dco_cl_bigger01" , "_w_to_r" , new Vector3( pos.x , pos.y , pos.z - 0.02f ) , direction , 0f , 0.2f * re_scale , 0f , to_layer , to_sort ) ;
				eff_subcall( "effect" , "trap_slow_onoff" , string.Empty , new Vector3( pos.x , pos.y , pos.z - 0.01f ) , direction , 0f , 0.2f * re_scale , 0f , to_layer , to_sort ) ;
				eff_subcall( "effect" , "trap_slow" , string.Empty , new Vector3( pos.x , pos.y , pos.z ) , direction , add_angle , 0.2f * re_scale , 0f , to_layer , to_sort ) ;
			}
			else if( order2 == "trap_slow_off" )
			{
				eff_subcall( "effect" , "dco_cl_bigger01" , "_w_to_r" , new Vector3( pos.x , pos.y , pos.z - 0.02f ) , direction , 0f , 0.18f * re_scale , 0f , to_layer , to_sort ) ;
				eff_subcall( "effect" , "trap_slow_onoff" , string.Empty , new Vector3( pos.x , pos.y , pos.z - 0.01f ) , direction , 0f , 0.2f * re_scale , 0f , to_layer , to_sort ) ;
				loop_eff_stop() ;
			}
			else if( order2 == "trap_tired" )
			{
				eff_subcall( "effect" , "dco_cl_bigger01" , "_w_to_r" , new Vector3( pos.x , pos.y , pos.z - 0.02f ) , direction , 0f , 0.2f * re_scale , 0f , to_layer , to_sort ) ;
				eff_subcall( "effect" , "trap_tired_onoff" , string.Empty , new Vector3( pos.x , pos.y , pos.z - 0.01f ) , direction , 0f , 0.2f * re_scale , 0f , to_layer , to_sort ) ;
				eff_subcall( "effect" , "trap_tired" , string.Empty , new Vector3( pos.x , pos.y , pos.z ) , direction , add_angle , 0.2f * re_scale , 0f , to_layer , to_sort ) ;
			}
			else if( order2 == "trap_tired_off" )
			{
				eff_subcall( "effect" , "dco_cl_bigger01" , "_w_to_r" , new Vector3( pos.x , pos.y , pos.z - 0.02f ) , direction , 0f , 0.18f * re_scale , 0f , to_layer , to_sort ) ;
				eff_subcall( "effect" , "trap_tired_onoff" , string.Empty , new Vector3( pos.x , pos.y , pos.z - 0.01f ) , direction , 0f , 0.2f * re_scale , 0f , to_layer , to_sort ) ;
				loop_eff_stop() ;
			}
			else if( order2 == "trap_twin" )
			{
				eff_subcall( "effect" , "dco_cl_bigger01" , "_w_to_r" , new Vector3( pos.x , pos.y , pos.z - 0.02f ) , direction , 0f , 0.2f * re_scale , 0f , to_layer , to_sort ) ;
				eff_subcall( "effect" , "trap_twin_onoff" , string.Empty , new Vector3( pos.x , pos.y , pos.z - 0.01f ) , direction , 0f , 0.2f * re_scale , 0f , to_layer , to_sort ) ;
				eff_subcall( "effect" , "trap_twin" , string.Empty , new Vector3( pos.x , pos.y , pos.z ) , direction , add_angle , 0.2f * re_scale , 0f , to_layer , to_sort ) ;
			}
			else if( order2 == "trap_twin_off" )
			{
				eff_subcall( "effect" , "dco_cl_bigger01" , "_w_to_r" , new Vector3( pos.x , pos.y , pos.z - 0.02f ) , direction , 0f , 0.18f * re_scale , 0f , to_layer , to_sort ) ;
				eff_subcall( "effect" , "trap_twin_onoff" , string.Empty , new Vector3( pos.x , pos.y , pos.z - 0.01f ) , direction , 0f , 0.2f * re_scale , 0f , to_layer , to_sort ) ;
				loop_eff_stop() ;
			}

			// Starts a second chain in the boss block; the names are distinct from the first
			// chain, so only one branch runs. It reuses the marsh circle and light exactly as
			// monster marsh_spawn does.
			if( order2 == "boss_teleport" )
			{
				eff_subcall( "effect" , "mon_marsh_spawn_circle" , string.Empty , new Vector3( pos.x , pos.y , pos.z ) , direction , 0f , 0.15f * re_scale , 0f , to_layer , to_sort ) ;
				eff_subcall( "effect" , "mon_marsh_spawn_light" , string.Empty , new Vector3( pos.x , pos.y , pos.z - 0.01f ) , direction , 0f , 0.25f * re_scale , 0.3f , to_layer , to_sort ) ;
			}
			else if( order2 == "boss_teleport_smoke" )
			{
				eff_subcall( "effect" , "mon_marsh_spawn_smoke" , string.Empty , new Vector3( pos.x , pos.y , pos.z ) , direction , 0f , 0.2f * re_scale , 0f , to_layer , to_sort ) ;
				eff_subcall( "effect" , "mon_marsh_spawn_smoke" , string.Empty , new Vector3( pos.x , pos.y , pos.z ) , direction , 0f , 0.2f * re_scale , 0f , to_layer , to_sort ) ;
				eff_subcall( "effect" , "mon_marsh_spawn_light2" , string.Empty , new Vector3( pos.x , pos.y , pos.z - 0.01f ) , direction , 0f , 0.2f * re_scale , 0f , to_layer , to_sort ) ;
			}
			
			else if( order2 == "size_up_ready" )
			{
				// Same eight-arrow fan as arrow1_360way, with the same eff_txt_360 text asset.
				eff_subcall( "effect" , "boss_arrow_shot360" , "_360" , new Vector3( pos.x , pos.y , pos.z ) , direction , add_angle , 0.15f * re_scale , 0f , to_layer , to_sort ) ;
			}
			else if( order2 == "size_up_deco" )
			{
				eff_subcall( "effect" , "dco_cl_bigger01" , "_w_to_r" , new Vector3( pos.x , pos.y , pos.z - 0.02f ) , direction , 0f , 0.2f * re_scale , 0f , to_layer , to_sort ) ;
			}
			else if( order2 == "size_down_ready" )
			{
				eff_subcall( "effect" , "boss_arrow_shot360" , "_360" , new Vector3( pos.x , pos.y , pos.z ) , direction , add_angle , 0.15f * re_scale , 0f , to_layer , to_sort ) ;
			}
			else if( order2 == "size_down_deco" )
			{
				eff_subcall( "effect" , "dco_cl_bigger01" , "_w_to_r" , new Vector3( pos.x , pos.y , pos.z - 0.02f ) , direction , 0f , 0.2f * re_scale , 0f , to_layer , to_sort ) ;
			}
			else if( order2 == "arrow1_laserway" )
			{
				// Seven stacked laser frames, eff_txt_laser1 to eff_txt_laser7, starting between
				// 0.1 s and 0.4 s; that branch does not use order3.
				eff_subcall( "effect" , "boss_arrow_laser" , string.Empty , new Vector3( pos.x , pos.y , pos.z ) , direction , add_angle , 0.15f * re_scale , 0f , to_layer , to_sort ) ;
			}
			else if( order2 == "laser_beam" )
			{
				// Beam at 0.07 with its base circle from the same branch, plus a bigger_01 ring
				// 0.01 lower in z at 0.15 that ignores add_angle.
				eff_subcall( "effect" , "laser_beam" , string.Empty , new Vector3( pos.x , pos.y , pos.z ) , direction , add_angle , 0.07f * re_scale , 0f , to_layer , to_sort ) ;
				eff_subcall( "effect" , "dco_cl_bigger01" , "_w_to_r" , new Vector3( pos.x , pos.y , pos.z - 0.01f ) , direction , 0f , 0.15f * re_scale , 0f , to_layer , to_sort ) ;
			}
			else if( order2 == "laser_beam_under" )
			{
				eff_subcall( "effect" , "laser_beam_under" , string.Empty , new Vector3( pos.x , pos.y , pos.z ) , direction , add_angle , 0.15f * re_scale , 0f , to_layer , to_sort ) ;
			}
			else if( order2 == "skill_fireball" )
			{
				// Looping fireball at 0.2 with add_angle, on the "loop" style.
				eff_subcall( "effect" , "boss_skill_fireball" , string.Empty , new Vector3( pos.x , pos.y , pos.z ) , direction , add_angle , 0.2f * re_scale , 0f , to_layer , to_sort ) ;
			}
			else if( order2 == "skill_fireball_off" )
			{
				// The shared get_loop slot is stopped before the dark smoke and the closing
				// fireball frames are requested.
				loop_eff_stop() ;
				eff_subcall( "effect" , "mon_marsh_spawn_smoke" , "_dark" , new Vector3( pos.x , pos.y , pos.z ) , direction , 0f , 0.15f * re_scale , 0f , to_layer , to_sort ) ;
				eff_subcall( "effect" , "boss_skill_fireball_off" , "_off" , new Vector3( pos.x , pos.y , pos.z ) , direction , add_angle , 0.2f * re_scale , 0f , to_layer , to_sort ) ;
			}
		}
		
		//**** screen

		else if( order == "screen" )
		{
			// Both screen orders use eff_manager's white block image with a tint text: eff_txt_red
			// through screen_light_add and eff_txt_stun through screen_light.
			if( order2 == "screen_light_red" )
			{
				eff_subcall( "effect" , "screen_light_add" , "_red" , new Vector3( pos.x , pos.y , pos.z ) , direction , add_angle , 0.03f * re_scale , 0f , to_layer , to_sort ) ;
			}
			else if( order2 == "screen_light_stun" )
			{
				eff_subcall( "effect" , "screen_light" , "_stun" , new Vector3( pos.x , pos.y , pos.z ) , direction , add_angle , 0.03f * re_scale , 0f , to_layer , to_sort ) ;
			}
			else if( order2 == "target_candle_on" )
			{
				// Ring, on/off burst from eff_txt_onoff, then the looping candle, which is the
				// only part given add_angle.
				eff_subcall( "effect" , "dco_cl_bigger01" , "_w_to_r" , new Vector3( pos.x , pos.y , pos.z - 0.02f ) , direction , 0f , 0.2f * re_scale , 0f , to_layer , to_sort ) ;
				eff_subcall( "effect" , "target_candle_onoff" , string.Empty , new Vector3( pos.x , pos.y , pos.z - 0.01f ) , direction , 0f , 0.2f * re_scale , 0f , to_layer , to_sort ) ;
				eff_subcall( "effect" , "target_candle" , string.Empty , new Vector3( pos.x , pos.y , pos.z ) , direction , add_angle , 0.2f * re_scale , 0f , to_layer , to_sort ) ;
			}
			else if( order2 == "target_candle_off" )
			{
				// Uses the _alone variants, which switch the follow mode to "all_off" while
				// keeping my_trans, then stops the shared get_loop slot.
				eff_subcall( "effect" , "dco_cl_bigger01_alone" , "_w_to_r" , new Vector3( pos.x , pos.y , pos.z - 0.02f ) , direction , 0f , 0.18f * re_scale , 0f , to_layer , to_sort ) ;
				eff_subcall( "effect" , "target_candle_onoff_alone" , string.Empty , new Vector3( pos.x , pos.y , pos.z - 0.01f ) , direction , 0f , 0.2f * re_scale , 0f , to_layer , to_sort ) ;
				loop_eff_stop() ;
			}
			
			else if( order2 == "get_jelly" )
			{
				// The jelly orders differ only in order3, which picks eff_txt_1, eff_txt_sodb and
				// so on from the same jelly folder. The icon uses layer and sort 0 and sits 0.03
				// lower in z than the shine.
				eff_subcall( "effect" , "jelly" , "_1" , new Vector3( pos.x , pos.y , pos.z - 0.03f ) , direction , 0f , 0.05f * re_scale , 0f , 0 , 0 ) ;
				eff_subcall( "effect" , "shiny_purple_alone" , string.Empty , new Vector3( pos.x , pos.y , pos.z ) , direction , 0f , 0.3f * re_scale , 0.2f , to_layer , to_sort ) ;
			}
			else if( order2 == "get_jelly_sodb" )
			{
				eff_subcall( "effect" , "jelly" , "_sodb" , new Vector3( pos.x , pos.y , pos.z - 0.03f ) , direction , 0f , 0.05f * re_scale , 0f , 0 , 0 ) ;
				eff_subcall( "effect" , "shiny_purple_alone" , string.Empty , new Vector3( pos.x , pos.y , pos.z ) , direction , 0f , 0.3f * re_scale , 0.2f , to_layer , to_sort ) ;
			}
			else if( order2 == "get_jelly_sodg" )
			{
				eff_subcall( "effect" , "jelly" , "_sodg" , new Vector3( pos.x , pos.y , pos.z - 0.03f ) , direction , 0f , 0.05f * re_scale , 0f , 0 , 0 ) ;
				eff_subcall( "effect" , "shiny_purple_alone" , string.Empty , new Vector3( pos.x , pos.y , pos.z ) , direction , 0f , 0.3f * re_scale , 0.2f , to_layer , to_sort ) ;
			}
			else if( order2 == "get_jelly_sodr" )
			{
				eff_subcall( "effect" , "jelly" , "_sodr" , new Vector3( pos.x , pos.y , pos.z - 0.03f ) , direction , 0f , 0.05f * re_scale , 0f , 0 , 0 ) ;
				eff_subcall( "effect" , "shiny_purple_alone" , string.Empty , new Vector3( pos.x , pos.y , pos.z ) , direction , 0f , 0.3f * re_scale , 0.2f , to_layer , to_sort ) ;
			}
			else if( order2 == "get_jelly_sody" )
			{
				eff_subcall( "effect" , "jelly" , "_sody" , new Vector3( pos.x , pos.y , pos.z - 0.03f ) , direction , 0f , 0.05f * re_scale , 0f , 0 , 0 ) ;
				eff_subcall( "effect" , "shiny_purple_alone" , string.Empty , new Vector3( pos.x , pos.y , pos.z ) , direction , 0f , 0.3f * re_scale , 0.2f , to_layer , to_sort ) ;
			}
			
			else if( order2 == "get_kingjelly" )
			{
				// King jelly uses its own folder and an empty order3, so its text asset is plain
				// eff_txt.
				eff_subcall( "effect" , "kingjelly" , string.Empty , new Vector3( pos.x , pos.y , pos.z - 0.03f ) , direction , 0f , 0.05f * re_scale , 0f , 0 , 0 ) ;
				eff_subcall( "effect" , "shiny_purple_alone" , string.Empty , new Vector3( pos.x , pos.y , pos.z ) , direction , 0f , 0.3f * re_scale , 0.2f , to_layer , to_sort ) ;
			}
			
			else if( order2 == "ice_break_smoke" )
			{
				// The second smoke is larger (0.25 against 0.2) and starts 0.05 s later; each
				// smoke rolls its own side and rotation.
				eff_subcall( "effect" , "ice_break_smoke" , string.Empty , new Vector3( pos.x , pos.y , pos.z ) , direction , 0f , 0.2f * re_scale , 0f , to_layer , to_sort ) ;
				eff_subcall( "effect" , "ice_break_smoke" , string.Empty , new Vector3( pos.x , pos.y , pos.z ) , direction , 0f , 0.25f * re_scale , 0.05f , to_layer , to_sort ) ;
			}
		}
	}





	/// <summary>
	/// Starts one visual part; only order "effect" is handled. order2 names the part and picks its
	/// asset folder, and order3 is appended to the text asset name, empty for plain eff_txt. Most
	/// branches set temp_pos, load an image and text through get_img and get_text, and call
	/// call_effect once, while some call it several times with extra angles or delays. Branches
	/// that call set_angle pass temp_right and temp_angle instead of direction and add_angle.
	/// </summary>
	public void eff_subcall( string order , string order2 , string order3 , Vector3 pos , int direction , float add_angle , float re_scale = 1f , float wait_time = 0f , int to_layer = 0 , int to_sort = 0 )
	{
		if( order == "effect" )
		{
			if( order2 == "screen_light" )
			{
				// Only a text asset is loaded; the image is eff_manager.img_white_block. Facing is
				// fixed at 1 and angle and wait at 0, so direction, add_angle and wait_time do not
				// affect this part.
				load_txt = get_text( "vfx_effect_ver3/img_data/advanced/sub_effect/special/screen/color" , "eff_txt" + order3 ) ;
				
				eff_manager.call_effect( my_script , eff_trans , pos , 0 ,
				eff_manager.img_white_block , load_txt ,
				"normal" , 0f , "all_off" , 1 , 0f , 0f , re_scale , to_layer , to_sort ) ;
			}
			if( order2 == "screen_light_add" )
			{
				load_txt = get_text( "vfx_effect_ver3/img_data/advanced/sub_effect/special/screen/color" , "eff_txt" + order3 ) ;
				
				// Same call as screen_light except that the fourth argument is 1 instead of 0.
				eff_manager.call_effect( my_script , eff_trans , pos , 1 ,
				eff_manager.img_white_block , load_txt ,
				"normal" , 0f , "all_off" , 1 , 0f , 0f , re_scale , to_layer , to_sort ) ;
			}
			//**** deco
			else if( order2 == "dco_cl_bigger01" )
			{
				// Either direction gives the same temp_pos, pos raised by center_factor. With
				// order3 "_w_to_r" the text asset is eff_txt_w_to_r in the bigger_01 folder.
				if( direction == 1 )
				{
					temp_pos = new Vector3( pos.x , pos.y + center_factor , pos.z ) ;
				}
				else
				{
					temp_pos = new Vector3( pos.x , pos.y + center_factor , pos.z ) ;
				}

				load_img = get_img( "vfx_effect_ver3/img_data/advanced/deco/circle/bigger_01" , "eff_texture" ) ;
				load_txt = get_text( "vfx_effect_ver3/img_data/advanced/deco/circle/bigger_01" , "eff_txt" + order3 ) ;
				
				eff_manager.call_effect( my_script , my_trans , temp_pos , 1 ,
				load_img , load_txt ,
				"normal" , 0f , "in_follow" , direction , add_angle , wait_time , re_scale , to_layer , to_sort ) ;
			}
			else if( order2 == "dco_cl_bigger01_0" )
			{
				if( direction == 1 )
				{
					temp_pos = new Vector3( pos.x , pos.y + center_factor , pos.z ) ;
				}
				else
				{
					temp_pos = new Vector3( pos.x , pos.y + center_factor , pos.z ) ;
				}

				load_img = get_img( "vfx_effect_ver3/img_data/advanced/deco/circle/bigger_01" , "eff_texture" ) ;
				load_txt = get_text( "vfx_effect_ver3/img_data/advanced/deco/circle/bigger_01" , "eff_txt" + order3 ) ;
				
				// Differs from dco_cl_bigger01 only in the 0 passed here as the fourth argument.
				eff_manager.call_effect( my_script , my_trans , temp_pos , 0 ,
				load_img , load_txt ,
				"normal" , 0f , "in_follow" , direction , add_angle , wait_time , re_scale , to_layer , to_sort ) ;
			}
			else if( order2 == "dco_cl_bigger01_alone" )
			{
				if( direction == 1 )
				{
					temp_pos = new Vector3( pos.x , pos.y + center_factor , pos.z ) ;
				}
				else
				{
					temp_pos = new Vector3( pos.x , pos.y + center_factor , pos.z ) ;
				}

				load_img = get_img( "vfx_effect_ver3/img_data/advanced/deco/circle/bigger_01" , "eff_texture" ) ;
				load_txt = get_text( "vfx_effect_ver3/img_data/advanced/deco/circle/bigger_01" , "eff_txt" + order3 ) ;
				
				// Same assets and position as dco_cl_bigger01, but "all_off" in place of
				// "in_follow"; target_candle_off uses this variant.
				eff_manager.call_effect( my_script , my_trans , temp_pos , 1 ,
				load_img , load_txt ,
				"normal" , 0f , "all_off" , direction , add_angle , wait_time , re_scale , to_layer , to_sort ) ;
			}
			else if( order2 == "dco_cl_bigger02" )
			{
				if( direction == 1 )
				{
					temp_pos = new Vector3( pos.x , pos.y + center_factor , pos.z ) ;
				}
				else
				{
					temp_pos = new Vector3( pos.x , pos.y + center_factor , pos.z ) ;
				}

				// Loads from the bigger_02 folder; skill_bomb_deco passes "_r_to_d" as order3,
				// giving eff_txt_r_to_d.
				load_img = get_img( "vfx_effect_ver3/img_data/advanced/deco/circle/bigger_02" , "eff_texture" ) ;
				load_txt = get_text( "vfx_effect_ver3/img_data/advanced/deco/circle/bigger_02" , "eff_txt" + order3 ) ;
				
				eff_manager.call_effect( my_script , my_trans , temp_pos , 0 ,
				load_img , load_txt ,
				"normal" , 0f , "in_follow" , direction , add_angle , wait_time , re_scale , to_layer , to_sort ) ;
			}
			else if( order2 == "circle_purple" )
			{
				if( direction == 1 )
				{
					temp_pos = new Vector3( pos.x , pos.y + center_factor , pos.z ) ;
				}
				else
				{
					temp_pos = new Vector3( pos.x , pos.y + center_factor , pos.z ) ;
				}

				// Purple ring at pos plus center_factor, following my_trans with the caller's
				// direction and angle.
				load_img = get_img( "vfx_effect_ver3/img_data/advanced/character/player/good/circle_purple" , "eff_texture" ) ;
				load_txt = get_text( "vfx_effect_ver3/img_data/advanced/character/player/good/circle_purple" , "eff_txt" + order3 ) ;
				
				eff_manager.call_effect( my_script , my_trans , temp_pos , 0 ,
				load_img , load_txt ,
				"normal" , 0f , "in_follow" , direction , add_angle , wait_time , re_scale , to_layer , to_sort ) ;
			}
			else if( order2 == "circle_green" )
			{
				if( direction == 1 )
				{
					temp_pos = new Vector3( pos.x , pos.y + center_factor , pos.z ) ;
				}
				else
				{
					temp_pos = new Vector3( pos.x , pos.y + center_factor , pos.z ) ;
				}

				load_img = get_img( "vfx_effect_ver3/img_data/advanced/character/player/good/circle_green" , "eff_texture" ) ;
				load_txt = get_text( "vfx_effect_ver3/img_data/advanced/character/player/good/circle_green" , "eff_txt" + order3 ) ;
			
				// Same shape as circle_purple but with 1 as the fourth argument.
				eff_manager.call_effect( my_script , my_trans , temp_pos , 1 ,
				load_img , load_txt ,
				"normal" , 0f , "in_follow" , direction , add_angle , wait_time , re_scale , to_layer , to_sort ) ;
			}
			else if( order2 == "jelly" )
			{
				if( direction == 1 )
				{
					temp_pos = new Vector3( pos.x , pos.y + center_factor , pos.z ) ;
				}
				else
				{
					temp_pos = new Vector3( pos.x , pos.y + center_factor , pos.z ) ;
				}

				// The image name is "jelly" rather than eff_texture, and the follow mode is
				// "all_off" while the parent stays my_trans.
				load_img = get_img( "vfx_effect_ver3/img_data/advanced/character/player/good/jelly" , "jelly" ) ;
				load_txt = get_text( "vfx_effect_ver3/img_data/advanced/character/player/good/jelly" , "eff_txt" + order3 ) ;
				
				eff_manager.call_effect( my_script , my_trans , temp_pos , 0 ,
				load_img , load_txt ,
				"normal" , 0f , "all_off" , direction , add_angle , wait_time , re_scale , to_layer , to_sort ) ;
			}
			else if( order2 == "kingjelly" )
			{
				if( direction == 1 )
				{
					temp_pos = new Vector3( pos.x , pos.y + center_factor , pos.z ) ;
				}
				else
				{
					temp_pos = new Vector3( pos.x , pos.y + center_factor , pos.z ) ;
				}

				load_img = get_img( "vfx_effect_ver3/img_data/advanced/character/player/good/kingjelly" , "kingjelly" ) ;
				load_txt = get_text( "vfx_effect_ver3/img_data/advanced/character/player/good/kingjelly" , "eff_txt" + order3 ) ;
				
				eff_manager.call_effect( my_script , my_trans , temp_pos , 0 ,
				load_img , load_txt ,
				"normal" , 0f , "all_off" , direction , add_angle , wait_time , re_scale , to_layer , to_sort ) ;
			}
			else if( order2 == "heart" )
			{
				if( direction == 1 )
				{
					temp_pos = new Vector3( pos.x , pos.y + center_factor , pos.z ) ;
				}
				else
				{
					temp_pos = new Vector3( pos.x , pos.y + center_factor , pos.z ) ;
				}

				load_img = get_img( "vfx_effect_ver3/img_data/advanced/character/player/good/heart" , "heart" ) ;
				load_txt = get_text( "vfx_effect_ver3/img_data/advanced/character/player/good/heart" , "eff_txt" + order3 ) ;
				
				eff_manager.call_effect( my_script , my_trans , temp_pos , 0 ,
				load_img , load_txt ,
				"normal" , 0f , "in_follow" , direction , add_angle , wait_time , re_scale , to_layer , to_sort ) ;
			}
			else if( order2 == "shield" )
			{
				if( direction == 1 )
				{
					temp_pos = new Vector3( pos.x , pos.y + center_factor , pos.z ) ;
				}
				else
				{
					temp_pos = new Vector3( pos.x , pos.y + center_factor , pos.z ) ;
				}

				load_img = get_img( "vfx_effect_ver3/img_data/advanced/character/player/good/shield" , "shield" ) ;
				load_txt = get_text( "vfx_effect_ver3/img_data/advanced/character/player/good/shield" , "eff_txt" + order3 ) ;
				
				eff_manager.call_effect( my_script , my_trans , temp_pos , 0 ,
				load_img , load_txt ,
				"normal" , 0f , "in_follow" , direction , add_angle , wait_time , re_scale , to_layer , to_sort ) ;
			}
			else if( order2 == "time" )
			{
				if( direction == 1 )
				{
					temp_pos = new Vector3( pos.x , pos.y + center_factor , pos.z ) ;
				}
				else
				{
					temp_pos = new Vector3( pos.x , pos.y + center_factor , pos.z ) ;
				}

				load_img = get_img( "vfx_effect_ver3/img_data/advanced/character/player/good/time" , "time" ) ;
				load_txt = get_text( "vfx_effect_ver3/img_data/advanced/character/player/good/time" , "eff_txt" + order3 ) ;
				
				eff_manager.call_effect( my_script , my_trans , temp_pos , 0 ,
				load_img , load_txt ,
				"normal" , 0f , "in_follow" , direction , add_angle , wait_time , re_scale , to_layer , to_sort ) ;
				
				// The same image is started a second time with eff_txt2 and identical placement,
				// angle and delay, so the two text assets play together.
				load_txt = get_text( "vfx_effect_ver3/img_data/advanced/character/player/good/time" , "eff_txt2" + order3 ) ;
				
				eff_manager.call_effect( my_script , my_trans , temp_pos , 0 ,
				load_img , load_txt ,
				"normal" , 0f , "in_follow" , direction , add_angle , wait_time , re_scale , to_layer , to_sort ) ;
			}
			else if( order2 == "alive_heart" )
			{
				// The incoming angle is replaced by 90. set_angle(90, 1) gives temp_right 1 and
				// temp_angle 90 - 90 = 0, so the heart is always upright and faces right.
				add_angle = 90f ;
				set_angle( add_angle , 1 ) ;
				
				if( temp_right == 1 )
				{
					temp_pos = new Vector3( pos.x , pos.y + center_factor , pos.z ) ;
				}
				else
				{
					temp_pos = new Vector3( pos.x , pos.y + center_factor , pos.z ) ;
				}

				load_img = get_img( "vfx_effect_ver3/img_data/advanced/character/player/good/alive_heart" , "eff_img" ) ;
				load_txt = get_text( "vfx_effect_ver3/img_data/advanced/character/player/good/alive_heart" , "eff_txt" + order3 ) ;
				
				eff_manager.call_effect( my_script , my_trans , temp_pos , 0 ,
				load_img , load_txt ,
				"normal" , 0f , "in_follow" , temp_right , temp_angle , wait_time , re_scale , to_layer , to_sort ) ;
			}
			else if( order2 == "chara_skill" )
			{
				// Random.Range with float bounds can return 360 itself; set_angle turns that into
				// 0, which gives temp_angle 90. A roll of 200 gives temp_right -1 and temp_angle
				// 200 - 270 = -70.
				add_angle = Random.Range( 0f , 360f ) ;
				set_angle( add_angle , 1 ) ;
				
				if( temp_right == 1 )
				{
					temp_pos = new Vector3( pos.x , pos.y + center_factor , pos.z ) ;
				}
				else
				{
					temp_pos = new Vector3( pos.x , pos.y + center_factor , pos.z ) ;
				}

				// Loads upper_img and upper_txt from the chara_skill folder; chara_skill_under
				// loads under_img and under_txt from the same folder.
				load_img = get_img( "vfx_effect_ver3/img_data/advanced/character/player/good/chara_skill" , "upper_img" ) ;
				load_txt = get_text( "vfx_effect_ver3/img_data/advanced/character/player/good/chara_skill" , "upper_txt" + order3 ) ;
			
				eff_manager.call_effect( my_script , my_trans , temp_pos , 1 ,
				load_img , load_txt ,
				"normal" , 0f , "in_follow" , temp_right , temp_angle , wait_time , re_scale , to_layer , to_sort ) ;
			}
			else if( order2 == "chara_skill_under" )
			{
				if( direction == 1 )
				{
					temp_pos = new Vector3( pos.x , pos.y + center_factor , pos.z ) ;
				}
				else
				{
					temp_pos = new Vector3( pos.x , pos.y + center_factor , pos.z ) ;
				}

				load_img = get_img( "vfx_effect_ver3/img_data/advanced/character/player/good/chara_skill" , "under_img" ) ;
				load_txt = get_text( "vfx_effect_ver3/img_data/advanced/character/player/good/chara_skill" , "under_txt" + order3 ) ;
				
				eff_manager.call_effect( my_script , my_trans , temp_pos , 0 ,
				load_img , load_txt ,
				"normal" , 0f , "in_follow" , direction , add_angle , wait_time , re_scale , to_layer , to_sort ) ;
			}
			else if( order2 == "shiny_purple" )
			{
				// Each call rolls a new angle, so two shines started in the same frame face
				// different ways. Both temp_right branches lift pos by center_factor, so the roll
				// changes rotation and facing but not position.
				add_angle = Random.Range( 0f , 360f ) ;
				set_angle( add_angle , 1 ) ;
				
				if( temp_right == 1 )
				{
					temp_pos = new Vector3( pos.x , pos.y + center_factor , pos.z ) ;
				}
				else
				{
					temp_pos = new Vector3( pos.x , pos.y + center_factor , pos.z ) ;
				}

				load_img = get_img( "vfx_effect_ver3/img_data/advanced/character/player/good/shiny_purple" , "shiny_purple" ) ;
				load_txt = get_text( "vfx_effect_ver3/img_data/advanced/character/player/good/shiny_purple" , "eff_txt" + order3 ) ;
				
				eff_manager.call_effect( my_script , my_trans , temp_pos , 0 ,
				load_img , load_txt ,
				"normal" , 0f , "in_follow" , temp_right , temp_angle , wait_time , re_scale , to_layer , to_sort ) ;
			}
			else if( order2 == "shiny_purple_alone" )
			{
				// Same as shiny_purple but with "all_off"; the screen jelly orders use this
				// variant.
				add_angle = Random.Range( 0f , 360f ) ;
				set_angle( add_angle , 1 ) ;
				
				if( temp_right == 1 )
				{
					temp_pos = new Vector3( pos.x , pos.y + center_factor , pos.z ) ;
				}
				else
				{
					temp_pos = new Vector3( pos.x , pos.y + center_factor , pos.z ) ;
				}

				load_img = get_img( "vfx_effect_ver3/img_data/advanced/character/player/good/shiny_purple" , "shiny_purple" ) ;
				load_txt = get_text( "vfx_effect_ver3/img_data/advanced/character/player/good/shiny_purple" , "eff_txt" + order3 ) ;
				
				eff_manager.call_effect( my_script , my_trans , temp_pos , 0 ,
				load_img , load_txt ,
				"normal" , 0f , "all_off" , temp_right , temp_angle , wait_time , re_scale , to_layer , to_sort ) ;
			}
			else if( order2 == "shiny_green" )
			{
				add_angle = Random.Range( 0f , 360f ) ;
				set_angle( add_angle , 1 ) ;
				
				if( temp_right == 1 )
				{
					temp_pos = new Vector3( pos.x , pos.y + center_factor , pos.z ) ;
				}
				else
				{
					temp_pos = new Vector3( pos.x , pos.y + center_factor , pos.z ) ;
				}

				load_img = get_img( "vfx_effect_ver3/img_data/advanced/character/player/good/shiny_green" , "shiny_green" ) ;
				load_txt = get_text( "vfx_effect_ver3/img_data/advanced/character/player/good/shiny_green" , "eff_txt" + order3 ) ;
				
				// Same pattern as shiny_purple with green assets and 1 as the fourth argument.
				eff_manager.call_effect( my_script , my_trans , temp_pos , 1 ,
				load_img , load_txt ,
				"normal" , 0f , "in_follow" , temp_right , temp_angle , wait_time , re_scale , to_layer , to_sort ) ;
			}
			else if( order2 == "dco_cl_shiny" )
			{
				// Gold shine from the deco folder, placed like shiny_purple but passed 3 as the
				// fourth argument.
				add_angle = Random.Range( 0f , 360f ) ;
				set_angle( add_angle , 1 ) ;
				
				if( temp_right == 1 )
				{
					temp_pos = new Vector3( pos.x , pos.y + center_factor , pos.z ) ;
				}
				else
				{
					temp_pos = new Vector3( pos.x , pos.y + center_factor , pos.z ) ;
				}

				load_img = get_img( "vfx_effect_ver3/img_data/advanced/deco/circle/shiny_gold" , "shiny_gold" ) ;
				load_txt = get_text( "vfx_effect_ver3/img_data/advanced/deco/circle/shiny_gold" , "eff_txt" + order3 ) ;
				
				eff_manager.call_effect( my_script , my_trans , temp_pos , 3 ,
				load_img , load_txt ,
				"normal" , 0f , "in_follow" , temp_right , temp_angle , wait_time , re_scale , to_layer , to_sort ) ;
			}
			else if( order2 == "walk_type1" )
			{
				// Unlike the other branches, this one lowers z by 0.01 instead of lifting y, and
				// it uses eff_trans together with the "in_follow" mode.
				if( direction == 1 )
				{
					temp_pos = new Vector3( pos.x , pos.y , pos.z - 0.01f ) ;
				}
				else
				{
					temp_pos = new Vector3( pos.x , pos.y , pos.z - 0.01f ) ;
				}
				
				// Image and text come from eff_manager's img_walk1 and txt_walk1. The angle is
				// add_angle + 45 and the size is halved, so 90 and 0.12 become 135 and 0.06.
				eff_manager.call_effect( my_script , eff_trans , temp_pos , 0 ,
				eff_manager.img_walk1 , eff_manager.txt_walk1 ,
				"normal" , 0f , "in_follow" , direction , add_angle + 45f , wait_time , re_scale * 0.5f , to_layer , to_sort ) ;
			}
			else if( order2 == "wing" )
			{
				if( direction == 1 )
				{
					temp_pos = new Vector3( pos.x , pos.y + center_factor , pos.z ) ;
				}
				else
				{
					temp_pos = new Vector3( pos.x , pos.y + center_factor , pos.z ) ;
				}

				load_img = get_img( "vfx_effect_ver3/img_data/advanced/character/player/good/wing" , "wing" ) ;
				load_txt = get_text( "vfx_effect_ver3/img_data/advanced/character/player/good/wing" , "eff_txt" + order3 ) ;
				
				eff_manager.call_effect( my_script , my_trans , temp_pos , 0 ,
				load_img , load_txt ,
				"normal" , 0f , "in_follow" , direction , add_angle , wait_time , re_scale , to_layer , to_sort ) ;
			}
			else if( order2 == "eff_wing_on" )
			{
				// A pair already tracked is stopped first; otherwise the array below would be
				// replaced and the old pair's scripts could no longer be reached by
				// loop_eff_wing_stop.
				if( player_get_loop_wing )
				{
					loop_eff_wing_stop() ;
				}
				
				// Fresh two-slot array with both slots null until something stores the two wing
				// scripts in it.
				player_get_loop_script_wing = new D3eff_play[2] ;
				
				if( direction == 1 )
				{
					temp_pos = new Vector3( pos.x , pos.y + center_factor , pos.z ) ;
				}
				else
				{
					temp_pos = new Vector3( pos.x , pos.y + center_factor , pos.z ) ;
				}

				load_img = get_img( "vfx_effect_ver3/img_data/advanced/character/player/good/player_wing" , "wing" ) ;
				// "_left" is appended after order3, so "_on" becomes eff_txt_on_left; the right
				// half below becomes eff_txt_on_right.
				load_txt = get_text( "vfx_effect_ver3/img_data/advanced/character/player/good/player_wing" , "eff_txt" + order3 + "_left" ) ;
				
				// Style "loop_wing1" with facing 1 for the left half; the right half uses
				// "loop_wing2" with facing -1. The caller's direction is not forwarded to either
				// half.
				eff_manager.call_effect( my_script , my_trans , temp_pos , 0 ,
				load_img , load_txt ,
				"loop_wing1" , 0f , "in_follow" , 1 , add_angle , wait_time , re_scale , to_layer , to_sort ) ;
				
				load_txt = get_text( "vfx_effect_ver3/img_data/advanced/character/player/good/player_wing" , "eff_txt" + order3 + "_right" ) ;
				
				eff_manager.call_effect( my_script , my_trans , temp_pos , 0 ,
				load_img , load_txt ,
				"loop_wing2" , 0f , "in_follow" , -1 , add_angle , wait_time , re_scale , to_layer , to_sort ) ;
				
				// Set only after both halves are requested; from here on loop_eff_wing_stop will
				// index both array slots.
				player_get_loop_wing = true ;
			}
			else if( order2 == "eff_wing_off" )
			{
				if( direction == 1 )
				{
					temp_pos = new Vector3( pos.x , pos.y + center_factor , pos.z ) ;
				}
				else
				{
					temp_pos = new Vector3( pos.x , pos.y + center_factor , pos.z ) ;
				}

				load_img = get_img( "vfx_effect_ver3/img_data/advanced/character/player/good/player_wing" , "wing" ) ;
				load_txt = get_text( "vfx_effect_ver3/img_data/advanced/character/player/good/player_wing" , "eff_txt" + order3 ) ;
				
				// Two one-shot halves with the same text asset and facings 1 and -1, mirroring
				// each other as the wing loop did.
				eff_manager.call_effect( my_script , my_trans , temp_pos , 0 ,
				load_img , load_txt ,
				"normal" , 0f , "in_follow" , 1 , add_angle , wait_time , re_scale , to_layer , to_sort ) ;
				
				eff_manager.call_effect( my_script , my_trans , temp_pos , 0 ,
				load_img , load_txt ,
				"normal" , 0f , "in_follow" , -1 , add_angle , wait_time , re_scale , to_layer , to_sort ) ;
			}
			
			else if( order2 == "eff_shield_on" )
			{
				if( direction == 1 )
				{
					temp_pos = new Vector3( pos.x , pos.y + center_factor , pos.z ) ;
				}
				else
				{
					temp_pos = new Vector3( pos.x , pos.y + center_factor , pos.z ) ;
				}

				load_img = get_img( "vfx_effect_ver3/img_data/advanced/character/player/good/player_shield" , "eff_texture" ) ;
				load_txt = get_text( "vfx_effect_ver3/img_data/advanced/character/player/good/player_shield" , "eff_txt" + order3 ) ;
				
				// Style "loop_shield" marks this as the looping part; eff_shield_off below is the
				// one-shot burst that loads eff_txt2 from the same folder.
				eff_manager.call_effect( my_script , my_trans , temp_pos , 0 ,
				load_img , load_txt ,
				"loop_shield" , 0f , "in_follow" , direction , add_angle , wait_time , re_scale , to_layer , to_sort ) ;
			}
			else if( order2 == "eff_shield_off" )
			{
				if( direction == 1 )
				{
					temp_pos = new Vector3( pos.x , pos.y + center_factor , pos.z ) ;
				}
				else
				{
					temp_pos = new Vector3( pos.x , pos.y + center_factor , pos.z ) ;
				}

				load_img = get_img( "vfx_effect_ver3/img_data/advanced/character/player/good/player_shield" , "eff_texture" ) ;
				// eff_txt2 plus order3 selects the burst animation, while eff_shield_on's loop
				// uses eff_txt.
				load_txt = get_text( "vfx_effect_ver3/img_data/advanced/character/player/good/player_shield" , "eff_txt2" + order3 ) ;
				
				eff_manager.call_effect( my_script , my_trans , temp_pos , 0 ,
				load_img , load_txt ,
				"normal" , 0f , "in_follow" , direction , add_angle , wait_time , re_scale , to_layer , to_sort ) ;
			}
			
			else if( order2 == "eff_tired_on" )
			{
				if( direction == 1 )
				{
					temp_pos = new Vector3( pos.x , pos.y + center_factor , pos.z ) ;
				}
				else
				{
					temp_pos = new Vector3( pos.x , pos.y + center_factor , pos.z ) ;
				}

				// Assets come from the player "bad" folder, and the effect runs with the style
				// "loop_tired".
				load_img = get_img( "vfx_effect_ver3/img_data/advanced/character/player/bad/tired" , "eff_texture" ) ;
				load_txt = get_text( "vfx_effect_ver3/img_data/advanced/character/player/bad/tired" , "eff_txt" + order3 ) ;
				
				eff_manager.call_effect( my_script , my_trans , temp_pos , 0 ,
				load_img , load_txt ,
				"loop_tired" , 0f , "in_follow" , direction , add_angle , wait_time , re_scale , to_layer , to_sort ) ;
			}
			else if( order2 == "eff_tired_off" )
			{
				// Starts nothing; only stops the tracked tired loop, the same as the player order
				// of the same name.
				loop_eff_tired_stop() ;
			}
			
			else if( order2 == "twinkle_purple" )
			{
				if( direction == 1 )
				{
					temp_pos = new Vector3( pos.x , pos.y + center_factor , pos.z ) ;
				}
				else
				{
					temp_pos = new Vector3( pos.x , pos.y + center_factor , pos.z ) ;
				}

				load_img = get_img( "vfx_effect_ver3/img_data/advanced/character/player/good/twinkle_purple" , "twinkle" ) ;
				load_txt = get_text( "vfx_effect_ver3/img_data/advanced/character/player/good/twinkle_purple" , "eff_txt" + order3 ) ;
				
				// Twinkle lifted by center_factor and passed 3 as the fourth argument;
				// twinkle_purple_alone below differs only in using "all_off".
				eff_manager.call_effect( my_script , my_trans , temp_pos , 3 ,
				load_img , load_txt ,
				"normal" , 0f , "in_follow" , direction , add_angle , wait_time , re_scale , to_layer , to_sort ) ;
			}
			else if( order2 == "twinkle_purple_alone" )
			{
				if( direction == 1 )
				{
					temp_pos = new Vector3( pos.x , pos.y + center_factor , pos.z ) ;
				}
				else
				{
					temp_pos = new Vector3( pos.x , pos.y + center_factor , pos.z ) ;
				}

				load_img = get_img( "vfx_effect_ver3/img_data/advanced/character/player/good/twinkle_purple" , "twinkle" ) ;
				load_txt = get_text( "vfx_effect_ver3/img_data/advanced/character/player/good/twinkle_purple" , "eff_txt" + order3 ) ;
				
				eff_manager.call_effect( my_script , my_trans , temp_pos , 3 ,
				load_img , load_txt ,
				"normal" , 0f , "all_off" , direction , add_angle , wait_time , re_scale , to_layer , to_sort ) ;
			}
			else if( order2 == "target_candle" )
			{
				if( direction == 1 )
				{
					temp_pos = new Vector3( pos.x , pos.y + center_factor , pos.z ) ;
				}
				else
				{
					temp_pos = new Vector3( pos.x , pos.y + center_factor , pos.z ) ;
				}

				load_img = get_img( "vfx_effect_ver3/img_data/advanced/sub_effect/special/screen/target_candle" , "eff_texture" ) ;
				load_txt = get_text( "vfx_effect_ver3/img_data/advanced/sub_effect/special/screen/target_candle" , "eff_txt" + order3 ) ;
				
				// The candle runs with the plain "loop" style; target_candle_off stops it through
				// the shared get_loop slot.
				eff_manager.call_effect( my_script , my_trans , temp_pos , 0 ,
				load_img , load_txt ,
				"loop" , 0f , "in_follow" , direction , add_angle , wait_time , re_scale , to_layer , to_sort ) ;
			}
			else if( order2 == "target_candle_onoff" )
			{
				if( direction == 1 )
				{
					temp_pos = new Vector3( pos.x , pos.y + center_factor , pos.z ) ;
				}
				else
				{
					temp_pos = new Vector3( pos.x , pos.y + center_factor , pos.z ) ;
				}

				load_img = get_img( "vfx_effect_ver3/img_data/advanced/sub_effect/special/screen/target_candle" , "eff_texture" ) ;
				// The on/off burst uses eff_txt_onoff plus order3 with the same image as the
				// looping candle.
				load_txt = get_text( "vfx_effect_ver3/img_data/advanced/sub_effect/special/screen/target_candle" , "eff_txt_onoff" + order3 ) ;
				
				eff_manager.call_effect( my_script , my_trans , temp_pos , 0 ,
				load_img , load_txt ,
				"normal" , 0f , "in_follow" , direction , add_angle , wait_time , re_scale , to_layer , to_sort ) ;
			}
			else if( order2 == "target_candle_onoff_alone" )
			{
				if( direction == 1 )
				{
					temp_pos = new Vector3( pos.x , pos.y + center_factor , pos.z ) ;
				}
				else
				{
					temp_pos = new Vector3( pos.x , pos.y + center_factor , pos.z ) ;
				}

				load_img = get_img( "vfx_effect_ver3/img_data/advanced/sub_effect/special/screen/target_candle" , "eff_texture" ) ;
				load_txt = get_text( "vfx_effect_ver3/img_data/advanced/sub_effect/special/screen/target_candle" , "eff_txt_onoff" + order3 ) ;
				
				eff_manager.call_effect( my_script , my_trans , temp_pos , 0 ,
				load_img , load_txt ,
				"normal" , 0f , "all_off" , direction , add_angle , wait_time , re_scale , to_layer , to_sort ) ;
			}

			else if( order2 == "ice_break_smoke" )
			{
				// Placed beside pos rather than above it: temp_right picks pos.x + side_factor or
				// pos.x - side_factor, and y is left unchanged. The parent is eff_trans with
				// "all_off".
				add_angle = Random.Range( 0f , 360f ) ;
				set_angle( add_angle , 1 ) ;

				if( temp_right == 1 )
				{
					temp_pos = new Vector3( pos.x + side_factor , pos.y , pos.z ) ;
				}
				else
				{
					temp_pos = new Vector3( pos.x - side_factor , pos.y , pos.z ) ;
				}

				load_img = get_img( "vfx_effect_ver3/img_data/advanced/sub_effect/special/screen/ice_break_smoke" , "ice_smoke" ) ;
				load_txt = get_text( "vfx_effect_ver3/img_data/advanced/sub_effect/special/screen/ice_break_smoke" , "eff_txt" + order3 ) ;
			
				eff_manager.call_effect( my_script , eff_trans , temp_pos , 0 ,
				load_img , load_txt ,
				"normal" , 0f , "all_off" , temp_right , temp_angle , wait_time , re_scale , to_layer , to_sort ) ;
			}
			else if( order2 == "ht_special_linehit" )
			{
				add_angle = Random.Range( 0f , 360f ) ;
				set_angle( add_angle , 1 ) ;

				if( temp_right == 1 )
				{
					temp_pos = new Vector3( pos.x + side_factor , pos.y , pos.z ) ;
				}
				else
				{
					temp_pos = new Vector3( pos.x - side_factor , pos.y , pos.z ) ;
				}

				load_img = get_img( "vfx_effect_ver3/img_data/advanced/hit/special/linehit" , "linehit" ) ;
				load_txt = get_text( "vfx_effect_ver3/img_data/advanced/hit/special/linehit" , "eff_txt" + order3 ) ;
			
				eff_manager.call_effect( my_script , eff_trans , temp_pos , 1 ,
				load_img , load_txt ,
				"normal" , 0f , "all_off" , temp_right , temp_angle , wait_time , re_scale , to_layer , to_sort ) ;
			}
			else if( order2 == "boom_color" )
			{
				add_angle = Random.Range( 0f , 360f ) ;
				set_angle( add_angle , 1 ) ;

				// Both sides place it exactly at pos, so the random roll affects only its rotation
				// and facing.
				if( temp_right == 1 )
				{
					temp_pos = new Vector3( pos.x , pos.y , pos.z ) ;
				}
				else
				{
					temp_pos = new Vector3( pos.x , pos.y , pos.z ) ;
				}

				load_img = get_img( "vfx_effect_ver3/img_data/advanced/character/player/bad/boom_color" , "boom_color" ) ;
				load_txt = get_text( "vfx_effect_ver3/img_data/advanced/character/player/bad/boom_color" , "eff_txt" + order3 ) ;
			
				eff_manager.call_effect( my_script , eff_trans , temp_pos , 0 ,
				load_img , load_txt ,
				"normal" , 0f , "all_off" , temp_right , temp_angle , wait_time , re_scale , to_layer , to_sort ) ;
			}
			
			//**** monster
			else if( order2 == "mon_marsh_spawn_circle" )
			{
				add_angle = Random.Range( 0f , 360f ) ;
				set_angle( add_angle , 1 ) ;

				if( temp_right == 1 )
				{
					temp_pos = new Vector3( pos.x + side_factor , pos.y , pos.z ) ;
				}
				else
				{
					temp_pos = new Vector3( pos.x - side_factor , pos.y , pos.z ) ;
				}

				// The text asset here is spawn_txt plus order3, not eff_txt, and the image is
				// spawn_circle from the spawn_marsh folder.
				load_img = get_img( "vfx_effect_ver3/img_data/advanced/character/monster/skill/spawn_marsh" , "spawn_circle" ) ;
				load_txt = get_text( "vfx_effect_ver3/img_data/advanced/character/monster/skill/spawn_marsh" , "spawn_txt" + order3 ) ;
			
				eff_manager.call_effect( my_script , eff_trans , temp_pos , 0 ,
				load_img , load_txt ,
				"normal" , 0f , "all_off" , temp_right , temp_angle , wait_time , re_scale , to_layer , to_sort ) ;
			}
			else if( order2 == "mon_marsh_spawn_light" )
			{
				add_angle = Random.Range( 0f , 360f ) ;
				set_angle( add_angle , 1 ) ;

				if( temp_right == 1 )
				{
					temp_pos = new Vector3( pos.x + side_factor , pos.y , pos.z ) ;
				}
				else
				{
					temp_pos = new Vector3( pos.x - side_factor , pos.y , pos.z ) ;
				}

				// Dark glow image spawn_dark with dark_txt, passed 3 as the fourth argument, at a
				// random side offset.
				load_img = get_img( "vfx_effect_ver3/img_data/advanced/character/monster/skill/spawn_marsh" , "spawn_dark" ) ;
				load_txt = get_text( "vfx_effect_ver3/img_data/advanced/character/monster/skill/spawn_marsh" , "dark_txt" + order3 ) ;
			
				eff_manager.call_effect( my_script , eff_trans , temp_pos , 3 ,
				load_img , load_txt ,
				"normal" , 0f , "all_off" , temp_right , temp_angle , wait_time , re_scale , to_layer , to_sort ) ;
			}
			else if( order2 == "mon_marsh_spawn_light2" )
			{
				add_angle = Random.Range( 0f , 360f ) ;
				set_angle( add_angle , 1 ) ;

				if( temp_right == 1 )
				{
					temp_pos = new Vector3( pos.x + side_factor , pos.y , pos.z ) ;
				}
				else
				{
					temp_pos = new Vector3( pos.x - side_factor , pos.y , pos.z ) ;
				}

				// Second light, taken from the spawn_marsh_smoke folder (spawn_light and
				// light_txt) rather than from spawn_marsh.
				load_img = get_img( "vfx_effect_ver3/img_data/advanced/character/monster/skill/spawn_marsh_smoke" , "spawn_light" ) ;
				load_txt = get_text( "vfx_effect_ver3/img_data/advanced/character/monster/skill/spawn_marsh_smoke" , "light_txt" + order3 ) ;
			
				eff_manager.call_effect( my_script , eff_trans , temp_pos , 3 ,
				load_img , load_txt ,
				"normal" , 0f , "all_off" , temp_right , temp_angle , wait_time , re_scale , to_layer , to_sort ) ;
			}
			else if( order2 == "mon_marsh_spawn_smoke" )
			{
				add_angle = Random.Range( 0f , 360f ) ;
				set_angle( add_angle , 1 ) ;

				if( temp_right == 1 )
				{
					temp_pos = new Vector3( pos.x + side_factor , pos.y , pos.z ) ;
				}
				else
				{
					temp_pos = new Vector3( pos.x - side_factor , pos.y , pos.z ) ;
				}

				load_img = get_img( "vfx_effect_ver3/img_data/advanced/character/monster/skill/spawn_marsh_smoke" , "spawn_smoke" ) ;
				load_txt = get_text( "vfx_effect_ver3/img_data/advanced/character/monster/skill/spawn_marsh_smoke" , "eff_txt" + order3 ) ;
			
				eff_manager.call_effect( my_script , eff_trans , temp_pos , 0 ,
				load_img , load_txt ,
				"normal" , 0f , "all_off" , temp_right , temp_angle , wait_time , re_scale , to_layer , to_sort ) ;
			}
			else if( order2 == "mon_marsh_spawn_smoke_follow" )
			{
				add_angle = Random.Range( 0f , 360f ) ;
				set_angle( add_angle , 1 ) ;

				// The follow variant adds center_factor to y and uses my_trans with "in_follow",
				// while mon_marsh_spawn_smoke stays at pos.y on eff_trans with "all_off".
				if( temp_right == 1 )
				{
					temp_pos = new Vector3( pos.x + side_factor , pos.y + center_factor , pos.z ) ;
				}
				else
				{
					temp_pos = new Vector3( pos.x - side_factor , pos.y + center_factor , pos.z ) ;
				}

				load_img = get_img( "vfx_effect_ver3/img_data/advanced/character/monster/skill/spawn_marsh_smoke" , "spawn_smoke" ) ;
				load_txt = get_text( "vfx_effect_ver3/img_data/advanced/character/monster/skill/spawn_marsh_smoke" , "eff_txt" + order3 ) ;
			
				eff_manager.call_effect( my_script , my_trans , temp_pos , 0 ,
				load_img , load_txt ,
				"normal" , 0f , "in_follow" , temp_right , temp_angle , wait_time , re_scale , to_layer , to_sort ) ;
			}

			else if( order2 == "common_dead_smoke" )
			{
				add_angle = Random.Range( 0f , 360f ) ;
				set_angle( add_angle , 1 ) ;

				if( temp_right == 1 )
				{
					temp_pos = new Vector3( pos.x + side_factor , pos.y , pos.z ) ;
				}
				else
				{
					temp_pos = new Vector3( pos.x - side_factor , pos.y , pos.z ) ;
				}

				load_img = get_img( "vfx_effect_ver3/img_data/advanced/character/monster/dead/common_dead" , "dead_smoke" ) ;
				load_txt = get_text( "vfx_effect_ver3/img_data/advanced/character/monster/dead/common_dead" , "eff_txt" + order3 ) ;
			
				eff_manager.call_effect( my_script , eff_trans , temp_pos , 0 ,
				load_img , load_txt ,
				"normal" , 0f , "all_off" , temp_right , temp_angle , wait_time , re_scale , to_layer , to_sort ) ;
			}
			else if( order2 == "common_dead_smoke_follow" )
			{
				add_angle = Random.Range( 0f , 360f ) ;
				set_angle( add_angle , 1 ) ;

				if( temp_right == 1 )
				{
					temp_pos = new Vector3( pos.x + side_factor , pos.y + center_factor , pos.z ) ;
				}
				else
				{
					temp_pos = new Vector3( pos.x - side_factor , pos.y + center_factor , pos.z ) ;
				}

				load_img = get_img( "vfx_effect_ver3/img_data/advanced/character/monster/dead/common_dead" , "dead_smoke" ) ;
				load_txt = get_text( "vfx_effect_ver3/img_data/advanced/character/monster/dead/common_dead" , "eff_txt" + order3 ) ;
			
				eff_manager.call_effect( my_script , my_trans , temp_pos , 0 ,
				load_img , load_txt ,
				"normal" , 0f , "in_follow" , temp_right , temp_angle , wait_time , re_scale , to_layer , to_sort ) ;
			}
			else if( order2 == "twinkle_dead" )
			{
				if( direction == 1 )
				{
					// Placed exactly at pos without center_factor, on eff_trans with "all_off",
					// and it keeps the caller's direction and angle rather than a random roll.
					temp_pos = new Vector3( pos.x , pos.y , pos.z  ) ;
				}
				else
				{
					temp_pos = new Vector3( pos.x , pos.y , pos.z ) ;
				}

				load_img = get_img( "vfx_effect_ver3/img_data/advanced/character/player/good/twinkle_purple" , "twinkle" ) ;
				load_txt = get_text( "vfx_effect_ver3/img_data/advanced/character/player/good/twinkle_purple" , "eff_txt" + order3 ) ;
				
				eff_manager.call_effect( my_script , eff_trans , temp_pos , 3 ,
				load_img , load_txt ,
				"normal" , 0f , "all_off" , direction , add_angle , wait_time , re_scale , to_layer , to_sort ) ;
			}
			else if( order2 == "summon_bomb" )
			{
				if( direction == 1 )
				{
					temp_pos = new Vector3( pos.x , pos.y + center_factor , pos.z ) ;
				}
				else
				{
					temp_pos = new Vector3( pos.x , pos.y + center_factor , pos.z ) ;
				}

				// Bomb summon circle lifted by center_factor, on eff_trans with "all_off" and the
				// caller's direction and angle.
				load_img = get_img( "vfx_effect_ver3/img_data/advanced/character/monster/skill/summon_bomb" , "eff_texture" ) ;
				load_txt = get_text( "vfx_effect_ver3/img_data/advanced/character/monster/skill/summon_bomb" , "eff_txt" + order3 ) ;
				
				eff_manager.call_effect( my_script , eff_trans , temp_pos , 0 ,
				load_img , load_txt ,
				"normal" , 0f , "all_off" , direction , add_angle , wait_time , re_scale , to_layer , to_sort ) ;
			}
			else if( order2 == "summon_mon" )
			{
				add_angle = Random.Range( 0f , 360f ) ;
				set_angle( add_angle , 1 ) ;

				if( temp_right == 1 )
				{
					temp_pos = new Vector3( pos.x + side_factor , pos.y , pos.z ) ;
				}
				else
				{
					temp_pos = new Vector3( pos.x - side_factor , pos.y , pos.z ) ;
				}

				// Summon circle from the summon_mon folder, placed at a random side offset with no
				// vertical lift.
				load_img = get_img( "vfx_effect_ver3/img_data/advanced/character/monster/skill/summon_mon" , "spawn_circle" ) ;
				load_txt = get_text( "vfx_effect_ver3/img_data/advanced/character/monster/skill/summon_mon" , "eff_txt" + order3 ) ;
			
				eff_manager.call_effect( my_script , eff_trans , temp_pos , 0 ,
				load_img , load_txt ,
				"normal" , 0f , "all_off" , temp_right , temp_angle , wait_time , re_scale , to_layer , to_sort ) ;
			}
			
			else if( order2 == "eff_stun_on" )
			{
				if( direction == 1 )
				{
					temp_pos = new Vector3( pos.x , pos.y + center_factor , pos.z ) ;
				}
				else
				{
					temp_pos = new Vector3( pos.x , pos.y + center_factor , pos.z ) ;
				}

				load_img = get_img( "vfx_effect_ver3/img_data/advanced/character/monster/status/stun" , "eff_texture" ) ;
				load_txt = get_text( "vfx_effect_ver3/img_data/advanced/character/monster/status/stun" , "eff_txt" + order3 ) ;
				
				// Runs with the style "loop_stun"; eff_stun_off below plays the same text asset
				// once with "normal".
				eff_manager.call_effect( my_script , my_trans , temp_pos , 0 ,
				load_img , load_txt ,
				"loop_stun" , 0f , "in_follow" , direction , add_angle , wait_time , re_scale , to_layer , to_sort ) ;
			}
			else if( order2 == "eff_stun_off" )
			{
				if( direction == 1 )
				{
					temp_pos = new Vector3( pos.x , pos.y + center_factor , pos.z ) ;
				}
				else
				{
					temp_pos = new Vector3( pos.x , pos.y + center_factor , pos.z ) ;
				}

				load_img = get_img( "vfx_effect_ver3/img_data/advanced/character/monster/status/stun" , "eff_texture" ) ;
				load_txt = get_text( "vfx_effect_ver3/img_data/advanced/character/monster/status/stun" , "eff_txt" + order3 ) ;
				
				eff_manager.call_effect( my_script , my_trans , temp_pos , 0 ,
				load_img , load_txt ,
				"normal" , 0f , "in_follow" , direction , add_angle , wait_time , re_scale , to_layer , to_sort ) ;
			}

			else if( order2 == "boss_arrow1" )
			{
				// Uses the caller's angle instead of a random one: add_angle 45 gives temp_right 1
				// and temp_angle 45, with x moved by +side_factor and y by center_factor.
				set_angle( add_angle , 1 ) ;

				if( temp_right == 1 )
				{
					temp_pos = new Vector3( pos.x + side_factor , pos.y + center_factor , pos.z ) ;
				}
				else
				{
					temp_pos = new Vector3( pos.x - side_factor , pos.y + center_factor , pos.z ) ;
				}

				load_img = get_img( "vfx_effect_ver3/img_data/advanced/character/monster/boss/arrow1" , "eff_texture" ) ;
				load_txt = get_text( "vfx_effect_ver3/img_data/advanced/character/monster/boss/arrow1" , "eff_txt" + order3 ) ;
			
				eff_manager.call_effect( my_script , my_trans , temp_pos , 0 ,
				load_img , load_txt ,
				"normal" , 0f , "in_follow" , temp_right , temp_angle , wait_time , re_scale , to_layer , to_sort ) ;
			}
			else if( order2 == "boss_arrow_shot1" )
			{
				// Five arrows spread by angle offsets 0, -10, +20, +10 and -20 degrees, starting
				// 0, 0.1, 0.2, 0.3 and 0.4 s after wait_time; all share temp_pos and the text
				// asset.
				set_angle( add_angle , 1 ) ;

				if( temp_right == 1 )
				{
					temp_pos = new Vector3( pos.x + side_factor , pos.y + center_factor , pos.z ) ;
				}
				else
				{
					temp_pos = new Vector3( pos.x - side_factor , pos.y + center_factor , pos.z ) ;
				}

				load_img = get_img( "vfx_effect_ver3/img_data/advanced/character/monster/boss/arrow1" , "eff_texture" ) ;
				load_txt = get_text( "vfx_effect_ver3/img_data/advanced/character/monster/boss/arrow1" , "eff_txt" + order3 ) ;
				
				eff_manager.call_effect( my_script , my_trans , temp_pos , 0 ,
				load_img , load_txt ,
				"normal" , 0f , "in_follow" , temp_right , temp_angle , wait_time , re_scale , to_layer , to_sort ) ;
				
				eff_manager.call_effect( my_script , my_trans , temp_pos , 0 ,
				load_img , load_txt ,
				"normal" , 0f , "in_follow" , temp_right , temp_angle - 10f , wait_time + 0.1f , re_scale , to_layer , to_sort ) ;
				
				eff_manager.call_effect( my_script , my_trans , temp_pos , 0 ,
				load_img , load_txt ,
				"normal" , 0f , "in_follow" , temp_right , temp_angle + 20f , wait_time + 0.2f , re_scale , to_layer , to_sort ) ;
				
				eff_manager.call_effect( my_script , my_trans , temp_pos , 0 ,
				load_img , load_txt ,
				"normal" , 0f , "in_follow" , temp_right , temp_angle + 10f , wait_time + 0.3f , re_scale , to_layer , to_sort ) ;
				
				eff_manager.call_effect( my_script , my_trans , temp_pos , 0 ,
				load_img , load_txt ,
				"normal" , 0f , "in_follow" , temp_right , temp_angle - 20f , wait_time + 0.4f , re_scale , to_layer , to_sort ) ;
			}
			else if( order2 == "boss_arrow_laser" )
			{
				set_angle( add_angle , 1 ) ;

				if( temp_right == 1 )
				{
					temp_pos = new Vector3( pos.x + side_factor , pos.y + center_factor , pos.z ) ;
				}
				else
				{
					temp_pos = new Vector3( pos.x - side_factor , pos.y + center_factor , pos.z ) ;
				}

				load_img = get_img( "vfx_effect_ver3/img_data/advanced/character/monster/boss/arrow1" , "eff_texture" ) ;
				// The laser frames use the fixed names eff_txt_laser1 to eff_txt_laser7, so order3
				// is not appended here.
				load_txt = get_text( "vfx_effect_ver3/img_data/advanced/character/monster/boss/arrow1" , "eff_txt_laser1" ) ;
				
				eff_manager.call_effect( my_script , my_trans , temp_pos , 0 ,
				load_img , load_txt ,
				"normal" , 0f , "in_follow" , temp_right , temp_angle , wait_time + 0.1f , re_scale , to_layer , to_sort ) ;
				
				load_txt = get_text( "vfx_effect_ver3/img_data/advanced/character/monster/boss/arrow1" , "eff_txt_laser2" ) ;
				
				eff_manager.call_effect( my_script , my_trans , temp_pos , 0 ,
				load_img , load_txt ,
				"normal" , 0f , "in_follow" , temp_right , temp_angle , wait_time + 0.15f , re_scale , to_layer , to_sort ) ;
				
				load_txt = get_text( "vfx_effect_ver3/img_data/advanced/character/monster/boss/arrow1" , "eff_txt_laser3" ) ;
				
				eff_manager.call_effect( my_script , my_trans , temp_pos , 0 ,
				load_img , load_txt ,
				"normal" , 0f , "in_follow" , temp_right , temp_angle , wait_time + 0.2f , re_scale , to_layer , to_sort ) ;
				
				load_txt = get_text( "vfx_effect_ver3/img_data/advanced/character/monster/boss/arrow1" , "eff_txt_laser4" ) ;
				
				eff_manager.call_effect( my_script , my_trans , temp_pos , 0 ,
				load_img , load_txt ,
				"normal" , 0f , "in_follow" , temp_right , temp_angle , wait_time + 0.25f , re_scale , to_layer , to_sort ) ;
				
				load_txt = get_text( "vfx_effect_ver3/img_data/advanced/character/monster/boss/arrow1" , "eff_txt_laser5" ) ;
				
				eff_manager.call_effect( my_script , my_trans , temp_pos , 0 ,
				load_img , load_txt ,
				"normal" , 0f , "in_follow" , temp_right , temp_angle , wait_time + 0.3f , re_scale , to_layer , to_sort ) ;
				
				load_txt = get_text( "vfx_effect_ver3/img_data/advanced/character/monster/boss/arrow1" , "eff_txt_laser6" ) ;
				
				eff_manager.call_effect( my_script , my_trans , temp_pos , 0 ,
				load_img , load_txt ,
				"normal" , 0f , "in_follow" , temp_right , temp_angle , wait_time + 0.35f , re_scale , to_layer , to_sort ) ;
				
				load_txt = get_text( "vfx_effect_ver3/img_data/advanced/character/monster/boss/arrow1" , "eff_txt_laser7" ) ;
				
				eff_manager.call_effect( my_script , my_trans , temp_pos , 0 ,
				load_img , load_txt ,
				"normal" , 0f , "in_follow" , temp_right , temp_angle , wait_time + 0.4f , re_scale , to_layer , to_sort ) ;
			}
			
			else if( order2 == "boss_arrow_shot360" )
			{
				// Eight arrows 45 degrees apart starting at temp_angle, each 0.05 s after the
				// previous one, so the last starts 0.35 s after wait_time.
				set_angle( add_angle , 1 ) ;

				if( temp_right == 1 )
				{
					temp_pos = new Vector3( pos.x + side_factor , pos.y + center_factor , pos.z ) ;
				}
				else
				{
					temp_pos = new Vector3( pos.x - side_factor , pos.y + center_factor , pos.z ) ;
				}

				load_img = get_img( "vfx_effect_ver3/img_data/advanced/character/monster/boss/arrow1" , "eff_texture" ) ;
				load_txt = get_text( "vfx_effect_ver3/img_data/advanced/character/monster/boss/arrow1" , "eff_txt" + order3 ) ;
				
				eff_manager.call_effect( my_script , my_trans , temp_pos , 0 ,
				load_img , load_txt ,
				"normal" , 0f , "in_follow" , temp_right , temp_angle , wait_time , re_scale , to_layer , to_sort ) ;
				
				eff_manager.call_effect( my_script , my_trans , temp_pos , 0 ,
				load_img , load_txt ,
				"normal" , 0f , "in_follow" , temp_right , temp_angle + 45f , wait_time + 0.05f , re_scale , to_layer , to_sort ) ;
				
				eff_manager.call_effect( my_script , my_trans , temp_pos , 0 ,
				load_img , load_txt ,
				"normal" , 0f , "in_follow" , temp_right , temp_angle + 90f , wait_time + 0.1f , re_scale , to_layer , to_sort ) ;
				
				eff_manager.call_effect( my_script , my_trans , temp_pos , 0 ,
				load_img , load_txt ,
				"normal" , 0f , "in_follow" , temp_right , temp_angle + 135f , wait_time + 0.15f , re_scale , to_layer , to_sort ) ;
				
				eff_manager.call_effect( my_script , my_trans , temp_pos , 0 ,
				load_img , load_txt ,
				"normal" , 0f , "in_follow" , temp_right , temp_angle + 180f , wait_time + 0.2f , re_scale , to_layer , to_sort ) ;
				
				eff_manager.call_effect( my_script , my_trans , temp_pos , 0 ,
				load_img , load_txt ,
				"normal" , 0f , "in_follow" , temp_right , temp_angle + 225f , wait_time + 0.25f , re_scale , to_layer , to_sort ) ;
				
				eff_manager.call_effect( my_script , my_trans , temp_pos , 0 ,
				load_img , load_txt ,
				"normal" , 0f , "in_follow" , temp_right , temp_angle + 270f , wait_time + 0.3f , re_scale , to_layer , to_sort ) ;
				
				eff_manager.call_effect( my_script , my_trans , temp_pos , 0 ,
				load_img , load_txt ,
				"normal" , 0f , "in_follow" , temp_right , temp_angle + 315f , wait_time + 0.35f , re_scale , to_layer , to_sort ) ;
			}
			
			else if( order2 == "laser_beam" )
			{
				// The beam is passed 2 as the fourth argument; its circle below is passed 0 and
				// sits 0.01 lower in z at the same side offset.
				set_angle( add_angle , 1 ) ;

				if( temp_right == 1 )
				{
					temp_pos = new Vector3( pos.x + side_factor , pos.y + center_factor , pos.z ) ;
				}
				else
				{
					temp_pos = new Vector3( pos.x - side_factor , pos.y + center_factor , pos.z ) ;
				}

				load_img = get_img( "vfx_effect_ver3/img_data/advanced/character/monster/boss/skill_beam" , "beam_img" ) ;
				load_txt = get_text( "vfx_effect_ver3/img_data/advanced/character/monster/boss/skill_beam" , "beam_txt" + order3 ) ;
			
				eff_manager.call_effect( my_script , my_trans , temp_pos , 2 ,
				load_img , load_txt ,
				"normal" , 0f , "in_follow" , temp_right , temp_angle , wait_time , re_scale , to_layer , to_sort ) ;
				
				// temp_pos is recomputed rather than reused so the circle can take the lower z
				// while keeping the beam's x and y.
				if( temp_right == 1 )
				{
					temp_pos = new Vector3( pos.x + side_factor , pos.y + center_factor , pos.z - 0.01f ) ;
				}
				else
				{
					temp_pos = new Vector3( pos.x - side_factor , pos.y + center_factor , pos.z - 0.01f ) ;
				}

				load_img = get_img( "vfx_effect_ver3/img_data/advanced/character/monster/boss/skill_beam" , "circle_img" ) ;
				load_txt = get_text( "vfx_effect_ver3/img_data/advanced/character/monster/boss/skill_beam" , "circle_txt" + order3 ) ;
			
				eff_manager.call_effect( my_script , my_trans , temp_pos , 0 ,
				load_img , load_txt ,
				"normal" , 0f , "in_follow" , temp_right , temp_angle , wait_time , re_scale , to_layer , to_sort ) ;
			}
			else if( order2 == "laser_beam_under" )
			{
				set_angle( add_angle , 1 ) ;

				if( temp_right == 1 )
				{
					temp_pos = new Vector3( pos.x + side_factor , pos.y + center_factor , pos.z ) ;
				}
				else
				{
					temp_pos = new Vector3( pos.x - side_factor , pos.y + center_factor , pos.z ) ;
				}

				load_img = get_img( "vfx_effect_ver3/img_data/advanced/character/monster/boss/skill_beam" , "beam_under_img" ) ;
				load_txt = get_text( "vfx_effect_ver3/img_data/advanced/character/monster/boss/skill_beam" , "beam_under_txt" + order3 ) ;
			
				eff_manager.call_effect( my_script , my_trans , temp_pos , 0 ,
				load_img , load_txt ,
				"normal" , 0f , "in_follow" , temp_right , temp_angle , wait_time , re_scale , to_layer , to_sort ) ;
				
				if( temp_right == 1 )
				{
					temp_pos = new Vector3( pos.x + side_factor , pos.y + center_factor , pos.z - 0.01f ) ;
				}
				else
				{
					temp_pos = new Vector3( pos.x - side_factor , pos.y + center_factor , pos.z - 0.01f ) ;
				}

				load_img = get_img( "vfx_effect_ver3/img_data/advanced/character/monster/boss/skill_beam" , "circle_under_img" ) ;
				load_txt = get_text( "vfx_effect_ver3/img_data/advanced/character/monster/boss/skill_beam" , "circle_under_txt" + order3 ) ;
			
				eff_manager.call_effect( my_script , my_trans , temp_pos , 0 ,
				load_img , load_txt ,
				"normal" , 0f , "in_follow" , temp_right , temp_angle , wait_time , re_scale , to_layer , to_sort ) ;
			}
			
			else if( order2 == "boss_dash" )
			{
				set_angle( add_angle , 1 ) ;

				if( temp_right == 1 )
				{
					temp_pos = new Vector3( pos.x + side_factor , pos.y + center_factor , pos.z ) ;
				}
				else
				{
					temp_pos = new Vector3( pos.x - side_factor , pos.y + center_factor , pos.z ) ;
				}

				load_img = get_img( "vfx_effect_ver3/img_data/advanced/character/monster/boss/skill_dash" , "eff_texture" ) ;
				load_txt = get_text( "vfx_effect_ver3/img_data/advanced/character/monster/boss/skill_dash" , "eff_txt" + order3 ) ;
			
				eff_manager.call_effect( my_script , my_trans , temp_pos , 0 ,
				load_img , load_txt ,
				"normal" , 0f , "in_follow" , temp_right , temp_angle , wait_time , re_scale , to_layer , to_sort ) ;
			}
			else if( order2 == "boss_dash_twinkle" )
			{
				// set_angle provides the facing and rotation, but the position comes from the
				// direction test, which lifts y by center_factor with no side offset. The angle
				// passed is temp_angle + 90.
				set_angle( add_angle , 1 ) ;

				if( direction == 1 )
				{
					temp_pos = new Vector3( pos.x , pos.y + center_factor , pos.z ) ;
				}
				else
				{
					temp_pos = new Vector3( pos.x , pos.y + center_factor , pos.z ) ;
				}

				load_img = get_img( "vfx_effect_ver3/img_data/advanced/character/monster/boss/skill_dash" , "eff_texture2" ) ;
				load_txt = get_text( "vfx_effect_ver3/img_data/advanced/character/monster/boss/skill_dash" , "eff_txt2" + order3 ) ;
			
				eff_manager.call_effect( my_script , my_trans , temp_pos , 2 ,
				load_img , load_txt ,
				"normal" , 0f , "in_follow" , temp_right , temp_angle + 90f , wait_time , re_scale , to_layer , to_sort ) ;
			}
			else if( order2 == "boss_warning_attack" )
			{
				// y gets center_factor twice, and x moves by side_factor toward the side chosen by
				// set_angle.
				set_angle( add_angle , 1 ) ;

				if( temp_right == 1 )
				{
					temp_pos = new Vector3( pos.x + side_factor , pos.y + center_factor + center_factor , pos.z ) ;
				}
				else
				{
					temp_pos = new Vector3( pos.x - side_factor , pos.y + center_factor + center_factor , pos.z ) ;
				}

				load_img = get_img( "vfx_effect_ver3/img_data/advanced/character/monster/boss/warning_attack" , "eff_texture" ) ;
				load_txt = get_text( "vfx_effect_ver3/img_data/advanced/character/monster/boss/warning_attack" , "eff_txt" + order3 ) ;
				
				// The angle is fixed at 0 here, so add_angle affects only the side and x offset of
				// the warning.
				eff_manager.call_effect( my_script , my_trans , temp_pos , 0 ,
				load_img , load_txt ,
				"normal" , 0f , "in_follow" , temp_right , 0f , wait_time , re_scale , to_layer , to_sort ) ;
			}
			
			else if( order2 == "boss_skill_slow" )
			{
				if( direction == 1 )
				{
					temp_pos = new Vector3( pos.x , pos.y + center_factor , pos.z ) ;
				}
				else
				{
					temp_pos = new Vector3( pos.x , pos.y + center_factor , pos.z ) ;
				}

				load_img = get_img( "vfx_effect_ver3/img_data/advanced/character/monster/boss/skill_slow" , "eff_texture" ) ;
				load_txt = get_text( "vfx_effect_ver3/img_data/advanced/character/monster/boss/skill_slow" , "eff_txt" + order3 ) ;
				
				// Boss slow body with the "loop" style; boss_skill_slow_onoff below uses eff_txt2
				// from the same folder for the one-shot on/off part.
				eff_manager.call_effect( my_script , my_trans , temp_pos , 0 ,
				load_img , load_txt ,
				"loop" , 0f , "in_follow" , direction , add_angle , wait_time , re_scale , to_layer , to_sort ) ;
			}
			else if( order2 == "boss_skill_slow_onoff" )
			{
				if( direction == 1 )
				{
					temp_pos = new Vector3( pos.x , pos.y + center_factor , pos.z ) ;
				}
				else
				{
					temp_pos = new Vector3( pos.x , pos.y + center_factor , pos.z ) ;
				}

				load_img = get_img( "vfx_effect_ver3/img_data/advanced/character/monster/boss/skill_slow" , "eff_texture" ) ;
				load_txt = get_text( "vfx_effect_ver3/img_data/advanced/character/monster/boss/skill_slow" , "eff_txt2" + order3 ) ;
				
				eff_manager.call_effect( my_script , my_trans , temp_pos , 0 ,
				load_img , load_txt ,
				"normal" , 0f , "in_follow" , direction , add_angle , wait_time , re_scale , to_layer , to_sort ) ;
			}
			
			else if( order2 == "boss_skill_tired" )
			{
				if( direction == 1 )
				{
					temp_pos = new Vector3( pos.x , pos.y + center_factor , pos.z ) ;
				}
				else
				{
					temp_pos = new Vector3( pos.x , pos.y + center_factor , pos.z ) ;
				}

				load_img = get_img( "vfx_effect_ver3/img_data/advanced/character/monster/boss/skill_tired" , "eff_texture" ) ;
				// Assets from the skill_tired folder; the same "loop" plus eff_txt2 onoff pattern
				// as boss_skill_slow.
				load_txt = get_text( "vfx_effect_ver3/img_data/advanced/character/monster/boss/skill_tired" , "eff_txt" + order3 ) ;
				
				eff_manager.call_effect( my_script , my_trans , temp_pos , 0 ,
				load_img , load_txt ,
				"loop" , 0f , "in_follow" , direction , add_angle , wait_time , re_scale , to_layer , to_sort ) ;
			}
			else if( order2 == "boss_skill_tired_onoff" )
			{
				if( direction == 1 )
				{
					temp_pos = new Vector3( pos.x , pos.y + center_factor , pos.z ) ;
				}
				else
				{
					temp_pos = new Vector3( pos.x , pos.y + center_factor , pos.z ) ;
				}

				load_img = get_img( "vfx_effect_ver3/img_data/advanced/character/monster/boss/skill_tired" , "eff_texture" ) ;
				load_txt = get_text( "vfx_effect_ver3/img_data/advanced/character/monster/boss/skill_tired" , "eff_txt2" + order3 ) ;
				
				eff_manager.call_effect( my_script , my_trans , temp_pos , 0 ,
				load_img , load_txt ,
				"normal" , 0f , "in_follow" , direction , add_angle , wait_time , re_scale , to_layer , to_sort ) ;
			}
			
			else if( order2 == "trap_slow" )
			{
				if( direction == 1 )
				{
					temp_pos = new Vector3( pos.x , pos.y + center_factor , pos.z ) ;
				}
				else
				{
					temp_pos = new Vector3( pos.x , pos.y + center_factor , pos.z ) ;
				}

				// Trap slow loop; trap_slow_onoff loads eff_txt2 from the same folder for the
				// one-shot part.
				load_img = get_img( "vfx_effect_ver3/img_data/advanced/character/monster/trap/trap_slow" , "eff_texture" ) ;
				load_txt = get_text( "vfx_effect_ver3/img_data/advanced/character/monster/trap/trap_slow" , "eff_txt" + order3 ) ;
				
				eff_manager.call_effect( my_script , my_trans , temp_pos , 0 ,
				load_img , load_txt ,
				"loop" , 0f , "in_follow" , direction , add_angle , wait_time , re_scale , to_layer , to_sort ) ;
			}
			else if( order2 == "trap_slow_onoff" )
			{
				if( direction == 1 )
				{
					temp_pos = new Vector3( pos.x , pos.y + center_factor , pos.z ) ;
				}
				else
				{
					temp_pos = new Vector3( pos.x , pos.y + center_factor , pos.z ) ;
				}

				load_img = get_img( "vfx_effect_ver3/img_data/advanced/character/monster/trap/trap_slow" , "eff_texture" ) ;
				load_txt = get_text( "vfx_effect_ver3/img_data/advanced/character/monster/trap/trap_slow" , "eff_txt2" + order3 ) ;
				
				eff_manager.call_effect( my_script , my_trans , temp_pos , 0 ,
				load_img , load_txt ,
				"normal" , 0f , "in_follow" , direction , add_angle , wait_time , re_scale , to_layer , to_sort ) ;
			}
			
			else if( order2 == "trap_tired" )
			{
				if( direction == 1 )
				{
					temp_pos = new Vector3( pos.x , pos.y + center_factor , pos.z ) ;
				}
				else
				{
					temp_pos = new Vector3( pos.x , pos.y + center_factor , pos.z ) ;
				}

				load_img = get_img( "vfx_effect_ver3/img_data/advanced/character/monster/trap/trap_tired" , "eff_texture" ) ;
				load_txt = get_text( "vfx_effect_ver3/img_data/advanced/character/monster/trap/trap_tired" , "eff_txt" + order3 ) ;
				
				// Trap tired loop with the "loop" style, stopped through loop_eff_stop by the
				// *_tired_off orders.
				eff_manager.call_effect( my_script , my_trans , temp_pos , 0 ,
				load_img , load_txt ,
				"loop" , 0f , "in_follow" , direction , add_angle , wait_time , re_scale , to_layer , to_sort ) ;
			}
			else if( order2 == "trap_tired_onoff" )
			{
				if( direction == 1 )
				{
					temp_pos = new Vector3( pos.x , pos.y + center_factor , pos.z ) ;
				}
				else
				{
					temp_pos = new Vector3( pos.x , pos.y + center_factor , pos.z ) ;
				}

				load_img = get_img( "vfx_effect_ver3/img_data/advanced/character/monster/trap/trap_tired" , "eff_texture" ) ;
				load_txt = get_text( "vfx_effect_ver3/img_data/advanced/character/monster/trap/trap_tired" , "eff_txt2" + order3 ) ;
				
				eff_manager.call_effect( my_script , my_trans , temp_pos , 0 ,
				load_img , load_txt ,
				"normal" , 0f , "in_follow" , direction , add_angle , wait_time , re_scale , to_layer , to_sort ) ;
			}
			
			else if( order2 == "trap_twin" )
			{
				if( direction == 1 )
				{
					temp_pos = new Vector3( pos.x , pos.y + center_factor , pos.z ) ;
				}
				else
				{
					temp_pos = new Vector3( pos.x , pos.y + center_factor , pos.z ) ;
				}

				load_img = get_img( "vfx_effect_ver3/img_data/advanced/character/monster/trap/trap_twin" , "eff_texture" ) ;
				load_txt = get_text( "vfx_effect_ver3/img_data/advanced/character/monster/trap/trap_twin" , "eff_txt" + order3 ) ;
				
				// Trap twin loop; trap_twin_onoff loads eff_txt2 from the same folder.
				eff_manager.call_effect( my_script , my_trans , temp_pos , 0 ,
				load_img , load_txt ,
				"loop" , 0f , "in_follow" , direction , add_angle , wait_time , re_scale , to_layer , to_sort ) ;
			}
			else if( order2 == "trap_twin_onoff" )
			{
				if( direction == 1 )
				{
					temp_pos = new Vector3( pos.x , pos.y + center_factor , pos.z ) ;
				}
				else
				{
					temp_pos = new Vector3( pos.x , pos.y + center_factor , pos.z ) ;
				}

				load_img = get_img( "vfx_effect_ver3/img_data/advanced/character/monster/trap/trap_twin" , "eff_texture" ) ;
				load_txt = get_text( "vfx_effect_ver3/img_data/advanced/character/monster/trap/trap_twin" , "eff_txt2" + order3 ) ;
				
				eff_manager.call_effect( my_script , my_trans , temp_pos , 0 ,
				load_img , load_txt ,
				"normal" , 0f , "in_follow" , direction , add_angle , wait_time , re_scale , to_layer , to_sort ) ;
			}
			
			else if( order2 == "boss_skill_fireball" )
			{
				if( direction == 1 )
				{
					temp_pos = new Vector3( pos.x , pos.y + center_factor , pos.z ) ;
				}
				else
				{
					temp_pos = new Vector3( pos.x , pos.y + center_factor , pos.z ) ;
				}

				load_img = get_img( "vfx_effect_ver3/img_data/advanced/character/monster/boss/skill_fireball" , "eff_texture" ) ;
				load_txt = get_text( "vfx_effect_ver3/img_data/advanced/character/monster/boss/skill_fireball" , "eff_txt" + order3 ) ;
				
				// Fireball loop with the "loop" style, using the caller's direction and angle.
				eff_manager.call_effect( my_script , my_trans , temp_pos , 0 ,
				load_img , load_txt ,
				"loop" , 0f , "in_follow" , direction , add_angle , wait_time , re_scale , to_layer , to_sort ) ;
			}
			else if( order2 == "boss_skill_fireball_off" )
			{
				if( direction == 1 )
				{
					temp_pos = new Vector3( pos.x , pos.y + center_factor , pos.z ) ;
				}
				else
				{
					temp_pos = new Vector3( pos.x , pos.y + center_factor , pos.z ) ;
				}

				load_img = get_img( "vfx_effect_ver3/img_data/advanced/character/monster/boss/skill_fireball" , "eff_texture" ) ;
				load_txt = get_text( "vfx_effect_ver3/img_data/advanced/character/monster/boss/skill_fireball" , "eff_txt" + order3 ) ;
				
				// Closing frames with "all_off" on my_trans; skill_fireball_off passes "_off", so
				// this loads eff_txt_off.
				eff_manager.call_effect( my_script , my_trans , temp_pos , 0 ,
				load_img , load_txt ,
				"normal" , 0f , "all_off" , direction , add_angle , wait_time , re_scale , to_layer , to_sort ) ;
			}




			else if( order2 == "Es_Charge_N01" )
			{
				set_angle( add_angle , 1 ) ;

				if( temp_right == 1 )
				{
					temp_pos = new Vector3( pos.x , pos.y , pos.z ) ;
				}
				else
				{
					temp_pos = new Vector3( pos.x , pos.y , pos.z ) ;
				}
			}
			
			else if( order2 == "Es_Area_N01" )
			{
				set_angle( add_angle , 1 ) ;

				if( temp_right == 1 )
				{
					temp_pos = new Vector3( pos.x , pos.y , pos.z ) ;
				}
				else
				{
					temp_pos = new Vector3( pos.x , pos.y , pos.z ) ;
				}
			}
			else if( order2 == "Es_Area_N02" )
			{
				set_angle( add_angle , 1 ) ;

				if( temp_right == 1 )
				{
					temp_pos = new Vector3( pos.x , pos.y , pos.z ) ;
				}
				else
				{
					temp_pos = new Vector3( pos.x , pos.y , pos.z ) ;
				}
			}

			else if( order2 == "Es_Shot_N01" )
			{
				set_angle( add_angle , 1 ) ;

				if( temp_right == 1 )
				{
					temp_pos = new Vector3( pos.x , pos.y , pos.z ) ;
				}
				else
				{
					temp_pos = new Vector3( pos.x , pos.y , pos.z ) ;
				}
			}
			else if( order2 == "Es_Shot_N02" )
			{
				set_angle( add_angle , 1 ) ;

				if( temp_right == 1 )
				{
					temp_pos = new Vector3( pos.x , pos.y , pos.z ) ;
				}
				else
				{
					temp_pos = new Vector3( pos.x , pos.y , pos.z ) ;
				}
			}
			else if( order2 == "Es_Shot_N03" )
			{
				set_angle( add_angle , 1 ) ;

				if( temp_right == 1 )
				{
					temp_pos = new Vector3( pos.x , pos.y , pos.z ) ;
				}
				else
				{
					temp_pos = new Vector3( pos.x , pos.y , pos.z ) ;
				}
			}

			else if( order2 == "Es_Summon_N01" )
			{
				set_angle( add_angle , 1 ) ;

				if( temp_right == 1 )
				{
					temp_pos = new Vector3( pos.x , pos.y , pos.z ) ;
				}
				else
				{
					temp_pos = new Vector3( pos.x , pos.y , pos.z ) ;
				}
			}
			else if( order2 == "Es_Summon_N02" )
			{
				set_angle( add_angle , 1 ) ;

				if( temp_right == 1 )
				{
					temp_pos = new Vector3( pos.x , pos.y , pos.z ) ;
				}
				else
				{
					temp_pos = new Vector3( pos.x , pos.y , pos.z ) ;
				}
			}
			else if( order2 == "Es_Summon_N03" )
			{
				set_angle( add_angle , 1 ) ;

				if( temp_right == 1 )
				{
					temp_pos = new Vector3( pos.x , pos.y , pos.z ) ;
				}
				else
				{
					temp_pos = new Vector3( pos.x , pos.y , pos.z ) ;
				}
			}

			else if( order2 == "Es_Move_N01" )
			{
				set_angle( add_angle , 1 ) ;

				if( temp_right == 1 )
				{
					temp_pos = new Vector3( pos.x , pos.y , pos.z ) ;
				}
				else
				{
					temp_pos = new Vector3( pos.x , pos.y , pos.z ) ;
				}
			}

			else if( order2 == "Es_Buff_N01" )
			{
				set_angle( add_angle , 1 ) ;

				if( temp_right == 1 )
				{
					temp_pos = new Vector3( pos.x , pos.y , pos.z ) ;
				}
				else
				{
					temp_pos = new Vector3( pos.x , pos.y , pos.z ) ;
				}
			}
			else if( order2 == "Es_Buff_N02" )
			{
				set_angle( add_angle , 1 ) ;

				if( temp_right == 1 )
				{
					temp_pos = new Vector3( pos.x , pos.y , pos.z ) ;
				}
				else
				{
					temp_pos = new Vector3( pos.x , pos.y , pos.z ) ;
				}
			}
			else if( order2 == "Es_Buff_N03" )
			{
				set_angle( add_angle , 1 ) ;

				if( temp_right == 1 )
				{
					temp_pos = new Vector3( pos.x , pos.y , pos.z ) ;
				}
				else
				{
					temp_pos = new Vector3( pos.x , pos.y , pos.z ) ;
				}
			}

			else if( order2 == "Ea_Charge_N01" )
			{
				set_angle( add_angle , 1 ) ;

				if( temp_right == 1 )
				{
					temp_pos = new Vector3( pos.x , pos.y , pos.z ) ;
				}
				else
				{
					temp_pos = new Vector3( pos.x , pos.y , pos.z ) ;
				}
			}

			else if( order2 == "Ea_Area_N01" )
			{
				set_angle( add_angle , 1 ) ;

				if( temp_right == 1 )
				{
					temp_pos = new Vector3( pos.x , pos.y , pos.z ) ;
				}
				else
				{
					temp_pos = new Vector3( pos.x , pos.y , pos.z ) ;
				}
			}
			else if( order2 == "Ea_Area_N02" )
			{
				set_angle( add_angle , 1 ) ;

				if( temp_right == 1 )
				{
					temp_pos = new Vector3( pos.x , pos.y , pos.z ) ;
				}
				else
				{
					temp_pos = new Vector3( pos.x , pos.y , pos.z ) ;
				}
			}
			else if( order2 == "Ea_Area_N02_A" )
			{
				set_angle( add_angle , 1 ) ;

				if( temp_right == 1 )
				{
					temp_pos = new Vector3( pos.x , pos.y , pos.z ) ;
				}
				else
				{
					temp_pos = new Vector3( pos.x , pos.y , pos.z ) ;
				}
			}
			else if( order2 == "Ea_Area_N02_B" )
			{
				set_angle( add_angle , 1 ) ;

				if( temp_right == 1 )
				{
					temp_pos = new Vector3( pos.x , pos.y , pos.z ) ;
				}
				else
				{
					temp_pos = new Vector3( pos.x , pos.y , pos.z ) ;
				}
			}
			else if( order2 == "Ea_Area_N02_C" )
			{
				set_angle( add_angle , 1 ) ;

				if( temp_right == 1 )
				{
					temp_pos = new Vector3( pos.x , pos.y , pos.z ) ;
				}
				else
				{
					temp_pos = new Vector3( pos.x , pos.y , pos.z ) ;
				}
			}

			else if( order2 == "Ea_Shot_N01" )
			{
				set_angle( add_angle , 1 ) ;

				if( temp_right == 1 )
				{
					temp_pos = new Vector3( pos.x , pos.y , pos.z ) ;
				}
				else
				{
					temp_pos = new Vector3( pos.x , pos.y , pos.z ) ;
				}
			}
			else if( order2 == "Ea_Shot_N02" )
			{
				set_angle( add_angle , 1 ) ;

				if( temp_right == 1 )
				{
					temp_pos = new Vector3( pos.x , pos.y , pos.z ) ;
				}
				else
				{
					temp_pos = new Vector3( pos.x , pos.y , pos.z ) ;
				}
			}
			else if( order2 == "Ea_Shot_N03" )
			{
				set_angle( add_angle , 1 ) ;

				if( temp_right == 1 )
				{
					temp_pos = new Vector3( pos.x , pos.y , pos.z ) ;
				}
				else
				{
					temp_pos = new Vector3( pos.x , pos.y , pos.z ) ;
				}
			}

			else if( order2 == "Ea_Summon_N01" )
			{
				set_angle( add_angle , 1 ) ;

				if( temp_right == 1 )
				{
					temp_pos = new Vector3( pos.x , pos.y , pos.z ) ;
				}
				else
				{
					temp_pos = new Vector3( pos.x , pos.y , pos.z ) ;
				}
			}

			else if( order2 == "Eh_Boom_N01" )
			{
				set_angle( add_angle , 1 ) ;

				if( temp_right == 1 )
				{
					temp_pos = new Vector3( pos.x , pos.y , pos.z ) ;
				}
				else
				{
					temp_pos = new Vector3( pos.x , pos.y , pos.z ) ;
				}
			}

			else if( order2 == "Eh_Curse_N01" )
			{
				set_angle( add_angle , 1 ) ;

				if( temp_right == 1 )
				{
					temp_pos = new Vector3( pos.x , pos.y , pos.z ) ;
				}
				else
				{
					temp_pos = new Vector3( pos.x , pos.y , pos.z ) ;
				}
			}

			else if( order2 == "Eb_Summon_N01" )
			{
				set_angle( add_angle , 1 ) ;

				if( temp_right == 1 )
				{
					temp_pos = new Vector3( pos.x , pos.y , pos.z ) ;
				}
				else
				{
					temp_pos = new Vector3( pos.x , pos.y , pos.z ) ;
				}
			}
			else if( order2 == "Eb_Summon_N02" )
			{
				set_angle( add_angle , 1 ) ;

				if( temp_right == 1 )
				{
					temp_pos = new Vector3( pos.x , pos.y , pos.z ) ;
				}
				else
				{
					temp_pos = new Vector3( pos.x , pos.y , pos.z ) ;
				}
			}

			else if( order2 == "Eb_Move_N01" )
			{
				set_angle( add_angle , 1 ) ;

				if( temp_right == 1 )
				{
					temp_pos = new Vector3( pos.x , pos.y , pos.z ) ;
				}
				else
				{
					temp_pos = new Vector3( pos.x , pos.y , pos.z ) ;
				}
			}

			else if( order2 == "Eb_Buff_N01" )
			{
				set_angle( add_angle , 1 ) ;

				if( temp_right == 1 )
				{
					temp_pos = new Vector3( pos.x , pos.y , pos.z ) ;
				}
				else
				{
					temp_pos = new Vector3( pos.x , pos.y , pos.z ) ;
				}
			}
			else if( order2 == "Eb_Buff_N02" )
			{
				set_angle( add_angle , 1 ) ;

				if( temp_right == 1 )
				{
					temp_pos = new Vector3( pos.x , pos.y , pos.z ) ;
				}
				else
				{
					temp_pos = new Vector3( pos.x , pos.y , pos.z ) ;
				}
			}
			else if( order2 == "Eb_Buff_N03" )
			{
				set_angle( add_angle , 1 ) ;

				if( temp_right == 1 )
				{
					temp_pos = new Vector3( pos.x , pos.y , pos.z ) ;
				}
				else
				{
					temp_pos = new Vector3( pos.x , pos.y , pos.z ) ;
				}
			}
		}
	}


	/// <summary>
	/// Maps an angle in degrees to temp_right (side) and temp_angle (rotation). Mode 0 snaps to
	/// 45-degree steps, and any other mode gives a continuous result. Angles below 0 or above 360
	/// match no range and leave both fields unchanged.
	/// </summary>
	private void set_angle( float angle , int mode )
	{
		// Exactly 360 is folded to 0 so it falls into the first range of either mode;
		// Random.Range(0f, 360f) can return 360.
		if( angle == 360f )
		{
			angle = 0f ;
		}

		// Buckets are centred on multiples of 45 degrees. The right half, 0 up to 180, gives
		// temp_right 1 with 90, 45, 0, -45 or -90; the left half, 180 up to 360, gives -1 with
		// -90, -45, 0, 45 or 90. For example 100 lies in 67.5 to 112.5 and gives 1 and 0.
		if( mode == 0 )
		{
			if( angle >= 0f && angle < 360f / 16f )
			{
				temp_right = 1 ;
				temp_angle = 360f / 4f ;
			}
			else if( angle >= 360f / 16f && angle < ( 360f / 8f + 360f / 16f ) )
			{
				temp_right = 1 ;
				temp_angle = 360f / 8f ;
			}
			else if( angle >= ( 360f / 8f + 360f / 16f ) && angle < ( 360f / 4f + 360f / 16f ) )
			{
				temp_right = 1 ;
				temp_angle = 0f ;
			}
			else if( angle >= ( 360f / 4f + 360f / 16f ) && angle < ( 360f / 2f - 360f / 16f ) )
			{
				temp_right = 1 ;
				temp_angle = -360f / 8f ;
			}
			else if( angle >= ( 360f / 2f - 360f / 16f ) && angle < 180f )
			{
				temp_right = 1 ;
				temp_angle = 360f / -4f ;
			}
			
			else if( angle >= 180f && angle < ( 360f / 2f + 360f / 16f ) )
			{
				temp_right = -1 ;
				temp_angle = 360f / -4f ;
			}
			else if( angle >= ( 360f / 2f + 360f / 16f ) && angle < ( 360f - 360f / 4f - 360f / 16f ) )
			{
				temp_right = -1 ;
				temp_angle = -360f / 8f ;
			}
			else if( angle >= ( 360f - 360f / 4f - 360f / 16f ) && angle < ( 360f - 360f / 8f - 360f / 16f ) )
			{
				temp_right = -1 ;
				temp_angle = 0f ;
			}
			else if( angle >= ( 360f - 360f / 8f - 360f / 16f ) && angle < ( 360f - 360f / 16f ) )
			{
				temp_right = -1 ;
				temp_angle = 360f / 8f ;
			}
			else if( angle >= ( 360f - 360f / 16f ) && angle < 360f )
			{
				temp_right = -1 ;
				temp_angle = 360f / 4f ;
			}
		}
		else
		{
			// 0 up to 180 is the right side with temp_angle 90 - angle, so 0, 90 and 170 give 90,
			// 0 and -80. From 180 up to 360 the second test gives the left side with angle - 270,
			// so 180, 270 and 359 give -90, 0 and 89.
			if( angle >= 0f && angle < 180f )
			{
				temp_right = 1 ;
				temp_angle = 360f / 4f - angle ;
			}
			else if( angle >= ( 360f / 4f + 360f / 16f ) && angle < 360f )
			{
				temp_right = -1 ;
				temp_angle = angle - ( 360f - 360f / 4f ) ;
			}
		}
	}


	/// <summary>
	/// The flag is cleared before effect_stop is called. With the flag false the call does nothing,
	/// so repeated *_off orders stop nothing further until get_loop is set true again.
	/// </summary>
	public void loop_eff_stop()
	{
		if( get_loop )
		{
			get_loop = false ;
			get_loop_script.effect_stop() ;
		}
	}
	
	/// <summary>
	/// Same pattern for the monster stun loop: when the flag is set it is cleared and the stored
	/// script is stopped, otherwise nothing happens.
	/// </summary>
	public void loop_eff_stun_stop()
	{
		if( monster_get_loop_stun )
		{
			monster_get_loop_stun = false ;
			monster_get_loop_script_stun.effect_stop() ;
		}
	}
	
	/// <summary>
	/// Stops both halves in array order, slot 0 then slot 1, after clearing the flag.
	/// </summary>
	public void loop_eff_wing_stop()
	{
		if( player_get_loop_wing )
		{
			player_get_loop_wing = false ;
			player_get_loop_script_wing[ 0 ].effect_stop() ;
			player_get_loop_script_wing[ 1 ].effect_stop() ;
		}
	}
	
	/// <summary>
	/// Same pattern for the player shield loop; eff_shield_off calls it before replaying the ring
	/// and burst.
	/// </summary>
	public void loop_eff_shield_stop()
	{
		if( player_get_loop_shield )
		{
			player_get_loop_shield = false ;
			player_get_loop_script_shield.effect_stop() ;
		}
	}
	
	/// <summary>
	/// Same pattern for the player tired loop; both eff_tired_off paths reach only this method.
	/// </summary>
	public void loop_eff_tired_stop()
	{
		if( player_get_loop_tired )
		{
			player_get_loop_tired = false ;
			player_get_loop_script_tired.effect_stop() ;
		}
	}



	//**** change resource >>>>

	Texture get_img( string command1 , string img_name )
	{
		// Every path is prefixed with "JalnoLix/". Resources.Load returns null if nothing is
		// found, and the as-cast also gives null if the asset is not a Texture, so a misspelled
		// effect name reaches call_effect as null.
		Texture get_texture = Resources.Load( "JalnoLix/" + command1 + "/" + img_name ) as Texture ;
		
		return get_texture ;
	}


	/// <summary>
	/// Same lookup as get_img, but for a TextAsset. A missing name returns null, so for example
	/// folder boss/arrow1 with "eff_txt_360" must exist as
	/// JalnoLix/vfx_effect_ver3/img_data/advanced/character/monster/boss/arrow1/eff_txt_360.
	/// </summary>
	TextAsset get_text( string command1 , string txt_name )
	{
		TextAsset get_script  = Resources.Load( "JalnoLix/" + command1 + "/" + txt_name ) as TextAsset ;
		
		return get_script ;
	}

	// << change resource ****
}
