/*
 * Drags the world map with touch input and clamps its position to bounds derived from this
 * camera's projection size.
 */
using UnityEngine;

public class MoveCamera : MonoBehaviour
{
    public Transform m_Mapbig;
    float Top;
    float Left;
    float Right;
    float Bottom;
    Vector3 mCamPos;
    Vector3 v_move = new Vector3(0, 0, 0);
    float speed = 0.25f;
    void Start()
    {
        // For an orthographic camera the inverse projection's m00 and m11 are the half-width and
        // half-height of the view in world units, so these bounds keep the view edges inside the
        // fixed extents.
        Top = 1.8f - camera.projectionMatrix.inverse.m11;
        Left = camera.projectionMatrix.inverse.m00;
        Left -= 0.3f;
        Right= 5.2f - camera.projectionMatrix.inverse.m00;
        Bottom = -2f + camera.projectionMatrix.inverse.m11;

        // The camera starts at the top-left bound, at z -10.
        transform.position = new Vector3(Left, Top, -10);

    }

    void Update()
    {
        run();

    }
    void run()
    {
        Move_map();

     
    }

    void Move_map()
    {
        // Dragging works only on the world map, with no UI open and GameScript inactive.
        if (!GameScript.IsActive() && GameManager.GetState() == state.WorldMap && GameManager.GetUI() == UiType.None && GameInput.GetTouchEvent().mType == TouchEventType.Drag)
        {
            // The map moves opposite the drag offset, scaled by 1/300: an offset of (30, 0) moves
            // it -0.1 in x. The map's position, not the camera's, is then clamped.
            Vector3 moveTo = -GameInput.GetTouchEvent().mOffset;
            moveTo.z = 0f;
          
			m_Mapbig.Translate(moveTo/300f, Space.World);
            mCamPos = m_Mapbig.position;
            // 相机移动范围 的限制
            mCamPos.x = Mathf.Max(mCamPos.x, Left);
            mCamPos.x = Mathf.Min(mCamPos.x, Right);
            mCamPos.y = Mathf.Max(mCamPos.y, Bottom);
            mCamPos.y = Mathf.Min(mCamPos.y, Top);
            m_Mapbig.position = mCamPos;
           
        }

    }

    /// <summary>
    /// Moves the camera by the input scaled by speed: (4, 0) adds 1.0 to x.
    /// </summary>
    void Map_move(float  a,float b)
    {
        v_move.x = a * speed;
        v_move.y = b * speed;

        transform.position += v_move;
    }


}
