using UnityEngine;

/// <summary>
/// Shakes the camera it sits on: setting work starts a shake of shaketime seconds, after which the
/// camera rests where it was. work stays set while it shakes.
/// </summary>
public class pnb_shake_cam : MonoBehaviour
{
	public float shaketime;
	public bool work;
	public float shake_power = 0.1f;		// 흔들림 폭 (로컬 단위)

	private Vector3 rest_pos;
	private float shake_left;
	private bool shaking;

	void Update()
	{
		if (!work)
			return;

		if (!shaking)
		{
			shaking = true;
			rest_pos = transform.localPosition;
			shake_left = shaketime;
		}

		shake_left -= Time.deltaTime;
		if (shake_left > 0f)
		{
			Vector2 jitter = Random.insideUnitCircle * shake_power;
			transform.localPosition = rest_pos + new Vector3(jitter.x, jitter.y, 0f);
		}
		else
		{
			transform.localPosition = rest_pos;
			shaking = false;
			work = false;
		}
	}
}
