/*
 * Animates a dice roll and holds its result. Roll starts a one-second spin; Update then sets the
 * final face and waits a further 0.6 seconds before reporting stopped and hiding the dice's
 * parent. Adventure polls IsStop and reads GetResult as its step count.
 */
using UnityEngine;

public class Dice : MonoBehaviour
{
	private const int SIDE_NUMBER = 6;
	
	private static Quaternion sRotationRoll;
	private static Quaternion[] sRotationResult;
	
	static Dice()
	{
		sRotationRoll = Quaternion.Euler(45.0f, 45.0f, 45.0f);
		// Rotation shown for each face; index i shows the face worth i + 1.
		sRotationResult = new Quaternion[SIDE_NUMBER]
		{
			Quaternion.Euler(270f,225f,0f),
			Quaternion.Euler(180,225,0),
			Quaternion.Euler(180,225,270),
			Quaternion.Euler(180,225,180),
			Quaternion.Euler(180,225,90),
			Quaternion.Euler(90,225,180),
		};
	}
	
	private Timepiece	mTimePiece;
	private	bool		mIsRolling;
	private bool		mIsStop;
	private int			mResult;
	/// <summary>
	/// Face forced by Roll(int) for the next roll, 0 when none; cleared once used.
	/// </summary>
	private int			mResultAssigned;
	
	void Awake()
	{
		mTimePiece = new Timepiece("Dice");
		Init();
	}
	
	void Update()
	{
		if( mIsRolling )
		{
			gameObject.transform.Rotate(0.0f, 720.0f*Time.deltaTime, 0.0f);
			if( mTimePiece.IsTimeOut() )
			{
				mIsRolling = false;
				mTimePiece.Reset(0.6f);
				
				if( mResultAssigned == 0 )
				{
					// Random.Range with ints excludes the upper bound, giving 0..5, and the
					// post-increment turns that index into a result of 1..6.
					mResult = Random.Range(0, SIDE_NUMBER);
					gameObject.transform.rotation = sRotationResult[mResult++];
				}
				else
				{
					mResult = mResultAssigned;
					gameObject.transform.rotation = sRotationResult[mResult - 1];
					mResultAssigned = 0;
				}
			}
		}
		else if( mTimePiece.IsTimeOut() )
		{
			mIsStop = true;
			gameObject.transform.parent.gameObject.active = false;
		}
	}
	
	public void Init()
	{
		mIsRolling	= false;
		mIsStop		= true;
		mResult		= 0;
		gameObject.transform.rotation = sRotationResult[0];
	}
	
	public void Roll()
	{
		Audio.PlaySound("dice");
		
		mIsRolling	= true;
		mIsStop		= false;
		mResult		= 0;
		mTimePiece.Reset(1.0f);
		gameObject.transform.rotation = sRotationRoll;
	}
	
	public void Roll(int point)
	{
		if( point <= 0 || point > SIDE_NUMBER )
		{
			return;
		} 
		
		mResultAssigned = point;
		Roll();
	}
	
	public bool IsStop()
	{
		return mIsStop;	
	}
	
	public int GetResult()
	{
		return mResult;	
	}
}
