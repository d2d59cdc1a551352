/*
 * Drives the walk on the adventure board. Update is a per-frame state machine that reads the
 * current AdventureAction and polls input, the dice, the UI and effects. SetAction does the entry
 * and exit work for each change of state. A roll goes from StandBy to RollDice to MoveAlongPath,
 * where Move raycasts for neighbouring tiles and hops one tile per step. At a fork it switches to
 * ChooseDirection until a ChooseDirection button calls SetDestination. The same component fills
 * the team portraits, plays event effects and messages, and builds the win or lose result panel;
 * other code reaches it through GameManager.adventure, set in Start.
 */
using UnityEngine;
using System.Collections;

public class Adventure : MonoBehaviour
{
	/// <summary>
	/// Direction indices used for sDirections and for mDirectionButtonsU3D; opposite directions
	/// differ by 2.
	/// </summary>
	private const int DIRECTIONS_SUM = 4;
	private const int DIRECTION_NORTH = 0;
	private const int DIRECTION_EAST = 1;
	private const int DIRECTION_SOUTH = 2;
	private const int DIRECTION_WEST = 3;
	
	/// <summary>
	/// Horizontal step vector for each direction index. Each entry is the previous one turned a
	/// quarter turn, and index i+2 is the exact negation of index i, which Move relies on to drop
	/// the way back.
	/// </summary>
	public static Vector3[] sDirections = new Vector3[DIRECTIONS_SUM]
	{
		new Vector3(17.0f, 0.0f, 27.0f),
		new Vector3(27.0f, 0.0f, -17.0f),
		new Vector3(-17.0f, 0.0f, -27.0f),
		new Vector3(-27.0f, 0.0f, 17.0f),
	};
	
	// Members
	public Camera		mCameraU3D;
	public ChooseDirection[] mDirectionButtonsU3D;
	public Dice			mDiceU3D;
	public UIButton		mBtnDiceU3D;
	public UILabel		mLblLogBoxU3D;
	public UILabel		mLblMessageBoxU3D;
	public UILabel		mLblDynamicMessageU3D;
	public DynamicMessage mDynamicMessageU3D;
	public UICamera		mCamUIAdventureU3D;
	public UICamera		mCamUIMagicDiceU3D;
	public UICamera		mCamUIItemU3D;
	
	public Transform	mTfmAnchorPointU3D;
	public GameObject[] mObjMatesU3D;	
	public GameObject[] mObjSwitchButtonU3D;	
	
	public GameObject   mObjUIResultCamera;
	public GameObject	mObjUIResultWin;
	public GameObject	mObjUIResultLose;
	public UILabel		mLblAwardExpWin;
	public UILabel		mLblAwardGoldWin;
	public UILabel		mLblAwardExpLose;
	public UILabel		mLblAwardGoldLose;
	
	public UILabel      mLblButtonLabel;
	public UILabel      mLblNotice;

	/// <summary>
	/// Index of the direction leading back to the previous tile. SetDestination sets it to the
	/// opposite of the chosen direction, and a dead end flips it.
	/// </summary>
	public int		mOppositeDir;
	public GameObject mObjDarkU3D;
	public ParticleSystem[] mEffectsU3D;
	
	// Privates
	private Vector3 mCamPosDef;
	private Vector3 mCamPos;
	private AdventureAction mAction;
	/// <summary>
	/// One-shot exclusion for the next neighbour scan in Move, which resets it to -1 after
	/// scanning; -1 means nothing is excluded.
	/// </summary>
	public int 	mForbiddenDir	= -1;
	/// <summary>
	/// Index into mEffectsU3D of the effect last started by ShowEventEffect, or -1 when none.
	/// </summary>
	private int 	mCurEffect		= -1;
	
	/// <summary>
	/// mDirection is the current heading and is zero before the first hop. mDestination is the tile
	/// being approached and mVelocity the motion per second. A zero destination or velocity tells
	/// Move to scan for the next tile.
	/// </summary>
	private Vector3	mDirection		= Vector3.zero;
	private Vector3	mDestination	= Vector3.zero;
	private Vector3	mVelocity		= Vector3.zero;
	/// <summary>
	/// Tiles still to walk, loaded from the dice result and decremented on each arrival.
	/// </summary>
	private int		mIntStepCounter	= 0;
	/// <summary>
	/// Parallel lists of candidate tile positions and their direction indices from the last scan.
	/// They are kept until SetDestination picks one by list index and clears both.
	/// </summary>
	private ArrayList mLstDestinations	= new ArrayList();
	private ArrayList mLstDirections	= new ArrayList();
	
