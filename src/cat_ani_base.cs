/*
 * Plays a character's legacy Animation clips from the controller's emotion string and its ok and
 * no counters, and tints the mesh the sunny color at start. FixedUpdate gives a changed ok count
 * priority ("bingo"), then a changed no count ("wrong"), then a changed emotion. Every idle change
 * goes through ani_player, which for big_happy picks one of several numbered clips at random. The
 * end methods return the character to the idle for the current emotion.
 */
using UnityEngine;

public class cat_ani_base : MonoBehaviour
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
// before_big_happy holds either the last big_happy clip name or this sentinel, which tells
// ani_player whether it is entering the big_happy set or moving within it.
before_big_happy = "not_big_happy";

my_ok_number = 0;
my_no_number = 0;

my_ani.GetComponent<Animation>().Play("idle_"+target_idle);
}

void FixedUpdate () {
        if (main_script.emotion != target_idle)
        {
            target_idle = main_script.emotion;
        }

        // The counter is copied even while a reaction is running, so a change during that reaction
        // is dropped, not replayed afterwards.
        if (main_script.ok_number != my_ok_number)
        {
            my_ok_number = main_script.ok_number;
            if (!ani_ok)
            {
                ani_ok = true;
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
                    ani_player(target_idle);
                    now_idle = target_idle;
                }
            }
        }
	
}

void ani_ok_end()
{
ani_ok = false;
ani_no = false;
ani_player(target_idle);
now_idle = target_idle;
}

void ani_no_end()
{
ani_ok = false;
ani_no = false;
ani_player(target_idle);
now_idle = target_idle;
}

public int max_big_happy = 4;
private string before_big_happy = "not_big_happy";

/// <summary>
/// Unlike the other end methods, this one leaves ani_ok and ani_no alone. While the emotion is
/// still big_happy it rolls another variant, so big_happy clips can chain one after another.
/// </summary>
void ani_bh_end()
{
ani_player(target_idle);
now_idle = target_idle;
}

void ani_player(string data)
{
if(data == "big_happy")
{
// The int overload of Random.Range excludes its upper bound, so with max_big_happy at 4 the index
// runs from 1 to 4, giving for example idle_big_happy_3.
int happy_index = Random.Range(1,max_big_happy+1);
string ani_n = data+"_"+happy_index;
// Rolling the same variant stops every clip and plays it again from the start. A different variant
// crossfades over 0.3 seconds, while the first entry from a non-big_happy idle cuts straight in.
if(before_big_happy == ani_n)
{
my_ani.GetComponent<Animation>().Stop();
my_ani.GetComponent<Animation>().Play("idle_"+ani_n);
}
else
{
if(before_big_happy == "not_big_happy") {
my_ani.GetComponent<Animation>().Play("idle_"+ani_n);
}
else {
my_ani.GetComponent<Animation>().CrossFade("idle_"+ani_n,0.3f);
}
}
before_big_happy = ani_n;
}
else
{
// Any other emotion resets the sentinel, so the next entry into big_happy is a hard cut again.
before_big_happy = "not_big_happy";
my_ani.GetComponent<Animation>().Play("idle_"+data);
}
}
}
