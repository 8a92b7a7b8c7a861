using UnityEngine;

public class listPopupCloseBtn : MonoBehaviour {

	public string order;
	private nui_data_bank data_bank;

	// Use this for initialization
	void Start () {
		// An object named "nui_data_bank_char" must exist, or GetComponent throws.
		if(data_bank == null){
			data_bank =  GameObject.Find("nui_data_bank_char").GetComponent<nui_data_bank>();
		}
	}

	// Update is called once per frame
	void Update () {

	}

	/// <summary>
	/// A click posts a "popup" request carrying this button's order.
	/// </summary>
	void OnClick(){
		this.data_bank.data1 = "popup";
		this.data_bank.data2 = this.order;
		this.data_bank.work = true;
	}
}
