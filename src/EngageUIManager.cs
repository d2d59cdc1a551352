/*
 * Static controller for the "UI Engage" and "UI Army" screens. initEngageUIObj and initArmyUIObj
 * find scene objects by path, attach EngageUIButton handlers, and cache the objects in static
 * fields and in Hashtables keyed by small integers. The update methods then fill those cached
 * objects from EngageData and HeroTeam, so the matching init method has to run first. Each panel
 * also gets an instance of this component. Its Update polls the refresh time every five seconds
 * once the store has loaded, and drives two effects through static flags: when the appoint
 * animation ends it sets isPlayEngageEff, which then reveals the four banner slots one particle
 * burst at a time.
 */
using UnityEngine;
using System;
using System.Collections;
using System.Collections.Generic;

public class EngageUIManager : MonoBehaviour
{
	private static GameObject _storeItem;
	private static GameObject _armyItem;
	private static GameObject _armyItemClone;
	/// <summary>
	/// Grid under Clipped0 in the engage panel. Once it is non-null, initEngageUIObj is treated as
	/// done, and Update starts checking the engage camera.
	/// </summary>
	private static GameObject _storeItemManager;
	private static GameObject _armyItemManager;
	private static GameObject _armyItemCloneManager;
	/// <summary>
	/// Only the value 0 turns the engage camera on in setTabShow; other values are just recorded.
	/// </summary>
	public static int _curTab = 0;
	private static GameObject[] _mainActorInfo; // 0 kamian 1 lv 2 name
	private static UILabel _updateTime;
	private static UILabel _updateCardNum;
	public float _time;
	/// <summary>
	/// Keys 0 to 3 map to the HeroItem slots in the store banner.
	/// </summary>
	public static Hashtable _storeEngage = new Hashtable();
	public static Hashtable _armyEngage = new Hashtable();
	public static Hashtable _armyEngageClone = new Hashtable();
	/// <summary>
	/// Keys 0 and 1 map to StoreItem0 and StoreItem1, which updateArmyInfo fills in reverse order.
	/// </summary>
	public static Hashtable _armyDetailInfo = new Hashtable();
	public static Hashtable _buttonManager = new Hashtable();
	public static Hashtable _objManager = new Hashtable();
	/// <summary>
	/// Key 0 holds the engage camera and key 1 holds the army camera.
	/// </summary>
	public static Hashtable _cameraManager = new Hashtable();
	/// <summary>
	/// In this code only index 2 is assigned, by initArmyUIObj.
	/// </summary>
	private static GameObject[] _clipView = new GameObject[3];

	//Engage动效
	//banner
	public static GameObject[] objActorSprite = new GameObject[4];
	public static GameObject[] objInfo_v = new GameObject[4];
	public static GameObject[] objName_v = new GameObject[4];
	public static GameObject[] objNeed_v = new GameObject[4];
	public static GameObject[] objSkill_v = new GameObject[4];
	public static GameObject[] objRoleOrnament = new GameObject[4];

	public static bool isPlayEngageAppointEff = false;  //扭蛋
	public static bool isPlayEngageEff = false;  //招募banner
	public static GameObject objEngageRefreshEff = null;  //刷新动效
	public static GameObject objEngageEff = null;  //旋转圈圈
	public static GameObject objEngageAppointEff = null;  //招募
	public static GameObject objEngageAppointParticle = null;  //招募粒子
	ParticleSystem psEngageEff = null;
	Animation animaEngageAppointEff = null;
	public static ParticleSystem psEngageAppointEff = null;
	/// <summary>
	/// Counts how many banner slots have been revealed in the current refresh sequence, from 0 to
	/// 4.
	/// </summary>
	public static int PlayEngageEffCount = 0;
	public static Vector3 _hide = new Vector3(2f, 2f, 0f);
	public static Vector3 _show = new Vector3(64f, 72f, 0f);

	void Start()
	{
		// Baseline for the five-second refresh-time poll in Update.
		this._time = Time.time;
	}

	private static UIDraggablePanel _dAbelPanle;

