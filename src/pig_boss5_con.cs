/*
 * Drives a boss character's body clips and, through ani_set_order, a matching face clip on layer 4
 * plus on/off weights for arm (layer 1), leg (layer 2) and effect (layer 3) overlays. Each body
 * order picks a preset, for example run shows the cry face and action_02 raises the arm layer.
 * Start writes full alpha into the mesh that sharedMesh references, selects material 0 and texture
 * 0, and applies the idle preset. dead blocks every order but alive, and not_idle keeps looping
 * clips from playing until re_idle replays idle_mode.
 */
using UnityEngine;

public class pig_boss5_con : MonoBehaviour
{
	public Animator my_ani;

	public SkinnedMeshRenderer my_mesh;

	public Material[] my_mat;
	private int now_mat;
	
	//외부 참고

	public bool ingame_player;
	public bool not_idle;//일 중이라 정지 무브를 방해할 수 있음 체크하는 불 값
	/// <summary>
	/// Loop replayed by re_idle; updated even while not_idle keeps the clip from playing.
	/// </summary>
	private string idle_mode = "idle";

	//내부 참조

	private string now_face = "none";
	private bool check_face;

	public bool testkey;

	public bool dead;

	public Texture[] my_tex;

	//알파 조절 퍼왔다

	private Mesh color_mesh;
	private Vector3[] vertices;

	private Color[] alpha_100;
	private Color[] alpha_80;
	private Color[] alpha_60;
	private Color[] alpha_40;
	private Color[] alpha_20;
	private Color[] alpha_0;

	void Start()
	{
		//--퍼온 코드

		color_mesh = my_mesh.sharedMesh;
		vertices = color_mesh.vertices;
		
		alpha_100 = new Color [vertices.Length];
		alpha_80 = new Color [vertices.Length];
		alpha_60 = new Color [vertices.Length];
		alpha_40 = new Color [vertices.Length];
		alpha_20 = new Color [vertices.Length];
		alpha_0 = new Color [vertices.Length];
		
		for (int i = 0; i < vertices.Length; i++) 
		{
			
			alpha_100[i] = new Color(1f, 1f, 1f, 1f );
			alpha_80[i] = new Color(1f, 1f, 1f, 0.8f );
			alpha_60[i] = new Color(1f, 1f, 1f, 0.6f );
			alpha_40[i] = new Color(1f, 1f, 1f, 0.4f );
			alpha_20[i] = new Color(1f, 1f, 1f, 0.2f );
			alpha_0[i] = new Color(1f, 1f, 1f, 0f );
		}
		
		color_mesh.colors = alpha_100;

		//퍼온 코드``


		change_mat(0);

		change_col(0);

		// Applying the idle preset here sets face and overlay layers before any order arrives.
		ani_set_order("idle");

		check_face=true;
	}

	void Update () 
	{
		//체크 코드
		if (testkey)
		{
			if (Input.GetKeyDown("q"))
				ingame_character_ani_order("idle");
			
			else if (Input.GetKeyDown("w"))
				ingame_character_ani_order("walk");
			
			else if (Input.GetKeyDown("e"))
				ingame_character_ani_order("run");
			
			else if (Input.GetKeyDown("r"))
				ingame_character_ani_order("attack");
			
			else if (Input.GetKeyDown("t"))
				ingame_character_ani_order("dead");

			else if (Input.GetKeyDown("y"))
				ingame_character_ani_order("alive");

			else if (Input.GetKeyDown("a"))
				ingame_character_ani_order("action_01");

			else if (Input.GetKeyDown("s"))
				ingame_character_ani_order("action_02");
			
			else if (Input.GetKeyDown("d"))
				ingame_character_ani_order("wall");
		}




	}

	/// <summary>
	/// Each preset sets all four overlays so nothing carries over from the previous preset; an
	/// unknown order changes nothing.
	/// </summary>
	void ani_set_order(string order)
	{
		if (order == "idle")
		{
			change_face("face_n_n");
			
			// Every preset passes 0, so through this method the effect layer always ends at weight
			// 0.
			change_effect(0);
			
			change_arm(false);
			
			change_leg(false);
		}
		else if (order == "cry")
		{
			change_face("face_t_c_0");
			
			change_effect(0);
			
			change_arm(false);
			
			change_leg(false);
		}
		else if (order == "cry2")
		{
			change_face("face_t_c_1");
			
			change_effect(0);
			
			change_arm(true);
			
			change_leg(false);
		}
		else if (order == "hurt")
		{
			change_face("face_t_c_0");
			
			change_effect(0);
			
			change_arm(false);
			
			change_leg(false);
		}
		else if (order == "attack")
		{
			change_face("face_t_c_0");
			
			change_effect(0);
			
			change_arm(false);
			
			change_leg(false);
		}
		else if (order == "dead")
		{
			change_face("face_t_c_0");
			
			change_effect(0);
			
			change_arm(false);
			
			change_leg(true);
		}
		else if (order == "danger")
		{
			change_face("face_n_n");
			
			change_effect(0);
			
			change_arm(true);
			
			change_leg(false);
		}
	}

