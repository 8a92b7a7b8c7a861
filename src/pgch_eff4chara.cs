/*
 * Turns effect requests posted by an animation player into calls on an effect manager, and ties a
 * character's depth to its vertical position. Each frame, Update checks a flag on aniplayer; when
 * it is set, Update clears it, passes the pending key string to play_eff, then resets the key to
 * "none". play_eff picks one of five lookup methods by chara_type. Each method compares the key
 * against fixed strings and calls eff_manager.call_effect with an anchor transform, a local offset
 * and a set of string labels; keys a table does not list do nothing. Separately, FixedUpdate
 * rewrites chara_trans's z from my_transform's y.
 */
using UnityEngine;

// 4방향 캐릭터의 이펙트를 뿌려주도록 하는 함수

public class pgch_eff4chara : MonoBehaviour {

	/// <summary>
	/// Source of effect requests: Update reads and clears its eff_call and eff_data. The monster
	/// tables also read its skin_changer and write its skin2_on and now_skin_change.
	/// </summary>
	public pgch_aniplayer aniplayer;
	/// <summary>
	/// Anchor for most effects, so their offsets are relative to it. FixedUpdate also overwrites
	/// its z on every call.
	/// </summary>
	public Transform chara_trans;
	/// <summary>
	/// Receives every call_effect request. The one exception is the shield_off key, which calls its
	/// off_loop_eff instead.
	/// </summary>
	public eff_manager eff_manager;
	/// <summary>
	/// Selects the lookup table in play_eff: 1 is call_eff, 2 is call_eff_mon1, 3 is
	/// call_eff_tower1, 4 is call_eff_magic1 and 5 is call_eff_mon2. Any other value, such as 0,
	/// also falls back to call_eff.
	/// </summary>
	public int chara_type = 1;

	/// <summary>
	/// Its y drives chara_trans's depth in FixedUpdate. It is also the anchor for all swordeff
	/// effects in call_eff.
	/// </summary>
	public Transform my_transform;
	
	/// <summary>
	/// Base depth that FixedUpdate adds my_transform's y to. For example, with -200 and y = 3.5,
	/// chara_trans gets z = -196.5; a lower y gives a smaller z.
	/// </summary>
	public float z_origin = -200.0f;


	// Update is called once per frame
	void Update () 
	
	{
		// eff_data is a single string, so only the last key written before this frame's Update is
		// played. The flag is cleared before dispatch, so a key that no table matches is still
		// consumed and dropped.
		if (aniplayer.eff_call)
		{
			// Clearing the flag first means play_eff runs at most once per raised flag, even if
			// the lookup ends up doing nothing.
			aniplayer.eff_call = false;
			play_eff(aniplayer.eff_data);
			// "none" matches no key in any table. If eff_call is raised again without new data,
			// the old key does not replay.
			aniplayer.eff_data = "none";
			
		}
	}


	void FixedUpdate()
	{
		// Only z changes; x and y are written back as they were. Because this runs in FixedUpdate,
		// the depth follows my_transform at the fixed physics rate rather than once per rendered
		// frame. Example: my_transform y = -1 gives z = -201 with the default z_origin.
		chara_trans.position = new Vector3(chara_trans.position.x, chara_trans.position.y, z_origin + my_transform.position.y);
	}

	/// <summary>
	/// Public, so other code can trigger an effect directly, bypassing the aniplayer flag. The same
	/// key means different things per table. For instance, "slide_1_0" gives a melee slide for type
	/// 1 but a cannon effect for type 3.
	/// </summary>
	public void play_eff(string data)
	{
		// The order of the checks does not matter because each tests a distinct value; the final
		// else makes call_eff the default for unlisted types.
		if (chara_type == 1)
			call_eff(data);
		else if (chara_type == 2)
			call_eff_mon1(data);
		else if (chara_type == 3)
			call_eff_tower1(data);
		else if (chara_type == 4)
			call_eff_magic1(data);
		else if (chara_type == 5)
			call_eff_mon2(data);
		else
			call_eff(data);

	}

