/*
 * Moves one pooled cloud sideways on each physics step while cloud_work is set, and fades its mesh
 * color toward the weather's cloud color. cloud_controller sets cloud_work and speed_setting to
 * launch it. On the next step this script rolls an animation speed and a travel speed for the
 * current weather, then translates the cloud until its world x passes cloud_end_limit. At that
 * point it clears cloud_work so the controller can reuse it. The color fade runs whether or not
 * the cloud is in flight.
 */
using UnityEngine;

public class cloud_mover : MonoBehaviour
{
		private GameObject main_script_object;
public graphic_event_controller main_script;

			private Transform my_transform;
			private Animation my_ani;
public SkinnedMeshRenderer my_mesh_filter;
			private Mesh my_mesh;
			private Vector3[] vertices;
			private Color[] colors;
			private int i;

public bool cloud_work;
public bool speed_setting;
private bool color_change_start;
private string my_target_weather;

private Color now_color;
private Color target_color;

		private string ani_name = "action";
		private float normal_speed = 0.9f;
		private float normal_speed_fator =0.3f;

		public float cloud_end_limit;

			private float fast_speed = 2f;
			private float fast_speed_fator =0.5f;

        		private float moving_speed = 0.03f;
			private float speed_sunny = 0.015f;
			private float speed_sunny_factor = 0.01f;
			private float speed_night = 0.03f;
			private float speed_night_factor = 0.02f;

        	public bool move_right =true;
// Use this for initialization
void Start ()
{
        my_transform = transform;

cloud_work = false;
color_change_start = false;
speed_setting = false;
my_target_weather = "sunny";

			main_script_object = GameObject.Find("Graphic_Event_Controller");
		main_script = main_script_object.GetComponent<graphic_event_controller>();

					my_ani = GetComponent<Animation>();
		// The sunny range of 0.6 to 1.2 is applied at start, so idle clouds already animate at
		// varied speeds.
		my_ani.GetComponent<Animation>()[ani_name].speed = Random.Range( normal_speed-normal_speed_fator, normal_speed+normal_speed_fator );

            	my_mesh = my_mesh_filter.sharedMesh;
            	vertices = my_mesh.vertices;
            	colors = new Color[vertices.Length];

            	now_color = main_script.graphic_colors.cl_sunny;
            	target_color = now_color;

            	for(i=0;i<vertices.Length;i++)
                	{
                	colors[i] = now_color;
                	}
            	my_mesh.colors = colors;
}

void FixedUpdate ()
{
// Passing the limit only clears the flags; the cloud stays where it is until the controller
// repositions it.
if(move_right)
{
if(my_transform.position.x > cloud_end_limit) {
cloud_work = false;
speed_setting = false;
}
}
else
{
if(my_transform.position.x < cloud_end_limit) {
cloud_work = false;
speed_setting = false;
}
}

			if(main_script.weather != my_target_weather)
			{
				my_target_weather = main_script.weather;
				color_change_start = true;
				// speed_setting is raised here too, so a cloud in flight rerolls its speeds for
				// the new weather; an idle cloud keeps the flag until it launches.
				speed_setting = true;
				   if(main_script.weather == "sunny") {
					      target_color = main_script.graphic_colors.cl_sunny;
				   }else if(main_script.weather == "night") {
						target_color = main_script.graphic_colors.cl_night;
				   }
			}

	if(color_change_start) {
			Vector4 vector4_1 = now_color;
			Vector4 vector4_2 = target_color;
			float c = Vector4.Distance(now_color,target_color);
			// Each step closes 8% of the gap, so a gap of 1.0 drops below 0.005 after about 64
			// steps and then snaps to the target.
			if(c > 0.005)
			{
				now_color = Color.Lerp(now_color,target_color, 0.08f);
				for(i=0;i<vertices.Length;i++)
						{
					colors[i] = now_color;
						}
						my_mesh.colors = colors;
			}
			else
			{
				color_change_start = false;
				now_color = target_color;
						for(i=0;i<vertices.Length;i++)
						{
					colors[i] = now_color;
						}
				my_mesh.colors = colors;
			}
	}

if(cloud_work)
{
    // moving_speed is in units per physics step: 0.005 to 0.025 for sunny and 0.01 to 0.05 for
    // night. Any other weather keeps the previous values.
    if(speed_setting) {
				   if(main_script.weather == "sunny") {
					my_ani.GetComponent<Animation>()[ani_name].speed = Random.Range( normal_speed-normal_speed_fator, normal_speed+normal_speed_fator );
					moving_speed = Random.Range(speed_sunny-speed_sunny_factor,speed_sunny+speed_sunny_factor);
				   }
				   else if(main_script.weather == "night") {
					my_ani.GetComponent<Animation>()[ani_name].speed = Random.Range( fast_speed-fast_speed_fator, fast_speed+fast_speed_fator );
					moving_speed = Random.Range(speed_night-speed_night_factor,speed_night+speed_night_factor);
				   }
			speed_setting = false;
}
     // Translate works in local space, and the controller turns each cloud 180 degrees about y.
     // Local left therefore moves the cloud toward larger world x, which matches the greater-than
     // end check above.
     if(move_right)
     {
     my_transform.Translate(Vector3.left*moving_speed);
     }
     else
      {
    my_transform.Translate(Vector3.right*moving_speed);
      }
}
}
}
