/*
 * Stretches this camera's viewport over the screen area between two world-space transforms, as
 * seen by a source camera, and scales its orthographic size to match. It runs in edit mode too,
 * and recomputes every frame once both corners are assigned.
 */
using UnityEngine;

[RequireComponent(typeof(Camera))]
[ExecuteInEditMode]
[AddComponentMenu("NGUI/UI/Viewport Camera")]
public class UIViewport : MonoBehaviour
{
	public Camera sourceCamera;
	public Transform topLeft;
	public Transform bottomRight;
	public float fullSize = 1.0f;

	Camera mCam;

	void Start ()
	{
		mCam = GetComponent<Camera>();
		if (sourceCamera == null) sourceCamera = Camera.main;
	}

	void LateUpdate ()
	{
		if (topLeft != null && bottomRight != null)
		{
			Vector3 topLeft2 = sourceCamera.WorldToScreenPoint(topLeft.position);
			Vector3 bottomRight2 = sourceCamera.WorldToScreenPoint(bottomRight.position);

			Rect rect = new Rect();

			// Screen pixels become 0–1 viewport fractions with the origin at the bottom left, so
			// the bottom corner's y gives rect.y.
			rect.x = topLeft2.x / Screen.width;
			rect.y = bottomRight2.y / Screen.height;
			rect.width = (bottomRight2.x - topLeft2.x) / Screen.width;
			rect.height = (topLeft2.y - bottomRight2.y) / Screen.height;

			// With a 1000-pixel screen, corners at y 800 and 300 give a height of 0.5, so the size
			// is half of fullSize.
			float size = fullSize * rect.height;

			if (rect != mCam.rect) mCam.rect = rect;
			if (mCam.orthographicSize != size) mCam.orthographicSize = size;
		}
	}
}
