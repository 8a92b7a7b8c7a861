using UnityEngine;

/// <summary>
/// Pins a 2D body in place by clearing spin, velocity and gravity every frame.
/// </summary>
public class TempRePosition : MonoBehaviour {

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
		if(GetComponent<Rigidbody2D>().angularVelocity!=0)
			GetComponent<Rigidbody2D>().angularVelocity=0;
		
		if(GetComponent<Rigidbody2D>().velocity!=Vector2.zero)
			GetComponent<Rigidbody2D>().velocity=Vector2.zero;
		
		if(GetComponent<Rigidbody2D>().gravityScale!=0)
			GetComponent<Rigidbody2D>().gravityScale=0;
	}
}
