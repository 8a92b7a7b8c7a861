/*
 * Keeps a pool of effect players cloned from effect_obj, plus hidden clones of the range_tile
 * prefabs and textures and frame texts loaded from Resources, all prepared in Start. call_effect
 * takes the first pooled Deff_play whose work flag is false. It sets the player's loop mode,
 * parent, offset, mirroring and angle from the arguments, and set_effect swaps in the material,
 * texture and frame text. Setting work to true last hands playback to Deff_play's own Update,
 * which later reparents the player back here through real_parent. When every pooled player is busy
 * the request is dropped without any result.
 */
using UnityEngine;
using System;


public class Deff_manager : MonoBehaviour
{
	Transform		my_transform;
	
	/// <summary>
	/// Shared loop counter, reused by Start, call_effect and off_loop_eff, so none of them may call
	/// another while relying on its value.
	/// </summary>
	int i;
	public UnityEngine.Object	effect_obj;
	public Transform[] my_effect;
	public Deff_play[] my_effect_script;
	/// <summary>
	/// Pool size. With 1, a second call_effect while the first effect is still working finds no
	/// free player and does nothing.
	/// </summary>
	int eff_max=1;

	Quaternion reset_rot;

	void Start(){
		my_transform = gameObject.transform;

		reset_rot = Quaternion.identity;


#region effect_reset(for 90motion)
		// Each pooled effect is spawned from effect_obj at z=100 and parented under this object
		// until it is used.
		my_effect = new Transform[eff_max];
		my_effect_script=new Deff_play[eff_max];
		for(i=0;i<eff_max;i++){
			// effect_obj must be a GameObject prefab; for any other asset the as-cast gives null
			// and reading .transform throws.
			my_effect[i]=(Instantiate(effect_obj, new Vector3(0,0,100), Quaternion.identity) as GameObject).transform;
			my_effect_script[i]=my_effect[i].GetComponent<Deff_play>();
			my_effect[i].parent=my_transform;
			// effect_stop reparents the player to this transform, returning it to the pool's
			// parent after each use.
			my_effect_script[i].real_parent=my_transform;
		}
#endregion

		// range_tile must be filled in the inspector; each prefab entry is replaced by its clone,
		// and renge_obj holds the same clones as GameObjects at matching indexes, all starting
		// inactive.
		renge_obj=new GameObject[range_tile.Length];
		for(i=0;i<range_tile.Length;i++){
			range_tile[i]=Instantiate(range_tile[i], new Vector3(0,0,100), range_tile[i].rotation) as Transform;
			renge_obj[i]=range_tile[i].gameObject;
			renge_obj[i].SetActive(false);
			range_tile[i].parent=my_transform;
		}

		// Each asset is loaded once here; a path with no matching resource leaves the field null
		// rather than failing.
		img_slash=get_img("melee","slide","updown","half","eff_texture");
		txt_slash=get_text("melee","slide","updown","half","eff_txt_0");
		txt_slash_mini=get_text("melee","slide","updown","half","eff_txt_mini");
		txt_slash_big=get_text("melee","slide","updown","half","eff_txt_big");
		img_click=get_img("sub_effect","special","select","circle","eff_texture");
		txt_click=get_text("sub_effect","special","select","circle","eff_txt");
		img_damage=get_img("sub_effect","special","point","damage","red");
		txt_damage=get_text("sub_effect","special","point","damage","eff_txt");
		img_dummy_sign_01=get_img("dummy","sign","simple","1","eff_texture");
		txt_dummy_sign_01=get_text("dummy","sign","simple","1","eff_txt");
		img_dummy_sign_02A=get_img("dummy","sign","simple","2a","eff_texture");
		txt_dummy_sign_02A=get_text("dummy","sign","simple","2a","eff_txt");
		img_dummy_sign_02B=get_img("dummy","sign","simple","2b","eff_texture");
		txt_dummy_sign_02B=get_text("dummy","sign","simple","2b","eff_txt");
		img_dummy_sign_02C=get_img("dummy","sign","simple","2c","eff_texture");
		txt_dummy_sign_02C=get_text("dummy","sign","simple","2c","eff_txt");
		img_dummy_sign_02D=get_img("dummy","sign","simple","2d","eff_texture");
		txt_dummy_sign_02D=get_text("dummy","sign","simple","2d","eff_txt");
		img_dummy_sign_03A=get_img("dummy","sign","simple","3a","eff_texture");
		txt_dummy_sign_03A=get_text("dummy","sign","simple","3a","eff_txt");
		img_dummy_sign_03B=get_img("dummy","sign","simple","3b","eff_texture");
		txt_dummy_sign_03B=get_text("dummy","sign","simple","3b","eff_txt");
		img_dummy_sign_04A=get_img("dummy","sign","simple","4a","eff_texture");
		txt_dummy_sign_04A=get_text("dummy","sign","simple","4a","eff_txt");
		img_dummy_sign_04B=get_img("dummy","sign","simple","4b","eff_texture");
		txt_dummy_sign_04B=get_text("dummy","sign","simple","4b","eff_txt");
		img_dummy_sign_04C=get_img("dummy","sign","simple","4c","eff_texture");
		txt_dummy_sign_04C=get_text("dummy","sign","simple","4c","eff_txt");
		img_dummy_sign_05A=get_img("dummy","sign","simple","5a","eff_texture");
		txt_dummy_sign_05A=get_text("dummy","sign","simple","5a","eff_txt");
		img_dummy_sign_06A=get_img("dummy","sign","simple","6a","eff_texture");
		txt_dummy_sign_06A=get_text("dummy","sign","simple","6a","eff_txt");
		img_dummy_sign_06B=get_img("dummy","sign","simple","6b","eff_texture");
		txt_dummy_sign_06B=get_text("dummy","sign","simple","6b","eff_txt");
		img_dummy_sign_06C=get_img("dummy","sign","simple","6c","eff_texture");
		txt_dummy_sign_06C=get_text("dummy","sign","simple","6c","eff_txt");
		img_dummy_attack_01A=get_img("dummy","attack","simple","1a","eff_texture");
		txt_dummy_attack_01A=get_text("dummy","attack","simple","1a","eff_txt");
		img_dummy_attack_02A=get_img("dummy","attack","simple","2a","eff_texture");
		txt_dummy_attack_02A=get_text("dummy","attack","simple","2a","eff_txt");
		img_dummy_attack_02B=get_img("dummy","attack","simple","2b","eff_texture");
		txt_dummy_attack_02B=get_text("dummy","attack","simple","2b","eff_txt");
		txt_dummy_attack_02B_A=get_text("dummy","attack","simple","2b","eff_txt_a");
		txt_dummy_attack_02B_B=get_text("dummy","attack","simple","2b","eff_txt_b");
		txt_dummy_attack_02B_C=get_text("dummy","attack","simple","2b","eff_txt_c");
		img_dummy_attack_03A=get_img("dummy","attack","simple","3a","eff_texture");
		txt_dummy_attack_03A=get_text("dummy","attack","simple","3a","eff_txt");
		img_dummy_attack_03B=get_img("dummy","attack","simple","3b","eff_texture");
		txt_dummy_attack_03B=get_text("dummy","attack","simple","3b","eff_txt");
		img_dummy_attack_03C=get_img("dummy","attack","simple","3c","eff_texture");
		txt_dummy_attack_03C=get_text("dummy","attack","simple","3c","eff_txt");
		img_dummy_attack_03C_2=get_img("dummy","attack","simple","3c","eff_texture_2");
		txt_dummy_attack_03C_2=get_text("dummy","attack","simple","3c","eff_txt_2");
		img_dummy_attack_04A=get_img("dummy","attack","simple","4a","eff_texture");
		txt_dummy_attack_04A=get_text("dummy","attack","simple","4a","eff_txt");
		img_dummy_hit_01A=get_img("dummy","hit","simple","1a","eff_texture");
		txt_dummy_hit_01A=get_text("dummy","hit","simple","1a","eff_txt");
		img_dummy_hit_02A=get_img("dummy","hit","simple","2a","eff_texture");
		txt_dummy_hit_02A=get_text("dummy","hit","simple","2a","eff_txt");
		img_dummy_eff_01A=get_img("dummy","eff","simple","1a","eff_texture");
		txt_dummy_eff_01A=get_text("dummy","eff","simple","1a","eff_txt");
		img_dummy_eff_01B=get_img("dummy","eff","simple","1b","eff_texture");
		txt_dummy_eff_01B=get_text("dummy","eff","simple","1b","eff_txt");
		img_dummy_eff_02A=get_img("dummy","eff","simple","2a","eff_texture");
		txt_dummy_eff_02A=get_text("dummy","eff","simple","2a","eff_txt");
		img_dummy_eff_03A=get_img("dummy","eff","simple","3a","eff_texture");
		txt_dummy_eff_03A=get_text("dummy","eff","simple","3a","eff_txt");
		img_dummy_eff_03B=get_img("dummy","eff","simple","3b","eff_texture");
		txt_dummy_eff_03B=get_text("dummy","eff","simple","3b","eff_txt");
		img_dummy_eff_03C=get_img("dummy","eff","simple","3c","eff_texture");
		txt_dummy_eff_03C=get_text("dummy","eff","simple","3c","eff_txt");

	} //Start

