/*
 * Tints a sky mesh through vertex colors: the first four vertices take the bottom color and the
 * rest take the top color. It reads the weather string and palette from the
 * graphic_event_controller found by object name. When the weather changes to sunny or night, it
 * eases both colors 8% toward their targets each fixed step. Once the top color is within 0.005 of
 * its target, it snaps both colors to their targets.
 */
using UnityEngine;

public class sky_changer : MonoBehaviour {
	
	private GameObject main_script_object;
	public graphic_event_controller main_script; //메인 제어 스크립트
	private Transform my_transform;
	
	public MeshFilter my_mesh_filter;
	private Mesh my_mesh;
	private Vector3[] vertices;
	private Color[] colors;
	
	private int i;
	private bool color_change_start;
	
	private string my_target_weather;
	
	
	private Color now_color_top;
	private Color now_color_down;
	private Color target_color_top;
	private Color target_color_down;
	
	void Start () 
	{
		my_transform = transform;
		
		// 이하 공통 === ============================
		color_change_start = false;
		my_target_weather = "sunny";
		
		// An object with this exact name must exist at Start; otherwise the next line throws
		// NullReferenceException.
		main_script_object =  GameObject.Find("Graphic_Event_Controller");
		main_script = main_script_object.GetComponent<graphic_event_controller>();
		// 이상 공통 === ============================
		
		my_mesh = my_mesh_filter.mesh;
		vertices = my_mesh.vertices;
		
		
		
		// 색상 준비
		colors = new Color[vertices.Length];
		
		now_color_top = main_script.graphic_colors.sky_sunny_top;
		now_color_down = main_script.graphic_colors.sky_sunny_down;
		target_color_top = now_color_top;
		target_color_down = now_color_down;
		
		
		for (i = 0; i < vertices.Length; i++)
		{
			// Which vertices form the bottom edge depends on the mesh's vertex order.
			if(i < 4) // 하단 부분만 색을 바꾼다
			{
				colors[i] = now_color_down;
			}
			else // 상단 부분만 색을 바꾼다
			{
				colors[i] = now_color_top;
			}
			
		}
		// 적용
		my_mesh.colors = colors;
		
		
		
	}
	
	void FixedUpdate()
	{
		// Any change of the weather string restarts the fade. A value other than "sunny" or
		// "night" keeps the previous targets.
		if(main_script.weather != my_target_weather) // 날씨 변경시
		{
			my_target_weather = main_script.weather;
			
			color_change_start = true; // 조건 충족함
			
			if(main_script.weather == "sunny")
			{
				target_color_top = main_script.graphic_colors.sky_sunny_top;
				target_color_down = main_script.graphic_colors.sky_sunny_down;
			}
			else if(main_script.weather == "night")
			{
				target_color_top = main_script.graphic_colors.sky_night_top;
				target_color_down = main_script.graphic_colors.sky_night_down;
			}
			
		}
		
		
		
		if(color_change_start)
		{
			Vector4 v4 = now_color_top; // (x , y, z, w) w=투명도
			Vector4 target = target_color_top; // (x , y, z, w) w=투명도
			// Only the top color is measured. The bottom color is snapped together with it when
			// the fade ends.
			float dis = Vector4.Distance(now_color_top, target_color_top); // 거리(차이)값 얻기
			
			if(dis > 0.005f)
			{
				// Each step leaves 92% of the remaining gap. A gap of 1.0 falls below 0.005 after
				// about 64 steps, roughly 1.3 s at a 0.02 s fixed timestep.
				now_color_top = Color.Lerp(now_color_top, target_color_top, 0.08f);
				now_color_down = Color.Lerp(now_color_down, target_color_down, 0.08f);
				
				
				for (i = 0; i < vertices.Length; i++)
				{
					if(i < 4) // 하단 부분만 색을 바꾼다
					{
						colors[i] = now_color_down;
					}
					else // 상단 부분만 색을 바꾼다
					{
						colors[i] = now_color_top;
					}
				}
				// 적용
				my_mesh.colors = colors;
				
			}
			else
			{
				color_change_start = false; // 조건 해제
				
				// Snapping removes the small gap that easing alone would never close.
				now_color_top = target_color_top;
				now_color_down = target_color_down;
				
				for (i = 0; i < vertices.Length; i++)
				{
					if(i < 4) // 하단 부분만 색을 바꾼다
					{
						colors[i] = now_color_down;
					}
					else // 상단 부분만 색을 바꾼다
					{
						colors[i] = now_color_top;
					}
				}
				// 적용
				my_mesh.colors = colors;
			}
		}
	}
}
