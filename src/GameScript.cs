/*
 * Runs tutorial scripts loaded as text from Resources, one command per line written as
 * Name(arg|_|arg), with If commands and EndIf marking conditional blocks. Execute loads a script
 * and arms it. Each Update call runs Next when the previous command has signalled completion, then
 * polls the current command's wait condition, which sets mIsNext again once met. Next skips empty
 * lines and tests conditions against task statuses, building activation, scene progress and team
 * data. It stops at the first command that has to be waited on, such as a network message, the
 * message box, the guide pointer or a camera move. Init must run before any of this, because it
 * registers the messages and finds the UI objects the commands drive.
 */
using UnityEngine;
using System;
using System.Collections;
using System.Collections.Generic;

public static class GameScript
{
	/// <summary>
	/// Names must match the text before '(' in a script line exactly, because Next parses them with
	/// Enum.Parse; names starting with If are also counted as block openers by that prefix.
	/// </summary>
	public enum Function
	{
		None,
		Finish,
		EndIf,
		IfPlayerProfession,
		IfTaskFinished,
		IfTaskNotFinished,
		IfTaskAccepted,
		IfTaskUnknown,
		IfTaskQualified,
		IfFunctionActivated,
		IfFunctionNotActivated,
		IfSceneUnlocked,
		IfLevelAbove,
		AddTask,
		FinishTask,
		OpenMessageBox,
		WaitForButton,
		WaitForOrderedButtons,
		ActivateFunction,
		MoveCamera,
		WaitForEquipmentSetting,
		WaitForSkillSetting,
		WaitForSkillcompounding,
	};
	
	/// <summary>
	/// Execute appends the script id to this prefix, so id "x" loads the Resources asset
	/// GameScript/x.
	/// </summary>
	private static string FILE_PATH = "GameScript/";
	
	/// <summary>
	/// True from a successful Execute until Finish; Update does nothing while it is false.
	/// </summary>
	private static bool mIsActive = false;
	/// <summary>
	/// Set when the current command is done, and consumed by the next Update, which then calls
	/// Next.
	/// </summary>
	private static bool mIsNext = false;
	/// <summary>
	/// Paces the pointer of WaitForOrderedButtons, one step every 0.5 seconds.
	/// </summary>
	private static Timepiece mTimer = new Timepiece ("Script");
	
	private static string[] mScriptLines;
	/// <summary>
	/// Rest position of the guide pointer in front of the target button; WaitForButton bounces the
	/// pointer between this point and 0.1 units past it.
	/// </summary>
	private static Vector3 INPUT_POS_DEF;
	private static Function mCurrentFunction = Function.None;
	private static int mIntCurrentLineIndex = -1;
	/// <summary>
	/// Arguments of the current line split on "|_|", or null when the parentheses are empty.
	/// </summary>
	private static string[] mParameters = null;
	/// <summary>
	/// Task id mapped to the status string from the server; "1" counts as finished and any other
	/// present value as accepted.
	/// </summary>
	public static Hashtable mhstEvents = new Hashtable ();
	/// <summary>
	/// Skip depth: while it is above zero, Next only tracks If and EndIf nesting and runs no
	/// commands.
	/// </summary>
	private static int mIntEndIfSum = 0;
	private static GameObject mObjUIScript;
	private static GameObject mObjMessageBox;
	private static UILabel mLblContent;
	private static UIAnchor mAchFairy;
	private static GameObject mObjFairy;
	private static GameObject mObjGuide;
	private static GameObject mObjPointer;
	/// <summary>
	/// Name of the single button being waited for; CheckButtonWaited empties it on a match, and
	/// Update treats that as completion.
	/// </summary>
	private static string mButtonName = string.Empty;
	/// <summary>
	/// Name prefix for WaitForOrderedButtons; each button is found as the prefix followed by an
	/// index number.
	/// </summary>
	private static string mButtonNameFrontPart = string.Empty;
	private static int mButtonIndex = 0;
	private static int mButtonFirst = 0;
	private static int mButtonCount = 0;
	/// <summary>
	/// Pointer velocity in units per second; its sign flips at the ends of the bounce range.
	/// </summary>
	private static Vector3 mPointerVel = Vector3.zero;
	private static Camera mCamera;
	private static Vector3 mCamDest = Vector3.zero;
	/// <summary>
	/// Per-frame camera step, one tenth of the total offset to mCamDest.
	/// </summary>
	private static Vector3 mCamVel = Vector3.zero;
	/// <summary>
	/// Slot index and required id for a pending equipment wait; -1 and empty when none is pending.
	/// </summary>
	private static int mEquipIndex = -1;
	private static string mEquipID = string.Empty;
	/// <summary>
	/// Slot index and required id for a pending skill wait; -1 and empty when none is pending.
	/// </summary>
	private static int mSkillIndex = -1;
	private static string mSkillID = string.Empty;
	
