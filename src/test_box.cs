/*
 * Makes one transform follow another every frame, offset by 0.16 in x and y.
 */
using UnityEngine;

public class test_box : MonoBehaviour
{
	public Transform my_transform;
	public Transform top_transform;							//追従したいTopというオブジェクトのTransform

	void Start(){
	}

	void Update(){
		// Z is copied as is, so only x and y shift.
		my_transform.position = new Vector3(
			top_transform.position.x-0.16f,
			top_transform.position.y-0.16f,
			top_transform.position.z
		);
	}
}
