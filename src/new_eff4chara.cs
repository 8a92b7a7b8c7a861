/*
 * Turns a named one-shot effect at a given position into an eff_manager.call_effect request with
 * fixed resource folders, text asset and depth. Every request uses play mode normal, so it takes a
 * free non-loop slot and plays once. Every request also uses follow mode all_off, so pos is a
 * world position and the effect ends up unparented.
 */
using UnityEngine;

public class new_eff4chara : MonoBehaviour {
	public Transform my_trans;
	public Transform eff_trans;
	public eff_manager eff_manager;
	
	public void eff_order(string order, string order2)
	{		
		if (order == "effect")
		{
		}
		else if (order == "buff")
		{			
		}
	}
	
	/// <summary>
	/// order2 is tested against two chains in turn, but each name matches at most one branch, and
	/// unknown names play nothing.
	/// </summary>
	public void special_eff_order(string order, string order2, Vector3 pos)
	{		
		if (order == "effect")
		{
			if (order2 == "small_circle")
			{
				// eff_trans is passed as the parent, but all_off places the effect under the
				// manager instead, so only pos.x, pos.y and the fixed z matter.
				eff_manager.call_effect(eff_trans, new Vector3(pos.x, pos.y, -0.2f), "sub_effect", "monster", "spawn", "small_circle", "eff_txt", "normal", 0, "all_off", 1);
			}
			else if (order2 == "small_bone")
			{
				eff_manager.call_effect(eff_trans, new Vector3(pos.x, pos.y, -20), "sub_effect", "magic", "summon", "small_circle", "eff_txt", "normal", 0, "all_off", 1);
			}
			
			if (order2 == "middle_circle")
			{
				eff_manager.call_effect(eff_trans, new Vector3(pos.x, pos.y, -0.2f), "sub_effect", "monster", "spawn", "middle_circle", "eff_txt", "normal", 0, "all_off", 1);
			}
			else if (order2 == "middle_bone")
			{
				eff_manager.call_effect(eff_trans, new Vector3(pos.x, pos.y, -20), "sub_effect", "magic", "summon", "middle_circle", "eff_txt", "normal", 0, "all_off", 1);
			}			
			else if (order2 == "small_bomber")
			{
				eff_manager.call_effect(eff_trans, new Vector3(pos.x, pos.y, -20), "sub_effect", "magic", "bomber", "small_bomber", "eff_txt", "normal", 0, "all_off", 1);
			}
			else if (order2 == "small_dead")
			{
				// Example: small_dead at (3, 4) spawns at world (3, 4, -15) and uses
				// plan_effect/sub_effect/monster/dead/normal/eff_small as its frame list.
				eff_manager.call_effect(eff_trans, new Vector3(pos.x, pos.y, -15), "sub_effect", "monster", "dead", "normal", "eff_small", "normal", 0, "all_off", 1);
			}
			else if (order2 == "normal_dead")
			{
				eff_manager.call_effect(eff_trans, new Vector3(pos.x, pos.y, -15), "sub_effect", "monster", "dead", "normal", "eff_normal", "normal", 0, "all_off", 1);
			}
			else if (order2 == "big_dead")
			{
				eff_manager.call_effect(eff_trans, new Vector3(pos.x, pos.y, -15), "sub_effect", "monster", "dead", "normal", "eff_big", "normal", 0, "all_off", 1);
			}
			else if (order2 == "small_b_ready_3")
			{
				// The b_ready countdown frames sit 1 unit above pos, at z -30.
				eff_manager.call_effect(eff_trans, new Vector3(pos.x, pos.y + 1.0f, -30), "sub_effect", "monster", "b_ready", "3", "eff_small", "normal", 0, "all_off", 1);
			}
			else if (order2 == "small_b_ready_2")
			{
				eff_manager.call_effect(eff_trans, new Vector3(pos.x, pos.y + 1.0f, -30), "sub_effect", "monster", "b_ready", "2", "eff_small", "normal", 0, "all_off", 1);
			}
			else if (order2 == "small_b_ready_1")
			{
				eff_manager.call_effect(eff_trans, new Vector3(pos.x, pos.y + 1.0f, -30), "sub_effect", "monster", "b_ready", "1", "eff_small", "normal", 0, "all_off", 1);
			}
			else if (order2 == "get_star")
			{
				// The three star effects share the get/star folders and differ by subfolder and
				// text asset.
				eff_manager.call_effect(eff_trans, new Vector3(pos.x, pos.y, -30), "sub_effect", "get", "star", "gold", "eff_txt", "normal", 0, "all_off", 1);
			}
			else if (order2 == "star_on")
			{
				eff_manager.call_effect(eff_trans, new Vector3(pos.x, pos.y, -30), "sub_effect", "get", "star", "on_off", "eff_on", "normal", 0, "all_off", 1);
			}
			else if (order2 == "star_off")
			{
				eff_manager.call_effect(eff_trans, new Vector3(pos.x, pos.y, -30), "sub_effect", "get", "star", "on_off", "eff_off", "normal", 0, "all_off", 1);
			}			
		}
	}
}