	private static MsgGetEventList msgGetEventList;
	private static MsgBeginEvent msgBeginEvent;
	private static MsgFinishEvent msgFinishEvent;
	private static MapBuildingMsg msgMapBuildingMsg;

	/// <summary>
	/// Registers three server messages with the factory under their ids and looks up the script UI;
	/// it must run before Execute, because Next and Update use these objects directly.
	/// </summary>
	public static void Init ()
	{
		msgGetEventList = new MsgGetEventList ();
		MyNetMsg.Get ().m_MsgFac.Add (msgGetEventList.m_ID.ToString (), msgGetEventList);
		msgBeginEvent = new MsgBeginEvent ();
		MyNetMsg.Get ().m_MsgFac.Add (msgBeginEvent.m_ID.ToString (), msgBeginEvent);
		msgFinishEvent = new MsgFinishEvent ();
		MyNetMsg.Get ().m_MsgFac.Add (msgFinishEvent.m_ID.ToString (), msgFinishEvent);
		msgMapBuildingMsg = new MapBuildingMsg ();
		
		mObjUIScript = GameObject.Find ("UIScript");
		// The root found by name is replaced by its Camera child, so every later lookup and every
		// active toggle applies to that child.
		mObjUIScript = mObjUIScript.transform.Find ("Camera").gameObject;
		mObjMessageBox = mObjUIScript.transform.Find ("AnchorMessage/MessageBox").gameObject;
		mLblContent = mObjMessageBox.transform.Find ("LblMessageBox").GetComponent<UILabel> ();
		mAchFairy = mObjUIScript.transform.Find ("AnchorFairy").GetComponent<UIAnchor> ();
		mObjFairy = mAchFairy.gameObject.transform.Find ("Fairy").gameObject;
		mObjGuide = mObjUIScript.transform.Find ("AnchorGuide/Guide").gameObject;
		mObjPointer = mObjGuide.transform.Find ("SptPointer").gameObject;
	}
	