	void Update()
	{
		// Once the engage UI is built but its camera is hidden, all per-frame work is skipped,
		// including the effects. Before init, _storeItemManager is null, so the short-circuit
		// avoids reading the missing camera key.
		if (_storeItemManager != null && !((GameObject)_cameraManager[0]).active)
		{
			return;
		}

		if (_updateTime != null && EngageMsgLogic._isLoadStoreFinish)
		{
			// Sends the flash-time request at most once every five seconds per instance, while the
			// label below is still refreshed every frame from EngageData.
			if (Time.time - this._time > 5.0f)
			{
				this._time = Time.time;
				EngageMsgLogic.Get().sendEngageFlashTimeMsg();
			}
			_updateTime.text = EngageData.getInstance().getEngageUpdateTime();
		}

		//招募动效
		if (isPlayEngageAppointEff)
		{
			// This runs before the banner check, so when the appoint animation finishes and sets
			// isPlayEngageEff, the refresh starts in the same frame.
			showEEngageAppointEff();
		}
		
		//Banner刷新动效
		if (isPlayEngageEff)
		{
			showEngageRefresh();
		}
	}

	private static GameObject _panel;

	public static void updateCardNum(string num)
	{
		// Needs initEngageUIObj to have run first; otherwise _updateCardNum is null and this line
		// throws.
		_updateCardNum.text = num;
	}

	public static void initEngageUIObj()
	{
		// A repeat call only reselects tab 0 and repositions the grids. Going on would Add keys
		// that already exist to the Hashtables, which throws.
		if (_storeItemManager != null)
		{
			setTabShow(0);
			return;
		}
		GameObject uiroot = GameObject.Find("UI Engage");
		GameObject cameraManager = uiroot.transform.FindChild("Camera").gameObject;
		_cameraManager.Add(0, cameraManager);
		GameObject anchor = cameraManager.transform.FindChild("Anchor").gameObject;
		_panel = anchor.transform.FindChild("Panel").gameObject;
		// Attaching the component is what makes Update run for this panel.
		_panel.AddComponent<EngageUIManager>();

		GameObject X = _panel.transform.FindChild("ButtonXhireshop1").gameObject;
		X.AddComponent<EngageUIButton>();

		GameObject backGround = _panel.transform.FindChild("backGround").gameObject;  //背景

		GameObject clipView0 = _panel.transform.FindChild("Clipped0").gameObject;
		_storeItemManager = clipView0.transform.FindChild("UIGrid").gameObject;

		//商店里招募 Banner里的招募按钮逻辑
		for (int i = 0; i < 4; i++)
		{
			GameObject storeitem = _storeItemManager.transform.FindChild("HeroItem" + i).gameObject;
			storeitem.transform.FindChild("Button_Buy" + i).gameObject.AddComponent<EngageUIButton>();
			storeitem.transform.FindChild("Button_Buy" + i).FindChild("Label").GetComponent<UILabel>().text = StaticTableData.GetTips("110018");
			_storeEngage.Add(i, storeitem);

			//newInfo
			GameObject heroInfo = storeitem.transform.FindChild("HeroInfo").gameObject;
			heroInfo.transform.FindChild("Skill").GetComponent<UILabel>().text = StaticTableData.GetTips("110016");
			heroInfo.transform.FindChild("Need").GetComponent<UILabel>().text = StaticTableData.GetTips("110017");
			heroInfo.transform.FindChild("NeedType").GetComponent<UILabel>().text = StaticTableData.GetTips("110027");
		}

		GameObject storePoolButton = _panel.transform.FindChild("EButtonUpdate").gameObject;
		storePoolButton.transform.FindChild("BattleLabel").GetComponent<UILabel>().text = StaticTableData.GetTips("110021");
		storePoolButton.transform.FindChild("ItemLabel").GetComponent<UILabel>().text = StaticTableData.GetTips("110022");
		storePoolButton.transform.FindChild("LClue").GetComponent<UILabel>().text = StaticTableData.GetTips("110028");
		storePoolButton.transform.FindChild("Diamond").FindChild("Label").GetComponent<UILabel>().text
			= StaticTableData.Get_Config_ForKey("ReAltarDiamond").Get_StrValue_ForKey("Value");
		storePoolButton.AddComponent<EngageUIButton>();
		_buttonManager.Add(0, storePoolButton);


		//招募页面标题
		_panel.transform.FindChild("Title").FindChild("Label").GetComponent<UILabel>().text = StaticTableData.GetTips("110001");

		// Both labels are cached for Update and updateCardNum.
		_updateTime = storePoolButton.transform.FindChild("BattleTime").gameObject.GetComponent<UILabel>();
		_updateCardNum = storePoolButton.transform.FindChild("ItemNum").gameObject.GetComponent<UILabel>();
		//初始化特效
		objEngageRefreshEff = _panel.transform.FindChild("EngageRefreshEff").gameObject;
		objEngageEff = objEngageRefreshEff.transform.FindChild("Particle System").gameObject;
		objEngageAppointEff = _panel.transform.FindChild("yingxiongzhaomu_tx").gameObject;
		objEngageAppointParticle = objEngageAppointEff.transform.FindChild("Particle System").gameObject;
	}

