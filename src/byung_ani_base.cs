/*
 * Drives one character's legacy Animation clips from the controller's emotion string and its ok
 * and no counters, and tints the skinned mesh the sunny color once at start. FixedUpdate polls the
 * controller on each step: a changed ok count plays "bingo", a changed no count plays "wrong", and
 * otherwise a changed emotion plays "idle_" plus that emotion. While a reaction runs, ani_ok or
 * ani_no blocks further reactions and idle switches until ani_ok_end or ani_no_end clears them.
 */
using UnityEngine;

public class byung_ani_base : MonoBehaviour
{
public string target_idle = "normal";
public string now_idle = "normal";

private GameObject main_script_object;
public graphic_event_controller main_script;

private Transform my_transform;
public Animation my_ani;
public SkinnedMeshRenderer my_mesh_filter;
private Mesh my_mesh;
private Vector3[] vertices;
private Color[] colors;
private int i;

private string wing_data;

private bool color_change_start;
private string my_target_weather;

private Color now_color;
private Color target_color;

private bool ani_ok;
private bool ani_no;

private int my_ok_number;
private int my_no_number;
// Use this for initialization
void Start () {
my_transform = transform;
color_change_start = false;
my_target_weather = "sunny";

main_script_object = GameObject.Find("Graphic_Event_Controller");
        main_script = main_script_object.GetComponent<graphic_event_controller>();

my_ani = transform.GetComponent<Animation>();
        // The wing clips sit on layer 12, so playing one leaves the idle clip on its lower layer
        // running, and the higher layer takes weight first.
        my_ani.GetComponent<Animation>()["wing_up"].layer = 12;
        my_ani.GetComponent<Animation>()["wing_middle"].layer = 12;
        my_ani.GetComponent<Animation>()["wing_down"].layer = 12;		

wing_data = "normal";


        my_mesh = my_mesh_filter.sharedMesh;
        vertices = my_mesh.vertices;
        colors = new Color[vertices.Length];

        now_color = main_script.graphic_colors.all_sunny;
        target_color = now_color;

for(i=0;i<vertices.Length;i++)
{
colors[i] = now_color;
}
my_mesh.colors = colors;


ani_ok = false;
ani_no = false;

target_idle = "normal";
now_idle = "normal";

my_ok_number = 0;
my_no_number = 0;

wing_mover("stop");
my_ani.GetComponent<Animation>().Play("idle_"+target_idle);
}

void FixedUpdate () {
        if (main_script.emotion != target_idle)
        {
            target_idle = main_script.emotion;
        }


        // The ok check comes first, so if both counters change in one step, bingo plays now and
        // the no change is seen on a later step. Counters are synced even when the change is
        // ignored, so an ok during bingo, or a no during either reaction, is dropped rather than
        // queued.
        if (main_script.ok_number != my_ok_number)
        {
            my_ok_number = main_script.ok_number;
            if (!ani_ok)
            {
                ani_ok = true;
                wing_mover("stop");
                my_ani.GetComponent<Animation>().Play("bingo");
            }
        }
        else if (main_script.no_number != my_no_number)
        {
            my_no_number = main_script.no_number;
            if (!ani_ok)
            {
                if (!ani_no)
                {
                    ani_no = true;
                    wing_mover("stop");
                    my_ani.GetComponent<Animation>().Play("wrong");
                }
            }
        }
        else if (!ani_ok)
        {
            if (!ani_no)
            {
                if (target_idle != now_idle)
                {
                    now_idle = target_idle;
                    wing_mover("stop");
                    my_ani.GetComponent<Animation>().Play("idle_" + target_idle);
                }
            }
        }


}


/// <summary>
/// Only wing_data records which wing clip is playing, so "stop" must run before another wing clip
/// starts, or the earlier clip can no longer be stopped by name.
/// </summary>
void wing_mover(string data)
{
if(data == "up") {
my_ani.GetComponent<Animation>().Play("wing_up"); wing_data = "up";
}
if(data == "middle") {
my_ani.GetComponent<Animation>().Play("wing_middle"); wing_data = "middle";
}
if(data == "down") {
my_ani.GetComponent<Animation>().Play("wing_down"); wing_data = "down";
}
if(data == "stop")
{
my_ani.GetComponent<Animation>().Stop("wing_"+wing_data);
wing_data = "normal";
}
}
/// <summary>
/// Restores the idle clip for the current emotion and reopens both reaction paths. now_idle is
/// synced so FixedUpdate does not replay the same idle on the next step.
/// </summary>
void ani_ok_end()
{
ani_ok = false;
ani_no = false;
now_idle = target_idle;
wing_mover("stop");
my_ani.GetComponent<Animation>().Play("idle_"+target_idle);
}

void ani_no_end()
{
ani_ok = false;
ani_no = false;
now_idle = target_idle;
wing_mover("stop");
my_ani.GetComponent<Animation>().Play("idle_"+target_idle);
}
}
