/*
 * Turns a click on a character list entry into a command written to a shared nui_data_bank: data1
 * names the action, data2 its argument and data3 the character id, and work is set true so another
 * component can act on it. What gets written depends on the static
 * lobby_character_manager.selectState and on the character's hold state in GlobalData2.characters.
 */
using UnityEngine;

public class CharacterListItemPartsClick : MonoBehaviour {

    public CharacterListItemParts parts;

    /// <summary>
    /// Looked up once in Start by the object name "nui_data_bank_char"; OnClick writes to it
    /// without a null check.
    /// </summary>
    private nui_data_bank data_bank;
	// Use this for initialization
	void Start () {		
        if (data_bank == null)
        {
            data_bank = GameObject.Find("nui_data_bank_char").GetComponent<nui_data_bank>();
        }
	}
	
	// Update is called once per frame
	void Update () {

	}

    void OnClick()
    {
        // In select mode an owned character is sent as "insertSlot" for the slot chosen in
        // lobby_character_manager; any other state sends "none" with empty arguments. Either way
        // select mode ends below.
        if (lobby_character_manager.selectState == lobby_character_manager.SELECTSTATE.SELECTMODE)
        {
            if (GlobalData2.characters[parts.id].state == GameCharacterInfo.HOLDSTATE.HAVE)
            {
                data_bank.data1 = "insertSlot";
                // currentSlotNumber is one-based and the command carries a zero-based index as
                // text: slot 3 gives "2".
                data_bank.data2 = (lobby_character_manager.currentSlotNumber - 1)+"";                
                data_bank.data3 = parts.id;

                // Once marked LINEUP, a second select-mode click on the same entry no longer
                // matches HAVE and sends "none".
                GlobalData2.characters[parts.id].state = GameCharacterInfo.HOLDSTATE.LINEUP;
                parts.white_cover.exchage_01();
            }
            else
            {
                data_bank.data1 = "none";
                data_bank.data2 = string.Empty;
                data_bank.data3 = string.Empty;
            }
            data_bank.work = true;
            lobby_character_manager.selectState = lobby_character_manager.SELECTSTATE.NONE;
        }
        else if (lobby_character_manager.selectState == lobby_character_manager.SELECTSTATE.NONE)
        {
            // Outside select mode the hold state chooses the popup: HOLD shows conditions, LOCK
            // shows the lock dialog.
            if (GlobalData2.characters[parts.id].state == GameCharacterInfo.HOLDSTATE.HOLD)
            {
                data_bank.data1 = "popup";
                data_bank.data2 = "conditionDlg";
                data_bank.data3 = parts.id;
            }
            else if (GlobalData2.characters[parts.id].state == GameCharacterInfo.HOLDSTATE.HAVE)
            {
                // The third underscore-separated part of the id chooses the dialog; an id with
                // fewer than three parts throws IndexOutOfRangeException.
                if (parts.id.Split('_')[2] == "Normal")
                {
                    data_bank.data1 = "popup";
                    data_bank.data2 = "normalCharInfoDlg";
                    data_bank.data3 = parts.id;
                }
                else
                {
                    data_bank.data1 = "popup";
                    data_bank.data2 = "greatCharInfoDlg";
                    data_bank.data3 = parts.id;
                }
            }
            else if (GlobalData2.characters[parts.id].state == GameCharacterInfo.HOLDSTATE.LINEUP)
            {
                if (parts.id.Split('_')[2] == "Normal")
                {
                    data_bank.data1 = "popup";
                    data_bank.data2 = "normalCharInfoDlg";
                    data_bank.data3 = parts.id;
                }
                else
                {
                    data_bank.data1 = "popup";
                    data_bank.data2 = "greatCharInfoDlg";
                    data_bank.data3 = parts.id;
                }
            }
            else if (GlobalData2.characters[parts.id].state == GameCharacterInfo.HOLDSTATE.LOCK)
            {                
                data_bank.data1 = "popup";
                data_bank.data2 = "lockDlg";
                data_bank.data3 = parts.id;
            }
            data_bank.work = true;
        }          
    }
}
