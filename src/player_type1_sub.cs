/*
 * Forwards change_show, re_idle and skill_alive to main_script, which must be assigned before any
 * of them is called.
 */
using UnityEngine;

public class player_type1_sub : MonoBehaviour
{
	public player_type1_con main_script;

	public void change_show(int order){
		main_script.change_show(order);
	}	
	
	void re_idle(){
		main_script.re_idle();
	}

	void skill_alive(){
		main_script.skill_alive();
	}
}