	/// <summary>
	/// Returns false while no script is active and true otherwise. Next runs before the switch, so
	/// a newly reached command is polled in the same frame it starts.
	/// </summary>
	public static bool Update ()
	{
		if (!mIsActive)
		{
			return false;
		}
		
		if (mIsNext)
		{
			mIsNext = false;
			Next ();
		}
		
		switch (mCurrentFunction)
		{
		case Function.AddTask:
			{
				// AddTask is done once the begin request sent by Next is no longer pending.
				if (!Waitting.isWaitting ())
				{
					mIsNext = true;
				}
			} break;
		
		case Function.FinishTask:
			{
				if (!Waitting.isWaitting ())
				{
					// After the finish request returns, a shown award is dismissed by holding the
					// left mouse button, and the script advances on a later frame once the award
					// is hidden.
					if (!MissionUIManager.GetInstance ().isAwardShown ())
					{
						mIsNext = true;
					}
					else if (Input.GetMouseButton (0))
					{
						MissionUIManager.GetInstance ().HideAward ();
					}
				}
			} break;
		
		case Function.OpenMessageBox:
			{
				if (Input.GetMouseButtonDown (0))
				{
					if (mLblContent.text.Length > mLblContent.processedText.Length)
					{ // Shows no more than maxLineCount per frame, so need extra frame(s) to show remaining parts.
						mLblContent.text = mLblContent.text.Remove (0, mLblContent.processedText.Length - mLblContent.maxLineCount + 1);
					}
					else
					{
						// All text has been shown: the script UI is hidden, and the screen cover
						// is lifted only when no other UI is open, so a screen opened meanwhile
						// keeps it.
						mObjUIScript.active = false;
						if (GameManager.GetUI () == UiType.None)
						{
							GameManager.SetScreenCover (false);
						}
						mAchFairy.gameObject.SetActiveRecursively (false);
						mObjMessageBox.SetActiveRecursively (false);
						mIsNext = true;
					}
				}
			} break;
		
		case Function.WaitForButton:
			{
				// Directions 0 and 1 bounce the pointer vertically and 2 and 3 horizontally; any
				// other value reverses nothing and the velocity set in Next stays as it is.
				switch (mParameters [1])
				{
				case "0":
				case "1":
					{
						// At 0.2 units per second the pointer crosses the 0.1 range in about half
						// a second, then reverses.
						if (mObjPointer.transform.position.y >= (INPUT_POS_DEF.y + 0.1f))
						{
							mPointerVel.y = -0.2f;
						}
						else if (mObjPointer.transform.position.y <= INPUT_POS_DEF.y)
						{
							mPointerVel.y = 0.2f;
						}
					} break;
				
				case "2":
				case "3":
					{
						if (mObjPointer.transform.position.x >= (INPUT_POS_DEF.x + 0.1f))
						{
							mPointerVel.x = -0.2f;
						}
						else if (mObjPointer.transform.position.x <= INPUT_POS_DEF.x)
						{
							mPointerVel.x = 0.2f;
						}
					} break;
				}
				mObjPointer.transform.Translate (mPointerVel * Time.deltaTime, Space.World);
				// Completion needs both the click reported through CheckButtonWaited and no
				// pending network wait.
				if ((mButtonName == string.Empty) && (!Waitting.isWaitting ()))
				{
					mObjUIScript.active = false;
					mObjGuide.SetActiveRecursively (false);
					mIsNext = true;
				}
			} break;
		
		case Function.WaitForOrderedButtons:
			{
				if ((mButtonNameFrontPart == string.Empty) && (!Waitting.isWaitting ()))
				{
					mObjUIScript.active = false;
					mObjGuide.SetActiveRecursively (false);
					mButtonIndex = 0;
					mButtonFirst = 0;
					mButtonCount = 0;
					mIsNext = true;
				}
				else if (mTimer.IsTimeOut ())
				{
					// Every 0.5 seconds the pointer moves to the next button. Indexes run from
					// first to count inclusive and then wrap, so first 1 and count 3 give 1, 2, 3,
					// 1.
					mTimer.Reset (0.5f);
					if (mButtonIndex < mButtonCount)
					{
						mButtonIndex++;
					}
					else
					{
						mButtonIndex = mButtonFirst;
					}
					// At each step the pointer is placed in front of the new button with its
					// rotation reset, then turned by the same direction codes as in Next.
					INPUT_POS_DEF = GameObject.Find (mButtonNameFrontPart + mButtonIndex).transform.position;
					INPUT_POS_DEF.z--;
					mObjPointer.transform.position = INPUT_POS_DEF;
					mObjPointer.transform.rotation = Quaternion.identity;
					switch (mParameters [1])
					{
					case "1":
						mObjPointer.transform.Rotate (0f, 0f, 180f, Space.World);
						break;
					case "2":
						mObjPointer.transform.Rotate (0f, 0f, 90f, Space.World);
						break;
					case "3":
						mObjPointer.transform.Rotate (0f, 0f, 270f, Space.World);
						break;
					default:
						break;
					}
				}
			} break;
		
		case Function.ActivateFunction:
			{
				if (!Waitting.isWaitting ())
				{
					mIsNext = true;
				}
			} break;			
		
		case Function.MoveCamera:
			{
				// Stops once the remaining distance is smaller than one step, so the camera can
				// stop up to one step short of mCamDest. The step is applied per frame, not scaled
				// by deltaTime, so the move lasts a number of frames, not a fixed time.
				if ((mCamDest == mCamera.transform.position) || ((mCamDest - mCamera.transform.position).sqrMagnitude < mCamVel.sqrMagnitude))
				{
					mIsNext = true;
				}
				else
				{
					mCamera.transform.Translate (mCamVel);
				}
			} break;
		
		case Function.WaitForEquipmentSetting:
			{
				// "99999" accepts any item in slot mEquipIndex of the first role; any other value
				// needs an item with exactly that id. The slot index must lie within the equip
				// list.
				if (((mEquipID == "99999") 
					&& (HeroTeam.Get ().RoleTeam [0].Get_EquipCardS_EquipList () [mEquipIndex] != null)) 
					|| ((HeroTeam.Get ().RoleTeam [0].Get_EquipCardS_EquipList () [mEquipIndex] != null)
					&& (HeroTeam.Get ().RoleTeam [0].Get_EquipCardS_EquipList () [mEquipIndex].Get_string_ID () == mEquipID)))
				{
					mEquipIndex = -1;
					mEquipID = string.Empty;
					mIsNext = true;	
				}
			} break;

		case Function.WaitForSkillSetting:
			{
				// "99999" accepts any skill whose Id is not "0"; any other value needs that exact
				// skill id in slot mSkillIndex; an empty slot matches neither.
				if ((HeroTeam.Get ().RoleTeam [0].Get_SkillList () [mSkillIndex] != null)
					&& (((mSkillID == "99999") && (HeroTeam.Get ().RoleTeam [0].Get_SkillList () [mSkillIndex].Id != "0"))
					|| HeroTeam.Get ().RoleTeam [0].Get_SkillList () [mSkillIndex].Id == mSkillID))
				{
					// Clears the pending wait so a later skill wait starts from the unset state.
					mSkillIndex = -1;
					mSkillID = string.Empty;
					mIsNext = true;	
				}
			} break;
		}
		
		return true;
	}
	
