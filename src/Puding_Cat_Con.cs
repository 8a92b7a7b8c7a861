/*
 * Drives a layered animated character through its main entry point, ingame_character_ani_order,
 * which maps a state name to a base-layer clip. Through ani_set_order, the same name also picks a
 * face, an effect and three tool clips on animator layers 1 to 5, plus a material set that toggles
 * layer 6. Looping states wait behind the not_idle flag while one-shot states play, and a dead
 * flag blocks every order except revival. Materials are reordered into a working array that the
 * alpha helpers update slot by slot, and a private mesh copy holds precomputed vertex-alpha arrays
 * chosen by total_alpha.
 */
using UnityEngine;

public class puding_cat_con : MonoBehaviour {
	
	public Animator my_ani;

	public SkinnedMeshRenderer my_mesh;

	/// <summary>
	/// Same array object as need_mat after Start, so SetColor calls through it change those
	/// material objects themselves.
	/// </summary>
	Material[] real_mat;
	public Material[] need_mat;
	/// <summary>
	/// Working material list pushed to the renderer; only the "mat_reset" branch of change_mat
	/// creates it, so every other material method needs Start to have run first.
	/// </summary>
	Material[] temp_mat;

	Mesh color_mesh;
	Vector3[] vertices;
	/// <summary>
	/// Eleven uniform white color arrays, alpha 1.0 down to 0.0 in 0.1 steps, built once so
	/// total_alpha only swaps whole arrays.
	/// </summary>
	Color[] colors_100;
	Color[] colors_90;
	Color[] colors_80;
	Color[] colors_70;
	Color[] colors_60;
	Color[] colors_50;
	Color[] colors_40;
	Color[] colors_30;
	Color[] colors_20;
	Color[] colors_10;
	Color[] colors_0;
	
	public bool ingame_player;
	/// <summary>
	/// True while a one-shot clip (hurt, an action or dead) owns the base layer; looping requests
	/// then only update idle_mode.
	/// </summary>
	public bool not_idle;
	public bool testkey;

	/// <summary>
	/// Last looping state requested, even one that not_idle held back; re_idle replays it.
	/// </summary>
	string idle_mode = "idle";
	/// <summary>
	/// Face state last played on layer 1, so change_face can skip replaying the same face.
	/// </summary>
	string now_face = "none";
	
	int i;
	
	public bool dead;
	
	void Start () 
	{
		real_mat = need_mat;
		// Must precede every other material call because this branch allocates temp_mat.
		change_mat("mat_reset");
		// Vertex alpha is written to a per-instance copy of the shared mesh, so only this
		// renderer fades.
		color_mesh = Instantiate(my_mesh.sharedMesh);
		my_mesh.sharedMesh = color_mesh;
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
		for( i = 0 ; i < vertices.Length ; i++ )
		{
			colors_100[i] = new Color( 1f , 1f , 1f , 1f );
			colors_90[i] = new Color( 1f , 1f , 1f , 0.9f );
			colors_80[i] = new Color( 1f , 1f , 1f , 0.8f );
			colors_70[i] = new Color( 1f , 1f , 1f , 0.7f );
			colors_60[i] = new Color( 1f , 1f , 1f , 0.6f );			
			colors_50[i] = new Color( 1f , 1f , 1f , 0.5f );
			colors_40[i] = new Color( 1f , 1f , 1f , 0.4f );
			colors_30[i] = new Color( 1f , 1f , 1f , 0.3f );
			colors_20[i] = new Color( 1f , 1f , 1f , 0.2f );
			colors_10[i] = new Color( 1f , 1f , 1f , 0.1f );
			colors_0[i] = new Color( 1f , 1f , 1f , 0f );
		}
	}

	/// <summary>
	/// Only exact multiples of 10 from 0 to 100 select an array; for example 50 applies colors_50
	/// (alpha 0.5), while 55 or 110 match no branch and leave the current vertex colors unchanged.
	/// </summary>
	public void total_alpha( int order )
	{
		if( order == 100 )
		{
			color_mesh.colors = colors_100;
		}
		else if( order == 90 )
		{
			color_mesh.colors = colors_90;		
		}
		else if( order == 80 )
		{
			color_mesh.colors = colors_80;		
		}
		else if( order == 70 )
		{
			color_mesh.colors = colors_70;		
		}
		else if( order == 60 )
		{
			color_mesh.colors = colors_60;		
		}
		else if( order == 50 )
		{
			color_mesh.colors = colors_50;		
		}
		else if( order == 40 )
		{
			color_mesh.colors = colors_40;		
		}
		else if( order == 30 )
		{
			color_mesh.colors = colors_30;		
		}
		else if( order == 20 )
		{
			color_mesh.colors = colors_20;		
		}
		else if( order == 10 )
		{
			color_mesh.colors = colors_10;		
		}
		else if( order == 0 )
		{
			color_mesh.colors = colors_0;		
		}
	}
	