	private UIPortrait[] mUIPortrait = new UIPortrait[3];
	
	//result
	private UIResult[] mUIResult = new UIResult[3];
	
	/// <summary>
	/// Per-slot role info objects on the win and lose result panels; ShowResult hides the slots at
	/// or beyond GameData.teamCountL.
	/// </summary>
	public GameObject[] mObjResultRoleInfoWin;
	public GameObject[] mObjResultRoleInfoLose;
	public UILabel LResultTitleWin;
	public UILabel LResultTitleLose;
	
	public GameObject objResultComposeSkill;
	public UILabel LResultComposeSkill;
	public UISprite sprResultComposeSkillBtnBK;
	
	public GameObject objResultConscribeRole;
	public UILabel LResultConscribeRole;
	public UISprite sprResultConscribeRoleBtnBK;
	
	public UILabel LResultDescribing;
	public ParticleSystem ResultParticleSystem;
	
	//捷报可以升级属性的界面
	public int[]		iLevelUp = new int[3];
	
	/// <summary>
	/// Registers this instance and records the camera's starting local position, which RollDice and
	/// setCameraU3DPos restore.
	/// </summary>
	void Start()
	{
		GameManager.adventure = this;
		
		mCamPosDef = mCameraU3D.transform.localPosition;
		
		Init();
	}
	
	void Update()
	{
		// Each frame handles only the current state. TriggerEvent and UseItem wait for outside
		// code to call SetAction, and ShowResult has no case, so it stays until something else
		// changes the state.
		switch(mAction)
		{
		case AdventureAction.StandBy:
			// Dragging pans the camera only while no script is active. The negated touch offset
			// maps screen y to z and is divided by 5, so an offset of (10, -20) translates by (-2,
			// 0, 4) in the camera's own axes. The position is then clamped to x in [-280, 280] and
			// z in [-330, 120].
			if( !GameScript.IsActive() )
			{
				GameInput.TouchEvent t = GameInput.GetTouchEvent();
				if( t.mType == TouchEventType.Drag )
				{
					Vector3 drag = -GameInput.GetTouchEvent().mOffset;
					drag.z = drag.y;
					drag.y = 0.0f;
					mCameraU3D.transform.Translate(drag / 5.0f);
					
					mCamPos  = mCameraU3D.transform.position;
					mCamPos.x = Mathf.Max(mCamPos.x, -280.0f);
					mCamPos.x = Mathf.Min(mCamPos.x, 280.0f);
					mCamPos.z = Mathf.Max(mCamPos.z, -330.0f);
					mCamPos.z = Mathf.Min(mCamPos.z, 120.0f);
					mCameraU3D.transform.position = mCamPos;
				}
			}
			
	
			// Any open UI reported by GameManager moves to ShowUI, which returns to StandBy once
			// the UI closes.
			UiType uiType = GameManager.GetUI();
			if( uiType != UiType.None )
			{
				SetAction(AdventureAction.ShowUI);
			}
			break;
		case AdventureAction.RollDice:
			// IsStop turns true only after the spin and a short hold, so the step count is read
			// once the face is final.
			if( mDiceU3D.IsStop() )
			{
				mIntStepCounter = mDiceU3D.GetResult();
				SetAction(AdventureAction.MoveAlongPath);
			}
			break;
		case AdventureAction.MoveAlongPath:
			Move();
			break;
		case AdventureAction.ChooseDirection:
			// A press is raycast only against the Button layer, and a hit on a direction button
			// runs its OnClick, which picks that path and hides the buttons.
			if( GameInput.GetTouchEvent().mType == TouchEventType.Press )
			{
				Ray r = mCameraU3D.ScreenPointToRay(GameInput.GetTouchEvent().mPosition);
				RaycastHit rh;
				if( Physics.Raycast(r, out rh, Mathf.Infinity, 1 << LayerMask.NameToLayer("Button")) )
				{
					for( int i = 0; i < mDirectionButtonsU3D.Length; i++ )
					{
						if( mDirectionButtonsU3D[i].gameObject == rh.collider.gameObject )
						{
							mDirectionButtonsU3D[i].OnClick(); 
							break;
						}
					}
				}
			}
			break;
		case AdventureAction.TriggerEvent:
			break;
		case AdventureAction.UseItem:
			break;
		case AdventureAction.ShowUI:
			if( GameManager.GetUI() == UiType.None )
			{
				SetAction(AdventureAction.StandBy);
			}
			break;
		case AdventureAction.WaitForFreedom:
			// Returns to StandBy only when no UI, moving message or event effect remains.
			if( GameManager.GetUI() == UiType.None
				&& !IsDynamicMessageShowing()
				&& !IsEffectPlaying() )
			{
				SetAction(AdventureAction.StandBy);
			}
			break;
		}
	}
	
