/*
 * Named stopwatches and countdowns kept in a static list. Create adds an entry only when no
 * existing one has that name, returning null otherwise, and Find looks one up. Reset() makes an
 * entry a clock and Reset(time) makes it a countdown; Now and IsTimeOut then read it.
 */
using System.Collections;
using UnityEngine;

public class Timepiece
{
    /// <summary>
    /// Create and Find iterate this list, so it must hold an ArrayList before either is called.
    /// </summary>
    public static ArrayList timepieces;
    private string mStrName;
    private TimepieceType mType;

    private float mFStartTime;

    // 倒计时时长
    private float mFCountDownTime;

    public TimepieceType Type
    {
        get { return mType; }
    }

    public Timepiece(string name)
    {
        mStrName = name;
        mType = TimepieceType.None;
    }

    public static Timepiece Create(string name)
    {
        foreach (Timepiece piece in timepieces)
        {
            if (piece.mStrName == name)
            {
                return null;
            }
        }

        Timepiece timepiece = new Timepiece(name);
        timepieces.Add(timepiece);

        return timepiece;
    }

    public static Timepiece Find(string name)
    {
        foreach (Timepiece piece in timepieces)
        {
            if (piece.mStrName == name)
            {
                return piece;
            }
        }

        return null;
    }

    /// <summary>
    /// 计时
    /// </summary>
    public void Reset()
    {
        mType = TimepieceType.Clock;
        mFStartTime = Time.time;
    }

    /// <summary>
    /// 计时
    /// </summary>
    public void Reset(float time)
    {
        mType = TimepieceType.Timer;
        mFStartTime = Time.time;
        mFCountDownTime = time;
    }

    public float Now()
    {
        switch (mType)
        {
            case TimepieceType.Clock:
                return (Time.time - mFStartTime);
            case TimepieceType.Timer:
                // This returns the remaining time, clamped at zero. Reset(5) at time 10 gives 3 at
                // time 12 and 0 at time 16, which is when IsTimeOut turns true.
                return Mathf.Max((mFCountDownTime - (Time.time - mFStartTime)), 0);
            // A timepiece that was never reset reports 0, yet IsTimeOut stays false for it because
            // its type is checked first.
            default:
                return 0;
        }
    }

    public bool IsTimeOut()
    {
        if (mType == TimepieceType.Timer && Now() == 0)
        {
            return true;
        }

        return false;
    }
}