	/// <summary>
	/// Lookup table for type 1 and for any unlisted chara_type, and the largest of the five. Keys
	/// are an action prefix plus a suffix (0, 45, 90, m45, m90, and l variants of these). The
	/// suffix picks both the offset and the eff_txt_ label passed on. Slide, hit, whirl and status
	/// keys anchor to chara_trans; the swordeff keys anchor to my_transform.
	/// </summary>
	void call_eff(string data)
	{	
		if (data == "slide_1_0")
		{
			// The z offset of -0.001 puts the effect a hair below the anchor's own z. The slide_1
			// entries pass "big_360" and "in_follow", while the later slide_whirl and slide_4
			// entries pass "off_follow".
			eff_manager.call_effect(chara_trans, new Vector3(0.05f, 0.4f, -0.001f), "melee", "slide", "updown", "big_360", "eff_txt_0", "normal", 0.0f, "in_follow");	
		}
		
		else if (data == "slide_1_45")
		{
			eff_manager.call_effect(chara_trans, new Vector3(0.05f, 0.43f, -0.001f), "melee", "slide", "updown", "big_360", "eff_txt_45", "normal", 0.0f, "in_follow");	
		}
		
		else if (data == "slide_1_90")
		{
			eff_manager.call_effect(chara_trans, new Vector3(0.0f, 0.5f, -0.001f), "melee", "slide", "updown", "big_360", "eff_txt_90", "normal", 0.0f, "in_follow");	
		}
		
		else if (data == "slide_1_m45")
		{
			eff_manager.call_effect(chara_trans, new Vector3(0.05f, 0.3f, -0.001f), "melee", "slide", "updown", "big_360", "eff_txt_m45", "normal", 0.0f, "in_follow");	
		}
		
		else if (data == "slide_1_m90")
		{
			eff_manager.call_effect(chara_trans, new Vector3(0.0f, 0.25f, -0.001f), "melee", "slide", "updown", "big_360", "eff_txt_m90", "normal", 0.0f, "in_follow");	
		}
		
		else if (data == "hit_1_0")
		{	
			// The hit_1 offsets and labels here match those in every other table. A change to one
			// hit entry has to be repeated in all five methods to keep the types consistent.
			eff_manager.call_effect(chara_trans, new Vector3(0.2f, 0.4f, -0.001f), "hit", "basic", "boom", "normal", "eff_txt_0", "normal", 0.0f, "in_follow");	
		}
		else if (data == "hit_1_45")
		{	
			eff_manager.call_effect(chara_trans, new Vector3(0.15f, 0.55f, -0.001f), "hit", "basic", "boom", "normal", "eff_txt_45", "normal", 0.0f, "in_follow");	
		}
		
		else if (data == "hit_1_90")
		{	
			eff_manager.call_effect(chara_trans, new Vector3(0.0f, 0.6f, -0.001f), "hit", "basic", "boom", "normal", "eff_txt_90", "normal", 0.0f, "in_follow");	
		}
		
		else if (data == "hit_1_m45")
		{	
			eff_manager.call_effect(chara_trans, new Vector3(0.15f, 0.2f, -0.001f), "hit", "basic", "boom", "normal", "eff_txt_m45", "normal", 0.0f, "in_follow");	
		}
		
		else if (data == "hit_1_m90")
		{	
			eff_manager.call_effect(chara_trans, new Vector3(0.0f, 0.1f, -0.001f), "hit", "basic", "boom", "normal", "eff_txt_m90", "normal", 0.0f, "in_follow");	
		}
		
		else if (data == "swordeff_1_0")
		{
			// Sword effects anchor to my_transform, so their z cannot rely on a fixed small
			// offset. Instead it is chara_trans.localPosition.z minus 0.001, read once at the
			// moment of the call. Nothing in this class updates it afterwards as FixedUpdate moves
			// chara_trans.
			eff_manager.call_effect(my_transform, new Vector3(0.55f, -0.2f, chara_trans.localPosition.z - 0.001f), "melee", "effsword", "90", "slash", "eff_txt_0", "normal", 0f, "in_follow");
		}
		
		else if (data == "swordeff_1_45")
		{
			eff_manager.call_effect(my_transform, new Vector3(0.74f, 0.3f, chara_trans.localPosition.z - 0.001f), "melee", "effsword", "90", "slash", "eff_txt_45", "normal", 0f, "in_follow");
		}
		
		else if (data == "swordeff_1_90")
		{
			// Same offset (0.5, 0.8) as swordeff_1_l90 further down; only the eff_txt_ label
			// differs.
			eff_manager.call_effect(my_transform, new Vector3(0.5f, 0.8f, chara_trans.localPosition.z - 0.001f), "melee", "effsword", "90", "slash", "eff_txt_90", "normal", 0f, "in_follow");
		}
		else if (data == "swordeff_1_m45")
		{
			eff_manager.call_effect(my_transform, new Vector3(0.03f, -0.42f, chara_trans.localPosition.z - 0.001f), "melee", "effsword", "90", "slash", "eff_txt_m45", "normal", 0f, "in_follow");
		}
		else if (data == "swordeff_1_m90")
		{
			// Shares its offset (-0.48, -0.25) with swordeff_1_lm90, again with a different label.
			eff_manager.call_effect(my_transform, new Vector3(-0.48f, -0.25f, chara_trans.localPosition.z - 0.001f), "melee", "effsword", "90", "slash", "eff_txt_m90", "normal", 0f, "in_follow");
		}
		else if (data == "swordeff_1_l0")
		{
			eff_manager.call_effect(my_transform, new Vector3(-0.5f, 0.8f, chara_trans.localPosition.z - 0.001f), "melee", "effsword", "90", "slash", "eff_txt_l0", "normal", 0f, "in_follow");
		}
		else if (data == "swordeff_1_l45")
		{
			eff_manager.call_effect(my_transform, new Vector3(0.0f, 0.98f, chara_trans.localPosition.z - 0.001f), "melee", "effsword", "90", "slash", "eff_txt_l45", "normal", 0f, "in_follow");
		}
		else if (data == "swordeff_1_l90")
		{
			eff_manager.call_effect(my_transform, new Vector3(0.5f, 0.8f, chara_trans.localPosition.z - 0.001f), "melee", "effsword", "90", "slash", "eff_txt_l90", "normal", 0f, "in_follow");	
		}
		
		else if (data == "swordeff_1_lm45")
		{
			eff_manager.call_effect(my_transform, new Vector3(-0.75f, 0.28f, chara_trans.localPosition.z - 0.001f), "melee", "effsword", "90", "slash", "eff_txt_lm45", "normal", 0f, "in_follow");
		}
		
		else if (data == "swordeff_1_lm90")
		{
			eff_manager.call_effect(my_transform, new Vector3(-0.48f, -0.25f, chara_trans.localPosition.z - 0.001f), "melee", "effsword", "90", "slash", "eff_txt_lm90", "normal", 0f, "in_follow");
		}
		
		else if (data == "swordeff_2_0")
		{
			// The swordeff_2 keys each spawn two slashes in one request by making two calls with
			// different offsets and labels. The pairs are drawn from the swordeff_1 offsets.
			eff_manager.call_effect(my_transform, new Vector3(0.55f, -0.2f, chara_trans.localPosition.z - 0.001f), "melee", "effsword", "90", "slash", "eff_txt_0", "normal", 0f, "in_follow");
			eff_manager.call_effect(my_transform, new Vector3(-0.5f, 0.8f, chara_trans.localPosition.z - 0.001f), "melee", "effsword", "90", "slash", "eff_txt_l0", "normal", 0f, "in_follow");
		}
		
		else if (data == "swordeff_2_45")
		{
			eff_manager.call_effect(my_transform, new Vector3(0.74f, 0.3f, chara_trans.localPosition.z - 0.001f), "melee", "effsword", "90", "slash", "eff_txt_45", "normal", 0f, "in_follow");
			eff_manager.call_effect(my_transform, new Vector3(-0.75f, 0.28f, chara_trans.localPosition.z - 0.001f), "melee", "effsword", "90", "slash", "eff_txt_lm45", "normal", 0f, "in_follow");
		}
		
		else if (data == "swordeff_2_90")
		{
						// Together with the next call, this is the pair (90 then m90) that
						// swordeff_2_m90, swordeff_2_l90 and swordeff_2_lm90 also produce, so all
						// four keys give the same result.
						eff_manager.call_effect(my_transform, new Vector3(0.5f, 0.8f, chara_trans.localPosition.z - 0.001f), "melee", "effsword", "90", "slash", "eff_txt_90", "normal", 0f, "in_follow");
			eff_manager.call_effect(my_transform, new Vector3(-0.48f, -0.25f, chara_trans.localPosition.z - 0.001f), "melee", "effsword", "90", "slash", "eff_txt_m90", "normal", 0f, "in_follow");
		}
		
		else if (data == "swordeff_2_m45")
		{
			// The pair m45 then l45 used here is also what swordeff_2_l45 produces.
			eff_manager.call_effect(my_transform, new Vector3(0.03f, -0.42f, chara_trans.localPosition.z - 0.001f), "melee", "effsword", "90", "slash", "eff_txt_m45", "normal", 0f, "in_follow");
			eff_manager.call_effect(my_transform, new Vector3(0.0f, 0.98f, chara_trans.localPosition.z - 0.001f), "melee", "effsword", "90", "slash", "eff_txt_l45", "normal", 0f, "in_follow");
		}
		
		else if (data == "swordeff_2_m90")
		{
			// Identical to the swordeff_2_90 pair above.
			eff_manager.call_effect(my_transform, new Vector3(0.5f, 0.8f, chara_trans.localPosition.z - 0.001f), "melee", "effsword", "90", "slash", "eff_txt_90", "normal", 0f, "in_follow");
			eff_manager.call_effect(my_transform, new Vector3(-0.48f, -0.25f, chara_trans.localPosition.z - 0.001f), "melee", "effsword", "90", "slash", "eff_txt_m90", "normal", 0f, "in_follow");
		}
		
		else if (data == "swordeff_2_l0")
		{
			// Identical to the swordeff_2_0 pair: the 0 and l0 slashes.
			eff_manager.call_effect(my_transform, new Vector3(0.55f, -0.2f, chara_trans.localPosition.z - 0.001f), "melee", "effsword", "90", "slash", "eff_txt_0", "normal", 0f, "in_follow");
			eff_manager.call_effect(my_transform, new Vector3(-0.5f, 0.8f, chara_trans.localPosition.z - 0.001f), "melee", "effsword", "90", "slash", "eff_txt_l0", "normal", 0f, "in_follow");
		}
		
		else if (data == "swordeff_2_l45")
		{
			// Identical to the swordeff_2_m45 pair.
			eff_manager.call_effect(my_transform, new Vector3(0.03f, -0.42f, chara_trans.localPosition.z - 0.001f), "melee", "effsword", "90", "slash", "eff_txt_m45", "normal", 0f, "in_follow");
			eff_manager.call_effect(my_transform, new Vector3(0.0f, 0.98f, chara_trans.localPosition.z - 0.001f), "melee", "effsword", "90", "slash", "eff_txt_l45", "normal", 0f, "in_follow");
		}
		
		else if (data == "swordeff_2_l90")
		{
			// Identical to the swordeff_2_90 pair.
			eff_manager.call_effect(my_transform, new Vector3(0.5f, 0.8f, chara_trans.localPosition.z - 0.001f), "melee", "effsword", "90", "slash", "eff_txt_90", "normal", 0f, "in_follow");
			eff_manager.call_effect(my_transform, new Vector3(-0.48f, -0.25f, chara_trans.localPosition.z - 0.001f), "melee", "effsword", "90", "slash", "eff_txt_m90", "normal", 0f, "in_follow");
		}
		
		else if (data == "swordeff_2_lm45")
		{
			// Identical to the swordeff_2_45 pair: the 45 and lm45 slashes.
			eff_manager.call_effect(my_transform, new Vector3(0.74f, 0.3f, chara_trans.localPosition.z - 0.001f), "melee", "effsword", "90", "slash", "eff_txt_45", "normal", 0f, "in_follow");
			eff_manager.call_effect(my_transform, new Vector3(-0.75f, 0.28f, chara_trans.localPosition.z - 0.001f), "melee", "effsword", "90", "slash", "eff_txt_lm45", "normal", 0f, "in_follow");
		}
		
		else if (data == "swordeff_2_lm90")
		{
			// Identical to the swordeff_2_90 pair.
			eff_manager.call_effect(my_transform, new Vector3(0.5f, 0.8f, chara_trans.localPosition.z - 0.001f), "melee", "effsword", "90", "slash", "eff_txt_90", "normal", 0f, "in_follow");
			eff_manager.call_effect(my_transform, new Vector3(-0.48f, -0.25f, chara_trans.localPosition.z - 0.001f), "melee", "effsword", "90", "slash", "eff_txt_m90", "normal", 0f, "in_follow");
		}
		
		
		else if (data == "slide_whirl_0")
		{
			// Every slide_whirl entry uses the same offset (0, 0.25) and "whirl" label. Only the
			// eff_txt_ label varies with the suffix.
			eff_manager.call_effect(chara_trans, new Vector3(0.0f, 0.25f, -0.001f), "melee", "slide", "updown", "whirl", "eff_txt_0", "normal", 0.0f, "off_follow");	
		}
		
		else if (data == "slide_whirl_45")
		{
			eff_manager.call_effect(chara_trans, new Vector3(0.0f, 0.25f, -0.001f), "melee", "slide", "updown", "whirl", "eff_txt_45", "normal", 0.0f, "off_follow");	
		}
		
		else if (data == "slide_whirl_90")
		{
			eff_manager.call_effect(chara_trans, new Vector3(0.0f, 0.25f, -0.001f), "melee", "slide", "updown", "whirl", "eff_txt_90", "normal", 0.0f, "off_follow");	
		}
		
		else if (data == "slide_whirl_m45")
		{
			eff_manager.call_effect(chara_trans, new Vector3(0.0f, 0.25f, -0.001f), "melee", "slide", "updown", "whirl", "eff_txt_m45", "normal", 0.0f, "off_follow");	
		}
		
		else if (data == "slide_whirl_m90")
		{
			eff_manager.call_effect(chara_trans, new Vector3(0.0f, 0.25f, -0.001f), "melee", "slide", "updown", "whirl", "eff_txt_m90", "normal", 0.0f, "off_follow");	
		}
		
		else if (data == "slide_whirl_l0")
		{
			eff_manager.call_effect(chara_trans, new Vector3(0.0f, 0.25f, -0.001f), "melee", "slide", "updown", "whirl", "eff_txt_l0", "normal", 0.0f, "off_follow");	
		}
		
		else if (data == "slide_whirl_l45")
		{
			eff_manager.call_effect(chara_trans, new Vector3(0.0f, 0.25f, -0.001f), "melee", "slide", "updown", "whirl", "eff_txt_l45", "normal", 0.0f, "off_follow");	
		}
		
		else if (data == "slide_whirl_l90")
		{
			eff_manager.call_effect(chara_trans, new Vector3(0.0f, 0.25f, -0.001f), "melee", "slide", "updown", "whirl", "eff_txt_l90", "normal", 0.0f, "off_follow");	
		}
		
		
		else if (data == "slide_whirl_lm45")
		{
			eff_manager.call_effect(chara_trans, new Vector3(0.0f, 0.25f, -0.001f), "melee", "slide", "updown", "whirl", "eff_txt_lm45", "normal", 0.0f, "off_follow");	
		}
		
		
		else if (data == "slide_whirl_lm90")
		{
			eff_manager.call_effect(chara_trans, new Vector3(0.0f, 0.25f, -0.001f), "melee", "slide", "updown", "whirl", "eff_txt_lm90", "normal", 0.0f, "off_follow");	
		}
		
		else if (data == "slide_4_0")
		{
			// The slide_4 entries mirror the slide_whirl ones, with "half" in place of "whirl".
			// The offset and "off_follow" are the same for all ten.
			eff_manager.call_effect(chara_trans, new Vector3(0.0f, 0.25f, -0.001f), "melee", "slide", "updown", "half", "eff_txt_0", "normal", 0.0f, "off_follow");	
		}
		
		else if (data == "slide_4_45")
		{
			eff_manager.call_effect(chara_trans, new Vector3(0.0f, 0.25f, -0.001f), "melee", "slide", "updown", "half", "eff_txt_45", "normal", 0.0f, "off_follow");	
		}
		
		else if (data == "slide_4_90")
		{
			eff_manager.call_effect(chara_trans, new Vector3(0.0f, 0.25f, -0.001f), "melee", "slide", "updown", "half", "eff_txt_90", "normal", 0.0f, "off_follow");	
		}
		
		else if (data == "slide_4_m45")
		{
			eff_manager.call_effect(chara_trans, new Vector3(0.0f, 0.25f, -0.001f), "melee", "slide", "updown", "half", "eff_txt_m45", "normal", 0.0f, "off_follow");	
		}
		
		else if (data == "slide_4_m90")
		{
			eff_manager.call_effect(chara_trans, new Vector3(0.0f, 0.25f, -0.001f), "melee", "slide", "updown", "half", "eff_txt_m90", "normal", 0.0f, "off_follow");	
		}
		
		else if (data == "slide_4_l0")
		{
			eff_manager.call_effect(chara_trans, new Vector3(0.0f, 0.25f, -0.001f), "melee", "slide", "updown", "half", "eff_txt_l0", "normal", 0.0f, "off_follow");	
		}
		
		else if (data == "slide_4_l45")
		{
			eff_manager.call_effect(chara_trans, new Vector3(0.0f, 0.25f, -0.001f), "melee", "slide", "updown", "half", "eff_txt_l45", "normal", 0.0f, "off_follow");	
		}
		
		else if (data == "slide_4_l90")
		{
			eff_manager.call_effect(chara_trans, new Vector3(0.0f, 0.25f, -0.001f), "melee", "slide", "updown", "half", "eff_txt_l90", "normal", 0.0f, "off_follow");	
		}
		
		
		else if (data == "slide_4_lm45")
		{
			eff_manager.call_effect(chara_trans, new Vector3(0.0f, 0.25f, -0.001f), "melee", "slide", "updown", "half", "eff_txt_lm45", "normal", 0.0f, "off_follow");	
		}
		
		
		else if (data == "slide_4_lm90")
		{
			eff_manager.call_effect(chara_trans, new Vector3(0.0f, 0.25f, -0.001f), "melee", "slide", "updown", "half", "eff_txt_lm90", "normal", 0.0f, "off_follow");	
		}
		
		else if (data == "item_speed")
		{
			// Pickup and status pop-ups sit 2.2 above the anchor at z -20, far in front of the
			// -0.001 used by combat effects, with "off_follow".
			eff_manager.call_effect(chara_trans, new Vector3(0.0f, 2.2f, -20.0f), "sub_effect", "get", "speed", "up", "eff_txt", "normal", 0.0f, "off_follow");
		}
		else if (data == "item_hp")
		{
			// Differs from item_speed only in the third label, "hp" instead of "speed".
			eff_manager.call_effect(chara_trans, new Vector3(0.0f, 2.2f, -20.0f), "sub_effect", "get", "hp", "up", "eff_txt", "normal", 0.0f, "off_follow");
		}
		else if (data == "exit_speed")
		{
			// Shares item_speed's labels except for the fourth, "exit" instead of "up".
			eff_manager.call_effect(chara_trans, new Vector3(0.0f, 2.2f, -20.0f), "sub_effect", "get", "speed", "exit", "eff_txt", "normal", 0.0f, "off_follow");
		}
		else if (data == "mon_find")
		{
			eff_manager.call_effect(chara_trans, new Vector3(0.0f, 2.2f, -20.0f), "sub_effect", "monster", "action", "find", "eff_txt", "normal", 0.0f, "off_follow");
		}
		else if (data == "shield_on")
		{
			// This is the only request in this class that passes "loop" instead of "normal" as the
			// sixth argument. The shield_off key below is the one that ends it.
			eff_manager.call_effect(chara_trans, new Vector3(0.0f, 0.86f, -0.001f), "sub_effect", "magic", "shield", "normal", "eff_txt", "loop", 0.0f, "off_follow");
		}
		else if (data == "shield_off")
		{
			// Passes no argument, so what gets stopped is decided entirely inside eff_manager, not
			// by this key.
			eff_manager.off_loop_eff();
		}
		else if (data == "exit_area")
		{
			// Reuses the shield labels with the "normal2" variant and "normal" rather than "loop",
			// so it needs no matching off call.
			eff_manager.call_effect(chara_trans, new Vector3(0.0f, 0.3f, -0.001f), "sub_effect", "magic", "shield", "normal2", "eff_txt", "normal", 0.0f, "in_follow");	
		}
		
		// 공통 효과
		else if (data == "stun")
		{	
			// The stun entry appears in all five tables with the same offset (0, 0.8) and labels.
			eff_manager.call_effect(chara_trans, new Vector3(0.0f, 0.8f, -0.001f), "hit", "basic", "stun", "normal", "eff_txt", "normal", 0.0f, "in_follow");	
		}
		
	}