	void Update () 
	{
	// Debug keys, active only when testkey is set, go through the same entry point as game code,
	// so the dead and not_idle rules still apply.
	if( testkey )
	{
		if( Input.GetKeyDown( "q" ) )
		{
			ingame_character_ani_order("idle");
		}
		else if( Input.GetKeyDown( "w" ) )
		{
			ingame_character_ani_order("run");
		}
		else if( Input.GetKeyDown( "e" ) )
		{
			ingame_character_ani_order("hurt");
		}
		else if( Input.GetKeyDown( "r" ) )
		{
			ingame_character_ani_order("dead");
		}
		else if( Input.GetKeyDown( "t" ) )
		{
			ingame_character_ani_order("alive");
		}
		else if( Input.GetKeyDown( "a" ) )
		{
			ingame_character_ani_order("action_01");
		}
		else if( Input.GetKeyDown( "s" ) )
		{
			ingame_character_ani_order("action_02");
		}
		else if( Input.GetKeyDown( "d" ) )
		{
			ingame_character_ani_order("action_03");
		}
		else if( Input.GetKeyDown( "f" ) )
		{
			ingame_character_ani_order("action_04");
		}
	}
	}
	
	/// <summary>
	/// Sets the non-base layers for a named pose: layer 1 face, layer 2 effect, layers 3 to 5 tool
	/// clips, plus the material set; names not listed here change nothing.
	/// </summary>
	void ani_set_order( string order )
	{
			if( order == "idle" )
			{
				change_mat("mat_normal");
				change_face ("face_n_n");
				change_effect ("eff_0");
				change_intool ("intool_0");
				change_subtool ("subtool_0");
				change_outtool ("outtool_0");
			}			
			else if( order == "idle_happy" )
			{
				change_mat("mat_normal");
				change_face ("face_h_c");
				change_effect ("eff_0");
				change_intool ("intool_0");
				change_subtool ("subtool_0");
				change_outtool ("outtool_0");
			}			
			else if( order == "idle_sad" )
			{
				change_mat("mat_normal");
				change_face ("face_sd_01");
				change_effect ("eff_0");
				change_intool ("intool_0");
				change_subtool ("subtool_0");
				change_outtool ("outtool_0");
			}			
			else if( order == "run" )
			{
				change_mat("mat_normal");
				change_face ("face_h_c");
				change_effect ("eff_0");
				change_intool ("intool_0");
				change_subtool ("subtool_0");
				change_outtool ("outtool_0");		
			}			
			else if( order == "hurt" )
			{
				change_mat("mat_normal");
				change_face ("face_sh_n");
				change_effect ("eff_a_4");
				alpha_eff( 0.5f );
				change_intool ("intool_0");
				change_subtool ("subtool_0");
				change_outtool ("outtool_0");
			}			
			else if( order == "action_01" )
			{
				change_mat("mat_normal");
				change_face ("face_h_c");
				change_effect ("eff_a_1");
				alpha_eff( 0.5f );
				change_intool ("intool_0");
				change_subtool ("subtool_0");
				change_outtool ("outtool_0");
			}			
			else if( order == "action_02" )
			{
				change_mat("mat_normal");
				change_face ("face_h_c");
				change_effect ("eff_a_2");
				alpha_eff( 0.5f );
				change_intool ("intool_0");
				change_subtool ("subtool_0");
				change_outtool ("outtool_0");
			}			
			else if( order == "action_03" )
			{
				change_mat("mat_normal");
				change_face ("face_h_c");
				change_effect ("eff_a_3");
				alpha_eff( 0.5f );
				change_intool ("intool_0");
				change_subtool ("subtool_0");
				change_outtool ("outtool_0");
			}			
			else if( order == "action_04" )
			{
				change_mat("mat_normal");
				change_face ("face_h_c");
				change_effect ("eff_a_4");
				alpha_eff( 0.5f );
				change_intool ("intool_0");
				change_subtool ("subtool_0");
				change_outtool ("outtool_0");
			}
			else if( order == "pepper" )
			{
				change_mat("mat_sub");
				// Tool and effect materials are made fully transparent for pepper and pan, while
				// pepper_badend shows them at half alpha.
				alpha_tool( 0f );
				alpha_eff( 0f );
				change_face ("face_h_c");
				change_effect ("eff_a_2");
				change_intool ("intool_pepper");
				change_subtool ("subtool_pepper");
				change_outtool ("outtool_0");
			}
			else if( order == "pepper_badend" )
			{
				change_mat("mat_sub");
				alpha_tool( 0.5f );
				alpha_eff( 0.5f );
				change_face ("face_b_n");
				change_effect ("eff_a_4");
				change_intool ("intool_pepper");
				change_subtool ("subtool_pepper");
				change_outtool ("outtool_0");
			}
			else if( order == "pan" )
			{
				change_mat("mat_normal");
				alpha_tool( 0f );
				alpha_eff( 0f );
				change_face ("face_h_c");
				change_effect ("eff_a_2");
				change_intool ("intool_pan_02");
				change_subtool ("subtool_0");
				change_outtool ("outtool_0");
			}
	}
	
