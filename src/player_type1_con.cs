/*
 * Controls a character whose main Animator can be mirrored by two outline renderers with their own
 * Animators, and whose visibility fades through per-vertex alpha. Start copies the mesh and
 * precomputes eleven white colour arrays at alpha steps of 0.1, then sets up outline visibility
 * and the UI entry. When get_alpha_bool is set, Update makes the mesh alpha follow get_alpha in
 * 0.1 steps. The ui_view_on and ui_view_off coroutines fade in or out, and ui_view_off finally
 * destroys the object. Animation orders, re_idle and skill_alive all share the not_idle, dead and
 * idle_mode state.
 */
using UnityEngine;
using System.Collections;

public class player_type1_con : MonoBehaviour
{
	public Animator my_ani;
	public	Animator my_dark_ani;
	public Animator my_dark_ani2;
	public SkinnedMeshRenderer my_mesh;
	public SkinnedMeshRenderer my_dark_mesh;
	public SkinnedMeshRenderer my_dark_mesh2;
	/// <summary>
	/// Read only in Start when use_outline is set: it decides whether change_show shows or hides
	/// the model.
	/// </summary>
	public bool must_view;
	public bool use_outline;

	public Material[] my_mat;
	/// <summary>
	/// Holds the index last set by change_mat and starts at 0. change_col swaps textures only while
	/// it is 0.
	/// </summary>
	private int now_mat;
	public bool ingame_player;
	public bool not_idle;
	public bool testkey;
	public bool dead;
	public bool alive_skill;
	public Texture[] my_tex;

	private Mesh color_mesh;
	private Vector3[] vertices;

	/// <summary>
	/// There is one array per alpha step, with every vertex white at that alpha. total_alpha then
	/// only has to assign a prepared array.
	/// </summary>
	private Color[] colors_100;
	private Color[] colors_90;
	private Color[] colors_80;
	private Color[] colors_70;
	private Color[] colors_60;
	private Color[] colors_50;
	private Color[] colors_40;
	private Color[] colors_30;
	private Color[] colors_20;
	private Color[] colors_10;
	private Color[] colors_0;

	private int i;

	public bool get_alpha_bool;
	public UIWidget get_alpha;
	/// <summary>
	/// Holds the bucket, 0 to 10, of get_alpha's alpha, recomputed every frame in Update.
	/// </summary>
	private int now_alpha;

	/// <summary>
	/// ui_view_off sets this so Update stops overriding the fade-out from get_alpha. ui_view_on
	/// clears it again.
	/// </summary>
	public bool ui_exit;

	string now_face = "none";
	public string idle_mode = "idle";
	/// <summary>
	/// This is the last bucket Update applied. Its starting value of 100 matches no bucket, so the
	/// first comparison differs unless total_alpha(100) has already set it to 10.
	/// </summary>
	int before_alpha = 100;

	void Start () {
		// This uses a per-instance copy of sharedMesh, so the vertex colours written here apply
		// only to this renderer.
		color_mesh = Instantiate(my_mesh.sharedMesh);
		my_mesh.sharedMesh = color_mesh;
		// Only the vertex count is used, to size the colour arrays.
		vertices = color_mesh.vertices;
		
		colors_100 = new Color[vertices.Length];
		colors_90 = new Color[vertices.Length];
		colors_80 = new Color[vertices.Length];
		colors_70 = new Color[vertices.Length];
		colors_60 = new Color[vertices.Length];
		colors_50 = new Color[vertices.Length];
		colors_40 = new Color[vertices.Length];
		colors_30 = new Color[vertices.Length];
		colors_20 = new Color[vertices.Length];
		colors_10 = new Color[vertices.Length];
		colors_0 = new Color[vertices.Length];

		i = 0;
		while(i < vertices.Length){
			colors_100[i] = new Color(1,1,1,1);
			colors_90[i] = new Color(1,1,1,0.9f);
			colors_80[i] = new Color(1,1,1,0.8f);
			colors_70[i] = new Color(1,1,1,0.7f);
			colors_60[i] = new Color(1,1,1,0.6f);
			colors_50[i] = new Color(1,1,1,0.5f);
			colors_40[i] = new Color(1,1,1,0.4f);
			colors_30[i] = new Color(1,1,1,0.3f);
			colors_20[i] = new Color(1,1,1,0.2f);
			colors_10[i] = new Color(1,1,1,0.1f);
			colors_0[i] = new Color(1,1,1,0);
	
			i++;
		}

		// In-game players start fully opaque, and before_alpha becomes bucket 10.
		if(ingame_player) total_alpha(100);

		if(use_outline){
			my_dark_mesh.enabled = true;
			my_dark_mesh2.enabled = true;
			if(must_view){
				change_show(1);
			}
			else{
				change_show(0);
			}
		}
		else{
			my_dark_mesh.enabled = false;
			my_dark_mesh2.enabled = false;
			change_show(1);
		}

		// This returns at once unless get_alpha_bool is set. Otherwise it overrides the outline
		// setup above: it hides the outline meshes and starts a fade-in.
		ui_chara(1);
	}
	
