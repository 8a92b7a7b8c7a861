/*
 * Stores four tween presets for one widget and replays any of them on demand through NGUI's
 * position, alpha, rotation, scale and color tweeners. Each exchage_0N writes that preset's start,
 * end, duration and delay into every tweener whose change_ flag is set, rewinds it, plays it
 * forward and records N in last_play_ex. Presets 1 and 2 also enable or disable the auto_box
 * colliders. Preset 2 can additionally deactivate the game object once its alpha timing has
 * elapsed.
 */
using UnityEngine;
using System.Collections;

public class nui_tween3_exchanger : MonoBehaviour 
{ 
	/// <summary>
	/// When set, exchage_02 starts self_off, which deactivates the object after preset 2's alpha
	/// duration plus delay.
	/// </summary>
	public bool auto_obj_off_ex2;
	/// <summary>
	/// When set, preset 1 enables and preset 2 disables every collider in auto_box. Presets 3 and 4
	/// leave those colliders as they are.
	/// </summary>
	public bool auto_box_onoff;
	public BoxCollider[] auto_box;
	private int i = 0;
	
	/// <summary>
	/// Records the number of the preset played last. self_off checks it, so any later exchange call
	/// cancels a pending deactivation.
	/// </summary>
	public int last_play_ex;
	
	public bool change_position;
	public bool change_alpha;
	public bool change_rotation;
	public bool change_scale;
	public bool change_color;
	
	public TweenPosition t_position;
	public TweenAlpha t_alpha;
	public TweenRotation t_rotation;
	public TweenScale t_scale;
	public TweenColor t_color;
	
	/// <summary>
	/// Vector presets use element 0 as from, element 1 as to, and element 2's x as duration and y
	/// as delay, so each needs three entries. Alpha presets are plain floats and need four entries.
	/// </summary>
	public Vector3[] re_position_01;			//from / to / duration /delay
	public float[] re_alpha_01;
	public Vector3[] re_rotation_01;
	public Vector3[] re_scale_01;
	/// <summary>
	/// Color presets pack r, g, b and a into x, y, z and w.
	/// </summary>
	public Vector4[] re_color_01;
	
	public Vector3[] re_position_02;			//from / to / duration /delay
	public float[] re_alpha_02;
	public Vector3[] re_rotation_02;
	public Vector3[] re_scale_02;
	public Vector4[] re_color_02;
	
	public Vector3[] re_position_03;			//from / to / duration /delay
	public float[] re_alpha_03;
	public Vector3[] re_rotation_03;
	public Vector3[] re_scale_03;
	public Vector4[] re_color_03;
	
	public Vector3[] re_position_04;			//from / to / duration /delay
	public float[] re_alpha_04;
	public Vector3[] re_rotation_04;
	public Vector3[] re_scale_04;
	public Vector4[] re_color_04;
	
	public IEnumerator self_off()
	{
		// This reads re_alpha_02 even when change_alpha is off, so that array needs four entries
		// whenever auto_obj_off_ex2 is used. Example: a duration of 0.3 and a delay of 0.2
		// deactivate the object 0.5 seconds later, unless another preset was played in the
		// meantime.
		yield return new WaitForSeconds(re_alpha_02[2] + re_alpha_02[3]); 
		if(last_play_ex == 2) {
			gameObject.SetActive(false);
		}
	}
    