	/// <summary>
	/// Sets StandBy directly rather than through SetAction, so no entry or exit actions run here.
	/// It also resets movement and rebuilds the portraits.
	/// </summary>
	public void Init()
	{
		mAction			= AdventureAction.StandBy;
		mOppositeDir	= DIRECTION_NORTH;
		mDirection		= Vector3.zero;
		mDestination	= Vector3.zero;
		mVelocity		= Vector3.zero;
		mIntStepCounter	= 0;
		
		UpdateTeamMates();
		
		TileBuff.Get().UpdateBuff();
	}
	
	public AdventureAction GetAction()
	{
		return mAction;
	}
	
	/// <summary>
	/// A change to the current state is ignored. The first switch runs entry actions for the new
	/// state and the second runs exit actions for the old one, and only then is mAction stored. For
	/// example, StandBy to RollDice shows the dice object and then disables the dice button and the
	/// adventure UI camera.
	/// </summary>
	public void SetAction(AdventureAction action)
	{
		if( mAction == action )
		{
			return;
		}
		
		switch( action )
		{
		// Entering StandBy re-enables the dice button, clears the message box, reloads the log
		// from its first page and hides the dark overlay used by effects.
		case AdventureAction.StandBy:
			mBtnDiceU3D.isEnabled = true;
			CloseMessageBox();
			Log.ResetPageIndex();
			mLblLogBoxU3D.text = Log.GetUserLog();
			mCamUIAdventureU3D.enabled = true;
			mObjDarkU3D.SetActiveRecursively(false);
			GameManager.ShowLevelUpMessage();
			break;
		case AdventureAction.RollDice:
			// The dice's parent object is shown while rolling; Dice also hides it itself once it
			// has stopped.
			mDiceU3D.gameObject.transform.parent.gameObject.active = true;
			
			break;
		case AdventureAction.MoveAlongPath:
			break;
		case AdventureAction.ChooseDirection:
			break;
		case AdventureAction.TriggerEvent:
			break;
		case AdventureAction.UseItem:
			break;
		case AdventureAction.ShowResult:
			break;
		}
		
		switch( mAction )
		{
		case AdventureAction.StandBy:
			mBtnDiceU3D.isEnabled = false;
			mCamUIAdventureU3D.enabled = false;
			break;
		case AdventureAction.RollDice:
			mDiceU3D.gameObject.transform.parent.gameObject.active = false;
			
			break;
		case AdventureAction.MoveAlongPath:
			break;
		case AdventureAction.ChooseDirection:
			break;
		case AdventureAction.TriggerEvent:
			break;
		case AdventureAction.UseItem:
			break;
		case AdventureAction.ShowResult:
			break;
		}
		
		mAction = action;
	}
	
