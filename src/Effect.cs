/*
 * Gives an object an idle bob and a periodic spin. Every frame it moves up or down in world space
 * at 2 units per second and reverses once it is more than 2 above or below its starting height. A
 * single timer switches between a wait of 5 and a spin of 1, turning 360 degrees per second. The
 * saved rotation is put back when the spin ends.
 */
using UnityEngine;

public class Effect : MonoBehaviour
{

    private Quaternion mDefLocalRotation;
    private float mDefLocalPositionY;
    private float mVelY;
    private Timepiece mTimer = new Timepiece("effect");

    private bool mIsSpinning;

    void Start()
    {
        mTimer.Reset(5f);
        mDefLocalRotation = gameObject.transform.rotation;
        mDefLocalPositionY = gameObject.transform.position.y;
        mVelY = 2;
        mIsSpinning = false;
    }

    void Update()
    {
        if (mIsSpinning)
        {
            if (mTimer.IsTimeOut())
            {
                mTimer.Reset(5f);
                gameObject.transform.localRotation = mDefLocalRotation;
                mIsSpinning = false;
            }
            gameObject.transform.Rotate(0f, 360f * Time.deltaTime, 0f);
        }
        else
        {
            if (mTimer.IsTimeOut())
            {
                mTimer.Reset(1f);
                mIsSpinning = true;
            }
        }
        gameObject.transform.Translate(0f, mVelY * Time.deltaTime, 0f, Space.World);
        // Reversal is checked after the move, so the object can overshoot the ±2 band by up to one
        // frame's step before turning back.
        if (gameObject.transform.position.y > mDefLocalPositionY + 2f)
        {
            mVelY = -2;
        }
        else if (gameObject.transform.position.y < mDefLocalPositionY - 2f)
        {
            mVelY = 2;
        }
    }
}
