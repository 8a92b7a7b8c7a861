using UnityEngine;

/// <summary>
/// The stage road map, scrolled up and down as ScrollMap scrolls: the pointer drags the target, which
/// may pass the bounds by up to "rebound" while held and is put back on release; the map eases toward
/// the target. The bounds are maxPosY up and maxPos_mY down; area_stage_manager sets them to the open
/// road's ends and the target to the selected stage.
/// </summary>
public class pnb_lobby_ScrollMap : MonoBehaviour {

	Vector3 startpoint;
	bool isMove;

	public float maxPosY;
	public float maxPos_mY;

	public float moveFactor = 1f;
	public float scrollSpeed = 2f;
	public float rebound = 50f;

	public Vector3 targetpoint;

	// Awake, so a target set before the first frame is kept.
	void Awake () {
		targetpoint = transform.localPosition;
	}

	void Update () {

		if( Input.GetMouseButtonDown(0))
		{
			startpoint = Input.mousePosition;
			isMove = true;
		}

		if(isMove == true)
		{
			// Pointer motion since the last frame, added once.
			float moveY = (Input.mousePosition - startpoint).y * moveFactor;
			if (targetpoint.y + moveY > maxPosY + rebound)
			{
				targetpoint.y = maxPosY + rebound;
			}
			else if (targetpoint.y + moveY < -maxPos_mY - rebound)
			{
				targetpoint.y = -maxPos_mY - rebound;
			}
			else
			{
				targetpoint.y += moveY;
			}

			startpoint = Input.mousePosition;
		}

		if( targetpoint != transform.localPosition )
		{
			transform.localPosition += (targetpoint - transform.localPosition) * Time.deltaTime * scrollSpeed;
		}

		if(Input.GetMouseButtonUp(0))
		{
			if (targetpoint.y > maxPosY)
			{
				targetpoint.y = maxPosY;
			}
			if (targetpoint.y < -maxPos_mY)
			{
				targetpoint.y = -maxPos_mY;
			}

			isMove = false;
		}
	}
}