	/// <summary>
	/// Table for chara_type 2. The slide_1 keys use the "normal" label instead of "big_360" and
	/// have their own offsets. Keys for swords, whirl, slide_4, items and shield are not listed
	/// here, so for type 2 they do nothing.
	/// </summary>
	void call_eff_mon1(string data)
	{
		if (data == "slide_1_0")
		{
			eff_manager.call_effect(chara_trans, new Vector3(0.4f, 0.4f, -0.001f), "melee", "slide", "updown", "normal", "eff_txt_0", "normal", 0.0f, "in_follow");	
		}
		
		else if (data == "slide_1_45")
		{
			eff_manager.call_effect(chara_trans, new Vector3(0.3f, 0.6f, -0.001f), "melee", "slide", "updown", "normal", "eff_txt_45", "normal", 0.0f, "in_follow");	
		}
		
		else if (data == "slide_1_90")
		{
			eff_manager.call_effect(chara_trans, new Vector3(0.0f, 0.75f, -0.001f), "melee", "slide", "updown", "normal", "eff_txt_90", "normal", 0.0f, "in_follow");	
		}
		
		else if (data == "slide_1_m45")
		{
			eff_manager.call_effect(chara_trans, new Vector3(0.3f, 0.1f, -0.001f), "melee", "slide", "updown", "normal", "eff_txt_m45", "normal", 0.0f, "in_follow");	
		}
		
		else if (data == "slide_1_m90")
		{
			// The only slide offset here with a negative y, placing the effect slightly below the
			// anchor.
			eff_manager.call_effect(chara_trans, new Vector3(0.0f, -0.05f, -0.001f), "melee", "slide", "updown", "normal", "eff_txt_m90", "normal", 0.0f, "in_follow");	
		}
		
		else if (data == "hit_1_0")
		{	
			eff_manager.call_effect(chara_trans, new Vector3(0.2f, 0.4f, -0.001f), "hit", "basic", "boom", "normal", "eff_txt_0", "normal", 0.0f, "in_follow");	
		}
		else if (data == "hit_1_45")
		{	
			eff_manager.call_effect(chara_trans, new Vector3(0.15f, 0.55f, -0.001f), "hit", "basic", "boom", "normal", "eff_txt_45", "normal", 0.0f, "in_follow");	
		}
		
		else if (data == "hit_1_90")
		{	
			eff_manager.call_effect(chara_trans, new Vector3(0.0f, 0.6f, -0.001f), "hit", "basic", "boom", "normal", "eff_txt_90", "normal", 0.0f, "in_follow");	
		}
		
		else if (data == "hit_1_m45")
		{	
			eff_manager.call_effect(chara_trans, new Vector3(0.15f, 0.2f, -0.001f), "hit", "basic", "boom", "normal", "eff_txt_m45", "normal", 0.0f, "in_follow");	
		}
		
		else if (data == "hit_1_m90")
		{	
			eff_manager.call_effect(chara_trans, new Vector3(0.0f, 0.1f, -0.001f), "hit", "basic", "boom", "normal", "eff_txt_m90", "normal", 0.0f, "in_follow");	
		}
		
		
		// 공통 이펙트
		else if (data == "mon_find")
		{
			// Same labels and 2.2 height as the mon_find entries in the type 1, 3 and 4 tables;
			// only call_eff_mon2 uses a different height.
			eff_manager.call_effect(chara_trans, new Vector3(0.0f, 2.2f, -20.0f), "sub_effect", "monster", "action", "find", "eff_txt", "normal", 0.0f, "off_follow");
		}
		
		
		else if (data == "mon_spawn")
		{	
			// Uses the same summon effect and offset as the two skin-change keys below, so all
			// three look the same on screen.
			eff_manager.call_effect(chara_trans, new Vector3(0.0f, 0.3f, -0.001f), "sub_effect", "magic", "summon", "normal", "eff_txt", "normal", 0.0f, "in_follow");	
		}
		
		else if (data == "mon_skin1")
		{
			// When skin_changer is false, the key is consumed without any effect or state change.
			// When it is true, skin2_on is written before now_skin_change is raised, so the target
			// skin is set by the time the change flag is seen.
			if (aniplayer.skin_changer)
			{
				eff_manager.call_effect(chara_trans, new Vector3(0.0f, 0.3f, -0.001f), "sub_effect", "magic", "summon", "normal", "eff_txt", "normal", 0.0f, "in_follow");
				aniplayer.skin2_on = false;
				aniplayer.now_skin_change = true;
			}
		}
		else if (data == "mon_skin2")
		{
			// The doubled test is the same as testing skin_changer once. Unlike mon_skin1, this
			// key sets skin2_on to true.
			if (aniplayer.skin_changer && aniplayer.skin_changer)
			{
				eff_manager.call_effect(chara_trans, new Vector3(0.0f, 0.3f, -0.001f), "sub_effect", "magic", "summon", "normal", "eff_txt", "normal", 0.0f, "in_follow");
				aniplayer.skin2_on = true;
				aniplayer.now_skin_change = true;
			}
		}

		// 공통 효과
		else if (data == "stun")
		{	
			// Same stun request as in every other table.
			eff_manager.call_effect(chara_trans, new Vector3(0.0f, 0.8f, -0.001f), "hit", "basic", "stun", "normal", "eff_txt", "normal", 0.0f, "in_follow");	
		}
		
	}

