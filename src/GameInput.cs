/*
 * Turns left-mouse state into one shared touch event per frame: LateUpdate classifies each frame
 * as Press, Drag, Drop, Click or None, and static flags carry the press and drag state between
 * frames. Callers read the single shared event through GetTouchEvent, and Skip blanks out the next
 * frame's event. Because this runs in LateUpdate, readers in Update see the event set in the
 * previous frame.
 */
using UnityEngine;

public class GameInput : MonoBehaviour
{
    public class TouchEvent
    {
        public TouchEventType mType;
        public Vector3 mPosition = Vector3.zero;
        public Vector3 mOffset   = Vector3.zero;
        public Vector3 mStartPosition = Vector3.zero;
    }

    static TouchEvent sTouchEvent = new TouchEvent();
    static bool sIsSkip = false;
    static bool sIsDragged = false;
    static bool sIsPressed = false;

    void Awake()
    {
        // Kept across scene loads so the static event state keeps being updated.
        DontDestroyOnLoad(gameObject);
    }

	void LateUpdate ()
    {
        // A skip swallows one whole frame, so a press landing on a skipped frame is not recorded
        // and the hold and release that follow report None.
        if (sIsSkip)
        {
            sIsSkip = false;
            sTouchEvent.mType = TouchEventType.None;
        }
        else if (Input.GetMouseButtonDown(0))
        {
            sTouchEvent.mType = TouchEventType.Press;
            sTouchEvent.mPosition = sTouchEvent.mStartPosition = Input.mousePosition;
            sTouchEvent.mOffset = Vector3.zero;
            sIsDragged = false;
            sIsPressed = true;
        }
        else if (Input.GetMouseButton(0))
        {
            // No event while held if the press was not seen, or if the mouse has not moved since
            // the last stored position.
            if (sIsPressed == false || sTouchEvent.mPosition == Input.mousePosition)
            {
                sTouchEvent.mType = TouchEventType.None;
            }
            else if (sIsDragged == true)
            {                 
                sTouchEvent.mType = TouchEventType.Drag;
                // On drag frames the offset is the per-frame delta and the position follows the
                // pointer.
                sTouchEvent.mOffset = Input.mousePosition - sTouchEvent.mPosition;
                sTouchEvent.mPosition = Input.mousePosition;                 
            }
            else
            {
                // A drag starts only once the pointer is more than 10 pixels from the press point
                // (squared distance over 100); e.g. moving by (6, 8) gives 100 and stays None,
                // while (8, 8) gives 128 and starts the drag.
                Vector3 SD = Input.mousePosition - sTouchEvent.mStartPosition;
                if (SD.sqrMagnitude > 100)
                {
                    sIsDragged = true;
                    sTouchEvent.mType = TouchEventType.Drag;
                    // The first drag offset is measured from the stored position, which is still
                    // the press point, so it includes the whole movement that crossed the
                    // threshold.
                    sTouchEvent.mOffset = Input.mousePosition - sTouchEvent.mPosition;
                    sTouchEvent.mPosition = Input.mousePosition;
                }
                else
                {
                    sTouchEvent.mType = TouchEventType.None;
                }
            }
        }
        else if (Input.GetMouseButtonUp(0))
        {
            if (sIsPressed == true)
            {
                if (sIsDragged == true)
                {
                    sTouchEvent.mType = TouchEventType.Drop;
                }
                else
                {
                    sTouchEvent.mType = TouchEventType.Click;
                }
                // On release the offset is the total movement from the press point, not a
                // per-frame delta.
                sTouchEvent.mOffset = Input.mousePosition - sTouchEvent.mStartPosition;
                sTouchEvent.mPosition = Input.mousePosition;
                sIsPressed = false;
            }
            else
            {
                sTouchEvent.mType = TouchEventType.None;
            }
        }
        else
        {
            sTouchEvent.mType = TouchEventType.None;
        }
	}

    //外部通知跳过,可跳过一次
    public static void Skip()
    {
        sIsSkip = true;
    }

    //得到点击事件,不能缓存
    public static TouchEvent GetTouchEvent()
    {
        // The same instance is returned every time and is rewritten on each LateUpdate.
        return sTouchEvent;
    }
}