	/// <summary>
	/// Applies preset 1. Only tweeners whose change_ flag is on are touched, so the references and
	/// arrays for the other tweeners are never read.
	/// </summary>
	public void exchage_01()  
	{ 
		last_play_ex = 1;
		
		if(auto_box_onoff)
		{
			for (i = 0 ; i < auto_box.Length ; i++)
			{
				auto_box[i].enabled = true;
			}
		}
		
		if(change_position)
		{
			t_position.from = re_position_01[0];
			t_position.to = re_position_01[1];
			t_position.duration = re_position_01[2].x;
			t_position.delay = re_position_01[2].y;
			
			// Rewinding before PlayForward restarts the tween from the new from value, even if it
			// already ran or is still running.
			t_position.ResetToBeginning();
	        t_position.PlayForward();
		}
		if(change_alpha)
		{
			t_alpha.from = re_alpha_01[0];
			t_alpha.to = re_alpha_01[1];
			t_alpha.duration = re_alpha_01[2];
			t_alpha.delay = re_alpha_01[3];
			
	        t_alpha.ResetToBeginning();
	        t_alpha.PlayForward();
		}
		if(change_rotation)
		{
			t_rotation.from = re_rotation_01[0];
			t_rotation.to = re_rotation_01[1];
			t_rotation.duration = re_rotation_01[2].x;
			t_rotation.delay = re_rotation_01[2].y;
			
			t_rotation.ResetToBeginning();
	        t_rotation.PlayForward();
		}
		if(change_scale)
		{
			t_scale.from = re_scale_01[0];
			t_scale.to = re_scale_01[1];
			t_scale.duration = re_scale_01[2].x;
			t_scale.delay = re_scale_01[2].y;
			
			t_scale.ResetToBeginning();
	        t_scale.PlayForward();
		}
		if(change_color)
		{
			// The Vector4 values are turned into a Color channel by channel.
			t_color.from = new Color(re_color_01[0].x, re_color_01[0].y, re_color_01[0].z, re_color_01[0].w);
			t_color.to = new Color(re_color_01[1].x, re_color_01[1].y, re_color_01[1].z, re_color_01[1].w);
			t_color.duration = re_color_01[2].x;
			t_color.delay = re_color_01[2].y;
			
			t_color.ResetToBeginning();
	        t_color.PlayForward();
		}
	} 
	
    /// <summary>
    /// Preset 2 disables the auto_box colliders before starting the tweens, so the widget stops
    /// taking clicks as soon as it begins moving.
    /// </summary>
    public void exchage_02()  
	{ 
		last_play_ex = 2;
		
		if(auto_box_onoff)
		{
			for (i = 0 ; i < auto_box.Length ; i++)
			{
				auto_box[i].enabled = false;
			}
		}
		
		if(auto_obj_off_ex2)
		{
			// Starts self_off by name. A previous self_off that is still waiting is not stopped,
			// but it deactivates the object only if last_play_ex is still 2.
			StartCoroutine("self_off");
		}
		
		if(change_position)
		{
			t_position.from = re_position_02[0];
			t_position.to = re_position_02[1];
			t_position.duration = re_position_02[2].x;
			t_position.delay = re_position_02[2].y;
			
			t_position.ResetToBeginning();
	        t_position.PlayForward();
		}
		if(change_alpha)
		{
			t_alpha.from = re_alpha_02[0];
			t_alpha.to = re_alpha_02[1];
			t_alpha.duration = re_alpha_02[2];
			t_alpha.delay = re_alpha_02[3];
			
	        t_alpha.ResetToBeginning();
	        t_alpha.PlayForward();
		}
		if(change_rotation)
		{
			t_rotation.from = re_rotation_02[0];
			t_rotation.to = re_rotation_02[1];
			t_rotation.duration = re_rotation_02[2].x;
			t_rotation.delay = re_rotation_02[2].y;
			
			t_rotation.ResetToBeginning();
	        t_rotation.PlayForward();
		}
		if(change_scale)
		{
			t_scale.from = re_scale_02[0];
			t_scale.to = re_scale_02[1];
			t_scale.duration = re_scale_02[2].x;
			t_scale.delay = re_scale_02[2].y;
			
			t_scale.ResetToBeginning();
	        t_scale.PlayForward();
		}
		if(change_color)
		{
			t_color.from = new Color(re_color_02[0].x, re_color_02[0].y, re_color_02[0].z, re_color_02[0].w);
			t_color.to = new Color(re_color_02[1].x, re_color_02[1].y, re_color_02[1].z, re_color_02[1].w);
			t_color.duration = re_color_02[2].x;
			t_color.delay = re_color_02[2].y;
			
			t_color.ResetToBeginning();
	        t_color.PlayForward();
		}
	} 
	
