// Stand-in for Virtual Controls' VCAnalogJoystickBase (the plug-in is not available here): while the host holds mouse button 0, the axes are the pointer's offset from where the press began, divided by range and clamped to length 1.
using UnityEngine;

public class VCAnalogJoystickBase : MonoBehaviour
{
	// The part that is drawn at the joystick's centre; this object itself when none is set.
	public GameObject basePart;
	// Screen pixels of pointer travel for a full deflection.
	const float range = 100f;

	bool pressed;
	Vector3 pressOrigin;
	float axisX;
	float axisY;

	public float AxisX
	{
		get { Refresh(); return axisX; }
	}

	public float AxisY
	{
		get { Refresh(); return axisY; }
	}

	void Awake()
	{
		if (basePart == null)
			basePart = gameObject;
	}

	void Update()
	{
		Refresh();
	}

	// Follows the host's input; safe to call more than once a frame, so a reader sees this frame's input whichever Update runs first.
	void Refresh()
	{
		if (!Input.GetMouseButton(0))
		{
			pressed = false;
			axisX = 0f;
			axisY = 0f;
			return;
		}
		if (!pressed)
		{
			pressed = true;
			pressOrigin = Input.mousePosition;
		}
		float x = (Input.mousePosition.x - pressOrigin.x) / range;
		float y = (Input.mousePosition.y - pressOrigin.y) / range;
		float length = Mathf.Sqrt(x * x + y * y);
		if (length > 1f)
		{
			x /= length;
			y /= length;
		}
		axisX = x;
		axisY = y;
	}
}
