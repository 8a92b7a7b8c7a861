/*
 * Plays a frame-by-frame animation on the child quad "3d_plan", driven by a text asset in which
 * each non-empty line is one frame of comma-separated numbers. set_effect("reset") splits ani_txt
 * into frames. While work is true, Update calls ani_play, which on every due frame sets UVs,
 * vertex alpha, child scale and position and this object's angles, then schedules the next frame.
 * Running past the last frame, reaching a loop_time deadline or calling effect_stop clears work
 * and follow state and reparents to real_parent. ani_txt must be assigned before Start, since
 * Start performs a reset.
 */
using UnityEngine;
using System;
using System.Globalization;


//Destroyの代わり。Awakeは存在出来ないので、set_effectで一括管理にする！
public class Deff_play : MonoBehaviour
{
	public TextAsset ani_txt;


	#region base
		Transform		my_transform;
		Transform		sub_transform;
		public GameObject		sub_object;
		public	Transform		real_parent;
		
		public	bool work;
		/// <summary>
		/// Set once ani_play has begun a run; when work drops, Update hides the renderer once and
		/// clears it.
		/// </summary>
		public	bool work_ready;
		
		public int	ani_total;
		public string[] ani_frame_data;
		/// <summary>
		/// Tells ani_play to reset the frame index and clock at the start of a run.
		/// </summary>
		public	bool	 ani_start;
		float playtime;
		/// <summary>
		/// Absolute time, in timeSinceLevelLoad seconds, at which the next frame is due.
		/// </summary>
		float next_time;
		int now_number;
		Quaternion reset_rot;		
		
		public string ani_name="hit_eff1";
		

		public bool ani_roop;
		public bool ani_roop_limit;
		/// <summary>
		/// Absolute deadline used only when both loop flags are set.
		/// </summary>
		public float ani_end_time;


		public bool follow;
		public Transform follow_target;
		public Vector3 follow_pos;

		/// <summary>
		/// Extra Z angle added to each frame's rotation; the manager negates it for mirrored
		/// effects.
		/// </summary>
		public float add_angle;
		#endregion 



		//毎回取得するのではなくstartで保存
		public Renderer my_render;
		Mesh mesh;
		Vector3[] vertices;
		Vector2[] uvs;
		/// <summary>
		/// Vertex color arrays prebuilt for every 5% alpha step, so frames only swap arrays instead
		/// of allocating.
		/// </summary>
		Color[] 	colors_100;
		Color[] 	colors_95;
		Color[] 	colors_90;
		Color[] 	colors_85;
		Color[] 	colors_80;
		Color[] 	colors_75;
		Color[] 	colors_70;
		Color[] 	colors_65;
		Color[] 	colors_60;
		Color[] 	colors_55;
		Color[] 	colors_50;
		Color[] 	colors_45;
		Color[] 	colors_40;
		Color[] 	colors_35;
		Color[] 	colors_30;
		Color[] 	colors_25;
		Color[] 	colors_20;
		Color[] 	colors_15;
		Color[] 	colors_10;
		Color[] 	colors_5;



		public Material mat_alp;
		public Material mat_add;
		
		
		int temp_alpha;


			/// <summary>
			/// Seconds before the first frame shows; 0 shows it on the first Update.
			/// </summary>
			public float wait_time;


