/*
 * Plays a single position tween whose loop style, endpoints, duration and delay come from
 * inspector fields. The private work flag lets tweenchanger run the setup on its first call only
 * and ignore every later call.
 */
using UnityEngine;

public class nui_tweenchanger : MonoBehaviour
{
	public TweenPosition t_position = null;
	public TweenAlpha t_alpha = null;
	public TweenRotation t_rotation = null;
	
	public bool change_position = false;
	public bool change_alpha = false;
	public bool change_rotation = false;
	
	public string mode_position;
	public string mode_alpha;
	public string mode_rotation;
	
	public Vector3[] re_position;			//from / to / duration /delay
	public float[] re_alpha;
	public Vector3[] re_rotation;
	
	private bool work = false;
	
	public void tweenchanger ()
	{
		if(work == false) {
			work = true;
			tween_realchanger();
		}
	}
	
	void tween_realchanger ()
	{
		if(change_position == true) {
			
			// Any mode other than "pingpong" or "loop", including null, gives a single play.
			if(mode_position == "pingpong") {
				t_position.style = UITweener.Style.PingPong;
			}
			else if(mode_position == "loop") {
				t_position.style = UITweener.Style.Loop;
			}
			else {
				t_position.style = UITweener.Style.Once;
			}
			
			t_position.from = re_position[0];
			t_position.to = re_position[1];
			t_position.duration = re_position[2].x;
			t_position.delay = re_position[2].y;
			
			// Replaces the tween's curve with a straight line from 0 to 1, so the motion runs at
			// constant speed.
			t_position.animationCurve = AnimationCurve.Linear(0,0,1,1);
			
	        t_position.PlayForward ();
		}
	}
}