	/// <summary>
	/// Table for chara_type 5, written as a switch on the key. It covers the same keys as
	/// call_eff_mon1, but mon_find sits higher and the slide keys have no effect.
	/// </summary>
	void call_eff_mon2(string data)
	{
		switch (data)
		{

		// The five slide_1 cases only break, so these keys are matched and then dropped, just as
		// an unknown key would be.
		case "slide_1_0":
			break;
		case "slide_1_45":
			break;
		case "slide_1_90":
			break;
		case "slide_1_m45":
			break;
		case "slide_1_m90":
			break;
		case "hit_1_0":
			eff_manager.call_effect(chara_trans, new Vector3(0.2f, 0.4f, -0.001f), "hit", "basic", "boom", "normal", "eff_txt_0", "normal", 0.0f, "in_follow");	
			break;
		case "hit_1_45":
			eff_manager.call_effect(chara_trans, new Vector3(0.15f, 0.55f, -0.001f), "hit", "basic", "boom", "normal", "eff_txt_45", "normal", 0.0f, "in_follow");
			break;
		case "hit_1_90":
			eff_manager.call_effect(chara_trans, new Vector3(0.0f, 0.6f, -0.001f), "hit", "basic", "boom", "normal", "eff_txt_90", "normal", 0.0f, "in_follow");	
			break;
		case "hit_1_m45":
			eff_manager.call_effect(chara_trans, new Vector3(0.15f, 0.2f, -0.001f), "hit", "basic", "boom", "normal", "eff_txt_m45", "normal", 0.0f, "in_follow");	
			break;
		case "hit_1_m90":
			eff_manager.call_effect(chara_trans, new Vector3(0.0f, 0.1f, -0.001f), "hit", "basic", "boom", "normal", "eff_txt_m90", "normal", 0.0f, "in_follow");	
			break;
		case "mon_find": 
			// Uses a height of 4.4, twice the 2.2 that the other tables use for mon_find.
			eff_manager.call_effect(chara_trans, new Vector3(0.0f, 4.4f, -20.0f), "sub_effect", "monster", "action", "find", "eff_txt", "normal", 0.0f, "off_follow");
			break;
		case "mon_spawn":
			eff_manager.call_effect(chara_trans, new Vector3(0.0f, 0.3f, -0.001f), "sub_effect", "magic", "summon", "normal", "eff_txt", "normal", 0.0f, "in_follow");	
			break;
		case "mon_skin1":
			// Same guard and write order as mon_skin1 in call_eff_mon1.
			if (aniplayer.skin_changer)
			{
				eff_manager.call_effect(chara_trans, new Vector3(0.0f, 0.3f, -0.001f), "sub_effect", "magic", "summon", "normal", "eff_txt", "normal", 0.0f, "in_follow");
				aniplayer.skin2_on = false;
				aniplayer.now_skin_change = true;
			}
			break;
		case "mon_skin2":
			// Same as mon_skin2 in call_eff_mon1; this key sets skin2_on to true.
			if (aniplayer.skin_changer && aniplayer.skin_changer)
			{
				eff_manager.call_effect(chara_trans, new Vector3(0.0f, 0.3f, -0.001f), "sub_effect", "magic", "summon", "normal", "eff_txt", "normal", 0.0f, "in_follow");
				aniplayer.skin2_on = true;
				aniplayer.now_skin_change = true;
			}
			break;
		// Same stun request as in every other table.
		case "stun":
			eff_manager.call_effect(chara_trans, new Vector3(0.0f, 0.8f, -0.001f), "hit", "basic", "stun", "normal", "eff_txt", "normal", 0.0f, "in_follow");	
			break;

		}
	}


