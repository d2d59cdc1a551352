// Stand-in for NGUI 2.x UIDraggablePanel: drag settings and the reset to the starting position.
using UnityEngine;

[StandIn]
public class UIDraggablePanel : MonoBehaviour
{
	public Vector3 scale = Vector3.one;
	public bool disableDragIfFits;
	public bool repositionClipping;
	public bool pressed;

	Vector3 mStartPos;
	Vector4 mStartClip;
	bool mStarted;

	void Awake()
	{
		mStartPos = transform.localPosition;
		UIPanel p = GetComponent<UIPanel>();
		mStartClip = p.clipRange;
		mStarted = true;
	}

	public void ResetPosition()
	{
		if (!mStarted) Awake();
		transform.localPosition = mStartPos;
		GetComponent<UIPanel>().clipRange = mStartClip;
	}

	/// <summary>
	/// Only records the flag; NGUI's Press also starts or ends a drag.
	/// </summary>
	public void Press(bool isPressed)
	{
		pressed = isPressed;
	}

	void LateUpdate()
	{
		if (repositionClipping)
		{
			repositionClipping = false;
			ResetPosition();
		}
	}
}