	public Texture img_slash;
	public TextAsset txt_slash;
	public TextAsset txt_slash_mini;
	public TextAsset txt_slash_big;
	public Texture img_click;
	public TextAsset txt_click;
	public Texture img_damage;
	public TextAsset txt_damage;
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
	public Texture img_dummy_sign_03A;
	public TextAsset txt_dummy_sign_03A;
	public Texture img_dummy_sign_03B;
	public TextAsset txt_dummy_sign_03B;
	public Texture img_dummy_sign_04A;
	public TextAsset txt_dummy_sign_04A;
	public Texture img_dummy_sign_04B;
	public TextAsset txt_dummy_sign_04B;
	public Texture img_dummy_sign_04C;
	public TextAsset txt_dummy_sign_04C;
	public Texture img_dummy_sign_05A;
	public TextAsset txt_dummy_sign_05A;
	public Texture img_dummy_sign_06A;
	public TextAsset txt_dummy_sign_06A;
	public Texture img_dummy_sign_06B;
	public TextAsset txt_dummy_sign_06B;
	public Texture img_dummy_sign_06C;
	public TextAsset txt_dummy_sign_06C;
	public Texture img_dummy_attack_01A;
	public TextAsset txt_dummy_attack_01A;
	public Texture img_dummy_attack_02A;
	public TextAsset txt_dummy_attack_02A;
	public Texture img_dummy_attack_02B;
	public TextAsset txt_dummy_attack_02B;
	public TextAsset txt_dummy_attack_02B_A;
	public TextAsset txt_dummy_attack_02B_B;
	public TextAsset txt_dummy_attack_02B_C;
	public Texture img_dummy_attack_03A;
	public TextAsset txt_dummy_attack_03A;
	public Texture img_dummy_attack_03B;
	public TextAsset txt_dummy_attack_03B;
	public Texture img_dummy_attack_03C;
	public TextAsset txt_dummy_attack_03C;
	public Texture img_dummy_attack_03C_2;
	public TextAsset txt_dummy_attack_03C_2;
	public Texture img_dummy_attack_04A;
	public TextAsset txt_dummy_attack_04A;
	public Texture img_dummy_hit_01A;
	public TextAsset txt_dummy_hit_01A;
	public Texture img_dummy_hit_02A;
	public TextAsset txt_dummy_hit_02A;
	public Texture img_dummy_eff_01A;
	public TextAsset txt_dummy_eff_01A;
	public Texture img_dummy_eff_01B;
	public TextAsset txt_dummy_eff_01B;
	public Texture img_dummy_eff_02A;
	public TextAsset txt_dummy_eff_02A;
	public Texture img_dummy_eff_03A;
	public TextAsset txt_dummy_eff_03A;
	public Texture img_dummy_eff_03B;
	public TextAsset txt_dummy_eff_03B;
	public Texture img_dummy_eff_03C;
	public TextAsset txt_dummy_eff_03C;