	void Start(){
		my_transform = gameObject.transform;
		// The child must be named exactly "3d_plan"; Find returns null otherwise and the next line
		// throws.
		sub_transform=gameObject.transform.Find("3d_plan");
		sub_object=sub_transform.gameObject;

		my_render=sub_object.GetComponent<Renderer>();
		my_render.enabled=false;


		ani_roop=false;
		ani_roop_limit=false;
		ani_end_time=0;

		follow=false;
		follow_target=null;
		follow_pos=new Vector3(0,0,0);


		set_effect("reset");
		

		mesh=sub_object.GetComponent<MeshFilter>().mesh;
		vertices =mesh.vertices;
		// Only entries 0 to 3 are ever written, so the mesh needs at least four vertices.
		uvs = new Vector2[vertices.Length];
		reset_rot = Quaternion.identity;


		//毎回作成しない用
		colors_100 = new Color[vertices.Length];
		colors_95 = new Color[vertices.Length];
		colors_90 = new Color[vertices.Length];
		colors_85 = new Color[vertices.Length];
		colors_80 = new Color[vertices.Length];
		colors_75 = new Color[vertices.Length];
		colors_70 = new Color[vertices.Length];
		colors_65 = new Color[vertices.Length];
		colors_60 = new Color[vertices.Length];
		colors_55 = new Color[vertices.Length];
		colors_50 = new Color[vertices.Length];
		colors_45 = new Color[vertices.Length];
		colors_40 = new Color[vertices.Length];
		colors_35 = new Color[vertices.Length];
		colors_30 = new Color[vertices.Length];
		colors_25 = new Color[vertices.Length];
		colors_20 = new Color[vertices.Length];
		colors_15 = new Color[vertices.Length];
		colors_10 = new Color[vertices.Length];
		colors_5 = new Color[vertices.Length];
		for (int i = 0; i < vertices.Length; i++){
			colors_100[i] = new Color(1f, 1f, 1f, 1f);
			colors_95[i] = new Color(1f, 1f, 1f, 0.95f);
			colors_90[i] = new Color(1f, 1f, 1f, 0.9f);
			colors_85[i] = new Color(1f, 1f, 1f, 0.85f);
			colors_80[i] = new Color(1f, 1f, 1f, 0.8f);
			colors_75[i] = new Color(1f, 1f, 1f, 0.75f);
			colors_70[i] = new Color(1f, 1f, 1f, 0.7f);
			colors_65[i] = new Color(1f, 1f, 1f, 0.65f);
			colors_60[i] = new Color(1f, 1f, 1f, 0.6f);
			colors_55[i] = new Color(1f, 1f, 1f, 0.55f);
			colors_50[i] = new Color(1f, 1f, 1f, 0.5f);
			colors_45[i] = new Color(1f, 1f, 1f, 0.45f);
			colors_40[i] = new Color(1f, 1f, 1f, 0.4f);
			colors_35[i] = new Color(1f, 1f, 1f, 0.35f);
			colors_30[i] = new Color(1f, 1f, 1f, 0.3f);
			colors_25[i] = new Color(1f, 1f, 1f, 0.25f);
			colors_20[i] = new Color(1f, 1f, 1f, 0.2f);
			colors_15[i] = new Color(1f, 1f, 1f, 0.15f);
			colors_10[i] = new Color(1f, 1f, 1f, 0.1f);
			colors_5[i] = new Color(1f, 1f, 1f, 0.05f);
		}
		
	} //start

	

	void Update(){
		if(work){
			ani_play();
			if(follow && follow_target!=null){
				// Runs after ani_play, so the follow position overrides any frame movement of this
				// object.
				my_transform.position=follow_target.position+follow_pos;
			}
		}
		else {
			// Hides the renderer once after a stop, then stays idle until work is set again.
			if(work_ready){
				my_render.enabled=false;
				work_ready=false;
			}
			return;
		}
	}