	/// <summary>
	/// Exact steps of 20 map to their array; anything else, such as 50, falls to the else and gives
	/// alpha 0.
	/// </summary>
	void change_alpha(int order)
	{
		if (order == 100)
			color_mesh.colors = alpha_100;
		else if (order == 80)
			color_mesh.colors = alpha_80;
		else if (order == 60)
			color_mesh.colors = alpha_60;
		else if (order == 40)
			color_mesh.colors = alpha_40;
		else if (order == 20)
			color_mesh.colors = alpha_20;
		else 
			color_mesh.colors = alpha_0;
	}

	void change_mat(int order)
	{
		my_mesh.material = my_mat[order];

		now_mat = order;
	}

	public void change_col(int order)
	{
		if (now_mat==0)
		my_mesh.material.SetTexture("_MainTex", my_tex[order]);
	}

	/// <summary>
	/// Face clips play on layer 4; the face already shown is not replayed, so presets sharing
	/// face_t_c_0 do not restart it.
	/// </summary>
	void change_face(string order)
	{
		if (now_face != order)
		{
			my_ani.Play (order, 4);
			now_face = order;
		}
	}
	
	/// <summary>
	/// Only 1 turns effect layer 3 on; any other value sets its weight to 0.
	/// </summary>
	void change_effect(int order)
	{
		if (order == 1)
			my_ani.SetLayerWeight(3, 1);
		else 
			my_ani.SetLayerWeight(3, 0);
	}
	
	/// <summary>
	/// true gives arm layer 1 full weight, false zero weight.
	/// </summary>
	void change_arm(bool order)
	{
		if (order == true)
			my_ani.SetLayerWeight(1, 1);
		else 
			my_ani.SetLayerWeight(1, 0);
	}
	
	/// <summary>
	/// true gives leg layer 2 full weight, false zero weight.
	/// </summary>
	void change_leg(bool order)
	{
		if (order == true)
			my_ani.SetLayerWeight(2, 1);
		else 
			my_ani.SetLayerWeight(2, 0);
	}

	void re_idle()
	{
		not_idle = false;

		ingame_character_ani_order(idle_mode);
	}

	/// <summary>
	/// The preset does not always share the clip's name: walk and wall use idle, run uses cry,
	/// action_01 uses danger and action_02 uses cry2.
	/// </summary>
	public void ingame_character_ani_order(string order)
	{
		if (order == "idle" && dead == false)
		{
			if (not_idle == false)
			{
				my_ani.Play("idle", 0);
				
				ani_set_order("idle");
			}
			
			idle_mode = "idle";
		}

		else if (order == "walk" && dead == false)
		{
			if (not_idle == false)
			{
				my_ani.Play("walk", 0);
				
				ani_set_order("idle");
			}
			
			idle_mode = "walk";
		}
		
		else if (order == "run" && dead == false)
		{
			if (not_idle == false)
			{
				my_ani.Play("run", 0);
				
				ani_set_order("cry");
			}
			
			idle_mode = "run";
		}

		else if (order == "action_01" && dead == false)
		{
			not_idle = true;
			my_ani.Play("action_01", 0, 0f);
			
			ani_set_order("danger");
		}

		else if (order == "action_02" && dead == false)
		{
			not_idle = true;
			my_ani.Play("action_02", 0, 0f);
			
			ani_set_order("cry2");
		}
		
		else if (order == "attack" && dead == false)
		{
			not_idle = true;
			my_ani.Play("attack", 0, 0f);
			
			ani_set_order("attack");
		}

		else if (order == "hurt" && dead == false)
		{
			not_idle = true;
			my_ani.Play("hurt", 0, 0f);
			
			ani_set_order("hurt");
		}
		
		else if (order == "dead" && dead == false)
		{
			// The dead preset also raises the leg layer; alive applies the idle preset, which
			// lowers it again.
			not_idle = true;
			dead = true;
			my_ani.Play("dead", 0, 0f);
			
			ani_set_order("dead");
		}

		else if (order == "wall" && dead == false)
		{
			not_idle = true;
			my_ani.Play("wall", 0, 0f);

			ani_set_order("idle");
		}
		
		else if (order == "alive" && dead == true)
		{
			// Resets dead, not_idle, body clip, preset, alpha, material and texture to their start
			// values.
			not_idle = false;
			dead = false;
			my_ani.Play("idle", 0);
			
			ani_set_order("idle");
			
			change_alpha(100);

			change_mat(0);		

			change_col(0);

			idle_mode = "idle";
		}
	}


}
