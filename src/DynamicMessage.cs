/*
 * Animates a floating message for a set time, then hides it. While the effect runs, Update moves
 * or turns the object each frame according to mType, at mVelocity times the frame time. When the
 * duration timer times out, the rotation snaps back to identity and a second 0.5 timer starts.
 * When that one times out, the object deactivates itself. OnDisable then puts the object back at
 * the position saved in Start. OnEnable restarts the effect, so each time the object is activated
 * it plays again from that position.
 */
using UnityEngine;

public class DynamicMessage : MonoBehaviour
{
    public DynamicMessageType mType;
    private float mVelocity;
    private float mDuration;

    /// <summary>
    /// The setter keeps only the size of the value, so direction comes only from mType. For
    /// example, setting -3 stores 3, and GoDown still moves down.
    /// </summary>
    public float Velocity { get { return mVelocity; } set { mVelocity = Mathf.Abs(value); } }
    /// <summary>
    /// OnEnable reads this to reset the duration timer, so it must be set before the object is
    /// activated for the new value to apply.
    /// </summary>
    public float Duration { get { return mDuration; } set { mDuration = Mathf.Abs(value); } }

    private Timepiece mTimerDuration = new Timepiece("MessageEffectDuration");
    private Timepiece mTimerDelay = new Timepiece("MessageEffectDelay");
    private Vector3 mOrigin;
    /// <summary>
    /// False while the message moves, and true during the trailing delay before it deactivates.
    /// </summary>
    private bool IsEffectOver;

    void Start()
    {
        // This is saved once. Every later disable restores this point, so repeat runs all start
        // from the same place.
        mOrigin = this.gameObject.transform.position;
    }

	void Update ()
    {
        if (!IsEffectOver)
        {
            if (mTimerDuration.IsTimeOut())
            {
                IsEffectOver = true;
                // Timing out switches to the delay phase. Only position is restored later on
                // disable; rotation is restored here.
                mTimerDelay.Reset(0.5f);
                this.gameObject.transform.rotation = Quaternion.identity;
                return;
            }

            switch (mType)
            {
                case DynamicMessageType.GoUp:
                    // Translate with no space argument moves in the object's local axes, so after
                    // a rotation the path follows the turned axes.
                    this.gameObject.transform.Translate(0, mVelocity * Time.deltaTime, 0);
                    break;
                case DynamicMessageType.GoDown:
                    this.gameObject.transform.Translate(0, -mVelocity * Time.deltaTime, 0);
                    break;
                case DynamicMessageType.GoLeft:
                    this.gameObject.transform.Translate(-mVelocity * Time.deltaTime, 0, 0);
                    break;
                case DynamicMessageType.GoRight:
                    this.gameObject.transform.Translate(mVelocity * Time.deltaTime, 0, 0);
                    break;
                case DynamicMessageType.JumpLeft:
                    break;
                case DynamicMessageType.JumpRight:
                    break;
                case DynamicMessageType.RotateCW:
                    this.gameObject.transform.Rotate(0, 0, -mVelocity * Time.deltaTime);
                    break;
                case DynamicMessageType.RotateCCW:
                    // RotateCW and RotateCCW turn about the z axis by the same rate with opposite
                    // signs.
                    this.gameObject.transform.Rotate(0, 0, mVelocity * Time.deltaTime);
                    break;
                case DynamicMessageType.SpinLeft:
                    this.gameObject.transform.Rotate(0, mVelocity * Time.deltaTime, 0);
                    break;
                case DynamicMessageType.SpinRight:
                    this.gameObject.transform.Rotate(0, -mVelocity * Time.deltaTime, 0);
                    break;
                case DynamicMessageType.ZoomIn:
                    break;
                case DynamicMessageType.ZoomOut:
                    break;
                case DynamicMessageType.PoP:
                    break;
            }
        }
        else
        {
            if (mTimerDelay.IsTimeOut())
            {
                // Deactivating triggers OnDisable, which returns the object to its saved position.
                this.gameObject.active = false;
                return;
            }
        }
    }

    void OnEnable()
    {
        // Both the phase flag and the duration timer are reset, so reactivating mid-delay starts
        // the movement over.
        IsEffectOver = false;
        mTimerDuration.Reset(mDuration);
    }

    void OnDisable()
    {
        this.gameObject.transform.position = mOrigin;
    }
}