	/// <summary>
	/// Table for chara_type 3. The slide_1 keys spawn a ranged cannon effect instead of a melee
	/// slide, with offsets specific to this table.
	/// </summary>
	void call_eff_tower1(string data)
	{
		if (data == "slide_1_0")
		{
			eff_manager.call_effect(chara_trans, new Vector3(0.6f, 0.52f, -0.001f), "range", "gun", "cannon", "normal", "eff_txt_0", "normal", 0.0f, "in_follow");	
		}
		
		else if (data == "slide_1_45")
		{
			// This entry and the next use a z offset of +0.001 rather than the -0.001 used
			// everywhere else in this class.
			eff_manager.call_effect(chara_trans, new Vector3(0.43f, 0.9f, 0.001f), "range", "gun", "cannon", "normal", "eff_txt_45", "normal", 0.0f, "in_follow");	
		}
		
		else if (data == "slide_1_90")
		{
			eff_manager.call_effect(chara_trans, new Vector3(0.0f, 1.05f, 0.001f), "range", "gun", "cannon", "normal", "eff_txt_90", "normal", 0.0f, "in_follow");	
		}
		
		else if (data == "slide_1_m45")
		{
			eff_manager.call_effect(chara_trans, new Vector3(0.45f, 0.3f, -0.001f), "range", "gun", "cannon", "normal", "eff_txt_m45", "normal", 0.0f, "in_follow");	
		}
		
		else if (data == "slide_1_m90")
		{
			// The lowest cannon offset, at 0.2 above the anchor for the m90 direction.
			eff_manager.call_effect(chara_trans, new Vector3(0.0f, 0.2f, -0.001f), "range", "gun", "cannon", "normal", "eff_txt_m90", "normal", 0.0f, "in_follow");	
		}
		
		else if (data == "hit_1_0")
		{	
			// The hit entries are unchanged from the other tables.
			eff_manager.call_effect(chara_trans, new Vector3(0.2f, 0.4f, -0.001f), "hit", "basic", "boom", "normal", "eff_txt_0", "normal", 0.0f, "in_follow");	
		}
		else if (data == "hit_1_45")
		{	
			eff_manager.call_effect(chara_trans, new Vector3(0.15f, 0.55f, -0.001f), "hit", "basic", "boom", "normal", "eff_txt_45", "normal", 0.0f, "in_follow");	
		}
		
		else if (data == "hit_1_90")
		{	
			eff_manager.call_effect(chara_trans, new Vector3(0.0f, 0.6f, -0.001f), "hit", "basic", "boom", "normal", "eff_txt_90", "normal", 0.0f, "in_follow");	
		}
		
		else if (data == "hit_1_m45")
		{	
			eff_manager.call_effect(chara_trans, new Vector3(0.15f, 0.2f, -0.001f), "hit", "basic", "boom", "normal", "eff_txt_m45", "normal", 0.0f, "in_follow");	
		}
		
		else if (data == "hit_1_m90")
		{	
			eff_manager.call_effect(chara_trans, new Vector3(0.0f, 0.1f, -0.001f), "hit", "basic", "boom", "normal", "eff_txt_m90", "normal", 0.0f, "in_follow");	
		}
		
		// 공통 이펙트
		else if (data == "mon_find")
		{
			// Only mon_find and stun are handled among the shared keys here. The spawn and skin
			// keys are not listed, so a type 3 character ignores them.
			eff_manager.call_effect(chara_trans, new Vector3(0.0f, 2.2f, -20.0f), "sub_effect", "monster", "action", "find", "eff_txt", "normal", 0.0f, "off_follow");
		}

		// 공통 효과
		else if (data == "stun")
		{	
			// Same stun request as in every other table.
			eff_manager.call_effect(chara_trans, new Vector3(0.0f, 0.8f, -0.001f), "hit", "basic", "stun", "normal", "eff_txt", "normal", 0.0f, "in_follow");	
		}




	}
	

