/*
 * Switches a group of tween exchangers together between preset 1 and preset 2, and now_status
 * records which one was applied last. cross toggles between them, while must_cross forces 1 or 2
 * and ignores any other value.
 */
using UnityEngine;

public class nui_tween3_cross : MonoBehaviour
{
	public nui_tween3_exchanger[] tween3;
	private int i = 0;
	
	public int now_status = 1;
	
	public void cross()
	{
		if(now_status == 1)
		{
			for (i = 0 ; i < tween3.Length ; i++)
			{
				tween3[i].exchage_02 ();
			}
			
			now_status = 2;
		}
		else
		{
			for (i = 0 ; i < tween3.Length ; i++)
			{
				tween3[i].exchage_01 ();
			}
			
			now_status = 1;
		}
	}
	
	public void must_cross(int order)
	{
		if(order == 1)
		{
			for (i = 0 ; i < tween3.Length ; i++)
			{
				tween3[i].exchage_01 ();
			}
			
			now_status = 1;
		}
		
		else if(order == 2)
		{
			for (i = 0 ; i < tween3.Length ; i++)
			{
				tween3[i].exchage_02 ();
			}
			
			now_status = 2;
		}
	}
}
