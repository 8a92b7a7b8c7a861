// Stand-in for NGUI's UIInput (NGUI is not available here): a text field that keeps its value; the host or a test types into it by setting value.
using UnityEngine;

public class UIInput : MonoBehaviour
{
	[SerializeField] string mValue = "";

	// The text entered; null reads back as empty.
	public string value
	{
		get { return mValue; }
		set { mValue = value ?? ""; }
	}
}
