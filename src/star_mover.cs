/*
 * Fades a star mesh, with every vertex the same color, between fully transparent for sunny weather
 * and the inspector's night_color. It watches the weather string on the graphic_event_controller
 * found by name. It eases 8% per fixed step and snaps once the gap is 0.005 or less.
 */
using UnityEngine;

public class star_mover : MonoBehaviour {
	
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
	
	/// <summary>
	/// Set in the inspector; its alpha decides how visible the stars get at night.
	/// </summary>
	public Color night_color;
	
	private Color now_color;
	private Color target_color;
	
	void Start () 
	{
		my_transform = transform;
		
		// 이하 공통 === ============================
		color_change_start = false;
		my_target_weather = "sunny";
		
		main_script_object =  GameObject.Find("Graphic_Event_Controller");
		main_script = main_script_object.GetComponent<graphic_event_controller>();
		// 이상 공통 === ============================
		
		my_mesh = my_mesh_filter.mesh;
		vertices = my_mesh.vertices;
		
		
		
		// 색상 준비
		colors = new Color[vertices.Length];
		
		
		// Starts transparent to match the initial "sunny" weather, so the stars are hidden until
		// night.
		now_color = new Color(0, 0, 0, 0);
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
		// Weather values other than "sunny" or "night" restart the fade toward the previous
		// target.
		if(main_script.weather != my_target_weather) // 날씨 변경시
		{
			
			my_target_weather = main_script.weather;
			
			color_change_start = true; // 조건 충족함
			
			if(main_script.weather == "sunny")
			{
				target_color = new Color(0, 0, 0, 0);
			}
			else if(main_script.weather == "night")
			{
				target_color = night_color;
			}
			
		}
		
		
		
		if(color_change_start)
		{
			Vector4 v4 = now_color; // (x , y, z, w) w=투명도
			Vector4 target = target_color; // (x , y, z, w) w=투명도
			// The distance includes alpha, so a fade between colors differing only in transparency
			// still runs.
			float dis = Vector4.Distance(now_color, target_color); // 거리(차이)값 얻기
			
			if(dis > 0.005f)
			{
				// Each step leaves 92% of the gap, so a full fade from transparent takes a few
				// dozen fixed steps.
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
				// Snaps to the exact target, because easing alone would never close the gap.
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
	}
}
