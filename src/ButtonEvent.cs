/*
 * Mirrors an on-screen direction button into the shared PlayerInput state: OnPress records the
 * press, and Update copies it every frame into the field chosen by buttonType, so that field stays
 * true while the button is held.
 */
using UnityEngine;

public class ButtonEvent : MonoBehaviour 
{
	public enum ButtonType
	{
		UP,DOWN,LEFT,RIGHT
	}
	
	public ButtonType buttonType;
	private bool buttonPress;
	
	// Use this for initialization
	void Start () 
	{
	}
	
	// Update is called once per frame
	void Update () 
	{
		switch(buttonType)
		{
			case ButtonType.UP : PlayerInput._inputData.up = buttonPress;
					break;
			case ButtonType.DOWN : PlayerInput._inputData.down = buttonPress;
					break;
			case ButtonType.LEFT : PlayerInput._inputData.left = buttonPress;
					break;
			case ButtonType.RIGHT : PlayerInput._inputData.right = buttonPress;
					break;
	
		}
	}
	
	/// <summary>
	/// Called with true on press and false on release; only buttonPress changes here.
	/// </summary>
	void OnPress(bool val)
	{
		buttonPress = val;
	}
}