	public static void updatePos()
	{
		// Nothing to reposition until the army grids exist.
		if (_armyItemManager == null)
		{
			return;
		}
		// Both draggable panels are pressed, both grids are flagged to reposition, and then both
		// are released, so the reposition happens while dragging is held.
		_armyItemCloneManager.transform.parent.gameObject.GetComponent<UIDraggablePanel>().Press(true);
		_armyItemCloneManager.GetComponent<UIGrid>().repositionNow = true;
		_armyItemManager.transform.parent.gameObject.GetComponent<UIDraggablePanel>().Press(true);
		_armyItemManager.GetComponent<UIGrid>().repositionNow = true;
		_armyItemCloneManager.transform.parent.gameObject.GetComponent<UIDraggablePanel>().Press(false);
		_armyItemManager.transform.parent.gameObject.GetComponent<UIDraggablePanel>().Press(false);
	}

	public static void initArmyUIObj()
	{
		// A fresh array on every call, so updateMainActor always writes to the objects from the
		// latest init.
		_mainActorInfo = new GameObject[3];
		GameObject uiroot = GameObject.Find("UI Army");
		GameObject cameraManager = uiroot.transform.FindChild("Camera").gameObject;
		// This method has no early return like initEngageUIObj, so a second call throws here on
		// key 1 and again on the _armyDetailInfo adds.
		_cameraManager.Add(1, cameraManager);
		GameObject anchor = cameraManager.transform.FindChild("Anchor").gameObject;
		GameObject panel = anchor.transform.FindChild("Panel").gameObject;
		panel.AddComponent<EngageUIManager>();


		GameObject X = panel.transform.FindChild("ButtonX").gameObject;
		X.AddComponent<EngageUIButton>();

		GameObject clipView0 = panel.transform.FindChild("Clipped0").gameObject;
		GameObject clipStorageArmy0 = clipView0.transform.FindChild("StoreItem0").gameObject;
		GameObject clipStorageArmy1 = clipView0.transform.FindChild("StoreItem1").gameObject;
		clipStorageArmy0.transform.FindChild("leaverArmy0").gameObject.AddComponent<EngageUIButton>();
		clipStorageArmy1.transform.FindChild("leaverArmy1").gameObject.AddComponent<EngageUIButton>();

		_armyDetailInfo.Add(0, clipStorageArmy0);
		_armyDetailInfo.Add(1, clipStorageArmy1);

		GameObject clipView = panel.transform.FindChild("Clipped1").gameObject;
		_armyItemCloneManager = clipView.transform.FindChild("UIGrid").gameObject;
		// Template row that initEngageArmyCloneList clones and then destroys.
		_armyItemClone = _armyItemCloneManager.transform.FindChild("ArmyItem").gameObject;
		_clipView[2] = clipView;

		GameObject btnList = panel.transform.FindChild("EngageList").gameObject;
		btnList.AddComponent<EngageUIButton>();
		GameObject btnStore = panel.transform.FindChild("EngageStore").gameObject;
		btnStore.AddComponent<EngageUIButton>();

		// 主角信息
		GameObject mainInfo = panel.transform.FindChild("ArmyLeader").gameObject;
		_mainActorInfo[0] = mainInfo.transform.FindChild("kamian").gameObject;
		_mainActorInfo[1] = mainInfo.transform.FindChild("Level").gameObject;
		_mainActorInfo[2] = mainInfo.transform.FindChild("name").gameObject;
	}