	/// <summary>
	/// Called every frame in MoveAlongPath. With steps left and no target it scans for the next
	/// tile, and with a target it advances toward it. With no steps left it returns to StandBy.
	/// </summary>
	public void Move()
	{
		if( mIntStepCounter > 0 )
		{
			if( mDestination == Vector3.zero || mVelocity == Vector3.zero )
			{
				// Probes all four directions up to 40 units on the Tile layer, skipping the way
				// back (the negated heading) and the one-shot forbidden direction. Each hit adds a
				// candidate tile and its direction index.
				RaycastHit rh;
				for( int i = 0; i < 4; i++ )
				{
					//剪掉回头车的可能性
					if( (-mDirection != sDirections[i])&& Physics.Raycast(gameObject.transform.position, sDirections[i], out rh, 40.0f, 1 << LayerMask.NameToLayer("Tile")) )
					{
						//屏蔽bug 2013.08.05
						if( mForbiddenDir == -1 || mForbiddenDir != i )
						{
							mLstDestinations.Add(rh.transform.position);
							mLstDirections.Add(i);
						}
					}
				}
				// The forbidden direction applies to one scan only.
				mForbiddenDir = -1;
				
				switch( mLstDestinations.Count )
				{
				// Dead end. If a step was already taken the walk stops; otherwise the heading and
				// mOppositeDir are reversed so the next scan can turn back. A roll of 3 that stops
				// after one hop has counter 2 < 3 and ends, while at the start counter 3 is not
				// less than 3.
				case 0:
					if(mIntStepCounter < mDiceU3D.GetResult()){
						mIntStepCounter = 0;
					}
					mDirection = -mDirection;	
					mOppositeDir = GetOppositeDir(mOppositeDir);
					break;
				// Exactly one way on, so the walk goes on without asking.
				case 1:
					SetDestination(0);
					break;
				// Fork: shows the button for each candidate and gives it that candidate's list
				// index, which SetDestination later uses. The lists stay filled until the choice
				// is made.
				default:
					mDirectionButtonsU3D[(int)mLstDirections[0]].gameObject.active = true;
					mDirectionButtonsU3D[(int)mLstDirections[0]].mIntID = 0;
					mDirectionButtonsU3D[(int)mLstDirections[1]].gameObject.active = true;
					mDirectionButtonsU3D[(int)mLstDirections[1]].mIntID = 1;
					if( mLstDirections.Count > 2 )
					{
						mDirectionButtonsU3D[(int)mLstDirections[2]].gameObject.active = true;
						mDirectionButtonsU3D[(int)mLstDirections[2]].mIntID = 2;
					}
					if( mLstDirections.Count > 3 )
					{
						mDirectionButtonsU3D[(int)mLstDirections[3]].gameObject.active = true;
						mDirectionButtonsU3D[(int)mLstDirections[3]].mIntID = 3;
					}
					
					SetAction(AdventureAction.ChooseDirection);
					break;
				}
			}
			else
			{
				// The arrival test compares squared lengths. Once the remaining distance is
				// shorter than this frame's step, the piece snaps to the tile, clears the target,
				// uses up a step and recurses, so the next scan happens in the same frame.
				Vector3 dist = mDestination - gameObject.transform.position;
				
				if( dist.sqrMagnitude < (mVelocity * Time.deltaTime).sqrMagnitude )
				{
					gameObject.transform.position = mDestination;
					mDestination = mVelocity = Vector3.zero;
					mIntStepCounter--;
					Move();
				}
				else
				{
					gameObject.transform.Translate(mVelocity * Time.deltaTime);
				}
			}
		}
		else
		{
			SetAction(AdventureAction.StandBy);
		}
	}
	
	/// <summary>
	/// Leaves one step, so the walk ends after reaching the next tile.
	/// </summary>
	public void CancelDestiny()
	{
		mIntStepCounter = 1;
	}
	
	/// <summary>
	/// Clears the target and the remaining steps and returns to StandBy.
	/// </summary>
	public void Stop()
	{
		mDestination	= Vector3.zero;
		mVelocity		= Vector3.zero;
		mIntStepCounter	= 0;
		SetAction(AdventureAction.StandBy);
	}
	
	/// <summary>
	/// Accepted only from StandBy; the camera snaps back to its start position before the dice
	/// spins.
	/// </summary>
	public void RollDice()
	{
		if( mAction != AdventureAction.StandBy )
		{
			return;
		}
		mCameraU3D.transform.localPosition = mCamPosDef;
		mDiceU3D.Roll();
		
		SetAction(AdventureAction.RollDice);
	}
	
	/// <summary>
	/// Item roll with a fixed face, accepted only in UseItem; Dice.Roll(int) ignores faces outside
	/// 1..6.
	/// </summary>
	public void RollDice(int point)
	{
		if( mAction != AdventureAction.UseItem )
		{
			return;
		}
		mCameraU3D.transform.localPosition = mCamPosDef;
		mDiceU3D.Roll(point);
		
		SetAction(AdventureAction.RollDice);
	}
	
	/// <summary>
	/// Clearing the heading lets the next scan consider all four directions.
	/// </summary>
	public void ClearDirection()
	{
		mOppositeDir	= DIRECTION_NORTH;
		mDirection		= Vector3.zero;
	}
	
