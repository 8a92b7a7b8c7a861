/*
 * Keeps a fixed pool of 60 effect objects, built once in Start, and hands them out on request.
 * call_effect takes the first entry whose D3eff_play is not working and sets its loop mode,
 * parent, position, mirroring, materials and frame text. It then sets work to true so the effect's
 * own Update plays it, and D3eff_play.effect_stop returns it to the pool. If all 60 are busy, the
 * call does nothing. call_ui_particle instead makes a new copy of a prefab on every call. Start
 * must run before either call, because it builds the pool and the material arrays.
 */
using UnityEngine;

public class D3eff_manager : MonoBehaviour {

	private Transform my_transform;
	/// <summary>
	/// One index shared by Start, off_loop_eff and call_effect. After call_effect it holds the slot
	/// that was used, or eff_max if none was free.
	/// </summary>
	private int i;
	
	public Object effect_obj;
	public Transform[] my_effect;
	public D3eff_play[] my_effect_script;
	private Quaternion reset_rot;
	
	public Material mat_alp;
	public Material mat_add;
	
	/// <summary>
	/// Each mat_type_N array holds N materials for set_effect to assign. Type 0 holds the alpha
	/// material and types 1 to 4 repeat the additive one.
	/// </summary>
	private Material[] mat_type_0;
	private Material[] mat_type_1;
	private Material[] mat_type_2;
	private Material[] mat_type_3;
	private Material[] mat_type_4;

	// 각종 데이터 변수들

	public Texture img_white_block;

	public Texture img_dummy_sign_01;
	public TextAsset txt_dummy_sign_01;

	public Texture img_dummy_sign_02A;
	public TextAsset txt_dummy_sign_02A;

	public Texture img_dummy_sign_02B;
	public TextAsset txt_dummy_sign_02B;

	public Texture img_dummy_sign_02C;
	public TextAsset txt_dummy_sign_02C;

	public Texture img_dummy_sign_02D;
	public TextAsset txt_dummy_sign_02D;

	public Texture img_walk1;
	public TextAsset txt_walk1;

	// ui_particle
	public Transform[] ui_particle;

	//* ********************************************** start

	private int eff_max = 60;

	private void Start (){
		my_transform = transform; // 이펙트 매니저의 트랜스폼 기억
		
		// 기본 상태
		reset_rot = Quaternion.identity;
		
		mat_type_0 = new Material[1];
		mat_type_0[0] = mat_alp;
		
		mat_type_1 = new Material[1];
		mat_type_1[0] = mat_add;
		
		mat_type_2 = new Material [2];
		mat_type_2[0] = mat_add;
		mat_type_2[1] = mat_add;
		
		mat_type_3 = new Material [3];
		mat_type_3[0] = mat_add;
		mat_type_3[1] = mat_add;
		mat_type_3[2] = mat_add;
		
		mat_type_4 = new Material [4];
		mat_type_4[0] = mat_add;
		mat_type_4[1] = mat_add;
		mat_type_4[2] = mat_add;
		mat_type_4[3] = mat_add;
		
		// Both arrays are indexed by the same slot number, so they must keep the same length,
		// eff_max.
		my_effect = new Transform[eff_max];
		my_effect_script = new D3eff_play[eff_max];
		i = 0;
		while( i < eff_max){ // 이펙트 매니저에서 생성된 이펙트들 처리
			// The spawn point at z 100 only matters until the effect is placed. If effect_obj is
			// not a GameObject, the cast gives null and the next line throws.
			GameObject temp_obj = Instantiate(effect_obj, new Vector3(0,0,100), Quaternion.identity) as GameObject;
			my_effect[i] = temp_obj.transform;
			my_effect_script[i] = my_effect[i].GetComponent<D3eff_play>();
			my_effect[i].name = "effect_" + i;
			my_effect[i].parent = my_transform;
			// effect_stop reparents to real_parent, so an effect that call_effect moved elsewhere
			// goes back under the manager when it ends.
			my_effect_script[i].real_parent = my_transform;
			i = i + 1;
		}

		// 이미지 미리 불러 놓기
		
		// 심플
		img_white_block = get_img("dong_effect_ver3/img_data/advanced/sub_effect/special/screen/color","white");

		// 더미
		img_walk1 = get_img("dong_effect_ver3/img_data/advanced/character/player/walk/type1","eff_img");
		txt_walk1 = get_text("dong_effect_ver3/img_data/advanced/character/player/walk/type1","eff_txt");

	}//* ------------------------------------- start


