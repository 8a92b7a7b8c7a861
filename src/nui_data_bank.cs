/*
 * Holds one pending message of three strings, plus a work flag that senders raise and polling UI
 * scripts clear.
 */
using UnityEngine;

public class nui_data_bank : MonoBehaviour
{
	public string data1 = "none";
	public string data2 = "none";
	public string data3 = "none";
	
	public bool work = false;
}
