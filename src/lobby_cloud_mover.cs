/*
 * Moves one pooled cloud sideways in local space by a fixed amount each physics step while
 * cloud_work is set, and clears cloud_work once the cloud passes cloud_end_limit in its direction
 * of travel.
 */
using UnityEngine;

public class lobby_cloud_mover : MonoBehaviour {

    public bool move_right = true;

    Transform my_transform;

    int i;

    public bool cloud_work;
    public bool speed_setting;
    float moving_speed = 0.01f;
    float base_moving_speed = 0.01f;
    float moving_speed_factor = 0.005f;

    bool color_change_start;

    string my_target_weather;

    public float cloud_end_limit;

	void Start () {
        my_transform = transform;
        cloud_work = false;
        color_change_start = false;
        speed_setting = false;
    }

    void FixedUpdate() {
        if (move_right) {
            if (my_transform.localPosition.x > cloud_end_limit) {
                cloud_work = false;
                speed_setting = false;
            }
        }
        else {
            if (my_transform.localPosition.x < cloud_end_limit) {
                cloud_work = false;
                speed_setting = false;
            }
        }

        // speed_setting, raised by the controller at each launch, makes the speed be drawn once
        // per trip.
        if (cloud_work) {

            if (speed_setting) {
                // The range is centred on a fixed base speed, so each launch picks a speed within
                // ±0.005 of it.
                moving_speed = Random.Range((base_moving_speed - moving_speed_factor), (base_moving_speed + moving_speed_factor));
                speed_setting = false;
            }

            // The step is per FixedUpdate and not scaled by time, so moving_speed is in units per
            // physics step.
            if (move_right) {
                my_transform.Translate(Vector3.right * moving_speed);
            }
            else {
                my_transform.Translate(Vector3.left * moving_speed);
            }
        }
    }
}
