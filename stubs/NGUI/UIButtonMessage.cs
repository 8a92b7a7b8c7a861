// Stand-in for NGUI's UIButtonMessage (NGUI is not available here): when the button is tapped (OnClick), it sends functionName to its target, as a tap on the device would.
using UnityEngine;

public class UIButtonMessage : MonoBehaviour
{
	// The object that gets the message; the button's own object when not set.
	public GameObject target;
	public string functionName;
	// Sends the message to the target's children too.
	public bool includeChildren = false;

	void OnClick()
	{
		if (enabled)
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
