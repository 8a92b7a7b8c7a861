/*
 * Calls exchage_02 on my_ex only when call_1_to_2 is set and my_ex.last_play_ex equals 1.
 */
using UnityEngine;

public class auto_call_exchange : MonoBehaviour
{
	public bool call_1_to_2;
	public nui_tween3_exchanger my_ex;

	public void call_next(){
		if(call_1_to_2){
			if(my_ex.last_play_ex == 1){
				my_ex.exchage_02();
			}
		}
	}
}