	void Update () {
		if(testkey){
			if(Input.GetKeyDown("q")){
				ingame_character_ani_order("idle");
			}
			else if(Input.GetKeyDown("w")){
				ingame_character_ani_order("walk");
			}
			else if(Input.GetKeyDown("e")){
				ingame_character_ani_order("run");
			}
			else if(Input.GetKeyDown("r")){
				ingame_character_ani_order("attack");
			}
			else if(Input.GetKeyDown("t")){
				ingame_character_ani_order("dead");
			}
			else if(Input.GetKeyDown("y")){
				ingame_character_ani_order("alive");
			}
			else if(Input.GetKeyDown("u")){
				ingame_character_ani_order("dance");
			}
			else if(Input.GetKeyDown("a")){
				ingame_character_ani_order("action_01");
			}
			else if(Input.GetKeyDown("s")){
				ingame_character_ani_order("action_02");
			}
			else if(Input.GetKeyDown("d")){
				set_outline(1);
			}
			else if(Input.GetKeyDown("f")){
				set_outline(0);
			}
			else if(Input.GetKeyDown("g")){
				ui_chara(1);
			}
			else if(Input.GetKeyDown("h")){
				ui_chara(0);
			}
		}

		if(get_alpha_bool && !ui_exit){
			// Each alpha maps to the nearest tenth. For example, 0.42 falls in (0.35, 0.45],
			// giving now_alpha 4 and then total_alpha(40).
			if(get_alpha.alpha <= 0.05f)	now_alpha = 0;
			if(get_alpha.alpha > 0.05f && get_alpha.alpha <= 0.15f)	now_alpha = 1;
			if(get_alpha.alpha > 0.15f  && get_alpha.alpha <= 0.25f)	now_alpha = 2;
			if(get_alpha.alpha > 0.25f  && get_alpha.alpha <= 0.35f)	now_alpha = 3;
			if(get_alpha.alpha > 0.35f  && get_alpha.alpha <= 0.45f)	now_alpha = 4;
			if(get_alpha.alpha > 0.45f  && get_alpha.alpha <= 0.55f)	now_alpha = 5;
			if(get_alpha.alpha > 0.55f  && get_alpha.alpha <= 0.65f)	now_alpha = 6;
			if(get_alpha.alpha > 0.65f  && get_alpha.alpha <= 0.75f)	now_alpha = 7;
			if(get_alpha.alpha > 0.75f  && get_alpha.alpha <= 0.85f)	now_alpha = 8;
			if(get_alpha.alpha > 0.85f  && get_alpha.alpha <= 0.95f)	now_alpha = 9;
			if(get_alpha.alpha > 0.95f)	now_alpha = 10;

			// Colours are reassigned only when the bucket changes, not on every frame.
			if(before_alpha != now_alpha){
				before_alpha = now_alpha;
				if(now_alpha == 0){
					total_alpha(0);
				}
				else if(now_alpha == 1){
					total_alpha(10);
				}
				else if(now_alpha == 2){
					total_alpha(20);
				}
				else if(now_alpha == 3){
					total_alpha(30);
				}
				else if(now_alpha == 4){
					total_alpha(40);
				}
				else if(now_alpha == 5){
					total_alpha(50);
				}
				else if(now_alpha == 6){
					total_alpha(60);
				}
				else if(now_alpha == 7){
					total_alpha(70);
				}
				else if(now_alpha == 8){
					total_alpha(80);
				}
				else if(now_alpha == 9){
					total_alpha(90);
				}
				else if(now_alpha == 10){
					total_alpha(100);
				}
			}

			if(get_alpha.alpha == 0 && before_alpha != 0){
				now_alpha = 0;
			}
		}
	}

