/*
 * Drives a character's body, eye and mouth animation layers from string orders, swaps its renderer
 * materials, and fades it by swapping precomputed vertex-color arrays. Start copies the mesh so
 * color writes affect only this renderer, builds eleven uniform-alpha arrays, and builds the
 * five-slot material array that alpha_tool and alpha_eff later patch. ingame_character_ani_order
 * plays body clips on layer 0 and passes a face preset to ani_set_order, which routes to
 * change_eye on layer 1 and change_mouth on layer 2. The flags not_idle and busy are shared state:
 * the magic orders set both, re_idle clears not_idle, and un_busy clears both before replaying the
 * stored idle_mode.
 */
using UnityEngine;

public class alice_ani_con : MonoBehaviour
{
	public Animator my_ani;
	
	public SkinnedMeshRenderer my_mesh;
	
	/// <summary>
	/// Must hold at least six materials: change_mat places only indices 1 to 5 on the renderer, and
	/// index 0 is not used there.
	/// </summary>
	public Material[] need_mat;
	/// <summary>
	/// Same array object as need_mat after Start, so SetColor in alpha_tool and alpha_eff edits the
	/// materials held in need_mat.
	/// </summary>
	private Material[] real_mat;
	/// <summary>
	/// Renderer material array where element n holds real_mat[n + 1]; it is allocated in
	/// change_mat, so alpha_tool and alpha_eff need Start to have run first.
	/// </summary>
	private Material[] temp_mat;

	//외부 참고
	
	public bool not_idle;//일 중이라 정지 무브를 방해할 수 있음 체크하는 불 값
	/// <summary>
	/// Idle variant replayed by re_idle and un_busy; it is updated even while not_idle keeps the
	/// clip from playing.
	/// </summary>
	private string idle_mode="idle";
	
	//내부 참조
	
	private string now_face="none";
	
	public bool testkey;
	
	public bool ingame_magic;
	public new_ingame_ui new_ingame_ui;
	public Vector3 ingame_magic_pos;
	
	/// <summary>
	/// Set by the magic orders and cleared by un_busy; while true, every branch of
	/// ingame_character_ani_order is skipped.
	/// </summary>
	public bool busy;

	public nui_tween3_exchanger[] all_ex;

	//알파 조절 퍼왔다

	private Mesh color_mesh;
	private Vector3[] vertices;
	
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

	void Start()
	{
		//--퍼온 코드
		
		real_mat = need_mat;

		change_mat("mat_reset");

		// Instantiating gives this renderer its own mesh copy, so vertex color writes leave the
		// shared asset alone; OnDestroy destroys this copy.
		color_mesh = Instantiate(my_mesh.sharedMesh);
		my_mesh.sharedMesh = color_mesh;
		vertices = color_mesh.vertices;
		
		colors_100 = new Color [vertices.Length];
		colors_90 = new Color [vertices.Length];
		colors_80 = new Color [vertices.Length];
		colors_70 = new Color [vertices.Length];
		colors_60 = new Color [vertices.Length];
		colors_50 = new Color [vertices.Length];
		colors_40 = new Color [vertices.Length];
		colors_30 = new Color [vertices.Length];
		colors_20 = new Color [vertices.Length];
		colors_10 = new Color [vertices.Length];
		colors_0 = new Color [vertices.Length];
		
		// Each array is one uniform white color per vertex with a fixed alpha, so total_alpha only
		// swaps a reference instead of rebuilding colors.
		for (int i = 0; i < vertices.Length; i++) 
		{
			
			colors_100[i] = new Color(1f, 1f, 1f, 1f );
			colors_90[i] = new Color(1f, 1f, 1f, 0.9f );
			colors_80[i] = new Color(1f, 1f, 1f, 0.8f );
			colors_70[i] = new Color(1f, 1f, 1f, 0.7f );
			colors_60[i] = new Color(1f, 1f, 1f, 0.6f );
			colors_50[i] = new Color(1f, 1f, 1f, 0.5f );
			colors_40[i] = new Color(1f, 1f, 1f, 0.4f );
			colors_30[i] = new Color(1f, 1f, 1f, 0.3f );
			colors_20[i] = new Color(1f, 1f, 1f, 0.2f );
			colors_10[i] = new Color(1f, 1f, 1f, 0.1f );
			colors_0[i] = new Color(1f, 1f, 1f, 0f );
		}
		
		//퍼온 코드``

		busy=false;

	}

	public void ex_order(int order)//트위너 컨에서 받는 부분
	{
		if (order == 0)
			all_ex[0].exchage_01();
		else if (order == 1)
			all_ex[1].exchage_01();
	}

	/// <summary>
	/// Accepts only 0 to 100 in steps of 10; any other value, such as 55, leaves the current mesh
	/// colors unchanged.
	/// </summary>
	public void total_alpha(int order)
	{
		if (order == 100)
			color_mesh.colors = colors_100;
		else if (order == 90)
			color_mesh.colors = colors_90;
		else if (order == 80)
			color_mesh.colors = colors_80;
		else if (order == 70)
			color_mesh.colors = colors_70;
		else if (order == 60)
			color_mesh.colors = colors_60;
		else if (order == 50)
			color_mesh.colors = colors_50;
		else if (order == 40)
			color_mesh.colors = colors_40;
		else if (order == 30)
			color_mesh.colors = colors_30;
		else if (order == 20)
			color_mesh.colors = colors_20;
		else if (order == 10)
			color_mesh.colors = colors_10;
		else if (order == 0)
			color_mesh.colors = colors_0;
	}

