// Stand-in for NGUI's UISlider (NGUI is not available here): keeps its value, 0 to 1; nothing is drawn.
using UnityEngine;

public class UISlider : MonoBehaviour
{
	[SerializeField] float mValue = 1f;

	// The slider's position, clamped to 0..1.
	public float value
	{
		get { return mValue; }
		set { mValue = Mathf.Clamp01(value); }
	}
}
