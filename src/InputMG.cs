/*
 * Turns the shared PlayerInput direction flags into one direction code and passes it to the player
 * character every frame. Start picks the input type from the InType preference. Update does
 * nothing until Update_PlayerInfo supplies a character.
 */
using UnityEngine;

public class InputMG : MonoBehaviour
{
	bool bFire1 = false;
	bool bSpecialReady = false;

	// Use this for initialization
	
	[SerializeField]
	INPUTTYPE nInputType;
	[SerializeField]
	CharacterBase	characterBase;
	[SerializeField]
	bool	InputCheck;
	[SerializeField]
	DuTimeCheck	InputTime;
	void Start ()
	{
		InputTime = new DuTimeCheck();
		InputTime.Set_timeCount(0f);
		// Only 1 and 2 are mapped; any other stored value keeps the type set in the Inspector.
		int category = PlayerPrefs.GetInt("InType");
		if(category == 1)
			nInputType = INPUTTYPE.type1;
		else if(category == 2)
			nInputType = INPUTTYPE.type2;
	}

	public void Update_PlayerInfo(CharacterBase _base)
	{
		characterBase = _base;
		InputCheck = true;
	}
	// Update is called once per frame
	void Update ()
	{
		if(InputCheck == false)
			return;
		
		switch (nInputType)
		{
			case INPUTTYPE.type1://상,하,좌,우
				INPUT_TYPE1();
				break;
			// type2 has no handling, so no direction is sent in that mode.
			case INPUTTYPE.type2:
				break;
		}
	}

	void Update_SpecialReady(bool _check)
	{
		bSpecialReady = _check;
	}

	void INPUT_TYPE1()
	{
		// Up and down add ±1 and left and right add ±3, giving codes from -4 to 4. For example,
		// up+right is 4, down+left is -4, and no keys or two opposite keys give 0.
		int _size = 0;
		if(PlayerInput._inputData.up)
		{
			_size++;
		}
		if(PlayerInput._inputData.down)
		{
			_size--;
		}
		if (PlayerInput._inputData.left)
		{
			_size-=3;
		}
		if(PlayerInput._inputData.right)
		{
			_size+=3;
		}
		characterBase.Update_Direction(_size);
	}
}
