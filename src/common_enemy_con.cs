/*
 * Drives an enemy's Animator through idle, action, hurt, death and revive states, and swaps its
 * skin texture. Clips play on layer 0, or on layer 1 when spin_monster is set at Start. The
 * not_idle flag stops idle orders from cutting off one-shot clips, and idle_mode remembers which
 * idle re_idle returns to. Once dead is set, every order except "alive" is ignored.
 */
using UnityEngine;

public class common_enemy_con : MonoBehaviour
{
	/// <summary>
	/// This is the idle clip re_idle replays. "idle" and "idle_hurt" orders update it even while a
	/// one-shot is playing and their clip is skipped.
	/// </summary>
	string idle_mode = "idle";

	public bool spin_monster;
	private int layer_no;
	public Animator my_ani;
	public SkinnedMeshRenderer my_mesh;

	public bool ingame_player;
	public bool not_idle;
	public bool testkey;
	public bool dead;
	public Texture[] my_tex;

	void Start () {
		change_show(1);
		if(spin_monster){
			layer_no = 1;
		}
		else{
			layer_no = 0;
		}
		change_col(0);
	}

	void Update () {
		if(testkey){
			if(Input.GetKeyDown("q")){
				ingame_character_ani_order("idle");
			}
			else if(Input.GetKeyDown("w")){
				ingame_character_ani_order("action");
			}
			else if(Input.GetKeyDown("e")){
				ingame_character_ani_order("dead");
			}
			else if(Input.GetKeyDown("r")){
				ingame_character_ani_order("alive");
			}
			else if(Input.GetKeyDown("t")){
				ingame_character_ani_order("idle_hurt");
			}
			else if(Input.GetKeyDown("y")){
				ingame_character_ani_order("hurt");
			}
		}
	}

	public void change_col(int order){
		my_mesh.material.SetTexture("_MainTex", my_tex[order]);
	}

	public void change_show(int order){
		if(order == 0){
			my_mesh.enabled = false;
		}
		else{
			my_mesh.enabled = true;
		}
	}

	/// <summary>
	/// not_idle must be cleared before dispatching, or the idle order would skip its Play call.
	/// </summary>
	void re_idle(){
		not_idle = false;
		ingame_character_ani_order(idle_mode);
	}

	public void ingame_character_ani_order(string order){
		if(order == "idle" && !dead){
			if(!not_idle){
				my_ani.Play("idle", layer_no);
			}
			idle_mode = "idle";
		}
		else if(order == "idle_hurt" && !dead){
			if(!not_idle){
				my_ani.Play("idle_hurt", layer_no);
			}
			idle_mode = "idle_hurt";
		}
		else if(order == "action" && !dead){
			not_idle = true;
			// Passing 0.0f restarts the clip from its beginning even if it is already playing.
			my_ani.Play("action", layer_no, 0.0f);
		}
		else if(order == "hurt" && !dead){
			not_idle = true;
			my_ani.Play("hurt", layer_no , 0.0f);
		}
		else if(order == "dead" && !dead){
			not_idle = true;
			dead = true;
			my_ani.Play("dead", layer_no, 0.0f);
		}
		else if(order == "alive" && dead){
			not_idle = false;
			dead = false;
			my_ani.Play("idle", layer_no);
			change_show(1);
			change_col(0);
			idle_mode = "idle";
		}
	}
}
