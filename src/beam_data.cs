/*
 * Sends idle to beam_control, which plays Default Take on each part.
 */
using UnityEngine;

public class beam_data : MonoBehaviour {
	public beam_control beam_con;
	void idle()
	{
		beam_con.order("idle");
	}
}