	public static bool IsActive ()
	{
		return mIsActive;
	}
	
	/// <summary>
	/// Data is a flat list of id, status pairs; a trailing odd item is ignored. Only status "0"
	/// tasks go into the mission list, but every pair goes into mhstEvents, which is rebuilt from
	/// the list so another account's events do not linger.
	/// </summary>
	public static void UpdateEvents (ArrayList data)
	{
		Mission.Clear ();
		mhstEvents.Clear ();
		
		// Steps over id and status pairs; with 5 items, i takes 0 and 2, and i = 4 fails 4 < 4.
		for (int i = 0; i < (data.Count - 1); i += 2)
		{
			string taskID = (string)data [i];
			string taskStatus = (string)data [i + 1];

			mhstEvents [taskID] = taskStatus;
			if (taskStatus == "0")
			{
				// Name, description, aim, amount and award fields come from the task table row;
				// numeric fields go through Convert.ToInt32, so a non-numeric value throws.
				Mission.Add (new Mission (taskID, 
						MissionType.None,
						StaticTableData.getTaskTable (taskID).Get_StrValue_ForKey ("Name"),
						StaticTableData.getTaskTable (taskID).Get_StrValue_ForKey ("Description"),
						StaticTableData.getTaskTable (taskID).Get_StrValue_ForKey ("EventAim"),
						Convert.ToInt32 (StaticTableData.getTaskTable (taskID).Get_StrValue_ForKey ("EventAmount")),
						new Award (Convert.ToInt32 (StaticTableData.getTaskTable (taskID).Get_StrValue_ForKey ("TeamExp")),
							Convert.ToInt32 (StaticTableData.getTaskTable (taskID).Get_StrValue_ForKey ("RoleExp")),
							Convert.ToInt32 (StaticTableData.getTaskTable (taskID).Get_StrValue_ForKey ("Gold")),
							Convert.ToInt32 (StaticTableData.getTaskTable (taskID).Get_StrValue_ForKey ("Diamond")),
							StaticTableData.getTaskTable (taskID).Get_StrValue_ForKey ("ItemReward1"),
							Convert.ToInt32 (StaticTableData.getTaskTable (taskID).Get_StrValue_ForKey ("ItemNum1")))));
			}
		}
		
		// The mission UI is refreshed from the rebuilt list in a single call.
		MissionUIManager.GetInstance ().UpdateList (Mission.List);
	}
	