	/// <summary>
	/// Table for chara_type 4. Its five slide_1 keys all make the same summon request at (0, 0.3),
	/// ignoring the direction suffix. It is the same effect that the monster tables use for
	/// mon_spawn.
	/// </summary>
	void call_eff_magic1(string data)
	{
		if (data == "slide_1_0")
		{
			eff_manager.call_effect(chara_trans, new Vector3(0.0f, 0.3f, -0.001f), "sub_effect", "magic", "summon", "normal", "eff_txt", "normal", 0.0f, "in_follow");
		}

		else if (data == "slide_1_45")
		{
			eff_manager.call_effect(chara_trans, new Vector3(0.0f, 0.3f, -0.001f), "sub_effect", "magic", "summon", "normal", "eff_txt", "normal", 0.0f, "in_follow");
		}
		else if (data == "slide_1_90")
		{
			eff_manager.call_effect(chara_trans, new Vector3(0.0f, 0.3f, -0.001f), "sub_effect", "magic", "summon", "normal", "eff_txt", "normal", 0.0f, "in_follow");
		}
		else if (data == "slide_1_m45")
		{
			eff_manager.call_effect(chara_trans, new Vector3(0.0f, 0.3f, -0.001f), "sub_effect", "magic", "summon", "normal", "eff_txt", "normal", 0.0f, "in_follow");
		}
		else if (data == "slide_1_m90")
		{
			eff_manager.call_effect(chara_trans, new Vector3(0.0f, 0.3f, -0.001f), "sub_effect", "magic", "summon", "normal", "eff_txt", "normal", 0.0f, "in_follow");
		}
		else if (data == "hit_1_0")
		{	
			// The hit entries match the other tables, so direction still matters for hits even
			// though it does not for slides here.
			eff_manager.call_effect(chara_trans, new Vector3(0.2f, 0.4f, -0.001f), "hit", "basic", "boom", "normal", "eff_txt_0", "normal", 0.0f, "in_follow");	
		}
		else if (data == "hit_1_45")
		{	
			eff_manager.call_effect(chara_trans, new Vector3(0.15f, 0.55f, -0.001f), "hit", "basic", "boom", "normal", "eff_txt_45", "normal", 0.0f, "in_follow");	
		}
		
		else if (data == "hit_1_90")
		{	
			eff_manager.call_effect(chara_trans, new Vector3(0.0f, 0.6f, -0.001f), "hit", "basic", "boom", "normal", "eff_txt_90", "normal", 0.0f, "in_follow");	
		}
		
		else if (data == "hit_1_m45")
		{	
			eff_manager.call_effect(chara_trans, new Vector3(0.15f, 0.2f, -0.001f), "hit", "basic", "boom", "normal", "eff_txt_m45", "normal", 0.0f, "in_follow");	
		}
		
		else if (data == "hit_1_m90")
		{	
			eff_manager.call_effect(chara_trans, new Vector3(0.0f, 0.1f, -0.001f), "hit", "basic", "boom", "normal", "eff_txt_m90", "normal", 0.0f, "in_follow");	
		}
		
		// 공통 이펙트
		else if (data == "mon_find")
		{
			// As in call_eff_tower1, only mon_find and stun are handled among the shared keys.
			eff_manager.call_effect(chara_trans, new Vector3(0.0f, 2.2f, -20.0f), "sub_effect", "monster", "action", "find", "eff_txt", "normal", 0.0f, "off_follow");
		}
		
		// 공통 효과
		else if (data == "stun")
		{	
			// Same stun request as in every other table.
			eff_manager.call_effect(chara_trans, new Vector3(0.0f, 0.8f, -0.001f), "hit", "basic", "stun", "normal", "eff_txt", "normal", 0.0f, "in_follow");	
		}
	}

}