	public static void updateMainActor()
	{
		// Entry 0 of RoleTeam is shown as the leader. This needs initArmyUIObj to have filled
		// _mainActorInfo.
		_mainActorInfo[0].GetComponent<UISprite>().spriteName = GameData.GetHeadIDWithID(HeroTeam.Get().RoleTeam[0].Get_string_HID());
		_mainActorInfo[1].GetComponent<UILabel>().text = "lv:" + HeroTeam.Get().RoleTeam[0].Get_int_Level();
		_mainActorInfo[2].GetComponent<UILabel>().text = HeroTeam.Get().RoleTeam[0].Get_string_Name();
	}

	public static void setTabShow(int curIndex)
	{
		_curTab = curIndex;
		if (_curTab == 0)
		{
			((GameObject)_cameraManager[0]).active = true;
		}
		// Runs for every tab value, not only for tab 0.
		updatePos();
	}

	public static void initEngageArmyList(int num)
	{
		// The template is destroyed after cloning, so in a later frame Unity's null comparison
		// makes repeat calls do nothing.
		if (_armyItem != null)
		{
			for (int i = 0; i < num; i++)
			{
				GameObject obj = (GameObject)UnityEngine.Object.Instantiate(_armyItem);
				obj.transform.parent = _armyItem.transform.parent;
				obj.name = "ArmyItem" + i;
				obj.transform.localScale = Vector3.one;
				obj.transform.localPosition = new Vector3(0, 0, 0);

				obj.transform.FindChild("Button").gameObject.AddComponent<EngageUIButton>();
				// Renaming the button to as{i} puts the row index in the name that EngageUIButton
				// receives.
				obj.transform.FindChild("Button").gameObject.name = "as" + i;

				// Keys run from 0 to num-1. A duplicate key makes Add throw.
				_armyEngage.Add(i, obj);
			}
			Destroy(_armyItem);
			// Type 1 gives a vertical grid of 407 by 90 cells. listSize 10 is above 6, so vertical
			// dragging stays enabled.
			initClipView(_armyItemManager, 1, 407, 90, 10, 10, true);
		}
	}

	public static void initEngageArmyCloneList(int num)
	{
		if (_armyItemClone != null)
		{
			for (int i = 0; i < num; i++)
			{
				GameObject obj = (GameObject)UnityEngine.Object.Instantiate(_armyItemClone);
				obj.transform.parent = _armyItemClone.transform.parent;
				obj.name = "ArmyItem" + i;
				obj.transform.localScale = Vector3.one;
				// Clones sit 12 units left of the template's origin, unlike the army list, whose
				// clones sit at zero.
				obj.transform.localPosition = Vector3.right * -12;
				obj.transform.FindChild("Button").gameObject.AddComponent<EngageUIButton>();
				obj.transform.FindChild("Button").gameObject.name = "as" + i;

				_armyEngageClone.Add(i, obj);
			}
			Destroy(_armyItemClone);
			initClipView(_armyItemCloneManager, 1, 407, 100, 10, 10, true);
		}
	}

	public static void initClipView(GameObject mObj, int type, int cellWidth, int cellHeight, int maxPerLine, int listSize, bool sort)
	{
		// An existing grid is only repositioned, so the cell sizes passed in apply only to the
		// first call.
		if (mObj.GetComponent<UIGrid>() != null)
		{
			mObj.GetComponent<UIGrid>().Reposition();
			return;
		}

		mObj.AddComponent<UIGrid>();
		UIGrid grid = mObj.GetComponent<UIGrid>();
		grid.cellWidth = cellWidth;
		grid.cellHeight = cellHeight;
		grid.maxPerLine = maxPerLine;
		grid.hideInactive = false;
		grid.sorted = sort;
		grid.repositionNow = true;
		// Type 0 makes a horizontal grid that drags along x. Any other type makes a vertical grid
		// that drags along y. Both need a UIDraggablePanel on the parent.
		if (type == 0)
		{
			grid.arrangement = UIGrid.Arrangement.Horizontal;
			mObj.transform.parent.gameObject.GetComponent<UIDraggablePanel>().scale = Vector3.right;
		}
		else
		{
			grid.arrangement = UIGrid.Arrangement.Vertical;
			mObj.transform.parent.gameObject.GetComponent<UIDraggablePanel>().scale = Vector3.up;
		}
		// Six items or fewer fit without scrolling, so the drag scale is zeroed. For example,
		// listSize 5 with type 1 overrides Vector3.up with Vector3.zero.
		if (listSize <= 6)
		{
			mObj.transform.parent.gameObject.GetComponent<UIDraggablePanel>().scale = Vector3.zero;
		}
	}

