using UnityEngine;

/// <summary>
/// Empty component; the other scripts read the weather from graphic_event_controller instead.
/// </summary>
public class weather_controller : MonoBehaviour {

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}
}