	/// <summary>
	/// Loads a texture and a frame text from the same folder and puts them on pooled player eff_no.
	/// The image name is fixed as eff_texture while the text name comes from txt_name, so a folder
	/// must hold both.
	/// </summary>
	void change_effect(int eff_no, string command1, string command2, string command3, string command4, string txt_name){
		string img_path="JalnoLix/jalvelor_effect_v2/img_data/"
			+command1+"/"
				+command2+"/"
				+command3+"/"
				+command4+"/"
				+"eff_texture";

		Texture img=Resources.Load(img_path) as Texture;
		// Renderer.materials gives this renderer its own material copies, so the texture change
		// does not reach the shared material asset.
		my_effect_script[eff_no].sub_object.GetComponent<Renderer>().materials[0].mainTexture=img;



		string txt_path="JalnoLix/jalvelor_effect_v2/img_data/"
			+command1+"/"
				+command2+"/"
				+command3+"/"
				+command4+"/"
				+txt_name;//Resources.Loadの拡張子は省略して下さい。

		TextAsset txt=Resources.Load(txt_path) as TextAsset;
		my_effect_script[eff_no].ani_txt=txt;
		
	} //change_effect





	/// <summary>
	/// Builds the folder path from the four path parts and the file name, with no extension, since
	/// Resources.Load takes extension-less paths. For example
	/// ("dummy","sign","simple","1","eff_texture") ends in dummy/sign/simple/1/eff_texture.
	/// </summary>
	Texture get_img(string command1, string command2, string command3, string command4, string img_name) {
		string img_path="JalnoLix/jalvelor_effect_v2/img_data/"
			+command1+"/"
				+command2+"/"
				+command3+"/"
				+command4+"/"
				+img_name;

		Texture img=Resources.Load(img_path) as Texture;
		
		return img;
	} //get_img