	/// <summary>
	/// Reads from the line after the current one, testing conditions until it reaches a command
	/// that runs and must be waited on, or Finish, and then returns. Running past the last line
	/// finishes the script.
	/// </summary>
	private static void Next ()
	{
		mIntCurrentLineIndex++;
		mParameters = null;
		while (mIntCurrentLineIndex < mScriptLines.Length)
		{
			string line = mScriptLines [mIntCurrentLineIndex];
			
			if (line != string.Empty)
			{
				// Arguments lie between the first '(' and the last ')', so ')' may appear inside
				// an argument. A nonempty line without parentheses, or with a name that is not in
				// Function, throws.
				string func = line.Substring (0, line.IndexOf ("("));
				string param = line.Substring (line.IndexOf ("(") + 1, line.LastIndexOf(")") - line.IndexOf ("(") - 1);
				if (param != string.Empty)
				{
					mParameters = param.Split (new string[] {"|_|"}, System.StringSplitOptions.None);
				}
				else
				{
					mParameters = null;
				}
				
				// Judge functions.
				mCurrentFunction = (Function)System.Enum.Parse (typeof (Function), func);
				// Snapshot used after the switch to tell whether this line's If added a level.
				int endIfSumBefore = mIntEndIfSum;
				switch (mCurrentFunction)
				{
				case Function.EndIf:
					{
						// An EndIf at depth zero is ignored, so the depth never goes below zero.
						if (mIntEndIfSum > 0)
						{
							mIntEndIfSum--;
						}
						Debug.Log ("Script line -> " + line);
					} break;
				
				// Each If whose condition fails adds one level of skipping, and its matching EndIf
				// removes it. Nested Ifs inside a skipped block add a level whether they pass or
				// fail, so their own EndIf removes only that level.
				case Function.IfPlayerProfession:
					{
						if ((int)HeroTeam.Get().RoleTeam[0].Get_enum_Profession () != Convert.ToInt32 (mParameters [0]))
						{
							mIntEndIfSum++;
						}
						Debug.Log ("Script line -> " + line);
					} break;
				
				case Function.IfTaskUnknown:
					{
						if (mhstEvents.Contains (mParameters [0]))
						{
							mIntEndIfSum++;
						}
						Debug.Log ("Script line -> " + line);
					} break;
				
				case Function.IfTaskAccepted:
					{
						// Passes only for a known task whose status is not "1".
						if (!mhstEvents.Contains (mParameters [0]) || ((string)mhstEvents [mParameters [0]] == "1"))
						{
							mIntEndIfSum++;
						}
						Debug.Log ("Script line -> " + line);
					} break;
				
				case Function.IfTaskFinished:
					{
						// A task missing from mhstEvents reads as null, so it fails IfTaskFinished
						// and passes IfTaskNotFinished.
						if ((string)mhstEvents [mParameters [0]] != "1")
						{
							mIntEndIfSum++;
						}
						Debug.Log ("Script line -> " + line);
					} break;
				
				case Function.IfTaskNotFinished:
					{
						if ((string)mhstEvents [mParameters [0]] == "1")
						{
							mIntEndIfSum++;
						}
						Debug.Log ("Script line -> " + line);
					} break;
				
				case Function.IfFunctionActivated:
					{
						// Passes only when the building id is present and mapped to true.
						if (!MapWorldManage.buildingActivity.Contains (mParameters [0]) || !(bool)MapWorldManage.buildingActivity [mParameters [0]])
						{
							mIntEndIfSum++;
						}
						Debug.Log ("Script line -> " + line);
					} break;
				
				case Function.IfFunctionNotActivated:
					{
						if (MapWorldManage.buildingActivity.Contains (mParameters [0]) && (bool)MapWorldManage.buildingActivity [mParameters [0]])
						{
							mIntEndIfSum++;
						}
						Debug.Log ("Script line -> " + line);
					} break;
				
				case Function.IfSceneUnlocked:
					{
						// Passes when the required scene number is at most the scene progress; for
						// example, 3 passes when progress is 3 or more.
						if (Convert.ToInt32 (mParameters [0]) > Convert.ToInt32 (MapWorldManage.sceneProgress))
						{
							mIntEndIfSum++;
						}
						Debug.Log ("Script line -> " + line);
					} break;
				
				case Function.IfLevelAbove:
					{
						// Passes when the team level is at least the parameter, so an equal level
						// also passes.
						if (HeroTeam.Get().TeamLevel < Convert.ToInt32 (mParameters [0]))
						{
							mIntEndIfSum++;
						}
						Debug.Log ("Script line -> " + line);
					} break;
				}
				
				// Only names starting with If count here, so EndIf lines and commands inside a
				// skipped block leave the depth unchanged.
				if ((endIfSumBefore > 0) && (mIntEndIfSum == endIfSumBefore) && func.StartsWith ("If"))
				{
					mIntEndIfSum++;
				}
				
				// Process functions.
				if (mIntEndIfSum == 0)
				{
					// Commands that return keep mCurrentFunction set so that Update polls their
					// completion. EndIf, the If commands and None fall through to the next line at
					// once.
					switch (mCurrentFunction)
					{
					case Function.Finish:
						{
							Finish ();
							Debug.Log ("Script line -> " + line);
							return;
						}
						
					case Function.AddTask:
						{
							// Sends the begin request; Update advances once the network wait
							// clears.
							msgBeginEvent.SetEventID (mParameters [0]);
							msgBeginEvent.Send ();
							Debug.Log ("Script line -> " + line);
							return;
						}
						
					case Function.FinishTask:
						{
							msgFinishEvent.SetEventID (mParameters [0]);
							msgFinishEvent.Send ();
							Debug.Log ("Script line -> " + line);
							return;
						}
						
					case Function.OpenMessageBox:
						{
							mObjUIScript.active = true;
							GameManager.SetScreenCover (true);
							mObjMessageBox.SetActiveRecursively (true);
							mLblContent.text = mParameters [0];
							mObjFairy.transform.rotation = Quaternion.identity;
							// Direction "1" shows the fairy bottom right, and "2" shows it bottom
							// left, mirrored by a 180 degree turn; any other value leaves the
							// fairy hidden.
							switch (mParameters [1])
							{
							case "1":
								mAchFairy.gameObject.SetActiveRecursively (true);
								mAchFairy.side = UIAnchor.Side.BottomRight;
								break;
							case "2":
								mAchFairy.gameObject.SetActiveRecursively (true);
								mAchFairy.side = UIAnchor.Side.BottomLeft;
								mObjFairy.transform.Rotate (0f, 180f, 0f);
								break;
							default:
								break;
							}
							Debug.Log ("Script line -> " + line);
							return;
						}
						
					case Function.WaitForButton:
						{
							mButtonName = mParameters [0];
							GameObject obj = GameObject.Find (mButtonName);
							// If the button is not found, the guide stays hidden but mButtonName
							// is still set, so the wait lasts until a matching click.
							if (obj != null)
							{
								mObjUIScript.active = true;
								mObjGuide.SetActiveRecursively (true);
								INPUT_POS_DEF = obj.transform.position;
								// Lowering z by 0.8 places the pointer in front of the button.
								INPUT_POS_DEF.z -= 0.8f;
								mObjPointer.transform.position = INPUT_POS_DEF;
								mObjPointer.transform.rotation = Quaternion.identity;
								switch (mParameters [1])
								{
								case "0":
									mPointerVel = new Vector3 (0f, 0.2f, 0f);
									break;
								case "1":
									mObjPointer.transform.Rotate (0f, 0f, 180f, Space.World);
									mPointerVel = new Vector3 (0f, 0.2f, 0f);
									break;
								case "2":
									mObjPointer.transform.Rotate (0f, 0f, 90f, Space.World);
									mPointerVel = new Vector3 (0.2f, 0f, 0f);
									break;
								case "3":
									mObjPointer.transform.Rotate (0f, 0f, 270f, Space.World);
									mPointerVel = new Vector3 (0.2f, 0f, 0f);
									break;
								}
							}
							Debug.Log ("Script line -> " + line);
							return;
						}

					case Function.WaitForOrderedButtons:
						{
							mObjUIScript.active = true;
							mObjGuide.SetActiveRecursively (true);
							mButtonNameFrontPart = mParameters [0];
							// Parameters are the prefix, direction, first index and last index;
							// the button named prefix plus first must exist, or Find returns null
							// and the next line throws.
							mButtonFirst = Convert.ToInt32 (mParameters [2]);
							mButtonCount = Convert.ToInt32 (mParameters [3]);
							mButtonIndex = mButtonFirst;
							mTimer.Reset (0.5f);
							INPUT_POS_DEF = GameObject.Find (mButtonNameFrontPart + mButtonIndex).transform.position;
							INPUT_POS_DEF.z -= 0.8f;
							mObjPointer.transform.position = INPUT_POS_DEF;
							mObjPointer.transform.rotation = Quaternion.identity;
							switch (mParameters [1])
							{
							case "1":
								mObjPointer.transform.Rotate (0f, 0f, 180f, Space.World);
								break;
							case "2":
								mObjPointer.transform.Rotate (0f, 0f, 90f, Space.World);
								break;
							case "3":
								mObjPointer.transform.Rotate (0f, 0f, 270f, Space.World);
								break;
							default:
								break;
							}
							Debug.Log ("Script line -> " + line);
							return;
						}
						
					case Function.ActivateFunction:
						{
							// The server is told about the activation; the local table is updated
							// and the map refreshed at once only for a building that is not yet
							// listed.
							msgMapBuildingMsg.SetBuildingId (mParameters [0]);
							msgMapBuildingMsg.Send ();
							
							if (!MapWorldManage.buildingActivity.ContainsKey (mParameters [0]))
							{
								MapWorldManage.buildingActivity.Add (mParameters [0], true);
								GameManager.worldManage.UpdateBuilding ();
							}
							Debug.Log ("Script line -> " + line);
							return;
						}
						
					case Function.MoveCamera:
						{
							mCamera = GameObject.Find ("Main Camera").camera;
							mCamDest = new Vector3 ((float)Convert.ToDouble (mParameters [0]) + mCamera.transform.position.x,
								(float)Convert.ToDouble (mParameters [1]) + mCamera.transform.position.y,
								(float)Convert.ToDouble (mParameters [2]) + mCamera.transform.position.z);
							// Dividing by ten makes the move take about ten Update calls; for
							// example, an offset of (5, 0, 0) moves 0.5 per frame.
							mCamVel = (mCamDest - mCamera.transform.position) / 10.0f;
							Debug.Log ("Script line -> " + line);
							return;
						}
						
					case Function.WaitForEquipmentSetting:
						{
							// Only the slot and id are recorded here; Update checks them every
							// frame.
							mEquipIndex = Convert.ToInt32 (mParameters [0]);
							mEquipID = mParameters [1];
							Debug.Log ("Script line -> " + line);
							return;
						}

					case Function.WaitForSkillSetting:
						{
							mSkillIndex = Convert.ToInt32 (mParameters [0]);
							mSkillID = mParameters [1];
							Debug.Log ("Script line -> " + line);
							return;
						}
					}
				}
			}
			mIntCurrentLineIndex++;
			mParameters = null;
		}
		// Reaching the end of the lines ends the script as if Finish had been written.
		Finish ();
	}
	
