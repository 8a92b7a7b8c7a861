/*
 * Each physics step sets z to z_origin + y × 0.01; a y of 100 gives -199.
 */
using UnityEngine;

public class pg_obj_tran_z : MonoBehaviour {
	
	public Transform my_transform;
	
	public float z_origin=-200;
	void FixedUpdate () {
	
		my_transform.position=new Vector3(my_transform.position.x, my_transform.position.y, z_origin + (my_transform.position.y * 0.01f));
	}
}
