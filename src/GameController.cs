/*
 * Persistent controller that survives scene loads. At start it loads the scene named in
 * mStrLevelNameU3D, and once loading finishes it moves the static game status from Loading to
 * Adventure. SetStatus follows the same pattern as Adventure.SetAction: it ignores a repeated
 * status and runs empty entry and exit switches before storing the new one.
 */
using UnityEngine;

public enum GameStatus
{
	Loading,
	Logo,
	Preface,
	Title,
	Main,
	Adventure,
	Battle,
	Script,
};

public class GameController : MonoBehaviour
{
	public string mStrLevelNameU3D;
	
	/// <summary>
	/// Static, so every instance shares the status and it survives scene loads.
	/// </summary>
	private static GameStatus mGameStatus;
	
	void Awake()
	{
		DontDestroyOnLoad(gameObject);		
		mGameStatus = GameStatus.Loading;
	}
	
	void Start()
	{
		Application.LoadLevel(mStrLevelNameU3D);
	}
	
	void Update()
	{
		switch( mGameStatus )
		{
		case GameStatus.Loading:
			if( !Application.isLoadingLevel )
			{
				SetStatus(GameStatus.Adventure);
			}
			break;
		case GameStatus.Logo:
			break;
		case GameStatus.Preface:
			break;
		case GameStatus.Title:
			break;
		case GameStatus.Main:
			break;
		case GameStatus.Adventure:
			break;
		case GameStatus.Battle:
			break;
		case GameStatus.Script:
			break;
		}
	}
	
	public void SetStatus(GameStatus status)
	{
		if( mGameStatus == status )
		{
			return;
		}
		
		switch( status )
		{
		case GameStatus.Loading:
			break;
		case GameStatus.Logo:
			break;
		case GameStatus.Preface:
			break;
		case GameStatus.Title:
			break;
		case GameStatus.Main:
			break;
		case GameStatus.Adventure:
			break;
		case GameStatus.Battle:
			break;
		case GameStatus.Script:
			break;
		}
		
		switch( mGameStatus )
		{
		case GameStatus.Loading:
			break;
		case GameStatus.Logo:
			break;
		case GameStatus.Preface:
			break;
		case GameStatus.Title:
			break;
		case GameStatus.Main:
			break;
		case GameStatus.Adventure:
			break;
		case GameStatus.Battle:
			break;
		case GameStatus.Script:
			break;
		}
		
		mGameStatus = status;
	}
}