	/// <summary>
	/// Only multiples of 10 from 0 to 100 are accepted; any other value does nothing. Only 100
	/// updates before_alpha, setting it to bucket 10, so Update will not reapply full alpha while
	/// get_alpha stays in that bucket.
	/// </summary>
	public void total_alpha(int order){
		if(order == 100){
			color_mesh.colors = colors_100;
			before_alpha = 10;
		}
		else if(order == 90){
			color_mesh.colors = colors_90;
		}
		else if(order == 80){
			color_mesh.colors = colors_80;
		}
		else if(order == 70){
			color_mesh.colors = colors_70;
		}
		else if(order == 60){
			color_mesh.colors = colors_60;
		}
		else if(order == 50){
			color_mesh.colors = colors_50;
		}
		else if(order == 40){
			color_mesh.colors = colors_40;
		}
		else if(order == 30){
			color_mesh.colors = colors_30;
		}
		else if(order == 20){
			color_mesh.colors = colors_20;
		}
		else if(order == 10){
			color_mesh.colors = colors_10;
		}
		else if(order == 0){
			color_mesh.colors = colors_0;
		}
	}

	/// <summary>
	/// Steps alpha from 20 to 100 in five 0.03 s waits, about 0.15 s in total. Because ui_exit is
	/// cleared, Update's get_alpha tracking runs alongside and can overwrite these steps whenever
	/// its bucket changes.
	/// </summary>
	public IEnumerator ui_view_on(){
		ui_exit = false;

		yield return new WaitForSeconds(0.03f);
		total_alpha(20);
		
		yield return new WaitForSeconds(0.03f);
		total_alpha(40);
		
		yield return new WaitForSeconds(0.03f);
		total_alpha(60);
		
		yield return new WaitForSeconds(0.03f);
		total_alpha(80);
		
		yield return new WaitForSeconds(0.03f);
		total_alpha(100);
	}

	/// <summary>
	/// ui_exit is set first so Update stops tracking get_alpha. Alpha then steps from 80 down to 0,
	/// and after one more wait the GameObject is destroyed, about 0.18 s in all. OnDestroy then
	/// frees the mesh copy.
	/// </summary>
	public IEnumerator ui_view_off(){
		ui_exit = true;

		yield return new WaitForSeconds(0.03f);
		total_alpha(80);
		
		yield return new WaitForSeconds(0.03f);
		total_alpha(60);
		
		yield return new WaitForSeconds(0.03f);
		total_alpha(40);
		
		yield return new WaitForSeconds(0.03f);
		total_alpha(20);
		
		yield return new WaitForSeconds(0.03f);
		total_alpha(0);

		yield return new WaitForSeconds(0.03f);
		Destroy(this.gameObject);
	}

	public void ui_chara(int order){
		if(!get_alpha_bool) return;

		if(order == 0){
			StartCoroutine(ui_view_off());
		}
		else if(order == 1){
			// Alpha is set to 0 before the fade-in coroutine starts, so the character appears from
			// fully transparent.
			total_alpha(0);
			my_mesh.sortingOrder = 1;
			my_mesh.gameObject.layer = 8;
			my_mesh.enabled = true;
			my_dark_mesh.enabled = false;
			my_dark_mesh2.enabled = false;
			use_outline = false;
			// action_01 restarts from time 0, and not_idle is set so that idle orders will not
			// interrupt it.
			my_ani.Play("action_01", 0, 0.0f);
			not_idle = true;
			dead = false;
			idle_mode = "idle";
			StartCoroutine(ui_view_on());
		}
	}

	void OnDestroy(){
		// The mesh instantiated in Start is not freed with the GameObject, so it is destroyed
		// here.
		if(color_mesh != null) Destroy(color_mesh);
	}

	/// <summary>
	/// Both branches restart all three Animators at idle and clear not_idle and dead. They differ
	/// only in enabling the outline meshes and setting use_outline.
	/// </summary>
	public void set_outline(int order){
		if(order == 0){
			my_mesh.enabled = true;
			my_dark_mesh.enabled = false;
			my_dark_mesh2.enabled = false;
			use_outline = false;
			my_ani.Play("idle", 0, 0.0f);
			my_dark_ani.Play("idle", 0, 0.0f);
			my_dark_ani2.Play("idle", 0, 0.0f);
			not_idle = false;
			dead = false;
			idle_mode = "idle";
		}
		else{
			my_mesh.enabled = true;
			my_dark_mesh.enabled = true;
			my_dark_mesh2.enabled = true;
			use_outline = true;
			my_ani.Play("idle", 0, 0.0f);
			my_dark_ani.Play("idle", 0, 0.0f);
			my_dark_ani2.Play("idle", 0, 0.0f);
			not_idle = false;
			dead = false;
			idle_mode = "idle";
		}
	}

