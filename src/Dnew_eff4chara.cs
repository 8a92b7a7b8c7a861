/*
 * Turns named effect requests for a character into calls on a Deff_manager. special_eff_order
 * picks a branch by its second string. It calls set_angle to fill the shared temp_right and
 * temp_angle fields and copies or offsets the position into temp_pos. It then hands those fields,
 * with an img_/txt_ pair read from the manager, to call_effect one or more times. Update sends
 * these requests from key presses only while test_key or test_key2 is true. loop_eff_stop stops
 * the effect held by get_loop_script once for each time get_loop is raised.
 */
using UnityEngine;

/// <summary>
/// A MonoBehaviour, so Unity runs Update every frame while the component is enabled.
/// </summary>
public class Dnew_eff4chara : MonoBehaviour

//몬스터가 사용하는 특수 이펙트들을 좀더 명확히 가지런히 갖추기 위해 정리한 스크립트
{
	/// <summary>
	/// When true, Update maps the q, w, e, r, t and y keys to the first set of test requests.
	/// </summary>
	public bool test_key;
	/// <summary>
	/// Maps the same six keys to a second set; with both flags true, one press sends a request from
	/// each set in the same frame.
	/// </summary>
	public bool test_key2;
	
	/// <summary>
	/// Parent passed to call_effect by every branch that passes "in_follow", and also by the
	/// Eb_Buff branches.
	/// </summary>
	public Transform my_trans;
	/// <summary>
	/// Parent passed to call_effect by slash, click, damage and the Summon, Move, Boom, Curse,
	/// Eb_Summon and Eb_Move branches, all of which pass "all_off".
	/// </summary>
	public Transform eff_trans;
	
	/// <summary>
	/// Every branch of special_eff_order reads this both to call call_effect and to fetch its
	/// img_/txt_ fields, so if it is null the first matching request throws.
	/// </summary>
	public Deff_manager eff_manager;//매니저를 연결 시킨다.(이걸 할당 못하면 볼생각도 하지마!)
	/// <summary>
	/// Passed as the first argument of every call_effect in this class.
	/// </summary>
	public Dnew_eff4chara my_script;
	
	/// <summary>
	/// Guard for loop_eff_stop: while false, that method does nothing, and it is set back to false
	/// before get_loop_script is stopped.
	/// </summary>
	public bool get_loop;
	public Deff_play get_loop_script;
	
	/// <summary>
	/// Scratch state shared by set_angle and special_eff_order. Each request overwrites it, and any
	/// field no case assigns keeps its contents from the previous request.
	/// </summary>
	private Vector3 temp_pos;
	/// <summary>
	/// Facing sign from set_angle: 1 for angles from 0 up to 180, -1 from 180 up to 360.
	/// </summary>
	private int temp_right;
	/// <summary>
	/// Tilt from set_angle that is passed to call_effect. In mode 0 it is one of 90, 45, 0, -45 or
	/// -90.
	/// </summary>
	private float temp_angle;
	private int i;
	/// <summary>
	/// Stepped by 5 on each q press under test_key. It is reset to 0 once it has reached 360 and
	/// before the 5 is added, so after the first press it runs 5, 10 … 360, then 5 again.
	/// </summary>
	private float inn_angle;
	
	// Update is called once per frame
	void Update () {
	
		// GetKeyDown is true only on the frame a key goes down, so holding a key sends a single
		// request.
		if(test_key){
			if(Input.GetKeyDown("q")){
				// add_angle 90 in mode 1 gives temp_right 1 and temp_angle 90 - 90 = 0.
				special_eff_order("effect", "Es_Area_N01", new Vector3(0,0,-1), 1, 90, 1);
				if(inn_angle >= 360){
					inn_angle = 0;
				}
				inn_angle += 5;
			}else if(Input.GetKeyDown("w")){
				// re_scale 0.5 reaches call_effect unchanged as its last argument.
				special_eff_order("effect", "Ea_Area_N02_A", new Vector3(0,0,-1), 1, 90, 0.5f);
			}else if(Input.GetKeyDown("e")){
				special_eff_order("effect", "Ea_Area_N02_B", new Vector3(0,0,-1), 1, 90, 0.5f);
			}else if(Input.GetKeyDown("r")){
				special_eff_order("effect", "Ea_Area_N02_C", new Vector3(0,0,-1), 1, 90, 0.5f);
			}else if(Input.GetKeyDown("t")){
				// Only names that special_eff_order tests for lead to a call_effect; any other
				// name returns without a call.
				special_eff_order("effect", "slash_mon0", new Vector3(0,0,-6), 1, -90, 1);
			}else if(Input.GetKeyDown("y")){
				special_eff_order("effect", "fire_hit", new Vector3(0,0,-6), 1, -90, 1);
			}
		}
		// Second test set: the "ready" keys use pos (0, 0, -1), and the "fire" keys use (0.1,
		// 0.15, -4) and then call loop_eff_stop.
		if(test_key2){
			if(Input.GetKeyDown("q")){
				special_eff_order("effect", "circle_skill_1_ready", new Vector3(0,0,-1), 1, 0, 1);
			}else if(Input.GetKeyDown("w")){
				special_eff_order("effect", "circle_skill_1_fire", new Vector3(0.1f,0.15f,-4), 1, 0, 1);
				// Runs after the request, so the stop comes after the new call within the same
				// frame.
				loop_eff_stop();
			}else if(Input.GetKeyDown("e")){
				special_eff_order("effect", "circle_skill_2_ready", new Vector3(0,0,-1), 1, 0, 1);
			}else if(Input.GetKeyDown("r")){
				special_eff_order("effect", "circle_skill_2_fire", new Vector3(0.1f,0.15f,-4), 1, 0, 1);
				loop_eff_stop();
			}else if(Input.GetKeyDown("t")){
				special_eff_order("effect", "circle_skill_3_ready", new Vector3(0,0,-1), 1, 0, 1);
			}else if(Input.GetKeyDown("y")){
				special_eff_order("effect", "circle_skill_3_fire", new Vector3(0.1f,0.15f,-4), 1, 0, 1);
				loop_eff_stop();
			}
		}
	}
	
	
	
	
	
	//특별한 이펙트 모음
	//여기서 이펙트의 역할을 취합하여 무리 명령어로 조작하자.
	public void eff_order(string order, string order2){
		
		if(order == "effect"){
			
		}else if(order == "buff"){//스킬 발동 준비 중 물들이는 이펙트
		}
			
	}
	
	
	/// <summary>
	/// Dispatches on order2 only when order is "effect"; any other order, or an order2 not listed,
	/// makes no call. direction is read only by the slash branch. add_angle feeds set_angle, in
	/// mode 0 for slash and mode 1 elsewhere. re_scale is forwarded unchanged as the last
	/// call_effect argument. Because the results land in the shared temp fields, the offsets and
	/// angle of each call depend on set_angle having just run.
	/// </summary>
	public void special_eff_order(string order, string order2, Vector3 pos, int direction, float add_angle, float re_scale = 1){
		if(order == "effect"){
			if(order2 == "slash"){
				// Mode 0 snaps to five tilts so that one of the offset cases below matches. For
				// example, add_angle 30 gives temp_right 1 and temp_angle 45, and with direction 1
				// temp_pos becomes pos + (0.04, 0.12, 0).
				set_angle(add_angle, 0);
				// The offset is chosen by temp_angle and the direction argument, not by
				// temp_right, and z is never changed. If set_angle matched no range (angle below 0
				// or above 360), temp_angle keeps its last value; if that value is not one of
				// these five, temp_pos keeps the previous request's position.
				if(temp_angle == 0){
					if(direction == 1){
						temp_pos = new Vector3(pos.x + 0.05f, pos.y + 0.08f, pos.z);
					}else{
						temp_pos = new Vector3(pos.x - 0.05f, pos.y + 0.08f, pos.z);
					}
				}else if(temp_angle == 45){
					if(direction == 1){
						temp_pos = new Vector3(pos.x + 0.04f, pos.y + 0.12f, pos.z);
					}else{
						temp_pos = new Vector3(pos.x - 0.04f, pos.y + 0.12f, pos.z);
					}
				}else if(temp_angle == 90){
					if(direction == 1){
						temp_pos = new Vector3(pos.x + 0.015f, pos.y + 0.14f, pos.z);
					}else{
						temp_pos = new Vector3(pos.x - 0.015f, pos.y + 0.14f, pos.z);
					}
				}else if(temp_angle == -45){
					if(direction == 1){
						temp_pos = new Vector3(pos.x + 0.025f, pos.y + 0.025f, pos.z);
					}else{
						temp_pos = new Vector3(pos.x - 0.025f, pos.y + 0.025f, pos.z);
					}
				}else if(temp_angle == -90){
					if(direction == 1){
						temp_pos = new Vector3(pos.x + 0.015f, pos.y + 0.03f, pos.z);
					}else{
						temp_pos = new Vector3(pos.x - 0.015f, pos.y + 0.03f, pos.z);
					}
				}
				// Uses the position, facing and tilt computed above. click and damage below skip
				// set_angle and pass the raw pos with fixed facing 1 and tilt 0.
				eff_manager.call_effect(my_script, eff_trans,
											temp_pos, 1,
											eff_manager.img_slash, eff_manager.txt_slash, //폰트 관련
											"normal", 0f, "all_off", 
											temp_right, temp_angle, 0,
											re_scale);

			}else if(order2 == "click"){
				eff_manager.call_effect(my_script, eff_trans,
										pos, 1,
										eff_manager.img_click, eff_manager.txt_click, //폰트 관련
										"normal", 0f, "all_off", 
										1, 0, 0,
										re_scale);
			}else if(order2 == "damage"){
				eff_manager.call_effect(my_script, eff_trans,
										pos, 1,
										eff_manager.img_damage, eff_manager.txt_damage, //폰트 관련
										"normal", 0f, "all_off", 
										1, 0, 0,
										re_scale);
										
										
			//기타 이펙트들 Effect_Star//
			}else if(order2 == "Es_Charge_N01"){//충전 1번
				// From here on every branch uses mode 1, so the tilt is continuous: 90 - add_angle
				// below 180, and add_angle - 270 from 180 up to 360.
				set_angle(add_angle, 1);
				// Copies pos unchanged into the shared field; no offset is applied in mode 1
				// branches.
				temp_pos = new Vector3(pos.x, pos.y, pos.z);
				// The fourth argument is 0 here and in the three Es_Shot branches, and 1 in every
				// other branch.
				eff_manager.call_effect(my_script, my_trans,
										temp_pos, 0,
										eff_manager.img_dummy_sign_02A, eff_manager.txt_dummy_sign_02A, //폰트 관련
										"normal", 0f, "in_follow", 
										temp_right, temp_angle, 0,
										re_scale);
				
			}else if(order2 == "Es_Area_N01"){//광역 1번
				set_angle(add_angle, 1);
				temp_pos = new Vector3(pos.x, pos.y, pos.z);
				eff_manager.call_effect(my_script, my_trans,
										temp_pos, 1,
										eff_manager.img_dummy_sign_03A, eff_manager.txt_dummy_sign_03A, //폰트 관련
										"normal", 0f, "in_follow", 
										temp_right, temp_angle, 0, 
										re_scale);
				// Second call with arguments identical to the first, so the same asset pair,
				// position and angle are requested twice.
				eff_manager.call_effect(my_script, my_trans,
										temp_pos, 1,
										eff_manager.img_dummy_sign_03A, eff_manager.txt_dummy_sign_03A, //폰트 관련
										"normal", 0f, "in_follow", 
										temp_right, temp_angle, 0, 
										re_scale);
				
			}else if(order2 == "Es_Area_N02"){//광역 2번
				set_angle(add_angle, 1);
				temp_pos = new Vector3(pos.x, pos.y, pos.z);
				eff_manager.call_effect(my_script, my_trans,
										temp_pos, 1,
										eff_manager.img_dummy_sign_03B, eff_manager.txt_dummy_sign_03B, //폰트 관련
										"normal", 0f, "in_follow", 
										temp_right, temp_angle, 0, 
										re_scale);
				eff_manager.call_effect(my_script, my_trans,
										temp_pos, 1,
										eff_manager.img_dummy_sign_03B, eff_manager.txt_dummy_sign_03B, //폰트 관련
										"normal", 0f, "in_follow", 
										temp_right, temp_angle, 0, 
										re_scale);
										
			}else if(order2 == "Es_Shot_N01"){//샷 1번
				set_angle(add_angle, 1);
				temp_pos = new Vector3(pos.x, pos.y, pos.z);
				eff_manager.call_effect(my_script, my_trans,
										temp_pos, 0,
										eff_manager.img_dummy_sign_02D, eff_manager.txt_dummy_sign_02D, //폰트 관련
										"normal", 0f, "in_follow", 
										temp_right, temp_angle, 0,
										re_scale);
			}else if(order2 == "Es_Shot_N02"){//샷 2번(5연속)
				set_angle(add_angle, 1);
				temp_pos = new Vector3(pos.x, pos.y, pos.z);
				// Five calls share the asset pair and position. They differ in tilt offset from
				// temp_angle (0, -10, +20, +10, -20) and in the twelfth argument, which rises 0,
				// 0.1, 0.2, 0.3, 0.4. With add_angle 90 the tilts are 0, -10, 20, 10, -20.
				eff_manager.call_effect(my_script, my_trans,
										temp_pos, 0,
										eff_manager.img_dummy_sign_02B, eff_manager.txt_dummy_sign_02B, //폰트 관련
										"normal", 0f, "in_follow", 
										temp_right, temp_angle, 0,
										re_scale);
				eff_manager.call_effect(my_script, my_trans,
										temp_pos, 0,
										eff_manager.img_dummy_sign_02B, eff_manager.txt_dummy_sign_02B, //폰트 관련
										"normal", 0f, "in_follow", 
										temp_right, temp_angle - 10, 0.1f,
										re_scale);
				eff_manager.call_effect(my_script, my_trans,
										temp_pos, 0,
										eff_manager.img_dummy_sign_02B, eff_manager.txt_dummy_sign_02B, //폰트 관련
										"normal", 0f, "in_follow", 
										temp_right, temp_angle + 20, 0.2f,
										re_scale);
				eff_manager.call_effect(my_script, my_trans,
										temp_pos, 0,
										eff_manager.img_dummy_sign_02B, eff_manager.txt_dummy_sign_02B, //폰트 관련
										"normal", 0f, "in_follow", 
										temp_right, temp_angle + 10, 0.3f,
										re_scale);
				eff_manager.call_effect(my_script, my_trans,
										temp_pos, 0,
										eff_manager.img_dummy_sign_02B, eff_manager.txt_dummy_sign_02B, //폰트 관련
										"normal", 0f, "in_follow", 
										temp_right, temp_angle - 20, 0.4f,
										re_scale);
			}else if(order2 == "Es_Shot_N03"){//샷 3번
				set_angle(add_angle, 1);
				temp_pos = new Vector3(pos.x, pos.y, pos.z);
				eff_manager.call_effect(my_script, my_trans,
										temp_pos, 0,
										eff_manager.img_dummy_sign_02C, eff_manager.txt_dummy_sign_02C, //폰트 관련
										"normal", 0f, "in_follow", 
										temp_right, temp_angle, 0,
										re_scale);
			}else if(order2 == "Es_Summon_N01"){//소환 1번
				set_angle(add_angle, 1);
				temp_pos = new Vector3(pos.x, pos.y, pos.z);
				// Summon effects are parented to eff_trans with "all_off", unlike the in_follow
				// group above, which uses my_trans.
				eff_manager.call_effect(my_script, eff_trans,
										temp_pos, 1,
										eff_manager.img_dummy_sign_04A, eff_manager.txt_dummy_sign_04A, //폰트 관련
										"normal", 0f, "all_off", 
										temp_right, temp_angle, 0,
										re_scale);
			}else if(order2 == "Es_Summon_N02"){//소환 2번
				set_angle(add_angle, 1);
				temp_pos = new Vector3(pos.x, pos.y, pos.z);
				eff_manager.call_effect(my_script, eff_trans,
										temp_pos, 1,
										eff_manager.img_dummy_sign_04B, eff_manager.txt_dummy_sign_04B, //폰트 관련
										"normal", 0f, "all_off", 
										temp_right, temp_angle, 0,
										re_scale);
				// Repeats the call above with identical arguments, as Es_Summon_N03 also does.
				eff_manager.call_effect(my_script, eff_trans,
										temp_pos, 1,
										eff_manager.img_dummy_sign_04B, eff_manager.txt_dummy_sign_04B, //폰트 관련
										"normal", 0f, "all_off", 
										temp_right, temp_angle, 0,
										re_scale);
			}else if(order2 == "Es_Summon_N03"){//소환 3번
				set_angle(add_angle, 1);
				temp_pos = new Vector3(pos.x, pos.y, pos.z);
				eff_manager.call_effect(my_script, eff_trans,
										temp_pos, 1,
										eff_manager.img_dummy_sign_04C, eff_manager.txt_dummy_sign_04C, //폰트 관련
										"normal", 0f, "all_off", 
										temp_right, temp_angle, 0, 
										re_scale);
				eff_manager.call_effect(my_script, eff_trans,
										temp_pos, 1,
										eff_manager.img_dummy_sign_04C, eff_manager.txt_dummy_sign_04C, //폰트 관련
										"normal", 0f, "all_off", 
										temp_right, temp_angle, 0, 
										re_scale);
			}else if(order2 == "Es_Move_N01"){//이동 1번(3연달아)
				set_angle(add_angle, 1);
				temp_pos = new Vector3(pos.x, pos.y, pos.z);
				// First of three calls with identical arguments.
				eff_manager.call_effect(my_script, eff_trans,
										temp_pos, 1,
										eff_manager.img_dummy_sign_05A, eff_manager.txt_dummy_sign_05A, //폰트 관련
										"normal", 0f, "all_off", 
										temp_right, temp_angle, 0,
										re_scale);
				eff_manager.call_effect(my_script, eff_trans,
										temp_pos, 1,
										eff_manager.img_dummy_sign_05A, eff_manager.txt_dummy_sign_05A, //폰트 관련
										"normal", 0f, "all_off", 
										temp_right, temp_angle, 0,
										re_scale);
				eff_manager.call_effect(my_script, eff_trans,
										temp_pos, 1,
										eff_manager.img_dummy_sign_05A, eff_manager.txt_dummy_sign_05A, //폰트 관련
										"normal", 0f, "all_off", 
										temp_right, temp_angle, 0,
										re_scale);
			}else if(order2 == "Es_Buff_N01"){//강화 1번
				set_angle(add_angle, 1);
				temp_pos = new Vector3(pos.x, pos.y, pos.z);
				eff_manager.call_effect(my_script, my_trans,
										temp_pos, 1,
										eff_manager.img_dummy_sign_06A, eff_manager.txt_dummy_sign_06A, //폰트 관련
										"normal", 0f, "in_follow", 
										temp_right, temp_angle, 0,
										re_scale);
				// Es_Buff_N01 requests two identical copies; N02 and N03 below request three each.
				eff_manager.call_effect(my_script, my_trans,
										temp_pos, 1,
										eff_manager.img_dummy_sign_06A, eff_manager.txt_dummy_sign_06A, //폰트 관련
										"normal", 0f, "in_follow", 
										temp_right, temp_angle, 0,
										re_scale);
			}else if(order2 == "Es_Buff_N02"){//강화 2번
				set_angle(add_angle, 1);
				temp_pos = new Vector3(pos.x, pos.y, pos.z);
				eff_manager.call_effect(my_script, my_trans,
										temp_pos, 1,
										eff_manager.img_dummy_sign_06B, eff_manager.txt_dummy_sign_06B, //폰트 관련
										"normal", 0f, "in_follow", 
										temp_right, temp_angle, 0,
										re_scale);
				eff_manager.call_effect(my_script, my_trans,
										temp_pos, 1,
										eff_manager.img_dummy_sign_06B, eff_manager.txt_dummy_sign_06B, //폰트 관련
										"normal", 0f, "in_follow", 
										temp_right, temp_angle, 0,
										re_scale);
				eff_manager.call_effect(my_script, my_trans,
										temp_pos, 1,
										eff_manager.img_dummy_sign_06B, eff_manager.txt_dummy_sign_06B, //폰트 관련
										"normal", 0f, "in_follow", 
										temp_right, temp_angle, 0,
										re_scale);
			}else if(order2 == "Es_Buff_N03"){//강화 3번
				set_angle(add_angle, 1);
				temp_pos = new Vector3(pos.x, pos.y, pos.z);
				eff_manager.call_effect(my_script, my_trans,
										temp_pos, 1,
										eff_manager.img_dummy_sign_06C, eff_manager.txt_dummy_sign_06C, //폰트 관련
										"normal", 0f, "in_follow", 
										temp_right, temp_angle, 0,
										re_scale);
				eff_manager.call_effect(my_script, my_trans,
										temp_pos, 1,
										eff_manager.img_dummy_sign_06C, eff_manager.txt_dummy_sign_06C, //폰트 관련
										"normal", 0f, "in_follow", 
										temp_right, temp_angle, 0,
										re_scale);
				eff_manager.call_effect(my_script, my_trans,
										temp_pos, 1,
										eff_manager.img_dummy_sign_06C, eff_manager.txt_dummy_sign_06C, //폰트 관련
										"normal", 0f, "in_follow", 
										temp_right, temp_angle, 0,
										re_scale);
			
			
			
			//공격 이펙트들//Effect_Attack//
			}else if(order2 == "Ea_Charge_N01"){//충전
				set_angle(add_angle, 1);
				temp_pos = new Vector3(pos.x, pos.y, pos.z);
				// The attack branches keep the mode 1 angle and my_trans with "in_follow", except
				// Ea_Summon_N01, which uses eff_trans with "all_off".
				eff_manager.call_effect(my_script, my_trans,
										temp_pos, 1,
										eff_manager.img_dummy_attack_01A, eff_manager.txt_dummy_attack_01A, //폰트 관련
										"normal", 0f, "in_follow", 
										temp_right, temp_angle, 0,
										re_scale);

				
			}else if(order2 == "Ea_Area_N01"){//광역 1번
				set_angle(add_angle, 1);
				temp_pos = new Vector3(pos.x, pos.y, pos.z);
				eff_manager.call_effect(my_script, my_trans,
										temp_pos, 1,
										eff_manager.img_dummy_attack_02A, eff_manager.txt_dummy_attack_02A, //폰트 관련
										"normal", 0f, "in_follow", 
										temp_right, temp_angle, 0,
										re_scale);
				
			}else if(order2 == "Ea_Area_N02"){//광역 2
				set_angle(add_angle, 1);
				temp_pos = new Vector3(pos.x, pos.y, pos.z);
				eff_manager.call_effect(my_script, my_trans,
										temp_pos, 1,
										eff_manager.img_dummy_attack_02B, eff_manager.txt_dummy_attack_02B, //폰트 관련
										"normal", 0f, "in_follow", 
										temp_right, temp_angle, 0,
										re_scale);
				eff_manager.call_effect(my_script, my_trans,
										temp_pos, 1,
										eff_manager.img_dummy_attack_02B, eff_manager.txt_dummy_attack_02B, //폰트 관련
										"normal", 0f, "in_follow", 
										temp_right, temp_angle, 0,
										re_scale);
				
			}else if(order2 == "Ea_Area_N02_A"){//광역 2 A
				set_angle(add_angle, 1);
				temp_pos = new Vector3(pos.x, pos.y, pos.z);
				// Branches A, B and C reuse img_dummy_attack_02B and differ only in the txt_ field
				// they pass.
				eff_manager.call_effect(my_script, my_trans,
										temp_pos, 1,
										eff_manager.img_dummy_attack_02B, eff_manager.txt_dummy_attack_02B_A, //폰트 관련
										"normal", 0f, "in_follow", 
										temp_right, temp_angle, 0,
										re_scale);
				
			}else if(order2 == "Ea_Area_N02_B"){//광역 2 B
				set_angle(add_angle, 1);
				temp_pos = new Vector3(pos.x, pos.y, pos.z);
				eff_manager.call_effect(my_script, my_trans,
										temp_pos, 1,
										eff_manager.img_dummy_attack_02B, eff_manager.txt_dummy_attack_02B_B, //폰트 관련
										"normal", 0f, "in_follow", 
										temp_right, temp_angle, 0,
										re_scale);
				
			}else if(order2 == "Ea_Area_N02_C"){//광역 2 C
				set_angle(add_angle, 1);
				temp_pos = new Vector3(pos.x, pos.y, pos.z);
				eff_manager.call_effect(my_script, my_trans,
										temp_pos, 1,
										eff_manager.img_dummy_attack_02B, eff_manager.txt_dummy_attack_02B_C, //폰트 관련
										"normal", 0f, "in_follow", 
										temp_right, temp_angle, 0,
										re_scale);
				
				
			}else if(order2 == "Ea_Shot_N01"){//샷 1번
				set_angle(add_angle, 1);
				temp_pos = new Vector3(pos.x, pos.y, pos.z);
				// Ea_Shot_N01 and Ea_Shot_N02 pass "loop" where every other branch passes
				// "normal".
				eff_manager.call_effect(my_script, my_trans,
										temp_pos, 1,
										eff_manager.img_dummy_attack_03A, eff_manager.txt_dummy_attack_03A, //폰트 관련
										"loop", 0f, "in_follow", 
										temp_right, temp_angle, 0,
										re_scale);
			}else if(order2 == "Ea_Shot_N02"){//샷 2번
				set_angle(add_angle, 1);
				temp_pos = new Vector3(pos.x, pos.y, pos.z);
				eff_manager.call_effect(my_script, my_trans,
										temp_pos, 1,
										eff_manager.img_dummy_attack_03B, eff_manager.txt_dummy_attack_03B, //폰트 관련
										"loop", 0f, "in_follow", 
										temp_right, temp_angle, 0,
										re_scale);
			}else if(order2 == "Ea_Shot_N03"){//샷 3번
				set_angle(add_angle, 1);
				temp_pos = new Vector3(pos.x, pos.y, pos.z);
				eff_manager.call_effect(my_script, my_trans,
										temp_pos, 1,
										eff_manager.img_dummy_attack_03C, eff_manager.txt_dummy_attack_03C, //폰트 관련
										"normal", 0f, "in_follow", 
										temp_right, temp_angle, 0,
										re_scale);
				// Second call with a different asset pair, 03C_2, at the same position and angle
				// as the 03C call above.
				eff_manager.call_effect(my_script, my_trans,
										temp_pos, 1,
										eff_manager.img_dummy_attack_03C_2, eff_manager.txt_dummy_attack_03C_2, //폰트 관련
										"normal", 0f, "in_follow", 
										temp_right, temp_angle, 0,
										re_scale);
			}else if(order2 == "Ea_Summon_N01"){//소환 1번
				set_angle(add_angle, 1);
				temp_pos = new Vector3(pos.x, pos.y, pos.z);
				eff_manager.call_effect(my_script, eff_trans,
										temp_pos, 1,
										eff_manager.img_dummy_attack_04A, eff_manager.txt_dummy_attack_04A, //폰트 관련
										"normal", 0f, "all_off", 
										temp_right, temp_angle, 0,
										re_scale);
			
			
			
			//타격 이펙트들//Effect_Hit//
			}else if(order2 == "Eh_Boom_N01"){//폭발 1번
				set_angle(add_angle, 1);
				temp_pos = new Vector3(pos.x, pos.y, pos.z);
				// The hit branches each make one call on eff_trans with "all_off".
				eff_manager.call_effect(my_script, eff_trans,
										temp_pos, 1,
										eff_manager.img_dummy_hit_01A, eff_manager.txt_dummy_hit_01A, //폰트 관련
										"normal", 0f, "all_off", 
										temp_right, temp_angle, 0,
										re_scale);
			}else if(order2 == "Eh_Curse_N01"){//저주 1번
				set_angle(add_angle, 1);
				temp_pos = new Vector3(pos.x, pos.y, pos.z);
				eff_manager.call_effect(my_script, eff_trans,
										temp_pos, 1,
										eff_manager.img_dummy_hit_02A, eff_manager.txt_dummy_hit_02A, //폰트 관련
										"normal", 0f, "all_off", 
										temp_right, temp_angle, 0,
										re_scale);
			
			
			
			//기타 이펙트들//Effect_Etc// >> 화면상 볼수없지만 몇가지 자잘한 처리를 및 텍스쳐가 필요한 부분에 사용되는 희망적인 더미 친구들
			}else if(order2 == "Eb_Summon_N01"){//더미(실제 이펙트가 나가지 않는다)
				set_angle(add_angle, 1);
				temp_pos = new Vector3(pos.x, pos.y, pos.z);
				// Same call shape as the hit branches, with its own img_dummy_eff_/txt_dummy_eff_
				// pair.
				eff_manager.call_effect(my_script, eff_trans,
										temp_pos, 1,
										eff_manager.img_dummy_eff_01A, eff_manager.txt_dummy_eff_01A, //폰트 관련
										"normal", 0f, "all_off", 
										temp_right, temp_angle, 0,
										re_scale);
			}else if(order2 == "Eb_Summon_N02"){//더미(실제 이펙트가 나가지 않는다)
				set_angle(add_angle, 1);
				temp_pos = new Vector3(pos.x, pos.y, pos.z);
				eff_manager.call_effect(my_script, eff_trans,
										temp_pos, 1,
										eff_manager.img_dummy_eff_01B, eff_manager.txt_dummy_eff_01B, //폰트 관련
										"normal", 0f, "all_off", 
										temp_right, temp_angle, 0,
										re_scale);
			}else if(order2 == "Eb_Move_N01"){//더미(실제 이펙트가 나가지 않는다)
				set_angle(add_angle, 1);
				temp_pos = new Vector3(pos.x, pos.y, pos.z);
				eff_manager.call_effect(my_script, eff_trans,
										temp_pos, 1,
										eff_manager.img_dummy_eff_02A, eff_manager.txt_dummy_eff_02A, //폰트 관련
										"normal", 0f, "all_off", 
										temp_right, temp_angle, 0,
										re_scale);
			}else if(order2 == "Eb_Buff_N01"){//더미(실제 이펙트가 나가지 않는다)
				set_angle(add_angle, 1);
				temp_pos = new Vector3(pos.x, pos.y, pos.z);
				// The Eb_Buff branches are the only ones that pair my_trans with "all_off".
				eff_manager.call_effect(my_script, my_trans,
										temp_pos, 1,
										eff_manager.img_dummy_eff_03A, eff_manager.txt_dummy_eff_03A, //폰트 관련
										"normal", 0f, "all_off", 
										temp_right, temp_angle, 0,
										re_scale);
			}else if(order2 == "Eb_Buff_N02"){//더미(실제 이펙트가 나가지 않는다)
				set_angle(add_angle, 1);
				temp_pos = new Vector3(pos.x, pos.y, pos.z);
				eff_manager.call_effect(my_script, my_trans,
										temp_pos, 1,
										eff_manager.img_dummy_eff_03B, eff_manager.txt_dummy_eff_03B, //폰트 관련
										"normal", 0f, "all_off", 
										temp_right, temp_angle, 0,
										re_scale);
			}else if(order2 == "Eb_Buff_N03"){//더미(실제 이펙트가 나가지 않는다)
				set_angle(add_angle, 1);
				temp_pos = new Vector3(pos.x, pos.y, pos.z);
				eff_manager.call_effect(my_script, my_trans,
										temp_pos, 1,
										eff_manager.img_dummy_eff_03C, eff_manager.txt_dummy_eff_03C, //폰트 관련
										"normal", 0f, "all_off", 
										temp_right, temp_angle, 0,
										re_scale);
			}
		}
	}
	
	/// <summary>
	/// Converts a degree angle into temp_right and temp_angle and returns nothing. Mode 0 snaps to
	/// 45 degree steps; any other mode maps the angle linearly. An angle below 0 or above 360
	/// matches no range, so both fields keep the values from the previous call.
	/// </summary>
	void set_angle(float angle, int mode){//방향을 정해 준다.
		// 360 is folded to 0 because every range below stops short of 360. Without this, 360 would
		// leave both fields unchanged in either mode.
		if(angle == 360){
			angle = 0;
		}
		
		
		//비대칭 각도
		if(mode == 0){
			// The sectors are 45 degrees wide and centred on multiples of 45, but the sectors at 0
			// and 180 are split so the facing flips exactly at 180. As the angle rises, the tilt
			// runs 90, 45, 0, -45, -90 on the right side and -90, -45, 0, 45, 90 on the left. For
			// example, 200 gives temp_right -1 and temp_angle -90.
			if(angle >= 0 && angle < 22.5f){//나(A)기준 Z축 0도에서 22.5도
				temp_right = 1;
				temp_angle = 90;
			}else if(angle >= 22.5f && angle < 67.5f){//나(A)기준 22.5도에서 67.5도
				temp_right = 1;
				temp_angle = 45;
			}else if(angle >= 67.5f && angle < 112.5f){//나(A)기준 67.5도에서 112.5도
				temp_right = 1;
				temp_angle = 0;
			}else if(angle >= 112.5f && angle < 157.5f){//나(A)기준 112.5도에서 157.5도
				temp_right = 1;
				temp_angle = -45;
			}else if(angle >= 157.5f && angle < 180f){//나(A)기준 157.5도에서 180도
				temp_right = 1;
				temp_angle = -90;
			}else if(angle >= 180 && angle < 202.5f){//나(A)기준 180도에서 202.5도
				temp_right = -1;
				temp_angle = -90;
			}else if(angle >= 202.5f && angle < 247.5f){//나(A)기준 202.5도에서 247.5도
				temp_right = -1;
				temp_angle = -45;
			}else if(angle >= 247.5f && angle < 292.5f){//나(A)기준 247.5도에서 292.5도
				temp_right = -1;
				temp_angle = 0;
			}else if(angle >= 292.5f && angle < 337.5f){//나(A)기준 292.5도에서 337.5도
				temp_right = -1;
				temp_angle = 45;
			}else if(angle >= 337.5f && angle < 360f){//나(A)기준 337.5도에서 360도
				temp_right = -1;
				temp_angle = 90;
			}
		//대칭 각도
		}else{
			// For example, 30 gives temp_right 1 and temp_angle 60, 90 gives 0, and 179 gives -89.
			if(angle >= 0 && angle < 180){//나(A)기준 Z축 0도에서 180도
				temp_right = 1;
				temp_angle = 90 - angle;
			}else if(angle >= 0.5f * 225 && angle < 360){//나(A)기준 112.5도에서 360도
				temp_right = -1;
				temp_angle = angle - 270;
			}
		}
		
	}
	
	
	
	
	
	/// <summary>
	/// Stops the effect held by get_loop_script only while get_loop is true. The flag is cleared
	/// first, so repeated calls, such as each fire key in Update, call effect_stop at most once
	/// until get_loop is set true again.
	/// </summary>
	public void loop_eff_stop(){//더 밑에 이펙트를 사용할 경우 있는 이펙트도 제자리 찾아 갈수 있도록 하자
		if(get_loop){
			get_loop = false;
			get_loop_script.effect_stop();
		}
	}
}
