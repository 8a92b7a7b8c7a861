/*
 * Drags the object's local position with the mouse. While the button is held, each frame adds the
 * mouse movement, scaled by moveFactor, to targetpoint, and the position eases toward targetpoint
 * at scrollSpeed. During a drag the map may run up to rebound past ±maxPosX and ±maxPosY, and on
 * release the target is pulled back within those bounds.
 */
using UnityEngine;

public class ScrollMap : MonoBehaviour {

    Vector3 startpoint;
    bool isMove;

    public float maxPosX;
    public float maxPosY;

    public float moveFactor = 0.005f;
    public float scrollSpeed = 2f;
    public float rebound = 50f;

    Vector3 targetpoint;

	// Use this for initialization
	void Start () {
        targetpoint = transform.localPosition;
	}
	
	// Update is called once per frame
	void Update () {
	    
        if( Input.GetMouseButtonDown(0))
        {
            startpoint = Input.mousePosition;
            isMove = true;
        }

        if(isMove == true)
        {
            // startpoint is reset each frame below, so this is the movement since the last frame:
            // 200 pixels with moveFactor 0.005 adds 1 unit.
            Vector3 movePoint = (Input.mousePosition - startpoint) * moveFactor;
            // The upper bound check adds the delta when inside; the lower bound check only clamps.
            if ((transform.localPosition + movePoint).x <= maxPosX + rebound)
            {
                targetpoint += new Vector3(movePoint.x, 0, 0);
            }
            else
            {
                targetpoint = new Vector3(maxPosX, targetpoint.y, targetpoint.z);
            }

            // This runs after the upper check, so a step beyond -maxPosX - rebound, which that
            // check let through, has its added delta replaced by -maxPosX.
            if ((transform.localPosition + movePoint).x < -maxPosX - rebound)
            {
                targetpoint = new Vector3(-maxPosX, targetpoint.y, targetpoint.z);
            }

            if ((transform.localPosition + movePoint).y <= maxPosY + rebound)
            {
                targetpoint += new Vector3(0, movePoint.y, 0);
            }
            else
            {
                targetpoint = new Vector3(targetpoint.x, maxPosY, targetpoint.z);
            }

            if ((transform.localPosition + movePoint).y < -maxPosY - rebound)
            {
                targetpoint = new Vector3(targetpoint.x, -maxPosY, targetpoint.z);
            }
            
            startpoint = Input.mousePosition;
        }

        if( targetpoint != transform.localPosition )
        {
            // Each frame closes deltaTime × scrollSpeed of the gap: at 60 fps and speed 2, about
            // 3.3%.
            transform.localPosition += (targetpoint - transform.localPosition) * Time.deltaTime * scrollSpeed;
        }

        if(Input.GetMouseButtonUp(0))
        {
            print(targetpoint);
            // On release targets past the bound are clamped back to the bound.
            if (targetpoint.x > maxPosX)
            {
                targetpoint.x = maxPosX;
            }
            if (targetpoint.x < -maxPosX)
            {
                targetpoint.x = -maxPosX;
            }

            if (targetpoint.y > maxPosY)
            {
                targetpoint.y = maxPosY;
            }
            if (targetpoint.y < -maxPosY)
            {
                targetpoint.y = -maxPosY;
            }

            isMove = false;
        }
	}
}