	void change_mat( string order )
	{
			if( order == "mat_reset")
			{
				// Twelve renderer slots come from thirteen source materials: slots 0 to 6 take
				// real_mat[1] to real_mat[7], slots 7 and 10 both take real_mat[0], and
				// real_mat[8] and real_mat[11] are held back for alpha_black and the "mat_sub"
				// swap, so need_mat must hold at least 13 entries.
				temp_mat = new Material [12];
				temp_mat[0] = real_mat[1];
				temp_mat[1] = real_mat[2];
				temp_mat[2] = real_mat[3];
				temp_mat[3] = real_mat[4];
				temp_mat[4] = real_mat[5];
				temp_mat[5] = real_mat[6];
				temp_mat[6] = real_mat[7];
				temp_mat[7] = real_mat[0];
				temp_mat[8] = real_mat[9];
				temp_mat[9] = real_mat[10];
				temp_mat[10] = real_mat[0];
				temp_mat[11] = real_mat[12];
				my_ani.SetLayerWeight( 6 , 0f );
				my_mesh.materials = temp_mat;
			}
			// The normal and sub sets differ only in slot 10 and the layer 6 weight: sub shows
			// real_mat[11] there and fully weights layer 6.
			if( order == "mat_normal" )
			{
				temp_mat[7] = real_mat[0];
				temp_mat[10] = real_mat[0];
				my_ani.SetLayerWeight( 6 , 0f );
				my_mesh.materials = temp_mat;
			}	
			else if( order == "mat_sub" )
			{
				temp_mat[7] = real_mat[0];
				temp_mat[10] = real_mat[11];
				my_ani.SetLayerWeight( 6 , 1f );
				my_mesh.materials = temp_mat;
			}	
	}
	void change_face( string order )
	{
			if( order == "face_n_c" )
			{
					// Random.Range with ints excludes 100, giving 0 to 99; 51 of those values are
					// at most 50, so "face_n_c" is skipped about 51% of the time and the current
					// face stays.
					int temp_rn = Random.Range( 0 ,  100  );
					if( temp_rn <= 50 )
					{
						return;
					}
			}
			// Skipping the call when the face is unchanged leaves the running face clip alone.
			if( now_face != order )
			{
				my_ani.Play (  order , 1);
				now_face = order;
			}
	}
	void change_effect( string order )
	{
		my_ani.Play (  order , 2);
	}
	void change_intool( string order )
	{
		my_ani.Play (  order , 3);
	}
	void change_subtool( string order )
	{
		my_ani.Play (  order , 4);
	}
	void change_outtool( string order )
	{
		my_ani.Play (  order , 5);
	}
	
	/// <summary>
	/// Toggles only slot 10 and layer 6, the same pair that the "mat_normal" and "mat_sub" sets
	/// switch.
	/// </summary>
	void change_arm( string order )
	{
			if( order == "out" )
			{
				temp_mat[10] = real_mat[0];
				my_ani.SetLayerWeight( 6 , 0f );
				my_mesh.materials = temp_mat;
			}	
			else if( order == "sub" )
			{
				temp_mat[10] = real_mat[11];
				my_ani.SetLayerWeight( 6 , 1f );
				my_mesh.materials = temp_mat;
			}	
	}
	
	void alpha_black( float data )
	{
		// Tint RGB stays at 0.5 grey and only alpha changes; slot 7 then shows real_mat[8] until
		// change_mat puts real_mat[0] back there.
		real_mat[8].SetColor ("_TintColor", new Color(0.5f, 0.5f, 0.5f , data ) );
		temp_mat[7] = real_mat[8];
		my_mesh.materials = temp_mat;	
	}
	
	void alpha_tool( float data )
	{
		// Both tool materials get the same alpha, and assigning the materials array again makes
		// the renderer use the updated slots.
		real_mat[2].SetColor ("_TintColor", new Color(0.5f, 0.5f, 0.5f , data ) );
		real_mat[10].SetColor ("_TintColor", new Color(0.5f, 0.5f, 0.5f , data ) );
		temp_mat[1] = real_mat[2];
		temp_mat[9] = real_mat[10];
		my_mesh.materials = temp_mat;	
	}
	
