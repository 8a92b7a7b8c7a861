/*
 * Recolors the sun mesh and moves the sun whenever the weather string on graphic_event_controller
 * changes. The color eases 8% per fixed step toward the sunny or night sun color. Separately,
 * now_doing steps the position through "down", "up" and "stop": the sun sinks from y 7.5 to -10,
 * snaps there, then rises back to 7.5. The two effects run at the same time and finish on their
 * own.
 */
using UnityEngine;

public class sun_mover : MonoBehaviour {
	
	private GameObject main_script_object;
	public graphic_event_controller main_script; //메인 제어 스크립트
	private Transform my_transform;
	private Animation my_ani;
	
	public SkinnedMeshRenderer my_mesh_filter;
	private Mesh my_mesh;
	private Vector3[] vertices;
	private Color[] colors;
	
	private int i;
	
	public bool sun_move_start;
	
	private bool color_change_start;
	
	private Vector3 down_posiotion;
	private Vector3 top_posiotion;
	
	private string my_target_weather;
	
	private Color now_color;
	private Color target_color;
	
	/// <summary>
	/// One of "stop", "down" or "up", read only while sun_move_start is true.
	/// </summary>
	private string now_doing = "stop";
	
	
	
	
	void Start () 
	{
		my_transform = transform;
		sun_move_start = false;
		color_change_start = false;
		
		top_posiotion = new Vector3(0, 7.5f, 0);
		down_posiotion = new Vector3(0, -10, 0);
		
		// The sun starts at the top, matching the initial "sunny" weather.
		my_transform.localPosition = top_posiotion;
		my_target_weather = "sunny";
		
		main_script_object =  GameObject.Find("Graphic_Event_Controller");
		main_script = main_script_object.GetComponent<graphic_event_controller>();
		
		my_ani = GetComponent<Animation>();
		
		// sharedMesh is the asset mesh itself, so the colors written here show on every renderer
		// using that mesh.
		my_mesh = my_mesh_filter.sharedMesh;
		vertices = my_mesh.vertices;
		
		// 색상 준비
		colors = new Color[vertices.Length];
		
		now_color = main_script.graphic_colors.sun_sunny;
		target_color = now_color;
		
		for (i = 0; i < vertices.Length; i++)
		{
			colors[i] = now_color;
		}
		// 적용
		my_mesh.colors = colors;
	}
	
	void FixedUpdate()
	{
		if(main_script.weather != my_target_weather) // 날씨 변경시
		{
			
			my_target_weather = main_script.weather;
			
			color_change_start = true; // 조건 충족함
			
			// Every weather change restarts the sequence from "down", even if the sun is mid-move.
			sun_move_start = true;  // 해가 움직이기 시작함
			now_doing = "down"; // 해가 내려감
			
			if(main_script.weather == "sunny")
			{
				target_color = main_script.graphic_colors.sun_sunny;
			}
			else if(main_script.weather == "night")
			{
				target_color = main_script.graphic_colors.sun_night;
			}
			
		}
		
		
		
		if(color_change_start)
		{
			Vector4 v4 = now_color; // (x , y, z, w) w=투명도
			Vector4 target = target_color; // (x , y, z, w) w=투명도
			float dis = Vector4.Distance(now_color, target_color); // 거리(차이)값 얻기
			
			if(dis > 0.005f)
			{
				now_color = Color.Lerp(now_color, target_color, 0.08f);
				
				
				for (i = 0; i < vertices.Length; i++)
				{
					colors[i] = now_color;
				}
				// 적용
				my_mesh.colors = colors;
				
			}
			else
			{
				color_change_start = false; // 조건 해제
				
				now_color = target_color;
				
				for (i = 0; i < vertices.Length; i++)
				{
					colors[i] = now_color;
				}
				// 적용
				my_mesh.colors = colors;
			}
		}
		
		
		// ------------------------------------------
		
		
		if(sun_move_start) // 해가 움직이기 시작함
		{
			if(now_doing == "down")
			{
				// 내림
				my_transform.localPosition = Vector3.Lerp(my_transform.localPosition, down_posiotion, 0.2f);
				if(Vector3.Distance(my_transform.localPosition, down_posiotion) < 0.05)
				{
					my_transform.localPosition = down_posiotion;
					now_doing = "up"; // 올라오는 동작 실행
				}
			}
			else if(now_doing == "up")
			{
				// 올림
				my_transform.localPosition = Vector3.Lerp(my_transform.localPosition, top_posiotion, 0.2f);
				// The tighter 0.005 margin makes the rise take about 37 steps over the same 17.5
				// units.
				if(Vector3.Distance(my_transform.localPosition, top_posiotion) < 0.005)
				{
					my_transform.localPosition = top_posiotion;
					now_doing = "stop";
					// Clearing this ends movement until the next weather change.
					sun_move_start = false; // 해 처리 완료함
				}
			}
		}
	}
}