	/// <summary>
	/// Presets 3 and 4 play only the tweens and do not touch the colliders or self_off.
	/// </summary>
	public void exchage_03()  
	{ 
		last_play_ex = 3;
		
		if(change_position)
		{
			t_position.from = re_position_03[0];
			t_position.to = re_position_03[1];
			t_position.duration = re_position_03[2].x;
			t_position.delay = re_position_03[2].y;
			
			t_position.ResetToBeginning();
	        t_position.PlayForward();
		}
		if(change_alpha)
		{
			t_alpha.from = re_alpha_03[0];
			t_alpha.to = re_alpha_03[1];
			t_alpha.duration = re_alpha_03[2];
			t_alpha.delay = re_alpha_03[3];
			
	        t_alpha.ResetToBeginning();
	        t_alpha.PlayForward();
		}
		if(change_rotation)
		{
			t_rotation.from = re_rotation_03[0];
			t_rotation.to = re_rotation_03[1];
			t_rotation.duration = re_rotation_03[2].x;
			t_rotation.delay = re_rotation_03[2].y;
			
			t_rotation.ResetToBeginning();
	        t_rotation.PlayForward();
		}
		if(change_scale)
		{
			t_scale.from = re_scale_03[0];
			t_scale.to = re_scale_03[1];
			t_scale.duration = re_scale_03[2].x;
			t_scale.delay = re_scale_03[2].y;
			
			t_scale.ResetToBeginning();
	        t_scale.PlayForward();
		}
		if(change_color)
		{
			t_color.from = new Color(re_color_03[0].x, re_color_03[0].y, re_color_03[0].z, re_color_03[0].w);
			t_color.to = new Color(re_color_03[1].x, re_color_03[1].y, re_color_03[1].z, re_color_03[1].w);
			t_color.duration = re_color_03[2].x;
			t_color.delay = re_color_03[2].y;
			
			t_color.ResetToBeginning();
	        t_color.PlayForward();
		}
	} 
	
    public void exchage_04()  
	{ 
		last_play_ex = 4;
		
		if(change_position)
		{
			t_position.from = re_position_04[0];
			t_position.to = re_position_04[1];
			t_position.duration = re_position_04[2].x;
			t_position.delay = re_position_04[2].y;
			
			t_position.ResetToBeginning();
	        t_position.PlayForward();
		}
		if(change_alpha)
		{
			t_alpha.from = re_alpha_04[0];
			t_alpha.to = re_alpha_04[1];
			t_alpha.duration = re_alpha_04[2];
			t_alpha.delay = re_alpha_04[3];
			
	        t_alpha.ResetToBeginning();
	        t_alpha.PlayForward();
		}
		if(change_rotation)
		{
			t_rotation.from = re_rotation_04[0];
			t_rotation.to = re_rotation_04[1];
			t_rotation.duration = re_rotation_04[2].x;
			t_rotation.delay = re_rotation_04[2].y;
			
			t_rotation.ResetToBeginning();
	        t_rotation.PlayForward();
		}
		if(change_scale)
		{
			t_scale.from = re_scale_04[0];
			t_scale.to = re_scale_04[1];
			t_scale.duration = re_scale_04[2].x;
			t_scale.delay = re_scale_04[2].y;
			
			t_scale.ResetToBeginning();
	        t_scale.PlayForward();
		}
		if(change_color)
		{
			t_color.from = new Color(re_color_04[0].x, re_color_04[0].y, re_color_04[0].z, re_color_04[0].w);
			t_color.to = new Color(re_color_04[1].x, re_color_04[1].y, re_color_04[1].z, re_color_04[1].w);
			t_color.duration = re_color_04[2].x;
			t_color.delay = re_color_04[2].y;
			
			t_color.ResetToBeginning();
	        t_color.PlayForward();
		}
	} 
}
