/*
 * Copies its three configured strings into a shared nui_data_bank and raises the work flag for a
 * polling UI script.
 */
using UnityEngine;

public class nui_send_data : MonoBehaviour
{
	public nui_data_bank data_bank;
	
	public string data1;
	public string data2;
	public string data3;
	
	void Start()
	{
		if(data_bank == null) {
			data_bank = GameObject.Find ("nui_data_bank").GetComponent<nui_data_bank>();
		}
	}
	
	public void send_data()
	{
		data_bank.data1 = data1;
		data_bank.data2 = data2;
		data_bank.data3 = data3;
		data_bank.work = true;
	}
}
