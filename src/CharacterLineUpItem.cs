/*
 * Acts as one lineup slot in the lobby and shows a character prefab inside itself. Clicking an
 * empty slot enters selection mode if any character is held, or else shows a localized popup.
 * Clicking a filled slot frees that character, saves a fixed id for the slot and clears the
 * visuals. The slot number always comes from the GameObject name. SetCharacter builds or clears
 * the visuals and then calls UpdateList on the manager.
 */
using UnityEngine;

public class CharacterLineUpItem : MonoBehaviour{
	public Transform characterObj;
	public Transform CharacterNameObj;
	public UILabel characterName;
	public nui_data_bank data_bank;
	public lobby_character_manager character_manager;
	/// <summary>
	/// Id currently shown in the slot, set to "empty" after a delete; SetCharacter compares against
	/// it to skip rebuilding the same character.
	/// </summary>
	string currentId;

	public UIWidget get_alpha_widget;

	public player_type1_con ui_characters;

	public GameObject create_eff;

	// Use this for initialization
	void Start () {
	}

	// Update is called once per frame
	void Update () {

	}

	void OnClick()
	{
		character_manager.total_manager.soundMgr.PlaySound("3_Button");
		// A null characterObj marks the slot as empty.
		if(characterObj == null)
		{
			bool anyHeld = false;
			// Scans every character; one in HAVE state is enough to allow selection.
			foreach (var characterInfo in GlobalData2.characters)
			{
				if (characterInfo.Value.state == GameCharacterInfo.HOLDSTATE.HAVE)
					anyHeld = true;
			}

			if(anyHeld)
			{
				lobby_character_manager.selectState = lobby_character_manager.SELECTSTATE.SELECTMODE;
				// The slot number is the second '_'-separated part of the GameObject name, so
				// "Slot_3" gives 3; a name without '_' or with a non-numeric part throws here.
				string[] temp = this.gameObject.name.Split('_');
				lobby_character_manager.currentSlotNumber = int.Parse(temp[1]);
				character_manager.currentCharacterCover.exchage_01();
			}
			else
			{
				// Codes are checked in this order, and any language not matched falls back to
				// English.
				if(GlobalData2.language.Contains("ko_KR"))
					character_manager.total_manager.ShowPopup("앗!", "참가 가능한 친구가 없어요.\n게임을 더 진행해주세요.");
				else if(GlobalData2.language.Contains("ja_JP"))
					character_manager.total_manager.ShowPopup("あれっ！", "参加可能な仲間がいませんよ！");
				else if(GlobalData2.language.Contains("zh_CN"))
					character_manager.total_manager.ShowPopup("哎呀！", "没有能参与的伙伴！");
				else if(GlobalData2.language.Contains("zh_TW"))
					character_manager.total_manager.ShowPopup("啊！", "沒有可以加入的朋友！");
				else
					character_manager.total_manager.ShowPopup("Oops!", "You have no friends to join!");
			}

		}
		else
		{
			lobby_character_manager.selectState = lobby_character_manager.SELECTSTATE.NONE;
			// Puts the removed character back into HAVE state, so the anyHeld scan counts it
			// again.
			GlobalData2.characters[currentId].state = GameCharacterInfo.HOLDSTATE.HAVE;
			string[] temp = this.gameObject.name.Split('_');
			// Slot numbers are 1-based while currentCharacters is 0-based, so slot 3 writes index
			// 2, and the same id is saved under the key "currentCharacters_3".
			GlobalData2.playerInfo.currentCharacters[int.Parse(temp[1])-1] = "Area1_BlackCat_Normal";
			ES2.Save<string>("Area1_BlackCat_Normal", "currentCharacters_" + int.Parse(temp[1]).ToString());
			SetCharacter("delete");
			// exchage_02 runs only while the cover's alpha value is not 0.
			if(character_manager.currentCharacterCover.t_alpha.value != 0f)
			{
				character_manager.currentCharacterCover.exchage_02();
			}
			// Uses the same 0-based index as currentCharacters above.
			character_manager.dogam_event.empty_img[int.Parse(temp[1])-1].exchage_01();
		}
	}

	public void SetCharacter(string id)
	{
		// "delete" is a reserved id that clears the slot instead of loading a character.
		if(id == "delete")
		{
			if(characterObj != null)
			{
				// Calls ui_chara(0) on the current character's component before the references are
				// dropped.
				ui_characters.ui_chara(0);
			}
			ui_characters = null;
			characterObj = null;
			characterName.text = "empty";
			currentId = "empty";
			this.character_manager.UpdateList();
			return;
		}

		// Setting the id already shown does nothing, so no second prefab or effect is spawned.
		if(id == currentId)
			return;

		// Switching to a different character destroys the previous prefab first.
		if(characterObj != null)
		{
			Destroy(characterObj.gameObject);
			characterObj = null;
		}
		// The prefab is looked up by id in the "PNB_Origin_UI" group of resourceMgr.
		GameObject temp_img = Instantiate(character_manager.resourceMgr.Find("PNB_Origin_UI", id)) as GameObject;

		ui_characters = temp_img.GetComponent<player_type1_con>();

		ui_characters.get_alpha = get_alpha_widget;
		ui_characters.get_alpha_bool = true;
		ui_characters.my_mesh.gameObject.layer = 12;

		characterObj = temp_img.transform;
		characterObj.parent = this.transform;
		// The character sits 80 units below the slot centre and is scaled up 70 times on x and y.
		characterObj.localPosition = new Vector3(0, -80, -40 );
		characterObj.localScale = new Vector3(70f, 70f, 1f);

		// A fresh effect is spawned and parented under the slot each time a new character is set.
		GameObject create_ex = Instantiate(create_eff,Vector3.zero, Quaternion.identity) as GameObject;
		create_ex.transform.parent = this.transform;
		create_ex.transform.localPosition = new Vector3(0,-40,-40);
		create_ex.transform.localScale = new Vector3(1,1,1);

		// The id must contain an underscore, or idParts[1] throws.
		string[] idParts = id.Split('_');
		characterName.text = idParts[1];

		// The id must also be a key of GlobalData2.characters, and this label value replaces the
		// one set just above.
		characterName.text = GlobalData2.characters[id].nickName;
		currentId = id;
		this.character_manager.UpdateList();
	}
}