	/// <summary>
	/// Values outside 0..3 are ignored and leave the current setting.
	/// </summary>
	public void SetForbiddenDirection(int dir)
	{
		if( dir > -1 && dir < 4 )
		{
			mForbiddenDir = dir;	
		}
	}
	
	/// <summary>
	/// The opposite index is two away, wrapping: 0 to 2, 1 to 3, 2 to 0, 3 to 1.
	/// </summary>
	public int GetOppositeDir(int dir)
	{
		return (dir + 2) % DIRECTIONS_SUM;
	}
	
	/// <summary>
	/// choice is an index into the candidate lists, not a direction. The target keeps the piece's
	/// own height. The velocity is twice the offset to the tile, so the hop covers it in about half
	/// a second, and the lists are then cleared for the next scan.
	/// </summary>
	public void SetDestination(int choice)
	{
		mOppositeDir	= GetOppositeDir((int)mLstDirections[choice]);
		mDestination	= (Vector3)mLstDestinations[choice];		
		mDestination.y  = gameObject.transform.position.y;
		
		mDirection	= sDirections[(int)mLstDirections[choice]];
		
		mVelocity	= mDestination - gameObject.transform.position;
		mVelocity  *= 2.0f;
		
		mLstDestinations.Clear();
		mLstDirections.Clear();
		
		SetAction(AdventureAction.MoveAlongPath);
	}
	
	public void DisableDirectionButtons()
	{
		foreach( ChooseDirection cd in mDirectionButtonsU3D )
		{
			cd.gameObject.active = false;
		}
	}
	
	/// <summary>
	/// The message label and its sibling named bg are shown and hidden together, here and in
	/// CloseMessageBox.
	/// </summary>
	public void OpenMessageBox(string content)
	{
		mLblMessageBoxU3D.gameObject.active = true;
		mLblMessageBoxU3D.transform.parent.Find("bg").gameObject.active = true;
		mLblMessageBoxU3D.text = content;
	}
	
	public void CloseMessageBox()
	{
		mLblMessageBoxU3D.text = string.Empty;
		mLblMessageBoxU3D.gameObject.active	= false;
		mLblMessageBoxU3D.transform.parent.Find("bg").gameObject.active = false;
		
	}
	
	/// <summary>
	/// Move types drift at 0.3 and spin types turn at 360, both with duration 1, and other types
	/// keep the previous Velocity and Duration. The message counts as showing while its object is
	/// active.
	/// </summary>
	public void ShowDynamicMessage(DynamicMessageType type, string content)
	{
		mLblDynamicMessageU3D.text = content;
		mDynamicMessageU3D.mType = type;
		switch( type )
		{
		case DynamicMessageType.GoUp:
		case DynamicMessageType.GoDown:
		case DynamicMessageType.GoLeft:
		case DynamicMessageType.GoRight:
			mDynamicMessageU3D.Velocity = 0.3f;
			mDynamicMessageU3D.Duration = 1.0f;
			break;
		case DynamicMessageType.RotateCW:
		case DynamicMessageType.RotateCCW:
		case DynamicMessageType.SpinLeft:
		case DynamicMessageType.SpinRight:
			mDynamicMessageU3D.Velocity = 360.0f;
			mDynamicMessageU3D.Duration = 1.0f;
			break;
		}
		mDynamicMessageU3D.gameObject.active = true;
	}
	
	public bool IsDynamicMessageShowing()
	{
		return mDynamicMessageU3D.gameObject.active;
	}
	
	/// <summary>
	/// Swaps the role at index with the next one; the last index has no neighbour and is ignored.
	/// </summary>
	public void SwitchTeamSeats(int index)
	{
		if( index < HeroTeam.Get().RoleTeam.Length - 1 )
		{	
			RoleCard t = HeroTeam.Get().RoleTeam[index];
			HeroTeam.Get().RoleTeam[index] = HeroTeam.Get().RoleTeam[index + 1];
			HeroTeam.Get().RoleTeam[index + 1] = t;
		}
	}
	
