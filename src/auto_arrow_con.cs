/*
 * Plays one animation per call on the next auto_arrow entry in round-robin order, starting in
 * Start. work_mode 1 picks "arrow_ani_01"; any other value picks "arrow_ani_02".
 */
using UnityEngine;

public class auto_arrow_con : MonoBehaviour
{
	public auto_arrow_sub[] auto_arrow;
	private int now_no;
	public int work_mode = 1;

	void Start () {
		next_event();
	}

	void play_event(string order){
		auto_arrow[now_no].my_ani.Play(order);
		now_no++;
		if(now_no >= auto_arrow.Length){
			now_no = 0;
		}
	}

	public void next_event(){
		if(work_mode == 1){
			play_event("arrow_ani_01");
		}
		else{
			play_event("arrow_ani_02");
		}
	}
}
