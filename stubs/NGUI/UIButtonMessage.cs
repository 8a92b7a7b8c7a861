// Stand-in for NGUI's UIButtonMessage (NGUI is not available here): when the button gets the tap message of its trigger (OnClick, OnPress, ...), it sends functionName to its target, as a tap on the device would.
using UnityEngine;

public class UIButtonMessage : MonoBehaviour
{
	public enum Trigger
	{
		OnClick,
		OnMouseOver,
		OnMouseOut,
		OnPress,
		OnRelease,
		OnDoubleClick,
	}

	// The object that gets the message; the button's own object when not set.
	public GameObject target;
	public string functionName;
	public Trigger trigger = Trigger.OnClick;
	// Sends the message to the target's children too.
	public bool includeChildren = false;

	void OnHover(bool isOver)
	{
		if (!enabled)
			return;
		if ((isOver && trigger == Trigger.OnMouseOver) || (!isOver && trigger == Trigger.OnMouseOut))
			Send();
	}

	void OnPress(bool isPressed)
	{
		if (!enabled)
			return;
		if ((isPressed && trigger == Trigger.OnPress) || (!isPressed && trigger == Trigger.OnRelease))
			Send();
	}

	void OnClick()
	{
		if (enabled && trigger == Trigger.OnClick)
			Send();
	}

	void OnDoubleClick()
	{
		if (enabled && trigger == Trigger.OnDoubleClick)
			Send();
	}

	void Send()
	{
		if (string.IsNullOrEmpty(functionName))
			return;
		GameObject receiver = target != null ? target : gameObject;
		if (includeChildren)
		{
			foreach (Transform t in receiver.GetComponentsInChildren<Transform>())
				t.gameObject.SendMessage(functionName, gameObject, SendMessageOptions.DontRequireReceiver);
		}
		else
			receiver.SendMessage(functionName, gameObject, SendMessageOptions.DontRequireReceiver);
	}
}
