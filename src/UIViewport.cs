using UnityEngine;

/// <summary>
/// Ortho camera helper class that allows to set up the camera to show the specified, 1:1 area of the scene.
/// For example to make orthographic UI work, make it show world space at scale of 1 unit = 1 screen pixel.
/// </summary>

[ExecuteInEditMode]
[RequireComponent(typeof(Camera))]
[AddComponentMenu("NGUI/UI/Viewport Camera")]
public class UIViewport : MonoBehaviour
{
	public Camera sourceCamera;
	public Transform topLeft, bottomRight;
	public float fullSize = 1.0f;

	Camera mCam;

	void Start ()
	{
		mCam = camera;
		if (sourceCamera == null) sourceCamera = Camera.main;
	}

	void LateUpdate ()
	{
		// Nothing is updated until both markers are set.
		if (topLeft != null && bottomRight != null)
		{
			Vector3 temp = sourceCamera.WorldToScreenPoint(topLeft.position);
			Vector3 bot = sourceCamera.WorldToScreenPoint(bottomRight.position);
			// Viewport rects start at the bottom left, so the bottom-right marker gives y. For
			// example, on 960×640 with markers at (96,576) and (480,64), the rect is
			// (0.1,0.1,0.4,0.8).
			Rect rect = new Rect(temp.x / Screen.width, bot.y / Screen.height,
				(bot.x - temp.x) / Screen.width, (temp.y - bot.y) / Screen.height);
			// This keeps world units per pixel matched to fullSize over the full screen, so a
			// height of 0.8 gives a size of 0.8.
			float fOrthoSize = fullSize * rect.height;

			if (rect != mCam.rect) mCam.rect = rect;
			if (mCam.orthographicSize != fOrthoSize) mCam.orthographicSize = fOrthoSize;
		}
	}
}