	public static void updateEngageStorePool()
	{
		if (_storeEngage.Count == 0)
		{
			return;
		}
		IEnumerator keys = EngageData._storeList.Keys.GetEnumerator();
		// Fills at most four slots, in the enumeration order of _storeList. With fewer than four
		// entries, the remaining slots keep their previous content.
		for (int i = 0; keys.MoveNext() && i < 4; i++)
		{
			// Records which store key each slot shows, so the slot's actor can be found again
			// through _storeKeys[i].
			EngageData.getInstance()._storeKeys[i] = keys.Current.ToString();
			//update imageID
			((GameObject)_storeEngage[i]).transform.FindChild("HeroInfo").FindChild("ActorSprite").GetComponent<UISprite>().atlas.spriteMaterial.mainTexture
				= Resources.Load("Data/PlayerCard/" + ((EngageActor)EngageData._storeList[keys.Current.ToString()])._Hid) as Texture2D;

			//  update HeroInfo
			((GameObject)_storeEngage[i]).transform.FindChild("HeroInfo").FindChild("Need_v").gameObject.GetComponent<UILabel>().text
				= ((EngageActor)EngageData._storeList[keys.Current.ToString()])._price + "";

			// A genius id of "0" means no skill, so the label is cleared instead of being looked
			// up.
			if (((EngageActor)EngageData._storeList[keys.Current.ToString()])._genius1 != "0")
			{
				string name = StaticTableData.Get_SkillData_ForKey(((EngageActor)EngageData._storeList[keys.Current.ToString()])._genius1).Get_StrValue_ForKey("Name");

				((GameObject)_storeEngage[i]).transform.FindChild("HeroInfo").FindChild("Skill_v").gameObject.GetComponent<UILabel>().text = name;
			}
			else
			{
				((GameObject)_storeEngage[i]).transform.FindChild("HeroInfo").FindChild("Skill_v").gameObject.GetComponent<UILabel>().text = "";
			}
			((GameObject)_storeEngage[i]).transform.FindChild("HeroInfo").FindChild("Name_v").gameObject.GetComponent<UILabel>().text
				= ((EngageActor)EngageData._storeList[keys.Current.ToString()])._name + "";
			((GameObject)_storeEngage[i]).transform.FindChild("HeroInfo").FindChild("Info_v").gameObject.GetComponent<UILabel>().text
				= ((EngageActor)EngageData._storeList[keys.Current.ToString()])._Info;

			// Both branches set the marker, the button, the sprite and the label color, so a
			// reused slot never keeps state from an earlier refresh.
			if (EngageData.getInstance().isInEngageList(((EngageActor)EngageData._storeList[keys.Current.ToString()])._tId))
			{
				((GameObject)_storeEngage[i]).transform.FindChild("Hired").gameObject.SetActiveRecursively(true);
				((GameObject)_storeEngage[i]).transform.FindChild("Button_Buy" + i).gameObject.GetComponent<UIButton>().isEnabled = false;
				((GameObject)_storeEngage[i]).transform.FindChild("Button_Buy" + i).transform.FindChild("HeroBtn").GetComponent<UISlicedSprite>().spriteName = "CommonButtonForbidden";
				((GameObject)_storeEngage[i]).transform.FindChild("Button_Buy" + i).transform.FindChild("Label").GetComponent<UILabel>().color = Color.gray;
			}
			else
			{
				((GameObject)_storeEngage[i]).transform.FindChild("Hired").gameObject.SetActiveRecursively(false);
				((GameObject)_storeEngage[i]).transform.FindChild("Button_Buy" + i).gameObject.GetComponent<UIButton>().isEnabled = true;
				((GameObject)_storeEngage[i]).transform.FindChild("Button_Buy" + i).transform.FindChild("HeroBtn").GetComponent<UISlicedSprite>().spriteName = "CommonButtonChoose";
				((GameObject)_storeEngage[i]).transform.FindChild("Button_Buy" + i).transform.FindChild("Label").GetComponent<UILabel>().color = new Color(0.99f, 0.6f, 0f, 1f);
			}

		}
	}

