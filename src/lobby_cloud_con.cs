/*
 * Keeps a fixed pool of cloud objects and periodically launches an idle one from a start edge.
 * cloud_reset clones cl_max copies of cloud1 far off at (-200,-200,200), parents them here and
 * hands each mover the direction and end limit. After that FixedUpdate, while work is set, rolls
 * once every check_time seconds of level time and restarts the first cloud whose mover reports it
 * idle. Movers clear cloud_work on passing cloud_end_limit, which returns them to the pool.
 */
using UnityEngine;

public class lobby_cloud_con : MonoBehaviour {

    public bool work;

    public float cloud_up_limit = 10;
    public float cloud_down_limit = 3;
    public float cloud_start_limit = -23;
    public float cloud_end_limit = 23;
    public bool move_right = true;

    Transform my_transform;
    public int cl_max = 12;
    int cl_total = 3;

    int i;

    int cl_select;

    public Object cloud1;

    public Transform[] my_cloud;
    public lobby_cloud_mover[] my_cloud_mover;
    Transform[] cl_transform;

    public float check_time = 3;

    float now_time;
    int make_percent = 40;

    string my_target_weather;

    void Start() {
        cloud_reset();
    }

    public void cloud_reset() {
        my_transform = transform;

        my_target_weather = "sunny";
        now_time = Time.timeSinceLevelLoad;

        my_cloud = new Transform[cl_max];
        my_cloud_mover = new lobby_cloud_mover[cl_max];

        for (i = 0; i < cl_max; i++) {
            GameObject obj1;

            if (cl_select == 0) {
                cl_select = 1;
                // The cast gives null unless cloud1 is a GameObject, and the clone needs a
                // lobby_cloud_mover for the lines that follow.
                obj1 = Instantiate(cloud1, new Vector3(-200, -200, 200), Quaternion.identity) as GameObject;
            }
            else {
                cl_select = 0;
                obj1 = Instantiate(cloud1, new Vector3(-200, -200, 200), Quaternion.identity) as GameObject;
            }
            my_cloud[i] = obj1.transform;
            my_cloud_mover[i] = my_cloud[i].GetComponent<lobby_cloud_mover>();
            my_cloud[i].parent = my_transform;

            my_cloud_mover[i].move_right = move_right;
            my_cloud_mover[i].cloud_end_limit = cloud_end_limit;
        }
    }

    void FixedUpdate() {
        if (!work) {
            return;
        }

        // Reset every step, so an inspector value for check_time has no effect here.
        check_time = 3;

        if (now_time + check_time < Time.timeSinceLevelLoad) {
            int temp_int;
            // The integer Range excludes its upper bound, giving 1 to 100, so make_percent 40
            // launches on 40 of every 100 possible rolls.
            temp_int = Random.Range(1, 101);

            if (temp_int <= make_percent) {
                float make_z;
                float start_y;
                int cl_type;
                float scl_type;
                Vector3 start_pos;
                make_z = Random.Range(0f, 5f);
                start_y = Random.Range(cloud_down_limit, cloud_up_limit);
                cl_type = Random.Range(0, cl_total);
                start_pos = new Vector3(cloud_start_limit, start_y, make_z);
                scl_type = Random.Range(0.8f, 2f);

                // Only the first idle cloud is launched; if all cl_max clouds are busy this roll
                // is lost.
                for (i = 0; i < cl_max; i++) { 
                    if(!my_cloud_mover[i].cloud_work) {
                        my_cloud[i].localPosition = start_pos;
                        my_cloud[i].localScale = new Vector3(scl_type, scl_type, 1);

                        my_cloud_mover[i].speed_setting = true;
                        my_cloud_mover[i].cloud_work = true;
                        break;
                    }
                }
            }

            // Reset whether or not a cloud launched, so attempts stay check_time apart.
            now_time = Time.timeSinceLevelLoad;
        }
    }
}
