/*
 * Enables or disables every collider in the buttons array at once, so a whole group of buttons can
 * be switched together.
 */
using UnityEngine;

public class nui_collider_changer : MonoBehaviour {

  public Collider[] buttons;
  int i;


	public void buttons_on(bool order)
	{
		if(order)
		{
			for( i = 0 ; i < buttons.Length ; i = i + 1 )
			{
				buttons[i].enabled = true;
			}
		}
		else
		{
			for( i = 0 ; i < buttons.Length ; i = i + 1 )
			{
				buttons[i].enabled = false;
			}
		}
	}
}