	public static void updateArmyInfo()
	{
		if (_armyDetailInfo.Count == 0)
		{
			return;
		}
		// Entries fill the two slots in reverse: the first key goes to slot 1 and the second to
		// slot 0. The index 1 - i only covers zero, one or two entries.
		IEnumerator keys = EngageData._armyList.Keys.GetEnumerator();
		int i = 0;
		while (keys.MoveNext())
		{
			((GameObject)_armyDetailInfo[1 - i]).SetActiveRecursively(true);
			EngageData.getInstance()._armyKeys[1 - i] = keys.Current.ToString();
			((GameObject)_armyDetailInfo[1 - i]).transform.FindChild("Head").gameObject.GetComponent<UISprite>().spriteName
				= ((EngageActor)EngageData._armyList[keys.Current.ToString()])._headId;
			((GameObject)_armyDetailInfo[1 - i]).transform.FindChild("starLevel").gameObject.GetComponent<UILabel>().text
				= ((EngageActor)EngageData._armyList[keys.Current.ToString()])._starLevel;
			i++;
		}
		// Hides any slot left over. For example, with one entry slot 1 is shown and this loop
		// hides slot 0; with none, both are hidden.
		while (i < 2)
		{
			((GameObject)_armyDetailInfo[1 - i]).SetActiveRecursively(false);
			i++;
		}
	}

	//Engage动效
	//Banner刷新动效
	public void showEngageRefresh()
	{
		// Called every frame while isPlayEngageEff is set. The first call only caches the particle
		// system, and then each idle frame reveals one slot.
		if (PlayEngageEffCount < 4)
		{
			if (objEngageEff != null)
			{
				if (psEngageEff == null)
				{
					psEngageEff = objEngageEff.GetComponent<ParticleSystem>();
				}
				else
				{
					if (!psEngageEff.isPlaying)
					{
						// Moves the burst to x = -300 + 200 × count, so slots 0 to 3 get -300,
						// -100, 100 and 300.
						objEngageRefreshEff.transform.localPosition = new Vector3(-300 + 200 * PlayEngageEffCount, 0, 0);
						psEngageEff.Play();

						objActorSprite[PlayEngageEffCount].active = true;
						objInfo_v[PlayEngageEffCount].active = true;
						objName_v[PlayEngageEffCount].active = true;
						objNeed_v[PlayEngageEffCount].active = true;
						objSkill_v[PlayEngageEffCount].active = true;
						objRoleOrnament[PlayEngageEffCount].active = true;
						PlayEngageEffCount++;
					}
				}
			}
		}
		else
		{
			// The call after the fourth slot resets the counter and ends the sequence.
			PlayEngageEffCount = 0;
			isPlayEngageEff = false;
		}
	}

	//扭蛋动画
	public void showEEngageAppointEff()
	{
		// The first call caches the Animation and the particle system. Later calls wait until the
		// animation stops playing.
		if (objEngageAppointEff != null)
		{
			if (animaEngageAppointEff == null)
			{
				animaEngageAppointEff = objEngageAppointEff.GetComponent<Animation>();
				psEngageAppointEff = objEngageAppointParticle.GetComponent<ParticleSystem>();
			}
			else
			{
				if (!animaEngageAppointEff.isPlaying)
				{
					// Hands off to the banner refresh, hides the effect, and updates GEquipDraw
					// with the tip text followed by EngageAppointNum.
					isPlayEngageAppointEff = false;
					isPlayEngageEff = true;
					objEngageAppointEff.SetActiveRecursively(false);
					psEngageAppointEff.Stop();
					GEquipDraw.ChangeState(StaticTableData.GetTips("110023") + EngageMsgLogic.Get().EngageAppointNum);
				}
			}
		}
	}
}
