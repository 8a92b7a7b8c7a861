/*
 * Tints every vertex of one mesh a single color that follows the weather string on the shared
 * graphic_event_controller, and for animated objects rerolls the speed of the "action" clip when
 * the weather changes. Start finds the controller by object name, picks a mesh and paints it the
 * sunny color. FixedUpdate then polls the weather on each physics step and eases the color toward
 * the new target. has_ani decides which mesh field is read and whether the Animation component is
 * used, so the matching public field must be assigned.
 */
using UnityEngine;

public class ani_n_color : MonoBehaviour
{
private GameObject main_script_object;
    public graphic_event_controller main_script;

    private Transform my_transform;
    public bool has_ani;
    private Animation my_ani;
    public SkinnedMeshRenderer my_s_mesh_filter;
    public MeshFilter my_mesh_filter;
    private Mesh my_mesh;
    private Vector3[] vertices;
    private Color[] colors;
    private string ani_name = "action";
    private float normal_speed = 0.9f;
    private float normal_speed_fator = 0.3f;
    private float fast_speed = 2f;
    private float fast_speed_fator = 0.5f;
    private bool color_change_start;
    private bool speed_setting;
    private string my_target_weather;
    private Color now_color;
    private Color target_color;


    private int i;
    // Use this for initialization
    void Start()
    {
        my_transform = transform;

        color_change_start = false;
        my_target_weather = "sunny";

        main_script_object = GameObject.Find("Graphic_Event_Controller");
        main_script = main_script_object.GetComponent<graphic_event_controller>();

        if (has_ani)
        {
            my_ani = GetComponent<Animation>();
            speed_setting = true;
            // sharedMesh is the mesh asset itself, so the colors written below appear on every
            // renderer using it; the other branch uses MeshFilter.mesh, which Unity hands out as a
            // per-object instance.
            my_mesh = my_s_mesh_filter.sharedMesh;
        }
        else
        {
            speed_setting = false;
            my_mesh = my_mesh_filter.mesh;
        }

        vertices = my_mesh.vertices;
        colors = new Color[vertices.Length];

        now_color = main_script.graphic_colors.all_sunny;
        target_color = now_color;

        for (i = 0; i < vertices.Length; i++)
        {
            colors[i] = now_color;
        }
        my_mesh.colors = colors;

    }

    void FixedUpdate()
    {
        // Comparing against the cached string makes each weather change act once. A value other
        // than sunny or night still starts a fade but leaves target_color unchanged, so the fade
        // ends on the next step.
        if (main_script.weather != my_target_weather)
        {
            my_target_weather = main_script.weather;
            color_change_start = true;
            if (has_ani)
            {
                speed_setting = true;
            }
            if (main_script.weather == "sunny")
            {
                target_color = main_script.graphic_colors.all_sunny;
            }
            else if (main_script.weather == "night")
            {
                target_color = main_script.graphic_colors.all_night;
            }
        }

        if (color_change_start)
        {
            Vector4 vector4_1 = now_color;
            Vector4 vector4_2 = target_color;
            float c = Vector4.Distance(now_color, target_color);
            // Each step closes 8% of the remaining gap, so a gap of 1.0 becomes 0.92, then 0.8464,
            // and falls under 0.005 after about 64 steps; the else branch then snaps to the exact
            // target and stops the fade.
            if (c > 0.005f)
            {
                now_color = Color.Lerp(now_color, target_color, 0.08f);
                for (i = 0; i < vertices.Length; i++)
                {
                    colors[i] = now_color;
                }
                my_mesh.colors = colors;
            }
            else
            {
                color_change_start = false;
                now_color = target_color;
                for (i = 0; i < vertices.Length; i++)
                {
                    colors[i] = now_color;
                }
                my_mesh.colors = colors;
            }
        }


        if (speed_setting && has_ani)
        {
            // Sunny gives a speed in 0.6 to 1.2 and night gives 1.5 to 2.5. For any other weather
            // the flag is still cleared, so the speed stays as it was.
            if (main_script.weather == "sunny")
            {
                my_ani.GetComponent<Animation>()[ani_name].speed = Random.Range(normal_speed - normal_speed_fator, normal_speed + normal_speed_fator);
            }
            else if (main_script.weather == "night")
            {
                my_ani.GetComponent<Animation>()[ani_name].speed = Random.Range(fast_speed - fast_speed_fator, fast_speed + fast_speed_fator);
            }
            speed_setting = false;
        }
    }
}
