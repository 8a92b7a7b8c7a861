/*
 * Two Deff_play players sit under one object. PlayEffect turns the object to Y 0 or 180 degrees at
 * random, then starts eff_script1 for "Blood" and eff_script2 for "Shot" or any other name,
 * clearing eff_sleep. Update sets eff_sleep again once neither player is working.
 */
using System.Collections.Generic;
using System;


using UnityEngine;
using UnityEngine.UI;


public class Deff_base : MonoBehaviour
{
	public Deff_play eff_script1;
	public Deff_play eff_script2;
	
	public bool eff_sleep;
	
	
	
	static Dictionary<string, int> gp       = new Dictionary<string, int>();
	
	
	
	void Update() {
		if( !eff_sleep ) {
			if( !eff_script1.work ) {
				if( !eff_script2.work ) {
					eff_sleep = true;
				}
			}
		}
	}
	
	public void PlayEffect(string name) {
		// The int overload of Random.Range excludes its upper bound, so this yields 0 or 1, an
		// even chance of either facing.
		if( UnityEngine.Random.Range(0, 2) == 1 ) {
			transform.localEulerAngles = new Vector3(transform.localEulerAngles.x, 0.0f, transform.localEulerAngles.z);
		}
		else {
			transform.localEulerAngles = new Vector3(transform.localEulerAngles.x, 180.0f, transform.localEulerAngles.z);
		}
		
		
		
		switch( name ) {
		case "Shot":
			eff_script2.work = true;
			eff_sleep = false;
			break;
		case "Blood":
			eff_script1.work = true;
			eff_sleep = false;
			break;
		default:
			eff_script2.work = true;
			eff_sleep = false;
			break;
		}
	}
	
	public void SetHighEffect(bool val) {
	}
}
