/*
 * Drives a beam and its two end fires together. order maps a mode word to clip names and plays
 * them on all three Animations, and FixedUpdate keeps the upper fire just past the beam's y scale.
 * With keytest on, q, w and e send die, alive and stop, and an unknown mode plays nothing.
 */
using UnityEngine;

public class beam_control : MonoBehaviour {
	public bool keytest;
	
	public Transform beam;
	public Transform fire_up;
	public Transform fire_down;
	
	public Animation beam_ani;
	public Animation fire_up_ani;
	public Animation fire_down_ani;
	
	void Update()
	{
		if (keytest)
		{
			if (Input.GetKeyDown("q"))
			{
				order("die");
			}
			else if (Input.GetKeyDown("w"))
			{
				order("alive");
			}
			else if (Input.GetKeyDown("e"))
			{
				order("stop");
			}			
		}
	}
	
	void FixedUpdate()
	{	
		// Example: a beam y scale of 2 puts fire_up at local (0, 2.15, 0).
		fire_up.localPosition = new Vector3(0, beam.localScale.y + 0.15f, 0);
	}
	
	public void order(string mode)
	{
		if (mode == "die")
		{
			beam_ani.Play("die");
			fire_up_ani.Play("die");		
			fire_down_ani.Play("die");			
		}
		else if (mode == "alive")
		{
			beam_ani.Play("beam_live");
			fire_up_ani.Play("live");		
			fire_down_ani.Play("live");	
		}
		else if (mode == "idle")
		{
			beam_ani.Play("Default Take");
			fire_up_ani.Play("Default Take");		
			fire_down_ani.Play("Default Take");	
		}	
		else if (mode == "stop")
		{
			beam_ani.Play("stop");
			fire_up_ani.Play("stop");		
			fire_down_ani.Play("stop");	
		}	
	}
}
