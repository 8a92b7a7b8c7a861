/*
 * Controls a boss character's body animation from string orders, with a dead flag that blocks
 * every order except alive, and manages its material, texture and vertex alpha. Start copies the
 * shared mesh, precomputes six uniform-alpha color arrays, applies full alpha, then selects
 * material 0 and texture 0. Looping clips (idle, idle_hurt, walk, run) play only while not_idle is
 * false but always record idle_mode; one-shot clips set not_idle and restart from time zero.
 * re_idle clears not_idle and replays the recorded loop, and alive restores alpha, material and
 * texture to their start values.
 */
using UnityEngine;

public class boss_type1_con : MonoBehaviour
{
	public Animator my_ani;
	
	public SkinnedMeshRenderer my_mesh;
	
	public Material[] my_mat;
	/// <summary>
	/// Index last given to change_mat; change_col swaps the texture only while this is 0.
	/// </summary>
	private int now_mat;

	//외부 참고
	
	public bool ingame_player;
	public bool not_idle;//일 중이라 정지 무브를 방해할 수 있음 체크하는 불 값
	private string idle_mode="idle";
	
	//내부 참조
	
	private string now_face="none";
	
	public bool testkey;

	/// <summary>
	/// Set by the dead order; while true every order other than alive is ignored, and alive is
	/// accepted only in this state.
	/// </summary>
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
		
		color_mesh = Instantiate(my_mesh.sharedMesh);
		// The copy keeps vertex color writes on this renderer only; OnDestroy destroys it.
		my_mesh.sharedMesh = color_mesh;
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

			else if (Input.GetKeyDown("f"))
				ingame_character_ani_order("idle_hurt");
			
			else if (Input.GetKeyDown("g"))
				ingame_character_ani_order("hurt");
		}
		
		
		
		
	}
	
	/// <summary>
	/// Exact steps of 20 map to their array; any other value falls to the else and makes the mesh
	/// fully transparent, so 50 or 90 both give alpha 0.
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
		// order must be a valid index into my_mat; now_mat records it for change_col.
		my_mesh.material = my_mat[order];
		
		now_mat = order;
	}
	
	public void change_col(int order)
	{
		// Only material 0 takes textures from my_tex; with any other material selected the call
		// does nothing.
		if (now_mat==0)
			my_mesh.material.SetTexture("_MainTex", my_tex[order]);
	}
	
	void re_idle()
	{
		not_idle = false;
		
		ingame_character_ani_order(idle_mode);
	}
	
	public void ingame_character_ani_order(string order)
	{
		if (order == "idle" && dead == false)
		{
			// While not_idle is set, the loop order only records idle_mode, to be played when
			// re_idle runs.
			if (not_idle == false)
			{
				my_ani.Play("idle", 0);
			}
			
			idle_mode = "idle";
		}
		
		else if (order == "idle_hurt" && dead == false)
		{
			if (not_idle == false)
			{
				my_ani.Play("idle_hurt", 0);
			}
			
			idle_mode = "idle_hurt";
		}
		
		else if (order == "walk" && dead == false)
		{
			if (not_idle == false)
			{
				my_ani.Play("walk", 0);
			}
			
			idle_mode = "walk";
		}
		
		else if (order == "run" && dead == false)
		{
			if (not_idle == false)
			{
				my_ani.Play("run", 0);
			}
			
			idle_mode = "run";
		}
		
		else if (order == "action_01" && dead == false)
		{
			// One-shot orders set not_idle so later loop orders only change idle_mode until
			// re_idle clears it.
			not_idle = true;
			my_ani.Play("action_01", 0, 0f);
		}
		
		else if (order == "action_02" && dead == false)
		{
			not_idle = true;
			my_ani.Play("action_02", 0, 0f);
		}
		
		else if (order == "attack" && dead == false)
		{
			not_idle = true;
			my_ani.Play("attack", 0, 0f);
		}
		
		else if (order == "hurt" && dead == false)
		{
			not_idle = true;
			my_ani.Play("hurt", 0, 0f);
		}

		else if (order == "wall" && dead == false)
		{
			not_idle = true;
			my_ani.Play("wall", 0, 0f);
		}
		
		else if (order == "dead" && dead == false)
		{
			// Checked against dead == false, so a second dead order does not restart the clip.
			not_idle = true;
			dead = true;
			my_ani.Play("dead", 0, 0f);
		}
		
		else if (order == "alive" && dead == true)
		{
			// Undoes dead and every visual change: body idle, full alpha, material 0 and texture
			// 0.
			not_idle = false;
			dead = false;
			my_ani.Play("idle", 0);
			
			change_alpha(100);
			
			change_mat(0);		
			
			change_col(0);
			
			idle_mode = "idle";
		}
	}

	void OnDestroy(){
		if(color_mesh != null) Destroy(color_mesh);
	}
}