	/// <summary>
	/// Rebuilds one portrait per team slot and skips empty slots with a log line. A role at
	/// GameManager._heroLevelMax shows "-/-" for experience, and the bars show the exp and HP
	/// ratios.
	/// </summary>
	public void UpdateTeamMates()
	{
		mUIPortrait = new UIPortrait[HeroTeam.Get().RoleTeam.Length];
		
		GameObject go = null;
		
		for( int i = 0; i < HeroTeam.Get().RoleTeam.Length; i++ )
		{
			if( HeroTeam.Get().RoleTeam[i] == null )
			{
				Debug.Log("Role is null " + i);
				continue;
			}
			mUIPortrait[i] = new UIPortrait(mObjMatesU3D[i]);
			
			mUIPortrait[i].SetPortrait(GameData.GetHeadIDWithID(HeroTeam.Get().RoleTeam[i].Get_string_HID()));
			mUIPortrait[i].SetName(HeroTeam.Get().RoleTeam[i].Get_string_Name());
			mUIPortrait[i].SetLv(HeroTeam.Get().RoleTeam[i].Get_int_Level().ToString());
			if( HeroTeam.Get().RoleTeam[i].Get_int_Level() == GameManager._heroLevelMax )
			{
				mUIPortrait[i].SetExp("-/-");
			}
			else
			{
				mUIPortrait[i].SetExp(HeroTeam.Get().RoleTeam[i].Get_int_Exp() + "/" + HeroTeam.Get ().RoleTeam[i].Get_int_LvExp());
			}
			mUIPortrait[i].SetExpBar((float)(HeroTeam.Get().RoleTeam[i].Get_int_Exp()) / (float)(HeroTeam.Get().RoleTeam[i].Get_int_LvExp()));
			mUIPortrait[i].SetHPBar((float)(HeroTeam.Get().RoleTeam[i].Get_int_Hp()) / (float)(HeroTeam.Get().RoleTeam[i].Get_int_SumMaxHp()));
			
			// The layout chains down the team. The first portrait sits at the anchor point, each
			// switch button sits at the previous portrait's AnchorPoint child, and the next
			// portrait sits at that button's AnchorPoint.
			if(i == 0)
			{
				mObjMatesU3D[i].transform.position = mTfmAnchorPointU3D.position;
			}
			else
			{
				mObjSwitchButtonU3D[i - 1].transform.position = go.transform.Find("AnchorPoint").position;
				mObjMatesU3D[i].transform.position = mObjSwitchButtonU3D[i - 1].transform.Find("AnchorPoint").position;
			}
			
			go = mObjMatesU3D[i];
		}
		
		// Portraits from GameData.teamCountL on are hidden together with the switch button before
		// each one, at i-1.
		for( int i = GameData.teamCountL; i < mObjMatesU3D.Length; i++ )
		{
			mObjMatesU3D[i].SetActiveRecursively(false);	
			mObjSwitchButtonU3D[i-1].SetActiveRecursively(false);
		}
	}
	
	public bool CheckTalent(TalentType type)
	{
		return false;
	}
	
	/// <summary>
	/// The effect type is used as an index into mEffectsU3D, and an out-of-range or empty slot
	/// plays nothing and clears mCurEffect. The dark overlay is started once and stays until
	/// StandBy hides it.
	/// </summary>
	public void ShowEventEffect(EffectType type)
	{
		mCurEffect = (int)type;
		if( mCurEffect >= mEffectsU3D.Length || mEffectsU3D[mCurEffect] == null )
		{
			mCurEffect = -1;
			return;
		}
		
		mEffectsU3D[mCurEffect].Play();
		if( !mObjDarkU3D.active )
		{
			mObjDarkU3D.SetActiveRecursively(true);
			mObjDarkU3D.animation.Play();
		}
	}
	
	/// <summary>
	/// Reports whether the last started effect is still playing, and false when there is none.
	/// </summary>
	public bool IsEffectPlaying()
	{
		if( mCurEffect < 0 || mEffectsU3D[mCurEffect] == null )
		{
			return false;
		}
		
		return mEffectsU3D[mCurEffect].isPlaying;
	}
	