	/// <summary>
	/// Stops any running script first; a missing resource leaves the system inactive. Lines are
	/// split on both '\n' and '\r', so Windows line endings produce empty lines, which Next skips.
	/// </summary>
	public static void Execute (string id)
	{
		Finish ();
		TextAsset asset = Resources.Load (FILE_PATH + id) as TextAsset;
		if (asset == null)
		{
			return;
		}
		mScriptLines = asset.text.Split(new char[] {'\n', '\r'});
		if (mScriptLines != null)
		{
			Debug.Log ("here is " + mScriptLines.Length + " lines of script");
			mIsActive = true;
			mIsNext = true;
		}
	}
	
	public static void Finish ()
	{
		mIsActive = false;
		mIntCurrentLineIndex = -1;
		mScriptLines = null;
		mIntEndIfSum = 0;
		mCurrentFunction = Function.None;
	}
	
	/// <summary>
	/// Returns true and clears the wait when name matches the awaited button exactly or starts with
	/// the ordered-button prefix; Update detects the cleared name and advances. Returns false
	/// otherwise, including when nothing is awaited.
	/// </summary>
	public static bool CheckButtonWaited (string name)
	{
		if ((mButtonName != string.Empty) && (mButtonName == name))
		{
			mButtonName = string.Empty;
			return true;
		}
		if ((mButtonNameFrontPart != string.Empty) && (name.StartsWith (mButtonNameFrontPart)))
		{
			mButtonNameFrontPart = string.Empty;
			return true;
		}
		return false;
	}
}
