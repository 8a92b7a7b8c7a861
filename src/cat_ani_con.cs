/*
 * Plays the idle clip for 1, and otherwise plays cat_ani2 with a 10 in 100 chance.
 */
using UnityEngine;

public class cat_ani_con : MonoBehaviour {

	public Animation my_ani;

	void change_ani ( int no ) {
	
		if( no == 1 )
		{
			my_ani.Play("cat_idle");
		}
		else
		{
			int rnd_num = UnityEngine.Random.Range(0,100);
			
			if( rnd_num < 10 )
			{
				my_ani.Play("cat_ani2");						
			}			
		}			
	}
}
