/*
 * Pairs two eff_play effects under one transform. PlayEffect starts one of them and clears
 * eff_sleep, and Update sets eff_sleep again once neither is working.
 */
using UnityEngine;
using System.Collections.Generic;

public class eff_base : MonoBehaviour {	
	public eff_play eff_script1;
	public eff_play eff_script2;
	
	public bool eff_sleep;
	
	void Update()
	{
		// Once asleep, Update does nothing until PlayEffect clears the flag.
		if (!eff_sleep)
		{
			if (!eff_script1.work && !eff_script2.work)
			{
				eff_sleep = true;
			}
		}
	}	
	
	public void PlayEffect(string name)
	{
		// Each call turns the effect to 0 or 180 degrees about y at random.
		if (Random.Range(0, 2) == 1)
			transform.localEulerAngles = new Vector3(transform.localEulerAngles.x, 0, transform.localEulerAngles.z);
		else
			transform.localEulerAngles = new Vector3(transform.localEulerAngles.x, 180, transform.localEulerAngles.z);

		// Blood starts eff_script1; Shot and every other name start eff_script2.
		if (name == "Shot")
		{			
			eff_script2.work = true;
			eff_sleep = false;
		}
		else if (name == "Blood")
		{			
			eff_script1.work = true;
			eff_sleep = false;
		}
		else
		{
			eff_script2.work = true;
			eff_sleep = false;
		}
	}
	
	static Dictionary<string, int> ho;
	public void SetHighEffect(bool val)
	{
	}
}
