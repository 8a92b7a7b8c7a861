using UnityEngine;

/// <summary>
/// The character lineup: reads the list and slot taps from the "nui_data_bank_char" mailbox.
/// ("insertSlot", slot from 0, id) puts a character in a slot and saves it, ("popup", dialog, id) opens
/// conditionDlg, normalCharInfoDlg, greatCharInfoDlg or lockDlg (any other name closes them), "none"
/// ends the select mode.
/// </summary>
public class lobby_character_manager : MonoBehaviour
{
	public enum SELECTSTATE
	{
		NONE,
		SELECTMODE
	}

	// Set by a tap on an empty slot; currentSlotNumber is that slot, from 1.
	public static SELECTSTATE	selectState		= SELECTSTATE.NONE;
	public static int			currentSlotNumber;

	public lobby_total_manager		total_manager;
	public nui_data_bank			data_bank;
	public ResourceMgr				resourceMgr;
	public nui_tween3_exchanger		currentCharacterCover;		// shown while a slot waits for a character
	public dogam_ui_eventer			dogam_event;

	// The slots in slot order ("..._1" first), the rows of the character list and the grid that lays them out.
	public CharacterLineUpItem[]	lineup_slots;
	public CharacterListItem[]		list_items;
	public UIWrapContent2			list_grid;

	public charConditionDlg			conditionDlg;
	public normalCharacterInfoDlg	normalCharInfoDlg;
	public greatCharacterInfoDlg	greatCharInfoDlg;
	public GameObject				lockDlg;

	void Start ()
	{
		if(data_bank == null)
		{
			data_bank = GameObject.Find("nui_data_bank_char").GetComponent<nui_data_bank>();
		}
		// The mode is static, so a new lobby starts out of it.
		selectState = SELECTSTATE.NONE;

		for(int i = 0; i < lineup_slots.Length && i < GlobalData2.playerInfo.currentCharacters.Count; i++)
		{
			lineup_slots[i].SetCharacter(GlobalData2.playerInfo.currentCharacters[i]);
		}
		// The list is filled: lay it out, as ScrollViewUI does its grid.
		list_grid.Reposition();
	}

	void Update ()
	{
		if(data_bank.work)
		{
			data_bank.work = false;

			if(data_bank.data1 == "insertSlot")
			{
				int slot = int.Parse(data_bank.data2);
				string id = data_bank.data3;

				total_manager.soundMgr.PlaySound("3_Button");
				lineup_slots[slot].SetCharacter(id);
				GlobalData2.playerInfo.currentCharacters[slot] = id;
				ES2.Save<string>(id, "currentCharacters_" + (slot + 1).ToString());

				if(currentCharacterCover.t_alpha.value != 0f)
				{
					currentCharacterCover.exchage_02();
				}
				dogam_event.empty_img[slot].exchage_02();
			}
			else if(data_bank.data1 == "popup")
			{
				total_manager.soundMgr.PlaySound("3_Button");
				popup_order(data_bank.data2, data_bank.data3);
			}
			else if(data_bank.data1 == "none")
			{
				selectState = SELECTSTATE.NONE;
				if(currentCharacterCover.t_alpha.value != 0f)
				{
					currentCharacterCover.exchage_02();
				}
			}
		}
	}

	void popup_order (string order, string id)
	{
		conditionDlg.gameObject.SetActive(false);
		normalCharInfoDlg.gameObject.SetActive(false);
		greatCharInfoDlg.gameObject.SetActive(false);
		lockDlg.SetActive(false);

		if(order != "conditionDlg" && order != "normalCharInfoDlg" && order != "greatCharInfoDlg" && order != "lockDlg")
		{
			return;
		}

		GameCharacterInfo info = GlobalData2.characters[id];
		// The pictures are the ones of the character's cell in the list.
		CharacterListItemParts parts = find_parts(id);

		if(order == "conditionDlg")
		{
			conditionDlg.characterName.text = info.nickName;
			conditionDlg.TextLabel.text = info.required;
			if(parts != null)
			{
				conditionDlg.characterImage.spriteName = parts.character.spriteName;
				conditionDlg.medalImage.spriteName = parts.gradeMark.spriteName;
			}
			conditionDlg.gameObject.SetActive(true);
		}
		else if(order == "normalCharInfoDlg")
		{
			normalCharInfoDlg.characterLabel.text = info.nickName;
			normalCharInfoDlg.characterInfoLabel.text = info.info;
			normalCharInfoDlg.currentImage.enabled = info.state == GameCharacterInfo.HOLDSTATE.LINEUP;
			if(parts != null)
			{
				normalCharInfoDlg.characterImage.spriteName = parts.character.spriteName;
				normalCharInfoDlg.medalImage.spriteName = parts.gradeMark.spriteName;
			}
			normalCharInfoDlg.gameObject.SetActive(true);
		}
		else if(order == "greatCharInfoDlg")
		{
			greatCharInfoDlg.characterName.text = info.nickName;
			greatCharInfoDlg.characterInfoLabel.text = info.info;
			greatCharInfoDlg.characterStatusLabel.text = info.status;
			greatCharInfoDlg.currentImage.enabled = info.state == GameCharacterInfo.HOLDSTATE.LINEUP;
			if(parts != null)
			{
				greatCharInfoDlg.characterImage.spriteName = parts.character.spriteName;
				greatCharInfoDlg.medalImage.spriteName = parts.gradeMark.spriteName;
			}
			greatCharInfoDlg.gameObject.SetActive(true);
		}
		else
		{
			lockDlg.SetActive(true);
		}
	}

	CharacterListItemParts find_parts (string id)
	{
		for(int i = 0; i < list_items.Length; i++)
		{
			for(int j = 0; j < list_items[i].parts.Length; j++)
			{
				if(list_items[i].parts[j].id == id)
				{
					return list_items[i].parts[j];
				}
			}
		}
		return null;
	}

	/// <summary>
	/// Puts the white cover on the list cells of the characters in the lineup, and takes it off the others.
	/// </summary>
	public void UpdateList ()
	{
		for(int i = 0; i < list_items.Length; i++)
		{
			for(int j = 0; j < list_items[i].parts.Length; j++)
			{
				CharacterListItemParts parts = list_items[i].parts[j];
				if(!GlobalData2.characters.ContainsKey(parts.id))
				{
					continue;
				}
				bool lineup = GlobalData2.characters[parts.id].state == GameCharacterInfo.HOLDSTATE.LINEUP;
				if(lineup && parts.white_cover.last_play_ex != 1)
				{
					parts.white_cover.exchage_01();
				}
				else if(!lineup && parts.white_cover.last_play_ex == 1)
				{
					parts.white_cover.exchage_02();
				}
			}
		}
	}
}
