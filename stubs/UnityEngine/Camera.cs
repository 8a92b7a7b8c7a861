// Stand-in for UnityEngine.Camera (Unity is not available here): keeps its view settings and does the arithmetic from world points to screen points (orthographic or perspective, from the camera's position and rotation; it looks along its +z); nothing is drawn.
using System;

namespace UnityEngine
{
	public class Camera : Behaviour
	{
		public Camera()
		{
		}

		public bool orthographic { get; set; }

		// Half the height of the view in world units, for an orthographic camera.
		public float orthographicSize { get; set; } = 5f;

		// The vertical view angle in degrees, for a perspective camera (Unity's default; the game sets none).
		const float fieldOfView = 60f;

		// The part of the screen drawn to, as fractions of it.
		public Rect rect { get; set; } = new Rect(0f, 0f, 1f, 1f);

		int pixelWidth
		{
			get { return (int)Math.Round(Screen.width * rect.width); }
		}

		int pixelHeight
		{
			get { return (int)Math.Round(Screen.height * rect.height); }
		}

		Rect pixelRect
		{
			get { return new Rect(Screen.width * rect.x, Screen.height * rect.y, pixelWidth, pixelHeight); }
		}

		// Width over height of the view.
		float aspect
		{
			get
			{
				int h = pixelHeight;
				return h > 0 ? (float)pixelWidth / h : 1f;
			}
		}

		// The first enabled camera of an active object tagged "MainCamera", or null.
		public static Camera main
		{
			get
			{
				foreach (GameObject go in GameObject.FindGameObjectsWithTag("MainCamera"))
				{
					Camera cam = go.GetComponent<Camera>();
					if (cam != null && cam.enabled)
						return cam;
				}
				return null;
			}
		}

		// A point in the camera's own frame, without its scale (as Unity's view matrix leaves scale out).
		Vector3 ToLocal(Vector3 world)
		{
			return Quaternion.Inverse(transform.rotation) * (world - transform.position);
		}

		// Half the width and height of the view at the given distance in front of the camera.
		void HalfSize(float distance, out float halfWidth, out float halfHeight)
		{
			if (orthographic)
				halfHeight = orthographicSize;
			else
				halfHeight = distance * (float)Math.Tan(fieldOfView * Math.PI / 360.0);
			halfWidth = halfHeight * aspect;
		}

		// x and y from 0 to 1 across the view; z the distance in front of the camera in world units.
		Vector3 WorldToViewportPoint(Vector3 position)
		{
			Vector3 local = ToLocal(position);
			float halfWidth, halfHeight;
			HalfSize(local.z, out halfWidth, out halfHeight);
			return new Vector3(0.5f + local.x / (2f * halfWidth), 0.5f + local.y / (2f * halfHeight), local.z);
		}

		Vector3 ViewportToScreenPoint(Vector3 position)
		{
			Rect pixels = pixelRect;
			return new Vector3(pixels.x + position.x * pixels.width, pixels.y + position.y * pixels.height, position.z);
		}

		// x and y in pixels from the screen's bottom left; z the distance in front of the camera in world units.
		public Vector3 WorldToScreenPoint(Vector3 position)
		{
			return ViewportToScreenPoint(WorldToViewportPoint(position));
		}
	}
}
