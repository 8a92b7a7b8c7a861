/*
 * Plays a flipbook effect on a child quad named 3d_plan, one text line per frame. While work is
 * set, each Update shows at most one new frame once the previous frame's wait has passed, then may
 * pin the effect to follow_target. effect_stop hides the quad, clears the play and follow flags
 * and returns the effect to real_parent.
 */
using UnityEngine;
using System.Globalization;

public class eff_play : MonoBehaviour {	
	private Transform my_transform;	
	private Transform sub_transform;
	public GameObject sub_object;
	public Transform real_parent;
	public string ani_name="hit_eff1";
	
	public bool work;
	public bool work_ready;
		
	public int ani_total;
	public string[] ani_frame_data;
	public bool ani_start;
	
	private float playtime;
	private float next_time;
	private int now_number;
	
	private Quaternion reset_rot;
	
	public bool ani_roop;
	public bool ani_roop_limit;	
	public float ani_end_time;

	public bool follow;
	public Transform follow_target;
	public Vector3 follow_pos;
	
	public Renderer my_render;
	private Mesh mesh;
	Vector3[] vertices;
	Vector2[] uvs;
	
	void Start()
	{
		my_transform = this.transform;
		sub_transform = my_transform.Find("3d_plan");
		sub_object = sub_transform.gameObject;
		
		my_render = sub_object.GetComponent<Renderer>();
		my_render.enabled = false;
		ani_roop = false;
		ani_roop_limit = false;
		ani_end_time = 0;
		
		follow = false;
		follow_target = null;
		follow_pos = new Vector3(0, 0, 0);
		
		// ani_frame_data must already hold lines here, since set_effect reads its length.
		set_effect("reset");
		
		mesh = sub_object.GetComponent<MeshFilter>().mesh;
		vertices = mesh.vertices;
		// Only the first four UVs are written each frame, so the mesh needs at least four
		// vertices.
		uvs = new Vector2[vertices.Length];
		
		reset_rot = Quaternion.identity;
	}
	
	void Update()
	{
		if (work)
		{
			ani_play();
			
			if (follow)
			{
				if (follow_target!=null)
				{
					my_transform.position=follow_target.position + follow_pos;
				}
			}
		}
		else
		{
			// Clearing work_ready here makes the next start rewind to frame 0.
			if (work_ready)
			{
				my_render.enabled = false;
				work_ready = false;
			}
		}
	}
	
	private void ani_play()
	{
		// The first call after work is set hides the quad and forces a rewind.
		if (!work_ready)
		{
			my_render.enabled = false;
			ani_start = false;
			work_ready = true;
		}
		
		if (ani_start == false) //시작
		{
			ani_start=true;
			now_number = 0;
			next_time=0;
			playtime=0;
		}	
		
		
		if (now_number < ani_total)
		{
			playtime = Time.timeSinceLevelLoad;
			if (playtime >= next_time)
			{
				// Each line is comma separated. Field 0 is the wait in seconds, 1 to 8 are four UV
				// pairs, 10 to 12 the child scale, 14 to 16 the child position and 18 to 20 the
				// Euler rotation; fields 9, 13 and 17 are not read.
				string[] ani_num=ani_frame_data[now_number].Split(","[0]);
				
				if (now_number < ani_total)
				{
					float wait_time=float.Parse(ani_num[0], CultureInfo.InvariantCulture);
					// A frame with wait 0.05 drawn at 2.0 s holds until 2.05 s.
					next_time = playtime+wait_time;
					// The UV pairs, in field order, go to vertices 0, 2, 3 and 1.
					uvs[0]=new Vector2(float.Parse(ani_num[1], CultureInfo.InvariantCulture),float.Parse(ani_num[2], CultureInfo.InvariantCulture));
					uvs[1]=new Vector2(float.Parse(ani_num[7], CultureInfo.InvariantCulture),float.Parse(ani_num[8], CultureInfo.InvariantCulture));
					uvs[2]=new Vector2(float.Parse(ani_num[3], CultureInfo.InvariantCulture),float.Parse(ani_num[4], CultureInfo.InvariantCulture));
					uvs[3]=new Vector2(float.Parse(ani_num[5], CultureInfo.InvariantCulture),float.Parse(ani_num[6], CultureInfo.InvariantCulture));
					
					mesh.uv=uvs;

					sub_transform.localScale=new Vector3(float.Parse(ani_num[10], CultureInfo.InvariantCulture), float.Parse(ani_num[11], CultureInfo.InvariantCulture), float.Parse(ani_num[12], CultureInfo.InvariantCulture));	
					sub_transform.localPosition=new Vector3(float.Parse(ani_num[14], CultureInfo.InvariantCulture), float.Parse(ani_num[15], CultureInfo.InvariantCulture), float.Parse(ani_num[16], CultureInfo.InvariantCulture));					
					
					my_transform.localRotation=reset_rot;
					my_transform.Rotate(float.Parse(ani_num[18], CultureInfo.InvariantCulture), float.Parse(ani_num[19], CultureInfo.InvariantCulture), float.Parse(ani_num[20], CultureInfo.InvariantCulture));
					
					if (my_render.enabled == false)
					{
						my_render.enabled=true;
					}
				}
				now_number++;
			}
			
			if(ani_roop)
			{
				if (ani_roop_limit)
				{
					if (ani_end_time <= playtime)
					{
						effect_stop();
					}
				}
			}			
		} else
		{			
			// The Update right after the last frame lands here, so that frame's wait is not held:
			// a loop rewinds and a one-shot effect stops.
			if (ani_roop)
			{
				now_number =0;
				next_time=0;
				playtime=0;
			}
			else
			{
				effect_stop();
			}
		}
	}
	
	public void set_effect(string command)
	{
		if (command == "reset")
		{
			ani_total = ani_frame_data.Length; 
		} 
	}
	
	public void effect_stop()
	{
		my_render.enabled=false;
		work=false;
		work_ready = false;
		
		ani_start=false;
		ani_roop = false;
		ani_roop_limit = false;
		ani_end_time = 0;
		
		follow = false;
		follow_target = null;
		follow_pos = new Vector3(0, 0, 0);
		transform.parent = real_parent;
	}
}
