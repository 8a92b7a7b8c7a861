/*
 * Keeps a pool of ten eff_play instances under this transform and starts frame-list effects in
 * them on request. call_effect places a slot according to the follow mode and sets its loop flags
 * from the play mode. It then loads a texture and frame list through change_effect, calls
 * set_effect and sets work so that eff_play animates it. Loop requests reuse slot 0 and replace
 * what it shows, while other requests take the first idle slot.
 */
using UnityEngine;

public class eff_manager : MonoBehaviour {
	/// <summary>
	/// Slot 0 is kept for the loop effect; the non-loop search takes the others, from index 1.
	/// </summary>
	private int eff_max=10;
	private Transform my_transform;
	
	private int i;
	
	public Object effect_obj;
	public Transform[] my_effect;
	public eff_play[] my_effect_script;
	
	private Quaternion reset_rot;
	
	// Use this for initialization
	void Start () {
		my_transform = this.transform;
		reset_rot = Quaternion.identity;
		
		my_effect = new Transform[eff_max];
		my_effect_script = new eff_play[eff_max];
		
		i = 0;
		while (i < eff_max)
		{
			// effect_obj must be a GameObject prefab, since the cast yields null otherwise.
			GameObject eff = Instantiate(effect_obj, new Vector3(0,0,100), Quaternion.identity) as GameObject;
			my_effect[i] = eff.transform;
			my_effect_script[i] = my_effect[i].GetComponent<eff_play>();
			
			my_effect[i].parent = my_transform;
			// eff_play.effect_stop reparents to real_parent, which brings a finished effect back
			// under this pool.
			my_effect_script[i].real_parent = my_transform;
			i++;
		}
	}
	
	/// <summary>
	/// The texture path follows the pattern plan_effect/c1/c2/c3/c4/eff_texture. The text asset's
	/// lines become the effect's frames.
	/// </summary>
	private void change_effect(int eff_no, string command1, string command2, string command3, string command4, string txt_name)
	{
		// Example: (sub_effect, monster, dead, normal, eff_small) loads
		// plan_effect/sub_effect/monster/dead/normal/eff_texture and the text asset eff_small
		// beside it.
		Texture tex = Resources.Load("plan_effect/"+command1+"/"+command2+"/"+command3+"/"+command4+"/eff_texture") as Texture;
		// Renderer.materials returns this renderer's own material copies, so the texture change
		// stays on this slot.
		my_effect_script[eff_no].sub_object.GetComponent<Renderer>().materials[0].mainTexture = tex;
		
		TextAsset txt = Resources.Load("plan_effect/"+command1+"/"+command2+"/"+command3+"/"+command4+"/"+txt_name) as TextAsset;
		my_effect_script[eff_no].ani_frame_data = txt.text.Split(new char[]{ '\n' }, System.StringSplitOptions.RemoveEmptyEntries);
	}
	
	
	/// <summary>
	/// Stops only slot 0, the slot that loop mode always reuses, and clears its loop and follow state.
	/// </summary>
	public void off_loop_eff()
	{
		i=0;
		my_effect_script[i].effect_stop();		
	}
	
	public void call_effect(Transform eff_parent, Vector3 pos, string command1, string command2, string command3, string command4, string txt_name, string play_mode, float end_time, string follow_mode, int direction = 1)
	{
		bool already_work=false;
		
		if (play_mode == "loop")
		{
			// A new loop call overwrites slot 0 even while it is playing.
			i=0;
						
			my_effect_script[i].ani_roop = true;
			my_effect_script[i].ani_roop_limit=false;
			my_effect_script[i].ani_end_time=0;
			
			// all_off places pos in world space, while other modes place it locally under
			// eff_parent. Unparenting keeps the world pose, so not_follow and all_off stay where
			// they spawned, off_follow then tracks eff_parent, and any other mode remains a child
			// of eff_parent.
			if (follow_mode == "all_off")
			{
				my_effect[i].parent=my_transform;
				my_effect[i].position=pos;
				my_effect[i].rotation=reset_rot;
				my_effect[i].localScale=new Vector3(1,1,1);
			}
			else
			{
				my_effect[i].parent=eff_parent;
				my_effect[i].localPosition=pos;
				my_effect[i].localRotation=reset_rot;
				my_effect[i].localScale=new Vector3(1,1,1);
			}
			
			if (follow_mode == "not_follow")
			{
 				my_effect[i].parent = null;
			}
			else if (follow_mode == "off_follow")
			{
				my_effect[i].parent = null;
				my_effect_script[i].follow_target=eff_parent;
				
				// A direction other than 1 mirrors on x: pos (2, 1, 0) gives follow_pos (-2, 1, 0)
				// and an x scale of -1. The offset is added to eff_parent's world position on
				// every Update.
				if (direction == 1)
				{
					my_effect_script[i].follow_pos=pos;
				}
				else
				{
					my_effect_script[i].follow_pos=new Vector3(-pos.x, pos.y, pos.z);
					my_effect[i].localScale=new Vector3(-1,1,1);
				}		
				my_effect_script[i].follow=true;
			}
			else if (follow_mode == "all_off")
			{
				my_effect[i].parent = null;
			}
			// The frame list must be loaded before set_effect, which takes ani_total from its
			// length.
			change_effect(i, command1, command2, command3, command4, txt_name);
			my_effect_script[i].set_effect("reset");
			my_effect_script[i].work = true;			
			already_work=true;
		}
		else
		{
			i=1; 
			while (i < eff_max)
			{				
				if (!my_effect_script[i].work)
				{
					
					if (play_mode == "loop")
					{
						my_effect_script[i].ani_roop = true;
						my_effect_script[i].ani_roop_limit=false;
						my_effect_script[i].ani_end_time=0;
						
					}
					else if (play_mode == "loop_time")
					{
						my_effect_script[i].ani_roop = true;
						my_effect_script[i].ani_roop_limit=true;
						// Called at 10 s with end_time 3, the effect loops until eff_play sees 13
						// s.
						my_effect_script[i].ani_end_time=Time.timeSinceLevelLoad+end_time;
					}
					else
					{
						my_effect_script[i].ani_roop = false;
						my_effect_script[i].ani_roop_limit=false;
						my_effect_script[i].ani_end_time=0;
					}
					
					if (follow_mode == "all_off")
					{
						my_effect[i].parent=my_transform;
						my_effect[i].position=pos;
						my_effect[i].rotation=reset_rot;
						my_effect[i].localScale=new Vector3(1,1,1);
					}
					else
					{
						my_effect[i].parent=eff_parent;
						my_effect[i].localPosition=pos;
						my_effect[i].localRotation=reset_rot;
						my_effect[i].localScale=new Vector3(1,1,1);
					}
			
					if (follow_mode == "not_follow")
					{
		 				my_effect[i].parent = null;
					}
					else if (follow_mode == "off_follow")
					{
						my_effect[i].parent = null;
						my_effect_script[i].follow_target=eff_parent;
						if (direction == 1)
						{
							my_effect_script[i].follow_pos=pos;
						}
						else
						{
							my_effect_script[i].follow_pos=new Vector3(-pos.x, pos.y, pos.z);
							my_effect[i].localScale=new Vector3(-1,1,1);
						}
						my_effect_script[i].follow=true;
					}
					else if (follow_mode == "all_off")
					{
						my_effect[i].parent = null;
					}
					
					change_effect(i, command1, command2, command3, command4, txt_name);
					my_effect_script[i].set_effect("reset");
					my_effect_script[i].work = true;				
					already_work=true;
					// If every slot from 1 up is busy, the loop ends and nothing is played.
					break;
				}				
				i++;
			}		
		}
	}	
}
