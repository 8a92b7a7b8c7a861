// Stand-in for Virtual Controls' VCDPadWithButtons (the plug-in is not available here): its four directions answer the host's arrow keys.
using UnityEngine;

public class VCDPadWithButtons : MonoBehaviour
{
	public bool Up
	{
		get { return Input.GetKey(KeyCode.UpArrow); }
	}

	public bool Down
	{
		get { return Input.GetKey(KeyCode.DownArrow); }
	}

	public bool Left
	{
		get { return Input.GetKey(KeyCode.LeftArrow); }
	}

	public bool Right
	{
		get { return Input.GetKey(KeyCode.RightArrow); }
	}
}
