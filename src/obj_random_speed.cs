/*
 * Rerolls the speed of one named clip on the assigned Animation to a random value between
 * low_speed and fast_speed about every recheck_time seconds.
 */
using UnityEngine;

public class obj_random_speed : MonoBehaviour
{
    private Transform my_transform;
    public string ani_name = "action_1";
    public Animation my_ani;
    public float low_speed = 0.5f;
    public float fast_speed = 1f;
    private int i;
    private bool speed_setting;

    public float recheck_time = 1f;
    private float next_time;
    // Use this for initialization
    void Start()
    {
        my_transform = transform;
        speed_setting = true;
    }

    void FixedUpdate()
    {
        if (speed_setting)
        {
            my_ani.GetComponent<Animation>()[ani_name].speed = Random.Range(low_speed, fast_speed);
            speed_setting = false;
            next_time = Time.timeSinceLevelLoad + recheck_time;
        }

        // The flag is raised here and the new speed is applied on the following physics step, so
        // with recheck_time at 1 each speed holds for a little over one second.
        if (next_time < Time.timeSinceLevelLoad)
        {
            speed_setting = true;
        }
    }
}