	/// <summary>
	/// Same path rule as get_img, but the asset is cast to TextAsset, so a resource of another type
	/// also gives null.
	/// </summary>
	TextAsset get_text(string command1, string command2, string command3, string command4, string txt_name) {
		string txt_path="JalnoLix/jalvelor_effect_v2/img_data/"
			+command1+"/"
				+command2+"/"
				+command3+"/"
				+command4+"/"
				+txt_name;//Resources.Loadの拡張子は省略して下さい。

		TextAsset txt=Resources.Load(txt_path) as TextAsset;
		
		return txt;
	} //get_text




	public UnityEngine.Transform skill_1;
	public UnityEngine.Transform skill_2;
	public UnityEngine.Transform skill_3;
	/// <summary>
	/// Prefabs assigned in the inspector; Start overwrites every entry with an inactive clone
	/// parented to this object.
	/// </summary>
	public Transform[] range_tile;

	public GameObject[] renge_obj;


	/// <summary>
	/// Stops pool entry 0 only; with eff_max at 1 that is the whole pool. It also resets the shared
	/// counter i.
	/// </summary>
	public void off_loop_eff(){
		i=0;
		my_effect_script[i].effect_stop();
	} //off_loop_eff




	/// <summary>
	/// Configures and starts one pooled effect. Any direction other than 1 mirrors it: X scale
	/// becomes negative and add_angle is negated. With direction -1, re_scale 1.2 and pos (0.5, 1,
	/// 0) in off_follow mode, the result is localScale (-1.2, 1.2, 1.2), follow_pos (-0.5, 1, 0)
	/// and the opposite angle. mat_no 1 picks the additive material and any other value the alpha
	/// one. wait_time delays the first frame and re_scale sets uniform size.
	/// </summary>
	public void call_effect(Dnew_eff4chara order_script, Transform eff_parent, Vector3 pos,int mat_no, Texture data_img, TextAsset data_txt, string play_mode, float end_time, string follow_mode, int direction, float add_angle
	,	float wait_time// 1.50とか　0.5とか　0とか　
	,	float re_scale	//0.8とか　1.2とか　1とか
	) {
		//effectを再生してほしいので、directionは基本1。反対方向のものを使いたい時は-1

		//1.mat_no  1.0=add.  2.0=alpha  

		//2.play_mode	loop	ずっと回り続ける(mouse_targetが使用する)
		//				loop_time	(end_time)だけループしてから消える
		//				normal	普通に一回だけ再生されて、テキスト分再生が終わったら消えるエフェクト

		//3.follow_mode	not_follow		親に対してエフェクトがついてこない
		//				off_follow		親に対してエフェクトがついてこないが、親と自分のoffsetを保存しているので、親がうごくと自分もうごく
		//				all_off
		//				in_follow

		bool set_ok=false;
		// The loop stops at the first free player through the break below, so one call starts at
		// most one effect.
		for(i=0;i<eff_max;i++){
			if( !my_effect_script[i].work ) {

				my_effect_script[i].add_angle=add_angle;

				//play_mode
				if(play_mode=="loop") {

					// Endless loop; order_script records this player so the caller can stop it
					// later.
					my_effect_script[i].ani_roop=true;
					my_effect_script[i].ani_roop_limit=false;
					my_effect_script[i].ani_end_time=0;
					
					// The caller tracks only one loop effect at a time, so an earlier one is
					// stopped before the new one is registered.
					if( order_script.get_loop ) { order_script.loop_eff_stop();
					}
					order_script.get_loop_script=my_effect_script[i];
					order_script.get_loop=true;
				}
				else if(play_mode=="loop_time") {
					my_effect_script[i].ani_roop=true;
					my_effect_script[i].ani_roop_limit=true;
					// The end time is absolute: at timeSinceLevelLoad 10 with end_time 2.5 it
					// becomes 12.5, and Deff_play stops once its frame clock reaches that.
					my_effect_script[i].ani_end_time=Time.timeSinceLevelLoad+end_time;
				}
				else{
					// Any other play_mode plays the frames once, and Deff_play stops itself after
					// the last frame.
					my_effect_script[i].ani_roop=false;
					my_effect_script[i].ani_roop_limit=false;
					my_effect_script[i].ani_end_time=0;
				}


				//オフセット設定
				if(follow_mode=="all_off"){
						// In all_off mode pos is a world position and the rotation is reset to
						// identity; the effect is detached further down so it stays where it was
						// placed.
						my_effect[i].parent=my_transform;	//my_transformはThisオブジェクト
						my_effect[i].rotation=reset_rot;
		
						if(direction==1){
							my_effect[i].position=pos;//effect_pos_offset
							my_effect[i].localScale=new Vector3(re_scale,re_scale,re_scale);
						}
						else{
							my_effect[i].position=pos;//effect_pos_offset
							my_effect[i].localScale=new Vector3(-re_scale,re_scale,re_scale);
							my_effect_script[i].add_angle=-add_angle;
						}
					}
					else{
						// Every other mode treats pos as an offset local to eff_parent, so the
						// effect starts attached to it.
						my_effect[i].parent=eff_parent;
						my_effect[i].localRotation=reset_rot;
						if(direction==1){
							my_effect[i].localPosition=pos;//effect_pos_offset
							my_effect[i].localScale=new Vector3(re_scale,re_scale,re_scale);
						}
						else{
							my_effect[i].localPosition=pos;//effect_pos_offset
							my_effect[i].localScale=new Vector3(-re_scale,re_scale,re_scale);
							my_effect_script[i].add_angle=-add_angle;
						}
					}

					if(follow_mode=="not_follow"){
						// Setting Transform.parent keeps the world position, so the effect stays
						// where it spawned while eff_parent moves on.
						my_effect[i].parent=null;
					}
					else if(follow_mode=="off_follow"){
						// The effect is detached, but Deff_play.Update then sets its position to
						// the target's position plus follow_pos each frame. The offset is added in
						// world axes and ignores the target's rotation.
						my_effect[i].parent=null;
						my_effect_script[i].follow_target=eff_parent;

						if(direction==1){
							my_effect_script[i].follow_pos=pos;
							// Scale is set again after detaching so the size is re_scale whatever
							// the former parent's scale was.
							my_effect[i].localScale=new Vector3(re_scale,re_scale,re_scale);
						}
						else{
							my_effect_script[i].follow_pos=new Vector3(-pos.x,pos.y,pos.z);
							my_effect[i].localScale=new Vector3(-re_scale,re_scale,re_scale);
						}
						my_effect_script[i].follow=true;
					}
					else if(follow_mode=="all_off"){
						my_effect[i].parent=null;
					}
					else if(follow_mode=="in_follow"){
							// Stays a child of eff_parent and moves and turns with it.
							my_effect[i].localPosition=pos;//effect_pos_offset
					}

				// set_effect must run before the reset below, because reset splits the ani_txt
				// that set_effect assigns.
				set_effect(i,mat_no
				,data_img
				,data_txt);
				
				my_effect_script[i].wait_time=wait_time;

				my_effect_script[i].set_effect("reset");
				// Setting work last means Deff_play.Update only starts playing once the player is
				// fully configured.
				my_effect_script[i].work=true;
				set_ok=true;


				break;
			}
		}//foriEnd  

	} //call_effect


	/// <summary>
	/// Replaces the renderer's material array with a single entry: mat_add when mat_no is 1 and
	/// mat_alp for any other value. The texture is then set on the renderer's own copy of that
	/// material, so the shared material is left unchanged. The frame text is stored but not yet
	/// split; that waits for the player's reset.
	/// </summary>
	void set_effect(int eff_no,int mat_no, Texture data_img, TextAsset data_txt) {

		//1.mat
		//1.0=add.  2.0=alpha  
		Material[] new_mat=new Material[1];
		if(mat_no==1){
			new_mat[0]=my_effect_script[eff_no].mat_add;
		}
		else{
			new_mat[0]=my_effect_script[eff_no].mat_alp;
		}
		my_effect_script[eff_no].sub_object.GetComponent<Renderer>().materials=new_mat;



		//2.Texture
		my_effect_script[eff_no].sub_object.GetComponent<Renderer>().materials[0].mainTexture=data_img;
		
		


		//3.ani_txt
		my_effect_script[eff_no].ani_txt=data_txt;
	} //set_effect


} //Deff_manager
