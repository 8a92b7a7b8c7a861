/*
 * Loads the scene named new_start when next_scene is called.
 */
using UnityEngine;

public class logo_controller : MonoBehaviour {

    public void next_scene()
    {
		Application.LoadLevel("new_start");
    }
}
