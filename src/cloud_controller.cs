/*
 * Keeps a fixed pool of cloud instances and, while work is set, periodically launches an idle one
 * across the sky, with the spawn interval and chance set by the weather. cloud_reset fills the
 * pool from the two prefabs and gives each cloud_mover its direction and end x. FixedUpdate only
 * positions a free cloud and raises its flags; the mover itself moves it, recolors it and marks it
 * free again.
 */
using UnityEngine;
using System.Collections;

/// <summary>
/// Plain record of one vertex index, a local position and a weight; CWeightList groups such records
/// under a transform.
/// </summary>
class CVertexWeight  
{
	public int index;
	public Vector3 localPosition;
	public float weight;
	
	public CVertexWeight(int i, Vector3 p, float w)
	{
		index = i;
		localPosition =p;
		weight =w;
	}
	
};

class CWeightList   
{
	
	public Transform transform;
	public ArrayList weights;
		
	public CWeightList()
	{
		weights = new ArrayList();
	}
    	
};

public class cloud_controller : MonoBehaviour
{
		private GameObject main_script_object;
public bool work;
public graphic_event_controller main_script;

		private Transform my_transform;
		private int i;
public Object cloud1;
public Object cloud2;
public Transform[] my_cloud;
public cloud_mover[] my_cloud_mover;
		private Transform[] cl_transform;

		private float now_time;
		private string my_target_weather;

		public float cloud_up_limit = 10f;
		public float cloud_down_limit = 3f;
		public float cloud_start_limit = -23f;
		public float cloud_end_limit = 23f;
		public bool move_right =true;

		public int cl_max = 12;/* 최대클라우드 */
		private int cl_total = 3;/* 클라우드 종류*/

		private int cl_select;
		
		public float check_time = 3f;

		public int make_percent_sunny = 40;
		public int make_percent_night = 30;
		private int make_percent = 50;

void Start() {
	cloud_reset();
}
public void cloud_reset()
{
my_transform = transform;

my_target_weather = "sunny";

			main_script_object = GameObject.Find("Graphic_Event_Controller");
main_script = main_script_object.GetComponent<graphic_event_controller>();

			now_time = Time.timeSinceLevelLoad;

			my_cloud = new Transform[cl_max];
			my_cloud_mover = new cloud_mover[cl_max];

			for(i=0;i<cl_max;i++)
			{
			 GameObject clone_cl;

				// cl_select toggles, so the pool alternates cloud1, cloud2, cloud1 and so on,
				// starting with cloud1. Clones wait off-screen at (-200,-200,200), and the 180
				// degree turn about y makes the mover's local left point toward world +x.
				if (cl_select == 0) {
				cl_select = 1;
				clone_cl = Instantiate(cloud1,new Vector3(-200,-200,200),Quaternion.identity) as GameObject;
				} else {
				cl_select = 0;
				clone_cl = Instantiate(cloud2,new Vector3(-200,-200,200),Quaternion.identity) as GameObject;
				}
				my_cloud[i] = clone_cl.transform;
				my_cloud_mover[i] = my_cloud[i].GetComponent<cloud_mover>();
				my_cloud[i].Rotate(0,180,0);
				my_cloud[i].parent = my_transform;
				my_cloud_mover[i].move_right = move_right;
				my_cloud_mover[i].cloud_end_limit = cloud_end_limit;
			}

}
void FixedUpdate () {
if(!work)
{
return;
}
/*주기적으로 날씨를 확인하여 조건에 맞는 경우 구름을 생성*/
if(main_script.weather != my_target_weather) {
	my_target_weather = main_script.weather;
			if(main_script.weather == "sunny")  {
				check_time = 3f;
				make_percent = make_percent_sunny;
			}else if(main_script.weather == "night") {
				check_time = 1f;	
				make_percent = make_percent_night;
			}
}

// Each check rolls 1 to 100, so at night with the defaults a cloud launches with a 30% chance once
// a second. The timer restarts whether or not a cloud launches.
if (now_time+check_time < Time.timeSinceLevelLoad) {

    int random_cloud = Random.Range(1,101);
if(random_cloud <= make_percent) {
    float z_position = Random.Range(0,5f);
    float y_position = Random.Range(cloud_down_limit,cloud_up_limit);
    int cloud_type = Random.Range(0,cl_total);

    Vector3 position = new Vector3(cloud_start_limit,y_position,z_position);

				// The first idle cloud in pool order is reused; if all cl_max clouds are in
				// flight, this launch is skipped.
				for(i=0;i<cl_max;i++)
				{
				if(my_cloud_mover[i].cloud_work == false)
				{
                			my_cloud[i].localPosition = position;
				my_cloud[i].localScale = new Vector3(Random.Range(0.8f,1.2f),Random.Range(0.8f,1.2f),1f);
                			my_cloud_mover[i].speed_setting = true;      
				my_cloud_mover[i].cloud_work = true;
				break;
				}
				}

}
now_time = Time.timeSinceLevelLoad;
}
}
}