	/// <summary>
	/// Outline meshes are toggled only when use_outline is set. While it is off, they stay disabled
	/// even when change_show(1) is called.
	/// </summary>
	public void change_show(int order){
		if(order == 0){
			my_mesh.enabled = false;
			if(use_outline){
				my_dark_mesh.enabled = false;
				my_dark_mesh2.enabled = false;
			}
		}
		else{
			my_mesh.enabled = true;
			if(use_outline){
				my_dark_mesh.enabled = true;
				my_dark_mesh2.enabled = true;
			}
		}
	}

	void change_mat(int order){
		// order must be a valid my_mat index. Switching away from 0 makes change_col do nothing.
		my_mesh.material = my_mat[order];
		now_mat = order;
	}

	public void change_col(int order){
		if(now_mat == 0){
			my_mesh.material.SetTexture("_MainTex", my_tex[order]);
		}
	}

	/// <summary>
	/// not_idle must be cleared first, or the replayed idle_mode order would skip its Play call.
	/// </summary>
	public void re_idle(){
		not_idle = false;
		ingame_character_ani_order(idle_mode);
	}

	/// <summary>
	/// This does the same as the "alive" order, but it does not require dead to be set.
	/// </summary>
	public void skill_alive(){
		not_idle = false;
		dead = false;
		my_ani.Play("idle", 0);
		if(use_outline){
			my_dark_ani.Play("idle", 0);
			my_dark_ani2.Play("idle", 0);
		}
		change_show(1);
		idle_mode = "idle";
	}

	/// <summary>
	/// Looping orders (idle, dance, walk, run) record idle_mode even while a one-shot is playing,
	/// so re_idle later resumes the latest one. One-shots set not_idle and restart from time 0. The
	/// outline Animators follow only while use_outline is set.
	/// </summary>
	public void ingame_character_ani_order(string order){
		if(order == "idle" && !dead){
			if(!not_idle){
				my_ani.Play("idle", 0);
				if(use_outline){
					my_dark_ani.Play("idle", 0);
					my_dark_ani2.Play("idle", 0);
				}
			}
			idle_mode = "idle";
		}
		else if(order == "dance" && !dead){
			if(!not_idle){
				my_ani.Play("dance", 0);
				if(use_outline){
					my_dark_ani.Play("dance", 0);
					my_dark_ani2.Play("dance", 0);
				}
			}
			idle_mode = "dance";
		}
		else if(order == "walk" && !dead){
			if(!not_idle){
				my_ani.Play("walk", 0);
				if(use_outline){
					my_dark_ani.Play("walk", 0);
					my_dark_ani2.Play("walk", 0);
				}
			}
			idle_mode = "walk";
		}
		else if(order == "run" && !dead){
			if(!not_idle){
				my_ani.Play("run", 0);
				if(use_outline){
					my_dark_ani.Play("run", 0);
					my_dark_ani2.Play("run", 0);
				}
			}
			idle_mode = "run";
		}
		else if(order == "action_01" && !dead){
			not_idle = true;
			my_ani.Play("action_01", 0 , 0.0f);
			if(use_outline){
				my_dark_ani.Play("action_01", 0 , 0.0f);
				my_dark_ani2.Play("action_01", 0 , 0.0f);
			}
		}
		else if(order == "action_02" && !dead){
			not_idle = true;
			my_ani.Play("action_02", 0 , 0.0f);
			if(use_outline){
				my_dark_ani.Play("action_02", 0 , 0.0f);
				my_dark_ani2.Play("action_02", 0 , 0.0f);
			}
		}
		else if(order == "dead" && !dead){
			not_idle = true;
			dead = true;
			my_ani.Play("dead", 0, 0.0f);
			if(use_outline){
				my_dark_ani.Play("dead", 0, 0.0f);
				my_dark_ani2.Play("dead", 0, 0.0f);
			}
		}
		else if(order == "alive" && dead){
			not_idle = false;
			dead = false;
			my_ani.Play("idle", 0);
			if(use_outline){
				my_dark_ani.Play("idle", 0);
				my_dark_ani2.Play("idle", 0);
			}
			change_show(1);
			idle_mode = "idle";
		}
		else if(order == "skill_alive" && dead){
			my_ani.Play("alive", 0);
			if(use_outline){
				my_dark_ani.Play("alive", 0);
				my_dark_ani2.Play("alive", 0);
			}
		}
	}
}