	//* ************************************ get date
	private Texture get_img(string command1, string img_name){
		// Builds a Resources path, for example command1 "a/b" with img_name "white" gives
		// "JalnoLix/a/b/white". A missing asset, or one of another type, gives null.
		Texture get_data= Resources.Load( "JalnoLix/"+ command1 + "/" + img_name) as Texture;	
		return get_data;
	}

	private TextAsset get_text(string command1, string txt_name){
		TextAsset get_data= Resources.Load( "JalnoLix/" + command1 + "/" +txt_name) as TextAsset;	
		return get_data;
	}

	//* ************ effect 외부 모듈
	private void set_effect( int eff_no, int mat_no, Texture data_img, TextAsset data_txt){
		Material[] use_material;
		if( mat_no == 1){
			use_material = mat_type_1;
			my_effect_script[eff_no].sub_object.GetComponent<Renderer>().materials = use_material;
			my_effect_script[eff_no].sub_object.GetComponent<Renderer>().materials[0].mainTexture = data_img;
		}else if( mat_no == 2){ // mat 2
			use_material = mat_type_2;
			my_effect_script[eff_no].sub_object.GetComponent<Renderer>().materials = use_material;
			my_effect_script[eff_no].sub_object.GetComponent<Renderer>().materials[0].mainTexture = data_img;
			my_effect_script[eff_no].sub_object.GetComponent<Renderer>().materials[1].mainTexture = data_img;
		}else if( mat_no == 3){ // mat 3
			use_material = mat_type_3;
			my_effect_script[eff_no].sub_object.GetComponent<Renderer>().materials = use_material;
			my_effect_script[eff_no].sub_object.GetComponent<Renderer>().materials[0].mainTexture = data_img;
			my_effect_script[eff_no].sub_object.GetComponent<Renderer>().materials[1].mainTexture = data_img;
			my_effect_script[eff_no].sub_object.GetComponent<Renderer>().materials[2].mainTexture = data_img;	
		}else if( mat_no == 4){ // mat 4
			use_material = mat_type_4;
			my_effect_script[eff_no].sub_object.GetComponent<Renderer>().materials = use_material;
			my_effect_script[eff_no].sub_object.GetComponent<Renderer>().materials[0].mainTexture = data_img;
			my_effect_script[eff_no].sub_object.GetComponent<Renderer>().materials[1].mainTexture = data_img;
			my_effect_script[eff_no].sub_object.GetComponent<Renderer>().materials[2].mainTexture = data_img;	
			my_effect_script[eff_no].sub_object.GetComponent<Renderer>().materials[3].mainTexture = data_img;	
		}else{ //  mat 0
			use_material = mat_type_0;
			my_effect_script[eff_no].sub_object.GetComponent<Renderer>().materials = use_material;
			my_effect_script[eff_no].sub_object.GetComponent<Renderer>().materials[0].mainTexture = data_img;	
		} // if end

		// Only stores the text here; call_effect later calls D3eff_play.set_effect("reset"), which
		// splits it into frames.
		my_effect_script[eff_no].ani_txt = data_txt;
	}//* --------------------------------------- set_effect

	//* *********************************** off_loop_eff
	public void off_loop_eff(){
		// Stops pool entry 0 only, whichever entry is actually looping.
		i = 0;
		my_effect_script[i].effect_stop();
	}//* ------------------------------------- off_loop_eff

