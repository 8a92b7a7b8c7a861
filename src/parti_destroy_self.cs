/*
 * At start, applies sort_no as the sorting order of every listed particle renderer, then destroys
 * my_object after deadtime seconds unless deadtime is zero.
 */
using UnityEngine;

public class parti_destroy_self : MonoBehaviour {

	public GameObject my_object;
	public Transform my_transform;

	public ParticleSystem[] my_parti;
	int i;
	public int sort_no = 2;		
	public float deadtime = 1.0f;
	
	// Use this for initialization
	void Start () {
		i = 0;		
		while( i < my_parti.Length )
		{
			my_parti[i].GetComponent<Renderer>().sortingOrder = sort_no;
			i ++;
		}
		
		if( deadtime != 0.0f )
		{
			Destroy(my_object,deadtime);	
		}		
	}

}