	/// <summary>
	/// Fills the win or lose panel according to Fight._isOpenNextLevel, then one row for each
	/// non-empty slot among the first GameData.teamCountL. It finally enters ShowResult, which
	/// Update never leaves by itself.
	/// </summary>
	public void ShowResult()
	{
		mUIResult = new UIResult[GameData.teamCountL];
		GameManager.SetScreenCover(true);
		mObjUIResultCamera.active = true;
		if( Fight._isOpenNextLevel )
		{
			//成就
			TaskManager.getInstance().checkTasking(112, 0, 1);
			mObjUIResultWin.SetActiveRecursively(true);
			mObjUIResultLose.SetActiveRecursively(false);
			ResultParticleSystem.gameObject.SetActiveRecursively(true);
			mLblAwardExpWin.text = GameData.AwardExp;
			mLblAwardGoldWin.text = GameData.AwardGold;
			LResultTitleWin.text = StaticTableData.GetTips(((int)TipsContentID.TIPS_UI_ADVENTURE_RESULT_WIN).ToString());
			// The next button's text depends on GameData.AwardType. Types 2 and 3 show the map
			// level minus a base, so "201004" with type 2 shows 4, unless the level is "999999".
			// Other types leave the text as it was.
			switch(GameData.AwardType){
			case 1:
				mLblButtonLabel.text = StaticTableData.GetTips(((int)TipsContentID.TIPS_UI_NEXT_CARD).ToString());
				break;
			case 2:
				if(GameData.mapLevel != "999999"){
					mLblButtonLabel.text = StaticTableData.GetTips ((int)TipsContentID.TIPS_BTN_NEXT_CARD_SKILL_PRE) + (System.Convert.ToInt32 (GameData.mapLevel) -201000) 
						+ StaticTableData.GetTips ((int)TipsContentID.TIPS_BTN_NEXT_CARD_SKILL_AFT);	
				}
				else{
					mLblButtonLabel.text = StaticTableData.GetTips ((int)TipsContentID.TIPS_UI_ADVENTURE_MAP);
				}
				break;//合成技
			case 3:
				if(GameData.mapLevel != "999999"){
					mLblButtonLabel.text = StaticTableData.GetTips ((int)TipsContentID.TIPS_BTN_NEXT_CARD_SKILL_PRE) + (System.Convert.ToInt32 (GameData.mapLevel) - 301000) 
						+ StaticTableData.GetTips ((int)TipsContentID.TIPS_BTN_NEXT_CARD_SKILL_AFT);	
				}	
				else{
					mLblButtonLabel.text = StaticTableData.GetTips ((int)TipsContentID.TIPS_UI_ADVENTURE_MAP);
				}
				break;//合成战陷
			}			
			
		}
		else
		{
			mObjUIResultLose.SetActiveRecursively(true);
			mObjUIResultWin.SetActiveRecursively(false);
			LResultTitleLose.text = StaticTableData.GetTips(((int)TipsContentID.TIPS_UI_ADVENTURE_RESULT_LOSE).ToString());
			LResultDescribing.text = string.Empty;
			mLblAwardExpLose.text = "0";
			mLblAwardGoldLose.text = "0";
			
			showResultPanelButton();
		}
		
		// Each row shows the level before the gain, read from GameManager._curRoleLv through
		// _roleIndex, and the level after adding iLevelUp[i], then writes the new level back. The
		// labels must be set before that write, and each call applies the gain once more.
		for( int i = 0; i < (GameData.teamCountL); i++ )
		{
			if(HeroTeam.Get().RoleTeam[i] != null){
				if(Fight._isOpenNextLevel){
					mUIResult[i] = new UIResult(mObjResultRoleInfoWin[i]);
					if(GameManager._curRoleLv[GameManager._roleIndex[i]] == GameManager._heroLevelMax)
					{
						mUIResult[i].setResultExp("-");
					}
					else
					{
						mUIResult[i].setResultExp(GameData.AwardRoleExp.ToString());
					}	
				}
				else{
					mUIResult[i] = new UIResult(mObjResultRoleInfoLose[i]);
					mUIResult[i].setResultExp("0");
				}
				mUIResult[i].setResultFace(HeroTeam.Get().RoleTeam[i].Get_string_HeadID().ToString());
				mUIResult[i].setResultFaceFrame("SpEngageHead");
				mUIResult[i].setResultArrowhead("SpArrowhead", GameManager._curRoleLv[GameManager._roleIndex[i]], GameManager._curRoleLv[GameManager._roleIndex[i]] + iLevelUp[i]);
				mUIResult[i].setResultLv(GameManager._curRoleLv[GameManager._roleIndex[i]].ToString());
				mUIResult[i].setResultLvUp((GameManager._curRoleLv[GameManager._roleIndex[i]] + iLevelUp[i]).ToString(), GameManager._curRoleLv[GameManager._roleIndex[i]], GameManager._curRoleLv[GameManager._roleIndex[i]] + iLevelUp[i]);	
				mUIResult[i].setResultName(HeroTeam.Get().RoleTeam[i].Get_string_Name());
				
				GameManager._curRoleLv[GameManager._roleIndex[i]] = GameManager._curRoleLv[GameManager._roleIndex[i]] + iLevelUp[i];
			}
		}
		// Unused slots on both panels are hidden.
		for( int i = GameData.teamCountL; i < mObjResultRoleInfoWin.Length; i++ )
		{
			mObjResultRoleInfoWin[i].SetActiveRecursively(false);
			
		}	
		
		for( int i = GameData.teamCountL; i < mObjResultRoleInfoLose.Length; i++ )
		{
			mObjResultRoleInfoLose[i].SetActiveRecursively(false);
			
		}	
		
		SetAction(AdventureAction.ShowResult);
	}
	