	void ani_play () {
		if(!work_ready){
			my_render.enabled=false;
			ani_start=false;
			
			work_ready=true;
		}

		if(!ani_start){
			ani_start=true;
			now_number=0;

			// A next_time of 0 is always due, so the first frame shows in the same Update.
			if(wait_time==0){
				next_time=0;
			}
			else {
				next_time=Time.timeSinceLevelLoad+wait_time;
			}

			playtime=0;
		}
		
		
		if(now_number<ani_total){
			playtime=Time.timeSinceLevelLoad;
			
			if(playtime>=next_time){
				
				// Line fields are read this way: 0 is the delay to the next frame; 1 to 8 are the
				// UV pairs; 10 to 12 the child's scale; 14 to 16 its position; 18 to 20 this
				// object's angles; 21 the alpha percent. Fields 9, 13, 17 and 22 are not read
				// here.
				string[] temp_frame_box=ani_frame_data[now_number].Split(',');
				if(now_number<ani_total){

					//waitの時間
					float temp_xyz=float.Parse(temp_frame_box[0], CultureInfo.InvariantCulture);
					// The delay counts from this frame's time, e.g. a line starting 0.05 shown at
					// 3.00 makes the next frame due at 3.05.
					next_time=playtime+temp_xyz;

					//UVを変更して再描画
					uvs[0]=new Vector2(float.Parse(temp_frame_box[1], CultureInfo.InvariantCulture),float.Parse(temp_frame_box[2], CultureInfo.InvariantCulture));//0		左上
					uvs[1]=new Vector2(float.Parse(temp_frame_box[7], CultureInfo.InvariantCulture),float.Parse(temp_frame_box[8], CultureInfo.InvariantCulture));//1		右下
					uvs[2]=new Vector2(float.Parse(temp_frame_box[3], CultureInfo.InvariantCulture),float.Parse(temp_frame_box[4], CultureInfo.InvariantCulture));//2		左下
					uvs[3]=new Vector2(float.Parse(temp_frame_box[5], CultureInfo.InvariantCulture),float.Parse(temp_frame_box[6], CultureInfo.InvariantCulture));//3	右上
					mesh.uv=uvs;

					// Lines with fewer than 23 fields are fully opaque; the alpha in field 21 is
					// read only on longer lines and must be an integer.
					if(temp_frame_box.Length<23){
						temp_alpha=100;
					}
					else{
						temp_alpha=int.Parse(temp_frame_box[21]);
					}
					
					
					// Alpha is rounded up to a 5% step: 73 falls in 70–75 and uses colors_75,
					// anything over 95 uses colors_100, and 5 or less, including negatives, uses
					// colors_5.
					if(temp_alpha>95){
						mesh.colors=colors_100;
					}
					else if(temp_alpha>90 && temp_alpha<=95){
						mesh.colors=colors_95;
					}
					
					else if(temp_alpha>85 && temp_alpha<=90){
						mesh.colors=colors_90;
					}
					
					else if(temp_alpha>80 && temp_alpha<=85){
						mesh.colors=colors_85;
					}

					else if(temp_alpha>75 && temp_alpha<=80){
						mesh.colors=colors_80;
					}

					else if(temp_alpha>70 && temp_alpha<=75){
						mesh.colors=colors_75;
					}

					else if(temp_alpha>65 && temp_alpha<=70){
						mesh.colors=colors_70;
					}

					else if(temp_alpha>60 && temp_alpha<=65){
						mesh.colors=colors_65;
					}

					else if(temp_alpha>55 && temp_alpha<=60){
						mesh.colors=colors_60;
					}

					else if(temp_alpha>50 && temp_alpha<=55){
						mesh.colors=colors_55;
					}


					else if(temp_alpha>45 && temp_alpha<=50){
						mesh.colors=colors_50;
					}



					
					else if(temp_alpha>40 && temp_alpha<=45){
						mesh.colors=colors_45;
					}
					
					else if(temp_alpha>35 && temp_alpha<=40){
						mesh.colors=colors_40;
					}

					else if(temp_alpha>30 && temp_alpha<=35){
						mesh.colors=colors_35;
					}

					else if(temp_alpha>25 && temp_alpha<=30){
						mesh.colors=colors_30;
					}

					else if(temp_alpha>20 && temp_alpha<=25){
						mesh.colors=colors_25;
					}

					else if(temp_alpha>15 && temp_alpha<=20){
						mesh.colors=colors_20;
					}

					else if(temp_alpha>10 && temp_alpha<=15){
						mesh.colors=colors_15;
					}

					else if(temp_alpha>5 && temp_alpha<=10){
						mesh.colors=colors_10;
					}

					else if(temp_alpha<=5){
						mesh.colors=colors_5;
					}


					sub_transform.localScale=new Vector3(float.Parse(temp_frame_box[10], CultureInfo.InvariantCulture),float.Parse(temp_frame_box[11], CultureInfo.InvariantCulture),float.Parse(temp_frame_box[12], CultureInfo.InvariantCulture));
					sub_transform.localPosition=new Vector3(float.Parse(temp_frame_box[14], CultureInfo.InvariantCulture),float.Parse(temp_frame_box[15], CultureInfo.InvariantCulture),float.Parse(temp_frame_box[16], CultureInfo.InvariantCulture));
					
					my_transform.localEulerAngles=new Vector3(float.Parse(temp_frame_box[18], CultureInfo.InvariantCulture),float.Parse(temp_frame_box[19], CultureInfo.InvariantCulture),float.Parse(temp_frame_box[20], CultureInfo.InvariantCulture)+add_angle);

					// The renderer stays hidden until the first frame has set its UVs and
					// transform.
					if(!my_render.enabled){
						my_render.enabled=true;
					}
					
				}
				
				
				now_number=now_number+1;
			}
			
			// The deadline is checked against the last frame time, so the loop ends on the first
			// Update at or past ani_end_time.
			if(ani_roop && ani_roop_limit){
				if(ani_end_time<=playtime){
					effect_stop();
				}
			}
			
		}
		else if(ani_roop){
			// Restarting with next_time 0 makes the first frame show on the next Update. With zero
			// frames a looping effect keeps restarting and shows nothing.
			now_number=0;
			next_time=0;
			playtime=0;
		}
		else {
			// A non-looping run stops after its last frame has been shown; with zero frames it
			// stops on the first Update.
			effect_stop();
		}
		
	} //ani_play
	
	
	

	public void set_effect(string command){
		//base
		if(command=="reset"){//変更して再生する時に必ずリセットしても問題ない用
			// The frame text handed in by the manager becomes the frames, one line each, and
			// ani_total keeps this length until the next reset.
			ani_frame_data=ani_txt.text.Split(new char[]{ '\n' }, System.StringSplitOptions.RemoveEmptyEntries);
			ani_total=ani_frame_data.Length;
		}
		
	} //set_effect

	

	public void effect_stop(){
		// The parent setter keeps the world position, so the player goes back under the pool's
		// parent but is not moved.
		my_transform.parent=real_parent;
		my_render.enabled=false;
		work=false;
		work_ready=false;
		ani_start=false;

		ani_roop=false;
		ani_roop_limit=false;
		ani_end_time=0;

		follow=false;
		follow_target=null;
		follow_pos=new Vector3(0,0,0);
	}
}