	void alpha_inbigtool( float data )
	{
		real_mat[1].SetColor ("_TintColor", new Color(0.5f, 0.5f, 0.5f , data ) );
		temp_mat[0] = real_mat[1];
		my_mesh.materials = temp_mat;	
	}
	
	void alpha_outbigtool( float data )
	{
		real_mat[5].SetColor ("_TintColor", new Color(0.5f, 0.5f, 0.5f , data ) );
		temp_mat[4] = real_mat[5];
		my_mesh.materials = temp_mat;	
	}
	
	void alpha_eff( float data )
	{
		real_mat[12].SetColor ("_TintColor", new Color(0.5f, 0.5f, 0.5f , data ) );
		temp_mat[11] = real_mat[12];
		my_mesh.materials = temp_mat;	
	}
	

	void re_idle()
	{
		// Clearing not_idle first is what lets the looping branch actually play idle_mode.
		not_idle = false;
		ingame_character_ani_order( idle_mode );
	}

	public void ingame_character_ani_order( string order )
	{
		// Looping branches always record idle_mode but only play when no one-shot clip is active,
		// so re_idle resumes the latest request.
		if(order == "idle" && !dead )
		{
			if(!not_idle)
			{
				my_ani.Play (  "idle" , 0);	
				ani_set_order("idle");
			}
			idle_mode = "idle";
		}
		else if(order == "walk" && !dead )
		{
			if(!not_idle)
			{
				my_ani.Play (  "walk" , 0);	
				ani_set_order("idle");
			}
			idle_mode = "walk";
		}
		else if(order == "run" && !dead )
		{
			if(!not_idle)
			{
				my_ani.Play (  "run" ,0);	
				ani_set_order("run");
			}
			idle_mode = "run";
		}
		else if(order == "idle_happy" && !dead )
		{
			if(!not_idle)
			{
				my_ani.Play (  "idle_happy" , 0);	
				ani_set_order("idle_happy");
			}
			idle_mode = "idle_happy";
		}
		else if(order == "idle_sad" && !dead)
		{
			if(!not_idle)
			{
				my_ani.Play (  "idle_sad" , 0);	
				ani_set_order("idle_sad");
			}
			idle_mode = "idle_sad";
		}
		else if(order == "result_clear" && !dead )
		{
			if(!not_idle)
			{
				my_ani.Play (  "idle_happy" , 0);	
				ani_set_order("idle_happy");
			}
			idle_mode = "idle_happy";
		}
		else if(order == "result_over" && !dead  )
		{
			if(!not_idle)
			{
				my_ani.Play (  "idle_sad" , 0);	
				ani_set_order("idle_sad");
			}
			idle_mode = "idle_sad";
		}
		else if(order == "hurt" && !dead )
		{
			not_idle = true; 
			// The third argument 0 starts the clip from its beginning, so a repeated hurt or
			// action restarts it.
			my_ani.Play (  "hurt" , 0 ,0 );	
			ani_set_order("hurt");
		}
		else if(order == "action_01" && !dead )
		{ 
			not_idle = true; 
			my_ani.Play (   "action_01" , 0 ,0 );	
			ani_set_order("action_01");
		}
		else if(order == "action_02" && !dead )
		{ 
			not_idle = true; 
			my_ani.Play (   "action_02" , 0 ,0 );	
			ani_set_order("action_02");
		}
		else if(order == "action_03" && !dead )
		{ 
			not_idle = true; 
			my_ani.Play (   "action_03" , 0 ,0 );	
			ani_set_order("action_03");
		}
		else if(order == "action_04" && !dead )
		{ 
			not_idle = true; 
			my_ani.Play (   "action_04" , 0 ,0 );	
			ani_set_order("action_04");
		}
		else if(order == "dead" && !dead  )
		{
			// Dead keeps not_idle set and blocks every order except "alive"; its pose reuses the
			// hurt setup.
			not_idle = true;
			dead = true;
			my_ani.Play (   "dead" , 0 ,0 );	
			ani_set_order("hurt");
		}
		else if(order == "alive" && dead  )
		{
			// Revival is the only branch that requires dead, and it resets to plain idle,
			// discarding the stored idle_mode.
			not_idle = false;
			dead = false;
			my_ani.Play (  "idle" ,0);	
			ani_set_order("idle");
			idle_mode = "idle";
		}
	}

	void OnDestroy(){
		// The mesh copied in Start is not released with the object, so it is destroyed here.
		if(color_mesh != null) Destroy(color_mesh);
	}
}