	/// <summary>
	/// Restores the camera to the local position saved in Start.
	/// </summary>
	public void setCameraU3DPos()
	{
		mCameraU3D.transform.localPosition = mCamPosDef;	
	}
	
	/// <summary>
	/// Looks up the two lose-panel buttons by scene path. Each is enabled, with its collider on,
	/// the choose sprite and an orange label, only when MapWorldManage.buildingActivity contains
	/// its key; otherwise its collider is off, it shows the forbidden sprite and its label is gray.
	/// </summary>
	public void showResultPanelButton()
	{
		objResultComposeSkill = GameObject.Find("UIResult/Camera/Anchor/Panel/lose/1400100079/jiesuanjiemian/btnComposeSkill");
		LResultComposeSkill= objResultComposeSkill.transform.FindChild("Label").GetComponent<UILabel>();
		sprResultComposeSkillBtnBK = objResultComposeSkill.transform.FindChild("Background").GetComponent<UISprite>();
		
		objResultConscribeRole = GameObject.Find("UIResult/Camera/Anchor/Panel/lose/1400100079/jiesuanjiemian/btnConscribeRole");
		LResultConscribeRole= objResultConscribeRole.transform.FindChild("Label").GetComponent<UILabel>();
		sprResultConscribeRoleBtnBK = objResultConscribeRole.transform.FindChild("Background").GetComponent<UISprite>();
		
		if (!MapWorldManage.buildingActivity.ContainsKey(109001.ToString()))
		{
			if (objResultComposeSkill != null)
			{
				objResultComposeSkill.GetComponent<Collider>().enabled = false;	
			}
			if (sprResultComposeSkillBtnBK != null)
			{
				sprResultComposeSkillBtnBK.spriteName = "CommonButtonForbidden";
			}
			if (LResultComposeSkill != null)
			{						
				LResultComposeSkill.color = Color.gray;
			}
		}
		else
		{
			if (objResultComposeSkill != null)
			{
				objResultComposeSkill.GetComponent<Collider>().enabled = true;	
			}
			if (sprResultComposeSkillBtnBK != null)
			{
				sprResultComposeSkillBtnBK.spriteName = "CommonButtonChoose";
			}
			if (LResultComposeSkill != null)
			{						
				LResultComposeSkill.color = new Color(0.99f,0.6f,0.0f,1.0f);;
			}
		}
		
		if (!MapWorldManage.buildingActivity.ContainsKey(102001.ToString()))
		{
			if (objResultConscribeRole != null)
			{
				objResultConscribeRole.GetComponent<Collider>().enabled = false;	
			}
			if (sprResultConscribeRoleBtnBK != null)
			{
				sprResultConscribeRoleBtnBK.spriteName = "CommonButtonForbidden";
			}
			if (LResultConscribeRole != null)
			{						
				LResultConscribeRole.color = Color.gray;
			}
		}
		else
		{
			if (objResultConscribeRole != null)
			{
				objResultConscribeRole.GetComponent<Collider>().enabled = true;	
			}
			if (sprResultConscribeRoleBtnBK != null)
			{
				sprResultConscribeRoleBtnBK.spriteName = "CommonButtonChoose";
			}
			if (LResultConscribeRole != null)
			{						
				LResultConscribeRole.color = new Color(0.99f,0.6f,0.0f,1.0f);
			}
		}
	}
}