	//* ************************************* call_effect
	// game or map script로 부터 불러들이는 필수 명령어
	// order_script = 이펙트를 호출한 대상의 스크립트
	// eff_parent = 이펙트가 움직일 부모
	// pos = 생성될 위치
	// eff_no = 이펙트 번호
	// end_time = 지속시간(loop_time일 경우)
	// follow_mode = all_on, in_follow, not_follow, all_off, off_follow(특정한 위치를 따라감)
	// direction = 방향 1, -1
	// add_angle = 추가 회전 (각도로 설정됨)
	public void call_effect( D3new_eff4chara order_script, Transform eff_parent, Vector3 pos, int mat_no, Texture data_img, TextAsset data_txt, string play_mode, float end_time, string follow_mode, int direction, float add_angle, float wait_time, float re_scale, int to_layer = 0, int to_sort = 0){ // 이펙트 호출하기
		bool search_off = false;
		i = 0;
		// Linear scan for the first free slot. If every slot is working, the method returns with
		// nothing played and no error.
		while( i<eff_max){
			if( !my_effect_script[i].work){ // 꺼진 상태인지 판단하기!!
				my_effect_script[i].sub_object.layer = to_layer;
				my_effect_script[i].my_render.sortingOrder = to_sort;

				my_effect_script[i].add_angle = add_angle;
				// play_mode 
				if( play_mode == "loop" ){
					my_effect_script[i].ani_roop = true;
					my_effect_script[i].ani_roop_limit = false;
					my_effect_script[i].ani_end_time = 0;
					if( order_script.get_loop){
						order_script.loop_eff_stop();
					}
					order_script.get_loop_script = my_effect_script[i];
					order_script.get_loop = true;

				}else if(play_mode == "loop_stun"){
					my_effect_script[i].ani_roop = true;
					my_effect_script[i].ani_roop_limit = false;
					my_effect_script[i].ani_end_time = 0;
					if( order_script.monster_get_loop_stun){
						order_script.loop_eff_stun_stop();
					}
					order_script.monster_get_loop_script_stun = my_effect_script[i];
					order_script.monster_get_loop_stun = true;

				}else if(play_mode == "loop_shield"){
					my_effect_script[i].ani_roop = true;
					my_effect_script[i].ani_roop_limit = false;
					my_effect_script[i].ani_end_time = 0;
					if( order_script.player_get_loop_shield){
						order_script.loop_eff_shield_stop();
					}
					order_script.player_get_loop_script_shield = my_effect_script[i];
					order_script.player_get_loop_shield = true;
				}else if(play_mode == "loop_tired"){
					my_effect_script[i].ani_roop = true;
					my_effect_script[i].ani_roop_limit = false;
					my_effect_script[i].ani_end_time = 0;
					if( order_script.player_get_loop_tired){
						order_script.loop_eff_tired_stop();
					}
					order_script.player_get_loop_script_tired = my_effect_script[i];
					order_script.player_get_loop_tired = true;
				}else if(play_mode == "loop_wing1"){ // loop_wing
					my_effect_script[i].ani_roop = true;
					my_effect_script[i].ani_roop_limit = false;
					my_effect_script[i].ani_end_time = 0;
					// The wing modes write into index 0 or 1 without checking or stopping what was
					// stored there before.
					order_script.player_get_loop_script_wing[0] = my_effect_script[i];

				}else if(play_mode == "loop_wing2"){ // loop_wing
					my_effect_script[i].ani_roop = true;
					my_effect_script[i].ani_roop_limit = false;
					my_effect_script[i].ani_end_time = 0;
					order_script.player_get_loop_script_wing[1] = my_effect_script[i];

				}else if(play_mode == "loop_time"){ // loop
					my_effect_script[i].ani_roop = true;
					my_effect_script[i].ani_roop_limit = true;
					// The end time is absolute. For example, at timeSinceLevelLoad 12.5 with
					// end_time 3 it is 15.5, and ani_play calls effect_stop once playtime reaches
					// it.
					my_effect_script[i].ani_end_time = Time.timeSinceLevelLoad + end_time;

				}else{ // 그밖의 것들
					// Non-loop modes play the frames once; ani_play calls effect_stop when
					// now_number reaches ani_total.
					my_effect_script[i].ani_roop = false;
					my_effect_script[i].ani_roop_limit = false;
					my_effect_script[i].ani_end_time = 0;
				}// if end

				// follow_mode
				if( follow_mode == "all_off"){
					// all_off places the effect in world space under the manager.
					my_effect[i].parent = my_transform;
					my_effect[i].rotation = reset_rot;
					
					if( direction == 1){ // 방향성
						my_effect[i].position = pos;
						my_effect[i].localScale = new Vector3( re_scale, re_scale, re_scale);
					}else{
						my_effect[i].position = pos;
						// Any direction other than 1, including 0, mirrors the effect with a
						// negative x scale. It also negates add_angle, which ani_play adds to the
						// z rotation: 30 becomes -30.
						my_effect[i].localScale = new Vector3( -re_scale, re_scale, re_scale);
						my_effect_script[i].add_angle = -add_angle;
					}// if end
					
				}else{
					// Other modes place pos in eff_parent's local space. A null eff_parent makes
					// local and world space the same.
					my_effect[i].parent = eff_parent; // 부모 지정
					my_effect[i].localRotation = reset_rot;
					
					if( direction == 1){ // 방향성
						my_effect[i].localPosition = pos;
						my_effect[i].localScale = new Vector3( re_scale, re_scale, re_scale);
					}else{
						my_effect[i].localPosition = pos;
						my_effect[i].localScale = new Vector3( -re_scale, re_scale, re_scale);
						my_effect_script[i].add_angle = -add_angle;
					}// if end
				} // if end

				// follow_mode 2  (follow를 위한 부모에서 떼어냄)
				if( follow_mode == "not_follow"){ // 부모에서 떼어내지만 위치정보를 기존에 저장한 위치정보로 남김
					// Setting parent keeps the world pose, so the effect stays where it was just
					// placed.
					my_effect[i].parent = null;
				}else if(follow_mode == "off_follow"){ // 부모에서 떼어내서 eff_parent 위치를 따라다니게 함
					// After detaching, D3eff_play.Update sets the position to
					// follow_target.position plus follow_pos on every frame.
					my_effect[i].parent = null;
					my_effect_script[i].follow_target = eff_parent;
					
					if ( direction == 1 ){
						my_effect_script[i].follow_pos = pos;
						my_effect[i].localScale = new Vector3( re_scale, re_scale, re_scale);
					}else{
						// The offset is mirrored for direction -1, for example pos (1,2,0) becomes
						// (-1,2,0).
						my_effect_script[i].follow_pos = new Vector3(-pos.x ,pos.y ,pos.z);
						my_effect[i].localScale = new Vector3( -re_scale, re_scale, re_scale);
					}// if end
					
					my_effect_script[i].follow = true;
				}else if( follow_mode=="all_off"){
					// all_off was parented to the manager above and is now detached, keeping its
					// world position.
					my_effect[i].parent = null;
				}else if(follow_mode=="in_follow"){ // 부모의 지정된 위치에서 따라다님
					my_effect[i].localPosition = pos;
				} // if end
				
				// Order matters: the texture and text are set first so that set_effect("reset")
				// parses this call's ani_txt. work is set last, so the next Update starts from
				// frame 0 after wait_time.
				set_effect( i, mat_no, data_img, data_txt );
				my_effect_script[i].wait_time = wait_time;
				my_effect_script[i].set_effect("reset");
				my_effect_script[i].work = true;
				
				// * end
				search_off = true;
				// Only one slot is used per call.
				break;
			} // if end
			i = i + 1;
		}// while end
	}//* --------------------------------------- call_effect

	//* ************************************* call ui_particle
	public void call_ui_particle( Transform eff_parent, Vector3 pos, string follow_mode, int parti_no){ // 이펙트 호출하기
		Transform temp_parti;

		// Each call instantiates a new copy that nothing here pools or destroys. parti_no must
		// index ui_particle. Any follow_mode other than these two creates nothing.
		if( follow_mode == "all_off" ){
			temp_parti = Instantiate( ui_particle[parti_no], pos, ui_particle[parti_no].rotation) as Transform;
			temp_parti.parent = my_transform;
		}else if( follow_mode == "in_follow" ){
			temp_parti = Instantiate( ui_particle[parti_no], pos, ui_particle[parti_no].rotation) as Transform;
			temp_parti.parent = eff_parent; // 부모 지정
			// The copy was spawned at world pos, then moved so that pos is read in eff_parent's
			// local space.
			temp_parti.localPosition = pos;
		}// if end
	}//* --------------------------------------- call ui_particle


}