	void Update () 
	{
		//체크 코드
		if (testkey)
		{
			if (Input.GetKeyDown("a"))
				ingame_character_ani_order("result_clear");
			
			else if (Input.GetKeyDown("s"))
				ingame_character_ani_order("result_over");

			else if (Input.GetKeyDown("d"))
				ingame_character_ani_order("ingame_magic_alive2");

			
		}
	}
	
	void use_ingame_magic(string order)
	{
		if (order == "alive" && ingame_magic)
		{
			new_ingame_ui.under_ball_con.ball_order(3, ingame_magic_pos, 1, "sprite", "alive", 0, 1);
			new_ingame_ui.under_ball_con.ball_stop_order(3, ingame_magic_pos, 0, 0, "magic_use");
		}
	}

	void re_idle()
	{
		not_idle = false;
		
		ingame_character_ani_order(idle_mode);
	}

	void un_busy()
	{
		not_idle = false;
		busy = false;
		
		ingame_character_ani_order(idle_mode);
	}

	void im_exit()
	{
		new_ingame_ui.cook.exchage_02();
	}

	void change_mat(string order)
	{
		if (order == "mat_reset")
		{
			temp_mat = new Material[5];
			temp_mat[0]=real_mat[1];
			temp_mat[1]=real_mat[2];
			temp_mat[2]=real_mat[3];
			temp_mat[3]=real_mat[4];
			temp_mat[4]=real_mat[5];

			my_mesh.materials = temp_mat;
		}
	}
	
	void change_eye(string order)
	{
		//눈 그냥 오지랍-중간에 깜박임을 넣어 주기 위해
		if (order == "eye_noc")
		{
			// The integer Range excludes 100, so 0 to 65 (66 of 100 values) return early and
			// eye_noc plays about 34% of the times it is requested.
			int rand_01 = Random.Range(0, 100);
			if (rand_01 <= 65)
			{
				return;
			}
		}

		// A clip already shown on layer 1 is not replayed; now_face starts as none, so the first
		// request always plays.
		if (now_face != order)
		{
			my_ani.Play(order, 1);
			now_face = order;
		}
	}

	void change_mouth(string order)
	{
		my_ani.Play(order, 2);
	}

	void alpha_tool(float data)
	{
		// Tints with half grey and the given alpha, then puts real_mat[2] back into slot 1 and
		// reassigns the array so the renderer takes the change.
		real_mat[2].SetColor("_TintColor", new Color(0.5f, 0.5f, 0.5f, data));
		temp_mat[1] = real_mat[2];
		
		my_mesh.materials = temp_mat;
	}

	void alpha_eff(float data)
	{
		real_mat[5].SetColor("_TintColor", new Color(0.5f, 0.5f, 0.5f, data));
		temp_mat[4] = real_mat[5];
		
		my_mesh.materials = temp_mat;
	}
	
	public void ingame_character_ani_order(string order)
	{
		if (order == "idle" && busy == false)
		{
			// While an action holds not_idle, idle only records the mode; the clip plays later
			// when re_idle or un_busy replays idle_mode.
			if (not_idle == false)
			{
				my_ani.Play("idle", 0);
				
				ani_set_order("idle");
			}
			
			idle_mode = "idle";
		}
		
		else if (order == "ingame_magic_alive" && busy == false)
		{
			busy=true;
			not_idle=true;
			// Normalized time 0f restarts the clip even if it is already playing.
			my_ani.Play(order, 0, 0f);
			
			ani_set_order("magic_ready");
		}

		else if (order == "ingame_magic_alive2" && busy == false)
		{
			busy=true;
			not_idle=true;
			my_ani.Play(order, 0, 0f);
			
			ani_set_order("magic_ready");
		}
		
		else if (order == "result_clear" && busy == false)
		{
		}
		
		else if (order == "result_over" && busy == false)
		{
		}

		else if (order == "idle_happy" && busy == false)
		{
			if (not_idle == false)
			{
				my_ani.Play("idle_happy", 0);
				
				ani_set_order("idle_happy");
			}
			
			idle_mode = "idle_happy";
		}
		else if (order == "idle_sad" && busy == false)
		{
			if (not_idle == false)
			{
				my_ani.Play("idle_sad", 0);
				
				ani_set_order("idle_sad");
			}
			
			idle_mode = "idle_sad";
		}
	}

	void ani_set_order(string order)
	{
		if (order == "idle")
		{
			change_eye("eye_no");
			change_mouth("mouth_hc");
		}

		// This is a separate if, not else-if, so the chain keeps testing after idle; idle matches
		// none of the later tests, so only its own preset applies.
		if (order == "idle_sad")
		{
			change_eye("eye_xo");
			change_mouth("mouth_xo");
		}

		if (order == "idle_happy")
		{
			change_eye("eye_hc");
			change_mouth("mouth_ho");
		}

		else if (order == "magic_ready")
		{
			change_eye("eye_no");
			change_mouth("mouth_no");
		}
		
		else if (order == "magic_shot")
		{
			change_eye("eye_no");
			change_mouth("mouth_no");
		}
		
		else if (order == "run")
		{
		}
	}

	void OnDestroy(){
		if(color_mesh != null) Destroy(color_mesh);
	}
}
