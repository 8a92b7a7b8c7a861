/*
 * Provides change_show, re_idle and skill_alive methods whose bodies are empty, so calling them
 * has no effect.
 */
using UnityEngine;

public class player_type1_dark : MonoBehaviour
{
	public void change_show(int order){
	}
	
	void re_idle(){
	}

	void skill_alive(){
	}
}
