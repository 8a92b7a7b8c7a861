/*
 * Lets a tester drive cook_order from the keyboard while key_test is on: q, w and e send the idle
 * variants, r, t and y send happy 1 to 3, and u, i and o send sad 1 to 3.
 */
using UnityEngine;

public class cook_controller : MonoBehaviour {

	public bool key_test;
	
	public alice_ani_con alice_ani;
	
	#region //updatet
	void Update () {
		if(key_test){
			// GetKeyDown is true only on the frame a key goes down, and the else-if chain sends at
			// most one order per frame.
			if (Input.GetKeyDown ("q")) {
				cook_order("idle", "idle");
			} else if (Input.GetKeyDown ("w")) {
				cook_order("idle", "happy");
			} else if (Input.GetKeyDown ("e")) {
				cook_order("idle", "sad");
			} else if (Input.GetKeyDown ("r")) {
				cook_order("happy", "1");
			} else if (Input.GetKeyDown ("t")) {
				cook_order("happy", "2");
			} else if (Input.GetKeyDown ("y")) {
				cook_order("happy", "3");
			} else if (Input.GetKeyDown ("u")) {
				cook_order("sad", "1");
			} else if (Input.GetKeyDown ("i")) {
				cook_order("sad", "2");
			} else if (Input.GetKeyDown ("o")) {
				cook_order("sad", "3");
			}				
		}
	}

	/// <summary>
	/// Matches order first, then order2, using exact case-sensitive string comparison; a pair that
	/// matches no branch does nothing.
	/// </summary>
	public void cook_order(string order, string order2){
		
		if(order == "idle") {
			if(order2 == "idle") {
					
				
			}else if(order2 == "happy") {
				
			}else if(order2 == "sad"){
				
			}
		}else if(order == "happy") {
			if(order2 == "1") {
					
				
			}else if(order2 == "2") {
				
			}else if(order2 == "3"){
				
			}
		}else if(order == "sad") {
			if(order2 == "1") {
				
			}else if(order2 == "2") {
				
			}else if(order2 == "3"){
				
			}
		}else if(order == "magic") {
			if(order2 == "alive") {

					
				
			}else if(order2 == "2") {
		
			}
		}
		
	}

	
	
	#endregion
	
}
