/*
 * Drives the role-info screen through static methods and shared static tables. init finds each
 * panel under the "UI ROLE INFO" root once and stores it in mPanelList under a fixed integer key.
 * It also attaches ActorUIButton and CloseContent handlers and caches, in numbered Hashtables, the
 * labels and sprites each panel fills later. Callers then open and close panels by key and rebuild
 * scrolling lists of equipment, skills, compose formulas and engage actors, each by reusing a
 * scene template as row 0 and cloning it for the other rows. The current choice is kept in static
 * fields such as mCurSelectHead, mSelectEngageIndex, mEngageKeys, SiftSkillS and skillUpgrading,
 * so a list must be built before its select methods index into it. Skill composition and
 * experience transfer start a particle effect and set a flag, and Update shows the result tip once
 * the effect has stopped.
 */
using System.Collections;
using System.Collections.Generic;
using System;
using UnityEngine;

public class ActorUIManager : MonoBehaviour {

	//define arrays
	public static Hashtable mPanelList = new Hashtable ();
	/// <summary>
	/// Named keys into mPanelList. ETip and EquipTipInfo share the value 2 (the ETipPanel key);
	/// SkillTip is 6, Streng 7 and EquipSuit 15, which match the keys initActorGameObject assigns.
	/// </summary>
	public enum PanelIndex { ETip = 2, EquipTipInfo = 2, SkillTip = 6, Streng = 7, EquipSuit = 15 }
	/// <summary>
	/// Five equipment slot objects keyed 0 to 4, found by the names EquipSlot1 to EquipSlot5. The
	/// key is one less than the number in the name, and selectEquipBody takes the 1-based number.
	/// </summary>
	public static Hashtable mEquipBodyList = new Hashtable ();
	/// <summary>
	/// Four skill slot objects keyed 0 to 3, found by the names SkillSlot1 to SkillSlot4.
	/// selectSkillBody takes the 1-based number.
	/// </summary>
	public static Hashtable mSkillBodyList = new Hashtable ();
	/// <summary>
	/// Equipment list rows keyed by position. Key 0 is the mEquip template itself and higher keys
	/// hold clones made by initEquipSelectList, so destroying rows must start at key 1.
	/// </summary>
	public static Hashtable mEquipList = new Hashtable ();
	/// <summary>
	/// Skill list rows for the skill selection panel. Key 0 is the mSkill template, and the
	/// initSkillSelectList overloads destroy the clones and clear the table on each rebuild.
	/// </summary>
	public static Hashtable mSkillList = new Hashtable ();
	/// <summary>
	/// Material rows for the skill upgrade panel. Key 0 is the mUPSkill template and its index
	/// lines up with SiftSkillS, which setSelectUpdateSkill relies on.
	/// </summary>
	public static Hashtable mUPSkillList = new Hashtable ();
	/// <summary>
	/// Compose formula rows. Key i shows SkillResearch formula i, and key 0 is the mComSkill
	/// template.
	/// </summary>
	public static Hashtable mComSkillList = new Hashtable ();
	/// <summary>
	/// Base stat labels of the role page in a fixed order: 0 Atk, 1 Def, 2 and 3 the two Exp
	/// values, 4 Hp, 5 and 6 the two Level values, 7 Speed.
	/// </summary>
	public static Hashtable mBaseInfoList = new Hashtable ();
	/// <summary>
	/// The three army head buttons, keyed 0 to 2. setSelectActorInfo and ensureJoinArmy index them
	/// with a 0-based slot.
	/// </summary>
	public static Hashtable mArmyList = new Hashtable ();

	/// <summary>
	/// Portrait of the selected team member. Its atlas material's main texture is swapped per hero,
	/// which changes every sprite drawn from that atlas material.
	/// </summary>
	public static UISprite mSelectActor;
	public static GameObject mSelectActorbg;

    /// <summary>
    /// The Change1 and Change2 objects under the army block. Each gets an ActorUIButton in
    /// initActorGameObject.
    /// </summary>
    public static GameObject Change1;
    public static GameObject Change2;

	public static UILabel mSelectDescrib;
	/// <summary>
	/// Atlases taken from the reward panel. setRewardData assigns one to each reward icon by reward
	/// type.
	/// </summary>
	public static UIAtlas mSkillAtlas;
	public static UIAtlas mPropAtlas;
	public static UIAtlas mEquipAtlas;
    public static UIAtlas mFrageAtlas;

	/// <summary>
	/// Row templates that live in the scene. Each list builder reuses the template as row 0 and
	/// clones it for the other rows.
	/// </summary>
	public static GameObject mEquip;
	public static GameObject mSkill;
	public static GameObject mUPSkill;
	public static GameObject mComSkill;

	/// <summary>
	/// Composition particle effect. Compose activates it, and isComEffectIng reports whether its
	/// particle system is still playing.
	/// </summary>
	public static GameObject mComEffect;
	/// <summary>
	/// Set by Compose. Update clears it once the effect stops, after calling ComposeSkillTipShow.
	/// </summary>
	public static bool _isComEffFinish = false;
	/// <summary>
	/// Result code read by ComposeSkillTipShow. Only the value 0 shows the success tip.
	/// </summary>
	public static int _comEffCode;

	public static GameObject objComSkillCard;

	/// <summary>
	/// Equipment tip widgets: 0 static attack label, 1 attack value, 2 level, 3 name, 4 price, 5
	/// the equipment sprite (a UISprite, not a UILabel).
	/// </summary>
	public static Hashtable mETipInfoValueList = new Hashtable ();

	public static UILabel mSiftTitleLabel;
	/// <summary>
	/// Last type passed to changeTitleNamed. 0 selects one sift title tip and any other value
	/// selects the other.
	/// </summary>
	public static int mSiftType;

	/// <summary>
	/// Skill tip widgets: 0 name, 1 att, 2 des, 3 effect, 4 level, 5 price, 6 the skill sprite.
	/// UpdateSkillTip writes cast moment text into 1, cast probability into 2 and Evaluation into
	/// 5.
	/// </summary>
	public static Hashtable mSTipInfoValueList = new Hashtable ();

	/// <summary>
	/// Strengthen panel widgets: 0 static attack, 1 current attack, 2 next attack, 3 level, 4 name,
	/// 5 price, 6 equipment sprite, 7 static next-attack label.
	/// </summary>
	public static Hashtable mStrengValueList = new Hashtable ();
	/// <summary>
	/// Skill upgrade widgets: 0 material count ("n/5"), 1 current effect, 2 level, 3 name, 4 next
	/// effect, 5 success percent, 6 skill sprite.
	/// </summary>
	public static Hashtable mUpdateSkillValueList = new Hashtable ();

	/// <summary>
	/// Tip panel buttons: 0 and 1 the equipment tip upgrade and change buttons, 2 and 3 the skill
	/// tip upgrade and change buttons, 4 the prop use button, 5 and 6 the suit tip change and
	/// upgrade buttons.
	/// </summary>
	public static Hashtable mSpecialBtnList = new Hashtable ();

	/// <summary>
	/// Skills chosen as upgrade material for skillUpgrading. setSelectUpdateSkill toggles entries
	/// and caps the count at 5, and the list rebuilds empty it.
	/// </summary>
	public static ArrayList skillUpdateStuff = new ArrayList ();

	public static Hashtable mRewardList = new Hashtable ();//奖励面板

	//整身装备的面板内容
	public static Hashtable mESuitValueList = new Hashtable ();

	/// <summary>
	/// The three grab rows, keyed 0 to 2, that UpdateGrabPanel fills by index.
	/// </summary>
	public static Hashtable mGrabList = new Hashtable ();
	public static UILabel lGrabEnergyCurrent;
	public static UILabel lGrabEnergyMax;

	//装备界面下的道具内容
	public static Hashtable mPropList = new Hashtable ();

	/// <summary>
	/// Item page content panels by tab: 0 items, 1 skills, 2 equipment. setTabInItem shows the one
	/// for the chosen tab.
	/// </summary>
	public static Hashtable mCardList = new Hashtable ();
	/// <summary>
	/// Tab buttons matching mCardList keys. setTabInItem restyles them.
	/// </summary>
	public static Hashtable mBtnCardList = new Hashtable ();

	public static GameObject effect;

	public static GameObject objLevelUpEffectWin;
	public static GameObject objLevelUpEffectLose;
	public static GameObject objSkillEffWin;
	public static GameObject objSkillEffLose;

	//援军列表
	public static Hashtable mEngageList = new Hashtable ();
	/// <summary>
	/// Engage rows on the team page, built by initEngagePanel and filled by initEngageTabListData.
	/// </summary>
	public static Hashtable mEngageListInTab = new Hashtable ();
	/// <summary>
	/// Engage keys in display order, written by whichever of initEngageListData or
	/// initEngageTabListData ran last. selectTabEngage, ensureJoinArmy, setTransferExp and
	/// SetParent read it at mSelectEngageIndex, so it must come from the list that index was picked
	/// in.
	/// </summary>
	public static string[] mEngageKeys;
	/// <summary>
	/// Number of engage actors that initEngageListData listed, meaning those not already in the
	/// army.
	/// </summary>
	public static int mListSize;

	//援军的属性板子
	public static Hashtable mEngageInfo = new Hashtable ();
	public static UILabel RoleDes;

	//道具界面的功能按钮
	public static Hashtable mItemBtnList = new Hashtable ();
	/// <summary>
	/// Item id last shown by initPropTipList, kept for the use button's handler.
	/// </summary>
	public static string mItemId = string.Empty;

	/// <summary>
	/// Equipment cards shown by the equipment list. setSelectEquip indexes it with the same
	/// positions as mEquipList.
	/// </summary>
	public static ArrayList EquipList;
	public static Skill[] skillList;
	/// <summary>
	/// Skills backing the current skill or upgrade list, in row order. Row index i in mSkillList or
	/// mUPSkillList refers to SiftSkillS[i].
	/// </summary>
	public static Skill[] SiftSkillS;
	/// <summary>
	/// The skill being upgraded. The update panel builders and setSelectUpdateSkill dereference it,
	/// and only updateUpSkillist checks it for null first.
	/// </summary>
	public static Skill skillUpgrading;

	/// <summary>
	/// Last index passed to openEquipTipByType: 0 gives one change-button text, any other value the
	/// other.
	/// </summary>
	public static int _equipState = 0;

	/// <summary>
	/// Runs every panel setup once. initActorGameObject must come first because every later step
	/// reads its panel from mPanelList. Calling init a second time throws, because Hashtable.Add
	/// rejects the panel keys that are already present.
	/// </summary>
	public static void init() {
		initActorGameObject ();
		initEngageListPanel ();
		initEngagePanel ();
		initElistPanel ();
		initTipPanel ();
		initGrabPanel ();
		initItemPanel ();
		initPropTipPanel ();
		initComSkillPanel ();
		initSListPanel ();
		initSTipPanel ();
		initStrengPanel ();
		initUpdateSkillPanel ();
		initSiftPanel ();
		initRewardPanel ();
		initSuitPanel ();
		PlantUIManager.initPlantObject ();
		//添加传承面板
        initTransferExpPanel();
	}

    /// <summary>
    /// Transfer particle effect and the card sprite inside it. Both are found in
    /// initTransferExpPanel.
    /// </summary>
    public static GameObject objTransferEff;
    public static GameObject objTransferCard;
	/// <summary>
	/// Result code read by transferTipShow. Only 0 shows the success tip and closes the transfer
	/// panel.
	/// </summary>
	public static int _transferTipCode;
	/// <summary>
	/// When true, Update waits for the transfer effect to stop and then calls transferTipShow.
	/// </summary>
	public static bool _isTransferEffFinish = false;
	/// <summary>
	/// Template ids of the chosen parent and inheritor. setTransferExp resets strParent to empty
	/// and SetParent fills it.
	/// </summary>
	public static string strParent;
	public static string strInheritor;

	/// <summary>
	/// Share of the offered experience that the common transfer can use. The config value is
	/// divided by 100, so "30" becomes 0.3.
	/// </summary>
	private static float freeInheritExpRatio;
	private static UISprite sptParent;
	private static UISprite sptInheritor;
	private static GameObject objQuestionMark;
	private static UILabel LblInheritorName0;
	private static UILabel LblInheritorName1;
	private static UILabel LblInheritorName2;
	private static UILabel LblInheritorLevel0;
	private static UILabel LblInheritorLevel1;
	private static UILabel LblInheritorLevelFinal1;
	private static UILabel LblInheritorLevel2;
	private static UILabel LblInheritorLevelFinal2;
	private static UILabel LblParentName;
	private static UILabel LblParentExpOffer;
	/// <summary>
	/// The selectFlag currently lit in the inheritance list, kept so the next pick or a reset can
	/// hide it.
	/// </summary>
	private static GameObject objPreChoice;
	/// <summary>
	/// Inheritance parent rows, one fewer than engageMax because the inheritor is left out of the
	/// list.
	/// </summary>
	private static Hashtable mEngageListInherit = new Hashtable ();

	/// <summary>
	/// Locates every panel under the camera anchor, stores them in mPanelList as keys 0 to 16, and
	/// wires the role page. Any missing child makes FindChild return null, and reading .gameObject
	/// on it then throws.
	/// </summary>
	public static void initActorGameObject() {
		// GameObject.Find only finds active objects, so the role UI root must be active when init
		// runs.
		GameObject mActorUI = GameObject.Find ("UI ROLE INFO");
		GameObject mUICamera = mActorUI.transform.FindChild ("Camera").gameObject;
		GameObject mUICameraAnchor = mUICamera.transform.FindChild ("Anchor").gameObject;

		//获取人物界面对象
		GameObject pPanel = mUICameraAnchor.transform.FindChild ("Panel").gameObject;
		//获取装备列表对象
		GameObject pElistPanel = mUICameraAnchor.transform.FindChild ("EListPanel").gameObject;
		//获取装备Tip对象
		GameObject pTipPanel = mUICameraAnchor.transform.FindChild ("ETipPanel").gameObject;
		//获取洗练对象
		GameObject pGrabPanel = mUICameraAnchor.transform.FindChild ("GrabPanel").gameObject;

		//获取技能合成对象
		GameObject pMSListPanel = mUICameraAnchor.transform.FindChild ("SkillComposePanel").gameObject;

		//获取技能列表对象
		GameObject pSListPanel = mUICameraAnchor.transform.FindChild ("SListPanel").gameObject;

		//获取技能Tip对象
		GameObject pSTipPanel = mUICameraAnchor.transform.FindChild ("STipPanel").gameObject;
		//获取装备强化页面对象
		GameObject pStrengPanel = mUICameraAnchor.transform.FindChild ("StrengPanel").gameObject;
		GameObject pSUpdatePanel = mUICameraAnchor.transform.FindChild ("SUpdatePanel").gameObject;
		//获取道具对象
		GameObject pItemPanel = mUICameraAnchor.transform.FindChild ("ItemPanel").gameObject;
		//获取道具tip对象
		GameObject pPropPanel = mUICameraAnchor.transform.FindChild ("PropTipPanel").gameObject;

		//援军列表面板
		GameObject pEngageListPanel = mUICameraAnchor.transform.FindChild ("EngageListPanel").gameObject;
		//援军界面
		GameObject pEngagePanel = mUICameraAnchor.transform.FindChild ("EngagePanel").gameObject;

		GameObject pSiftPanel = mUICameraAnchor.transform.FindChild ("SiftPanel").gameObject;

		GameObject pRewardPanel = mUICameraAnchor.transform.FindChild ("RewardPanel").gameObject;

		//获取装备整身界面对象
		GameObject pSuitPanel = mUICameraAnchor.transform.FindChild ("ETipSuitPanel").gameObject;
        //获取传承面板对象
        GameObject pTransferExpPanel = mUICameraAnchor.transform.FindChild("TransferExpPanel").gameObject;

		// Keys here are the contract every other method uses. Examples are 1 for the equipment
		// list, 4 for skill compose, 9 for items, 12 for the team page and 16 for transfer.
		mPanelList.Add (0, pPanel);
		mPanelList.Add (1, pElistPanel);
		mPanelList.Add (2, pTipPanel);
		mPanelList.Add (3, pGrabPanel);
		mPanelList.Add (4, pMSListPanel);
		mPanelList.Add (5, pSListPanel);
		mPanelList.Add (6, pSTipPanel);
		mPanelList.Add (7, pStrengPanel);
		mPanelList.Add (8, pSUpdatePanel);
		mPanelList.Add (9, pItemPanel);
		mPanelList.Add(10, pPropPanel);
		mPanelList.Add (11, pEngageListPanel);
		mPanelList.Add (12, pEngagePanel);
		mPanelList.Add (13, pSiftPanel);
		mPanelList.Add (14, pRewardPanel);
		mPanelList.Add (15, pSuitPanel);
        mPanelList.Add(16, pTransferExpPanel);

		//==============================================
		//获取人物界面的按钮对象
		GameObject pActorSelect = pPanel.transform.FindChild ("RoleManager/ArmyActor/actorId").gameObject;
		GameObject pSptQuality = pPanel.transform.FindChild ("SptQuality").gameObject;
		GameObject pRoleManager = pPanel.transform.FindChild ("RoleManager").gameObject;
		GameObject pButtonList = pPanel.transform.FindChild ("BackGround").gameObject;

		// The actor portrait, the three title tab buttons and the close button report clicks
		// through ActorUIButton.
		pActorSelect.AddComponent<ActorUIButton> ();
		pButtonList.transform.FindChild ("btnTitleList").gameObject.transform.FindChild ("Image Button_Army").gameObject.AddComponent<ActorUIButton> ();
		pButtonList.transform.FindChild ("btnTitleList").gameObject.transform.FindChild ("Image Button_Item").gameObject.AddComponent<ActorUIButton> ();
		pButtonList.transform.FindChild ("btnTitleList").gameObject.transform.FindChild ("Image Button_Role").gameObject.AddComponent<ActorUIButton> ();
		pButtonList.transform.FindChild ("ButtonXRole").gameObject.AddComponent<ActorUIButton> ();

		GameObject pArmyActor = pRoleManager.transform.FindChild ("ArmyActor").gameObject;
		GameObject pBaseInfo = pRoleManager.transform.FindChild ("BaseShow").gameObject;
		GameObject pEquipLit = pRoleManager.transform.FindChild ("EquipsShow").gameObject;
		GameObject pSkillList = pRoleManager.transform.FindChild ("SkillsShow").gameObject;
		GameObject pArmyList = pBaseInfo.transform.FindChild ("army").gameObject;

		// Assigning through the indexer rather than calling Add overwrites an existing key instead
		// of throwing.
		mArmyList [0] = pArmyList.transform.FindChild ("head1").gameObject;
		((GameObject)mArmyList [0]).AddComponent<ActorUIButton> ();

		mArmyList [1] = pArmyList.transform.FindChild ("head2").gameObject;
		((GameObject)mArmyList [1]).AddComponent<ActorUIButton> ();

		mArmyList [2] = pArmyList.transform.FindChild ("head3").gameObject;
		((GameObject)mArmyList [2]).AddComponent<ActorUIButton> ();
		//==============================================
		mSelectActor = pArmyActor.transform.FindChild ("actorId").gameObject.GetComponent<UISprite> ();
		// Placeholder that setSelectActorInfo shows when the chosen team slot is empty.
		mSelectActorbg = pArmyActor.transform.FindChild ("Sprite (MenuEmpty)").gameObject;
		mSelectDescrib = pArmyActor.transform.FindChild ("actorDescrib").gameObject.GetComponent<UILabel> ();

		Change1 = pArmyList.transform.FindChild("Change1").gameObject;
        Change1.AddComponent<ActorUIButton>();
        Change2 = pArmyList.transform.FindChild("Change2").gameObject;
        Change2.AddComponent<ActorUIButton>();

		//==============================================
		for (int i = 0; i<5; i++) {
			// The slot name is one-based while the key is zero-based, so i = 0 finds EquipSlot1.
			// Each slot's select marker starts hidden.
			mEquipBodyList.Add (i, pEquipLit.transform.FindChild ("EquipSlot" + (i + 1)).gameObject);
			((GameObject)mEquipBodyList [i]).AddComponent<ActorUIButton> ();
			((GameObject)mEquipBodyList [i]).transform.FindChild ("select").gameObject.SetActiveRecursively (false);
		}

		// Same pattern for the four skill slots: key i holds SkillSlot(i+1), with its select
		// marker hidden.
		for (int i = 0; i<4; i++) {
			mSkillBodyList.Add (i, pSkillList.transform.FindChild ("SkillSlot" + (i + 1)).gameObject);
			((GameObject)mSkillBodyList [i]).AddComponent<ActorUIButton> ();
			((GameObject)mSkillBodyList [i]).transform.FindChild ("select").gameObject.SetActiveRecursively (false);
		}

		// temp walks the keys 0 to 7 in the order listed on mBaseInfoList, and its final increment
		// is not used.
		int temp = 0;
		mBaseInfoList [temp] = pBaseInfo.transform.FindChild ("Atk").FindChild ("value").gameObject.GetComponent<UILabel> ();
		temp++;
		mBaseInfoList [temp] = pBaseInfo.transform.FindChild ("Def").FindChild ("value").gameObject.GetComponent<UILabel> ();
		temp++;
		mBaseInfoList [temp] = pBaseInfo.transform.FindChild ("Exp").FindChild ("value1").gameObject.GetComponent<UILabel> ();
		temp++;
		mBaseInfoList [temp] = pBaseInfo.transform.FindChild ("Exp").FindChild ("value2").gameObject.GetComponent<UILabel> ();
		temp++;
		mBaseInfoList [temp] = pBaseInfo.transform.FindChild ("Hp").FindChild ("value").gameObject.GetComponent<UILabel> ();
		temp++;
		mBaseInfoList [temp] = pBaseInfo.transform.FindChild ("Level").FindChild ("value1").gameObject.GetComponent<UILabel> ();
		temp++;
		mBaseInfoList [temp] = pBaseInfo.transform.FindChild ("Level").FindChild ("value2").gameObject.GetComponent<UILabel> ();
		temp++;
		mBaseInfoList [temp] = pBaseInfo.transform.FindChild ("Speed").FindChild ("value").gameObject.GetComponent<UILabel> ();
		temp++;
	}

	/// <summary>
	/// Wires the equipment list window and keeps its Equip row as the template that
	/// initEquipSelectList clones.
	/// </summary>
	public static void initElistPanel() {
		//装备界面面板
		GameObject pWindow_EquipList = (GameObject)mPanelList [1];
		pWindow_EquipList.transform.FindChild ("BtnEListX").gameObject.AddComponent<CloseContent> ();
		pWindow_EquipList.transform.FindChild ("BtnEnsureEquip").gameObject.AddComponent<ActorUIButton> ();
		// The confirm button has both a handler and CloseContent, so one click acts on the choice
		// and closes the window.
		pWindow_EquipList.transform.FindChild ("BtnEnsureEquip").gameObject.AddComponent<CloseContent> ();
		pWindow_EquipList.transform.FindChild ("BtnSiftEquip").gameObject.AddComponent<ActorUIButton> ();

		GameObject pEquipTable = pWindow_EquipList.transform.FindChild ("PanelClip").gameObject;
		GameObject pEquip = pEquipTable.transform.FindChild ("Equip").gameObject;
		mEquip = pEquip;
	}

	/// <summary>
	/// Wires the sift window. Each of the five checkboxes gets a CheckBoxMessage whose mType is its
	/// zero-based position.
	/// </summary>
	public static void initSiftPanel() {
		GameObject pWindow_SiftPanel = (GameObject)mPanelList [13];
		pWindow_SiftPanel.transform.FindChild ("BtnBackSift").gameObject.AddComponent<ActorUIButton> ();
		pWindow_SiftPanel.transform.FindChild ("BtnEnsureSift").gameObject.AddComponent<ActorUIButton> ();
		pWindow_SiftPanel.transform.FindChild ("BtnBackSift").gameObject.AddComponent<CloseContent> ();
		pWindow_SiftPanel.transform.FindChild ("BtnEnsureSift").gameObject.AddComponent<CloseContent> ();

		for (int i = 0; i < 5; i++) {
			// Checkbox names are one-based, so mType 0 goes to Checkbox1.
			pWindow_SiftPanel.transform.FindChild ("Checkbox" + (i + 1)).gameObject.AddComponent<CheckBoxMessage> ().mType = i;
		}

		mSiftTitleLabel = pWindow_SiftPanel.transform.FindChild ("Title").gameObject.GetComponent<UILabel> ();
	}

	//奖励面板
	public static void initRewardPanel() {
		// The atlases sit on child objects of the reward panel and are only read from there. The
		// three imgInfo children become reward slots 0 to 2.
		GameObject pWindow_RewardPanel = (GameObject)mPanelList [14];

		// "equip", "prop", "skill" and "Fragement" are child names in the scene and must be
		// spelled exactly as written.
		mEquipAtlas = pWindow_RewardPanel.transform.FindChild ("equip").gameObject.GetComponent<UIAtlas> ();
		mPropAtlas = pWindow_RewardPanel.transform.FindChild ("prop").gameObject.GetComponent<UIAtlas> ();
		mSkillAtlas = pWindow_RewardPanel.transform.FindChild ("skill").gameObject.GetComponent<UIAtlas> ();
        mFrageAtlas = pWindow_RewardPanel.transform.FindChild("Fragement").gameObject.GetComponent<UIAtlas>();

		mRewardList [0] = pWindow_RewardPanel.transform.FindChild ("imgInfo0").gameObject;
		mRewardList [1] = pWindow_RewardPanel.transform.FindChild ("imgInfo1").gameObject;
		mRewardList [2] = pWindow_RewardPanel.transform.FindChild ("imgInfo2").gameObject;
	}

    /// <summary>
    /// Cached TaskFinishUI, taken from the task finish camera the first time a finished task pays
    /// out.
    /// </summary>
    public static TaskFinishUI tfUI;

	/// <summary>
	/// Shows up to three rewards. With TaskManager.isTaskFinish set, the finish screen shows the
	/// whole array; otherwise the role UI's reward panel is shown and each slot is filled directly.
	/// Slots past the array length are hidden, and an empty array hides all three.
	/// </summary>
	public static void setRewardData(Reward[] reard) {
		// The finish camera is looked up by name each call. If it is missing, tfUI stays null and
		// no finish screen is shown.
		if (TaskManager.isTaskFinish) {
			Transform TaskFinishCamera = GameObject.Find ("UITaskFinish").transform.FindChild ("TaskFinishCamera");
		    if (TaskFinishCamera != null)
		    {
		        TaskFinishCamera.gameObject.active = true;
		    }

            if (tfUI == null && TaskFinishCamera!=null)
            {
                tfUI = TaskFinishCamera.GetComponent<TaskFinishUI>();
            }
        }
        else
        {
            ((GameObject)mPanelList[14]).transform.parent.parent.gameObject.active = true;
            ((GameObject)mPanelList[14]).transform.parent.parent.gameObject.GetComponent<UICamera>().enabled = true;
            ((GameObject)mPanelList[14]).SetActiveRecursively(true);
        }
		// Fixed at three because mRewardList only holds keys 0 to 2. Rewards beyond the third are
		// not shown in the slots.
		for (int i = 0; i < 3; i++) {
			if (i < reard.Length) {
				// The reward type picks the atlas: 1102 equipment, 1103 skill, 1104 prop, 1105
				// fragment. Any other type leaves the slot's previous atlas.
				if (reard[i].mType == 1102) {
					((GameObject)mRewardList [i]).transform.FindChild ("backId").GetComponent<UISprite> ().atlas = mEquipAtlas;
				} else if (reard[i].mType == 1103) {
					((GameObject)mRewardList [i]).transform.FindChild ("backId").GetComponent<UISprite> ().atlas = mSkillAtlas;
				} else if (reard[i].mType == 1104) {
					// These two prop ids take their icon atlas from the "ui" child of UITaskFinish
					// instead of the prop atlas. The atlas is kept unchanged if that child is
					// missing.
					if ((reard [i].mId == "MapGold")||(reard [i].mId == "BigDiamond")) {
						Transform tHeadFrame = GameObject.Find ("UITaskFinish").transform.FindChild ("ui");
					    if (tHeadFrame != null)
					    {
					        ((GameObject) mRewardList[i]).transform.FindChild("backId").GetComponent<UISprite>().atlas =
					            tHeadFrame.GetComponent<UIAtlas>();
					    }
					}else {
						((GameObject)mRewardList [i]).transform.FindChild ("backId").GetComponent<UISprite> ().atlas = mPropAtlas;
					}
				} else if (reard[i].mType == 1105)
				{
					((GameObject)mRewardList [i]).transform.FindChild ("backId").GetComponent<UISprite> ().atlas=mFrageAtlas;
				}

				// In finish mode the first slot hands the whole array to the finish screen and
				// clears the flag. Later slots then see the flag cleared and take the else branch,
				// which fills the role UI's reward slots.
				if (TaskManager.isTaskFinish) {
                    if (tfUI != null)
                    {
                        tfUI.ShowTaskFinish(reard, reard.Length);
                        TaskManager.isTaskFinish = false;
                    }
				} else {
					((GameObject)mRewardList [i]).transform.FindChild ("backId").GetComponent<UISprite> ().spriteName = reard[i].mId;
					((GameObject)mRewardList [i]).transform.FindChild ("num").GetComponent<UILabel> ().text = "X " + reard [i].mNum;

					// The sprite's scale is set to its inner rect size so the icon draws at its
					// native pixel size, for example 64 by 64 for a 64 by 64 inner rect.
					float mWidth = ((GameObject)mRewardList [i]).transform.FindChild ("backId").GetComponent<UISprite> ().sprite.inner.width;
					float mHeight = ((GameObject)mRewardList [i]).transform.FindChild ("backId").GetComponent<UISprite> ().sprite.inner.height;
					((GameObject)mRewardList [i]).transform.FindChild ("backId").localScale = new Vector3 (mWidth, mHeight, 0);
					((GameObject)mRewardList [i]).transform.FindChild ("name").GetComponent<UILabel> ().text = reard [i].mName;
				}
			} else {
				((GameObject)mRewardList [i]).SetActiveRecursively (false);
			}
		}
		// A task that rewards no card still shows its finish screen (experience and gold).
		if (TaskManager.isTaskFinish && tfUI != null) {
			tfUI.ShowTaskFinish(reard, reard.Length);
			TaskManager.isTaskFinish = false;
		}
	}

	//整身装备面板
	public static void initSuitPanel() {
		// Wires the suit tip panel like the equipment tip, storing its change and upgrade buttons
		// as mSpecialBtnList 5 and 6.
		GameObject pWindow_SuitTipPanel = (GameObject)mPanelList [15];

		pWindow_SuitTipPanel.transform.FindChild ("BctUpEquip").gameObject.AddComponent<ActorUIButton> ();
		pWindow_SuitTipPanel.transform.FindChild ("BctUpEquip").gameObject.AddComponent<CloseContent> ();
		pWindow_SuitTipPanel.transform.FindChild ("BtnChangeEquip").gameObject.AddComponent<ActorUIButton> ();
		pWindow_SuitTipPanel.transform.FindChild ("BtnChangeEquip").gameObject.AddComponent<CloseContent> ();

		// openEquipTipByType relabels key 5 alongside key 1, so both tip variants show the same
		// button text.
		mSpecialBtnList [5] = pWindow_SuitTipPanel.transform.FindChild ("BtnChangeEquip").gameObject;
		mSpecialBtnList [6] = pWindow_SuitTipPanel.transform.FindChild ("BctUpEquip").gameObject;

		GameObject pSuitImgInfo = pWindow_SuitTipPanel.transform.FindChild ("imgInfo").gameObject;

		GameObject pBaseinfo = pWindow_SuitTipPanel.transform.FindChild ("baseinfo").gameObject;
		GameObject pBaseinfovalue = pBaseinfo.transform.FindChild ("value").gameObject;
		GameObject pBaseinfostatic = pBaseinfo.transform.FindChild ("static").gameObject;

		// mESuitValueList layout: 0 to 4 match mETipInfoValueList, and 5 is the equipment sprite.
		int temp = 0;
		mESuitValueList [temp] = pBaseinfostatic.transform.FindChild ("att").gameObject.GetComponent<UILabel> ();
		temp++;
		mESuitValueList [temp] = pBaseinfovalue.transform.FindChild ("att").gameObject.GetComponent<UILabel> ();
		temp++;
		mESuitValueList [temp] = pBaseinfovalue.transform.FindChild ("level").gameObject.GetComponent<UILabel> ();
		temp++;
		mESuitValueList [temp] = pBaseinfovalue.transform.FindChild ("name").gameObject.GetComponent<UILabel> ();
		temp++;
		mESuitValueList [temp] = pBaseinfovalue.transform.FindChild ("price").gameObject.GetComponent<UILabel> ();
		temp++;
		mESuitValueList [temp] = pSuitImgInfo.transform.FindChild ("equipId").gameObject.GetComponent<UISprite> ();

		GameObject pSuitinfo = pWindow_SuitTipPanel.transform.FindChild ("suitinfo").gameObject;
		GameObject pSuitinfovalue = pSuitinfo.transform.FindChild ("value").gameObject;
		GameObject pSuitinfoflag = pSuitinfo.transform.FindChild ("flag").gameObject;
		GameObject pSuitinfopos = pSuitinfo.transform.FindChild ("pos").gameObject;

		// Continuing from 5: 6 to 9 hold the 2-, 3-, 4- and 5-piece bonus values, 10 to 13 their
		// flag labels, and 14 to 18 the labels pos1 to pos5.
		temp++;
		mESuitValueList [temp] = pSuitinfovalue.transform.FindChild ("2Suit").gameObject.GetComponent<UILabel> ();
		temp++;
		mESuitValueList [temp] = pSuitinfovalue.transform.FindChild ("3Suit").gameObject.GetComponent<UILabel> ();
		temp++;
		mESuitValueList [temp] = pSuitinfovalue.transform.FindChild ("4Suit").gameObject.GetComponent<UILabel> ();
		temp++;
		mESuitValueList [temp] = pSuitinfovalue.transform.FindChild ("5Suit").gameObject.GetComponent<UILabel> ();
		temp++;
		mESuitValueList [temp] = pSuitinfoflag.transform.FindChild ("2Suit").gameObject.GetComponent<UILabel> ();
		temp++;
		mESuitValueList [temp] = pSuitinfoflag.transform.FindChild ("3Suit").gameObject.GetComponent<UILabel> ();
		temp++;
		mESuitValueList [temp] = pSuitinfoflag.transform.FindChild ("4Suit").gameObject.GetComponent<UILabel> ();
		temp++;
		mESuitValueList [temp] = pSuitinfoflag.transform.FindChild ("5Suit").gameObject.GetComponent<UILabel> ();
		temp++;
		mESuitValueList [temp] = pSuitinfopos.transform.FindChild ("pos1").gameObject.GetComponent<UILabel> ();
		temp++;
		mESuitValueList [temp] = pSuitinfopos.transform.FindChild ("pos2").gameObject.GetComponent<UILabel> ();
		temp++;
		mESuitValueList [temp] = pSuitinfopos.transform.FindChild ("pos3").gameObject.GetComponent<UILabel> ();
		temp++;
		mESuitValueList [temp] = pSuitinfopos.transform.FindChild ("pos4").gameObject.GetComponent<UILabel> ();
		temp++;
		mESuitValueList [temp] = pSuitinfopos.transform.FindChild ("pos5").gameObject.GetComponent<UILabel> ();
	}

	/// <summary>
	/// Sets the sift window title from a tip table entry and records the type for the sift confirm
	/// handler. 0 picks tip 104061 and any other value picks 104062.
	/// </summary>
	public static void changeTitleNamed(int type) {
		if (type == 0) {
			mSiftTitleLabel.text = StaticTableData.GetTips ("104061");
		} else {
			mSiftTitleLabel.text = StaticTableData.GetTips ("104062");
		}
		mSiftType = type;
	}

	/// <summary>
	/// Wires the equipment tip panel and caches its widgets in mETipInfoValueList. Its upgrade and
	/// change buttons become mSpecialBtnList 0 and 1.
	/// </summary>
	public static void initTipPanel() {
		GameObject pWindow_ETipPanel = (GameObject)mPanelList [2];
		pWindow_ETipPanel.transform.FindChild ("BctUpEquip").gameObject.AddComponent<ActorUIButton> ();
		pWindow_ETipPanel.transform.FindChild ("BctUpEquip").gameObject.AddComponent<CloseContent> ();
		pWindow_ETipPanel.transform.FindChild ("BtnChangeEquip").gameObject.AddComponent<ActorUIButton> ();
		pWindow_ETipPanel.transform.FindChild ("BtnChangeEquip").gameObject.AddComponent<CloseContent> ();

		// Stored so openEquipTipByType can relabel the change button without searching again.
		mSpecialBtnList [0] = pWindow_ETipPanel.transform.FindChild ("BctUpEquip").gameObject;
		mSpecialBtnList [1] = pWindow_ETipPanel.transform.FindChild ("BtnChangeEquip").gameObject;

		GameObject pEquipImgInfo = pWindow_ETipPanel.transform.FindChild ("imgInfo").gameObject;

		GameObject pInfo = pWindow_ETipPanel.transform.FindChild ("info").gameObject;
		GameObject pInfoValue = pInfo.transform.FindChild ("value").gameObject;
		GameObject pInfoStatic = pInfo.transform.FindChild ("static").gameObject;

		// The static attack label is stored at key 0 ahead of the value labels, so callers must
		// write the attack caption and value to different keys.
		int temp = 0;
		mETipInfoValueList [temp] = pInfoStatic.transform.FindChild ("att").gameObject.GetComponent<UILabel> ();
		temp++;
		mETipInfoValueList [temp] = pInfoValue.transform.FindChild ("att").gameObject.GetComponent<UILabel> ();
		temp++;
		mETipInfoValueList [temp] = pInfoValue.transform.FindChild ("level").gameObject.GetComponent<UILabel> ();
		temp++;
		mETipInfoValueList [temp] = pInfoValue.transform.FindChild ("name").gameObject.GetComponent<UILabel> ();
		temp++;
		mETipInfoValueList [temp] = pInfoValue.transform.FindChild ("price").gameObject.GetComponent<UILabel> ();
		temp++;
		mETipInfoValueList [temp] = pEquipImgInfo.transform.FindChild ("equipId").gameObject.GetComponent<UISprite> ();
	}

	/// <summary>
	/// Wires the compose window. It keeps the Skill row as the mComSkill template and the
	/// hecheng_tx effect and its card so Compose can play them.
	/// </summary>
	public static void initComSkillPanel() {
		GameObject pWindow_SComPanel = (GameObject)mPanelList [4];
		pWindow_SComPanel.transform.FindChild ("BtnComSkill").gameObject.AddComponent<ActorUIButton> ();
		pWindow_SComPanel.transform.FindChild ("BtnComX").gameObject.AddComponent<ActorUIButton> ();
		pWindow_SComPanel.transform.FindChild ("BtnComX").gameObject.AddComponent<CloseContent> ();

		GameObject pSkillTable = pWindow_SComPanel.transform.FindChild ("PanelClip").gameObject;
		GameObject pSkill = pSkillTable.transform.FindChild ("Skill").gameObject;
		mComSkill = pSkill;

		// The card sprite inside the effect gets the composed skill's image in setSelectComSkill
		// when the formula qualifies.
		mComEffect = pWindow_SComPanel.transform.FindChild ("hecheng_tx").gameObject;

        objComSkillCard = mComEffect.transform.FindChild("kamian01").gameObject;
	}

	//洗练面板
	public static void initGrabPanel() {
		// Wires the grab window and its three rows. Each row and its own BtnGrab button get an
		// ActorUIButton.
		GameObject pWindow_GrabPanel = (GameObject)mPanelList [3];
		pWindow_GrabPanel.transform.FindChild ("BtnGrapX").gameObject.AddComponent<CloseContent> ();
		pWindow_GrabPanel.transform.FindChild ("BtnUpdateGrap").gameObject.AddComponent<ActorUIButton> ();

		// Row keys are zero-based while names are one-based: key 0 holds Grab1.
		mGrabList [0] = pWindow_GrabPanel.transform.FindChild ("PanelClip").gameObject.transform.FindChild ("Grab1").gameObject;
		mGrabList [1] = pWindow_GrabPanel.transform.FindChild ("PanelClip").gameObject.transform.FindChild ("Grab2").gameObject;
		mGrabList [2] = pWindow_GrabPanel.transform.FindChild ("PanelClip").gameObject.transform.FindChild ("Grab3").gameObject;

		((GameObject)mGrabList [0]).AddComponent<ActorUIButton> ();
		((GameObject)mGrabList [1]).AddComponent<ActorUIButton> ();
		((GameObject)mGrabList [2]).AddComponent<ActorUIButton> ();

		((GameObject)mGrabList [0]).transform.FindChild ("BtnGrab1").gameObject.AddComponent<ActorUIButton> ();
		((GameObject)mGrabList [1]).transform.FindChild ("BtnGrab2").gameObject.AddComponent<ActorUIButton> ();
		((GameObject)mGrabList [2]).transform.FindChild ("BtnGrab3").gameObject.AddComponent<ActorUIButton> ();

		GameObject pEnergy = pWindow_GrabPanel.transform.FindChild ("Energy").gameObject;
		GameObject pEnergyNow = pEnergy.transform.FindChild ("Energy_now").gameObject;
		GameObject pEnergyTotal = pEnergy.transform.FindChild ("Energy_total").gameObject;

		if (pEnergyNow != null) {
			lGrabEnergyCurrent = pEnergyNow.GetComponent<UILabel> ();
		}
		if (pEnergyTotal != null) {
			lGrabEnergyMax = pEnergyTotal.GetComponent<UILabel> ();
		}

		// Energy labels are filled once at init from HeroTeam and are not refreshed by this code.
		lGrabEnergyCurrent.text = HeroTeam.Get ().TeamEnergy.ToString ();
		lGrabEnergyMax.text = HeroTeam.Get ().TeamEnergyMax.ToString ();
	}

	/// <summary>
	/// Wires the skill list window. Its Skill row becomes the mSkill template.
	/// </summary>
	public static void initSListPanel() {
		GameObject pWindow_SListPanel = (GameObject)mPanelList [5];
		pWindow_SListPanel.transform.FindChild ("BtnSListX").gameObject.AddComponent<CloseContent> ();
		pWindow_SListPanel.transform.FindChild ("BtnEnsureSkill").gameObject.AddComponent<ActorUIButton> ();
		pWindow_SListPanel.transform.FindChild ("BtnEnsureSkill").gameObject.AddComponent<CloseContent> ();
		pWindow_SListPanel.transform.FindChild ("BtnSiftSkill").gameObject.AddComponent<ActorUIButton> ();
		GameObject pSkillTable = pWindow_SListPanel.transform.FindChild ("PanelClip").gameObject;
		GameObject pSkill = pSkillTable.transform.FindChild ("Skill").gameObject;
		mSkill = pSkill;
	}

	//获取的道具名称提示面板
	public static void initPropTipPanel() {
		// Caches the prop tip widgets as 0 explain label, 1 icon sprite and 2 name label. The use
		// button becomes mSpecialBtnList 4.
		GameObject pWindow_SPropPanel = (GameObject)mPanelList [10];
		GameObject pPropInfo = pWindow_SPropPanel.transform.FindChild ("prop").gameObject;
		mSpecialBtnList [4] = pWindow_SPropPanel.transform.FindChild ("BtnUseItem").gameObject;
		pWindow_SPropPanel.transform.FindChild ("BtnUseItem").gameObject.AddComponent<ActorUIButton> ();
		mPropList [0] = pPropInfo.transform.FindChild ("Des").gameObject.GetComponent<UILabel> ();
		mPropList [1] = pPropInfo.transform.FindChild ("imgid").gameObject.GetComponent<UISprite> ();
		mPropList [2] = pPropInfo.transform.FindChild ("name").gameObject.GetComponent<UILabel> ();
	}

	/// <summary>
	/// Builds engageMax fixed rows for the engage picker, all hidden until initEngageListData fills
	/// them. Rows sit 110 units apart starting at x = -205, so row 3 sits at x = 125.
	/// </summary>
	public static void initEngageListPanel() {
		GameObject pWindow_EngageListPanel = (GameObject)mPanelList [11];
		pWindow_EngageListPanel.transform.FindChild ("BtnEngageListX").gameObject.AddComponent<CloseContent> ();
		pWindow_EngageListPanel.transform.FindChild ("BtnEnsureJoinEngage").gameObject.AddComponent<CloseContent>();
		pWindow_EngageListPanel.transform.FindChild ("BtnEnsureJoinEngage").gameObject.AddComponent<ActorUIButton> ();
		pWindow_EngageListPanel.transform.FindChild ("BtnSiftEngage").gameObject.AddComponent<ActorUIButton> ();

		GameObject pEngagePanel = pWindow_EngageListPanel.transform.FindChild ("PanelClip").gameObject;
		GameObject pEngage = pEngagePanel.transform.FindChild ("engage").gameObject;

		// Running this again reuses the rows: row 0 stays the template and every other row is
		// destroyed and recloned.
		for (int i = 0; i < EngageData.getInstance().engageMax; i++) {
			GameObject pList;
			// The button is only added when the table is still empty, so a rebuild does not stack
			// a second ActorUIButton on the template.
			if (i == 0) {
				pList = pEngage;
				if (mEngageList.Count == 0) {
					pList.AddComponent<ActorUIButton>();
				}
			} else {
				// Removes the clone left at this key by an earlier build before making its
				// replacement.
				GameObject.DestroyObject((GameObject)mEngageList[i]);
				pList = (GameObject)(GameObject.Instantiate(pEngage));
				pList.transform.FindChild("selectFlag").gameObject.SetActiveRecursively(false);
			}

			pList.transform.parent = pEngage.transform.parent;
			pList.transform.localPosition = new Vector3(-205 + i * 110, 35, 0);
			pList.transform.localScale = Vector3.one;
			pList.name = "engageSelect" + i;

			// Rows stay hidden here. initEngageListData shows only those with an actor.
			pList.SetActiveRecursively(false);

			mEngageList[i] = pList;
		}

		// The sift button is hidden by scaling it to zero rather than by deactivating it.
		pWindow_EngageListPanel.transform.FindChild ("BtnSiftEngage").localScale = new Vector3(0,0,0);
	}

	/// <summary>
	/// Wires the team page: its buttons, engageMax engage rows and the info block that
	/// selectTabEngage fills.
	/// </summary>
	public static void initEngagePanel() {
		GameObject pWindow_EngagePanel = (GameObject)mPanelList [12];
		pWindow_EngagePanel.transform.FindChild ("ButtonXhire").gameObject.AddComponent<ActorUIButton> ();
		pWindow_EngagePanel.transform.FindChild ("Image Button_Item").gameObject.AddComponent<ActorUIButton> ();
		pWindow_EngagePanel.transform.FindChild ("Image Button_Role").gameObject.AddComponent<ActorUIButton> ();
		pWindow_EngagePanel.transform.FindChild ("BtnUnEngage").gameObject.AddComponent<ActorUIButton> ();
		pWindow_EngagePanel.transform.FindChild ("BtnQuestion").gameObject.AddComponent<ActorUIButton>();

		RoleDes = pWindow_EngagePanel.transform.FindChild("Info/Info/RoleDes").gameObject.GetComponent<UILabel>();

		GameObject pEngagePanel = pWindow_EngagePanel.transform.FindChild ("PanelClip").gameObject;
		GameObject pEngage = pEngagePanel.transform.FindChild ("engage").gameObject;

		// Same reuse pattern as initEngageListPanel, with rows 125 units apart from x = -230 and
		// at z = -10.
		for (int i = 0; i < EngageData.getInstance ().engageMax; i++) {
			GameObject pList;
			if (i == 0) {
				pList = pEngage;
				if (mEngageListInTab.Count == 0) {
					pList.AddComponent<ActorUIButton>();
				}
			} else {
				GameObject.DestroyObject((GameObject)mEngageListInTab[i]);
				pList = (GameObject)(GameObject.Instantiate(pEngage));
				pList.transform.FindChild("selectFlag").gameObject.SetActiveRecursively(false);
			}

			pList.transform.parent = pEngage.transform.parent;
			// Row i sits at x = -230 + 125·i, so row 4 sits at x = 270.
			pList.transform.localPosition = new Vector3(-230 + i * 125, 35, -10);
			pList.transform.localScale = Vector3.one;
			pList.name = "engageTabSelect" + i;

			pList.SetActiveRecursively(false);

			mEngageListInTab[i] = pList;
		}

		GameObject pEngageInfoPanel = pWindow_EngagePanel.transform.FindChild ("Info").FindChild ("Info").gameObject;
		mEngageInfo [0] = pEngageInfoPanel.transform.FindChild ("Imgid").gameObject.GetComponent<UISprite> ();

		// Labels 1 to 9 are named "lb001" to "lb009" and label 10 "lb010": for i = 3 the name is
		// "lb00" + 3, for i = 10 it is "lb0" + 10.
		for (int i = 1; i < 11; i++) {
			if (i == 10) {
				mEngageInfo[i] = pEngageInfoPanel.transform.FindChild("lb0" + i).gameObject.GetComponent<UILabel>();
			} else {
				mEngageInfo[i] = pEngageInfoPanel.transform.FindChild("lb00" + i).gameObject.GetComponent<UILabel>();
			}
		}

		// Key 11 is the state marker GameObject, not a label. selectTabEngage shows it when the
		// actor is already in the army.
		mEngageInfo [11] = pEngageInfoPanel.transform.FindChild ("state").gameObject;
	}

	/// <summary>
	/// Wires the item page: tab buttons, action buttons and the three content panels keyed by tab
	/// index.
	/// </summary>
	public static void initItemPanel() {
		GameObject pWindow_ItemPanel = (GameObject)mPanelList [9];

		GameObject pButtonList = pWindow_ItemPanel.transform.FindChild ("BackGround").gameObject;

		pButtonList.transform.FindChild ("btnTitleList").gameObject.transform.FindChild ("Image Button_Army").gameObject.AddComponent<ActorUIButton> ();
		pButtonList.transform.FindChild ("btnTitleList").gameObject.transform.FindChild ("Image Button_Role").gameObject.AddComponent<ActorUIButton> ();
		pButtonList.transform.FindChild ("ButtonXCard").gameObject.AddComponent<ActorUIButton> ();

		GameObject pBtnPanel = pWindow_ItemPanel.transform.FindChild ("BtnPanel").gameObject;
		pBtnPanel.transform.FindChild ("BtnCardEquip").gameObject.AddComponent<ActorUIButton> ();
		pBtnPanel.transform.FindChild ("BtnCardItem").gameObject.AddComponent<ActorUIButton> ();
		pBtnPanel.transform.FindChild ("BtnCardSkill").gameObject.AddComponent<ActorUIButton> ();
		pBtnPanel.transform.FindChild ("BtnCardSift").gameObject.AddComponent<ActorUIButton> ();
		pBtnPanel.transform.FindChild ("BtnCardSellEquip").gameObject.AddComponent<ActorUIButton> ();

		// Keys 0 and 1 are the sift and sell buttons that setItemBtnShow shows, hides and moves.
		mItemBtnList [0] = pBtnPanel.transform.FindChild ("BtnCardSift").gameObject;
		mItemBtnList [1] = pBtnPanel.transform.FindChild ("BtnCardSellEquip").gameObject;

		// Tab button keys match mCardList keys: 0 item, 1 skill, 2 equip. The code assigns them
		// out of name order.
		mBtnCardList [0] = pBtnPanel.transform.FindChild ("BtnCardItem").gameObject;
		mBtnCardList [1] = pBtnPanel.transform.FindChild ("BtnCardSkill").gameObject;
		mBtnCardList [2] = pBtnPanel.transform.FindChild ("BtnCardEquip").gameObject;

		mCardList [2] = pWindow_ItemPanel.transform.FindChild ("PanelClipEquip").gameObject;
		mCardList [0] = pWindow_ItemPanel.transform.FindChild ("PanelClipItem").gameObject;
		mCardList [1] = pWindow_ItemPanel.transform.FindChild ("PanelClipSkill").gameObject;
	}

	/// <summary>
	/// Lays out the item page action buttons. 0 hides both, 1 shows only sift at x = 50, and any
	/// other value shows both with sift moved to x = -100 to make room for sell.
	/// </summary>
	public static void setItemBtnShow(int index) {
		if (index == 0) {
			((GameObject)mItemBtnList [0]).SetActiveRecursively (false);
			((GameObject)mItemBtnList [1]).SetActiveRecursively (false);
		} else if (index == 1) {
			((GameObject)mItemBtnList [0]).SetActiveRecursively (true);
			((GameObject)mItemBtnList [0]).transform.localPosition = new Vector3(50,-282,0);
			((GameObject)mItemBtnList [1]).SetActiveRecursively (false);
		} else {
			((GameObject)mItemBtnList [0]).SetActiveRecursively (true);
			((GameObject)mItemBtnList [0]).transform.localPosition = new Vector3(-100,-282,0);
			((GameObject)mItemBtnList [1]).SetActiveRecursively (true);
		}
	}

	/// <summary>
	/// Wires the skill tip panel. Its upgrade and change buttons become mSpecialBtnList 2 and 3,
	/// and its widgets fill mSTipInfoValueList in the order listed at that field.
	/// </summary>
	public static void initSTipPanel() {
		GameObject pWindow_S_S_UpPanel = (GameObject)mPanelList [6];
		pWindow_S_S_UpPanel.transform.FindChild ("BtnUpSkill").gameObject.AddComponent<ActorUIButton> ();
		pWindow_S_S_UpPanel.transform.FindChild ("BtnUpSkill").gameObject.AddComponent<CloseContent> ();
		pWindow_S_S_UpPanel.transform.FindChild ("BtnChangeSkill").gameObject.AddComponent<ActorUIButton> ();
		pWindow_S_S_UpPanel.transform.FindChild ("BtnChangeSkill").gameObject.AddComponent<CloseContent> ();

		// openSkillTipByType shows, hides and moves these two buttons.
		mSpecialBtnList [2] = pWindow_S_S_UpPanel.transform.FindChild ("BtnUpSkill").gameObject;
		mSpecialBtnList [3] = pWindow_S_S_UpPanel.transform.FindChild ("BtnChangeSkill").gameObject;

		GameObject pSkillImgInfo = pWindow_S_S_UpPanel.transform.FindChild ("imgInfo").gameObject;
		GameObject pInfo = pWindow_S_S_UpPanel.transform.FindChild ("info").gameObject;
		GameObject pInfoValue = pInfo.transform.FindChild ("value").gameObject;

		// The sprite goes last, at key 6, because UpdateSkillTip casts that key to UISprite.
		int temp = 0;
		mSTipInfoValueList [temp] = pInfoValue.transform.FindChild ("name").gameObject.GetComponent<UILabel> ();
		temp++;
		mSTipInfoValueList [temp] = pInfoValue.transform.FindChild ("att").gameObject.GetComponent<UILabel> ();
		temp++;
		mSTipInfoValueList [temp] = pInfoValue.transform.FindChild ("des").gameObject.GetComponent<UILabel> ();
		temp++;
		mSTipInfoValueList [temp] = pInfoValue.transform.FindChild ("effect").gameObject.GetComponent<UILabel> ();
		temp++;
		mSTipInfoValueList [temp] = pInfoValue.transform.FindChild ("level").gameObject.GetComponent<UILabel> ();
		temp++;
		mSTipInfoValueList [temp] = pInfoValue.transform.FindChild ("price").gameObject.GetComponent<UILabel> ();
		temp++;
		mSTipInfoValueList [temp] = pSkillImgInfo.transform.FindChild ("backId").gameObject.GetComponent<UISprite> ();
	}

	/// <summary>
	/// Wires the strengthen panel, caches its widgets and keeps the effect/ps object that
	/// ShowEffect plays.
	/// </summary>
	public static void initStrengPanel() {
		GameObject pWindow_EquipStrengPanel = (GameObject)mPanelList [7];
		pWindow_EquipStrengPanel.transform.FindChild ("BtnStrengX").gameObject.AddComponent<CloseContent> ();
		pWindow_EquipStrengPanel.transform.FindChild ("BtnStrengEquip").gameObject.AddComponent<ActorUIButton> ();
		pWindow_EquipStrengPanel.transform.FindChild ("BtnStrengEquip10").gameObject.AddComponent<ActorUIButton> ();

		GameObject pEquipImgInfo = pWindow_EquipStrengPanel.transform.FindChild ("imgInfo").gameObject;
		GameObject pInfo = pWindow_EquipStrengPanel.transform.FindChild ("info").gameObject;
		GameObject pInfoValue = pInfo.transform.FindChild ("value").gameObject;
		GameObject pInfoStatic = pInfo.transform.FindChild ("static").gameObject;

		// Key 7, the static next-attack label, is added after the sprite, so the labels are not
		// contiguous.
		int temp = 0;
		mStrengValueList [temp] = pInfoStatic.transform.FindChild ("cattack").gameObject.GetComponent<UILabel> ();
		temp++;
		mStrengValueList [temp] = pInfoValue.transform.FindChild ("attcur").gameObject.GetComponent<UILabel> ();
		temp++;
		mStrengValueList [temp] = pInfoValue.transform.FindChild ("attnext").gameObject.GetComponent<UILabel> ();
		temp++;
		mStrengValueList [temp] = pInfoValue.transform.FindChild ("level").gameObject.GetComponent<UILabel> ();
		temp++;
		mStrengValueList [temp] = pInfoValue.transform.FindChild ("name").gameObject.GetComponent<UILabel> ();
		temp++;
		mStrengValueList [temp] = pInfoValue.transform.FindChild ("price").gameObject.GetComponent<UILabel> ();
		temp++;
		mStrengValueList [temp] = pEquipImgInfo.transform.FindChild ("backId").gameObject.GetComponent<UISprite> ();
		temp++;
		mStrengValueList [temp] = pInfoStatic.transform.FindChild ("nextack").gameObject.GetComponent<UILabel> ();

		// ShowEffect reads this object's ParticleSystem, so the object must carry one.
		effect = pWindow_EquipStrengPanel.transform.FindChild ("effect/ps").gameObject;
	}

	/// <summary>
	/// Wires the skill upgrade panel. Its Skill row becomes the mUPSkill template, its widgets fill
	/// mUpdateSkillValueList, and the success and failure effects are cached.
	/// </summary>
	public static void initUpdateSkillPanel() {
		GameObject pWindow_SUpdatePanel = (GameObject)mPanelList [8];
		pWindow_SUpdatePanel.transform.FindChild ("BtnUpdateSkillX").gameObject.AddComponent<CloseContent> ();
		pWindow_SUpdatePanel.transform.FindChild ("BtnEnsureUpdateSkill").gameObject.AddComponent<ActorUIButton> ();
		pWindow_SUpdatePanel.transform.FindChild ("BtnSiftUpdateSkill").gameObject.AddComponent<ActorUIButton> ();

		GameObject pSkillLit = pWindow_SUpdatePanel.transform.FindChild ("PanelClip").gameObject;
		GameObject pSkill = pSkillLit.transform.FindChild ("Skill").gameObject;
		mUPSkill = pSkill;

		GameObject pSkillImgInfo = pWindow_SUpdatePanel.transform.FindChild ("SelectSkill").gameObject;
		GameObject pInfo = pWindow_SUpdatePanel.transform.FindChild ("Value").gameObject;

		// The order sets which key each builder writes: 0 card count, 1 current effect, 2 level, 3
		// name, 4 next effect, 5 percent, 6 sprite.
		int temp = 0;
		mUpdateSkillValueList [temp] = pInfo.transform.FindChild ("cardnum").gameObject.GetComponent<UILabel> ();
		temp++;
		mUpdateSkillValueList [temp] = pInfo.transform.FindChild ("curEffect").gameObject.GetComponent<UILabel> ();
		temp++;
		mUpdateSkillValueList [temp] = pInfo.transform.FindChild ("level").gameObject.GetComponent<UILabel> ();
		temp++;
		mUpdateSkillValueList [temp] = pInfo.transform.FindChild ("name").gameObject.GetComponent<UILabel> ();
		temp++;
		mUpdateSkillValueList [temp] = pInfo.transform.FindChild ("nextEffect").gameObject.GetComponent<UILabel> ();
		temp++;
		mUpdateSkillValueList [temp] = pInfo.transform.FindChild ("uplevel").gameObject.GetComponent<UILabel> ();
		temp++;
		mUpdateSkillValueList [temp] = pSkillImgInfo.transform.FindChild ("bid").gameObject.GetComponent<UISprite> ();

		// openPanelByIndex hides both effects whenever panel 8 opens. Each effect has a "kapian"
		// card child.
		objLevelUpEffectWin = pWindow_SUpdatePanel.transform.FindChild("jinengshengji_chenggongtx").gameObject;
		objLevelUpEffectLose = pWindow_SUpdatePanel.transform.FindChild("jinengshengji_shibaitx").gameObject;
		objSkillEffWin = objLevelUpEffectWin.transform.FindChild("kapian").gameObject;
		objSkillEffLose = objLevelUpEffectLose.transform.FindChild("kapian").gameObject;
	}

	/// <summary>
	/// Clears the select markers on all five equipment slots. index is one-based, so index 1 refers
	/// to key 0.
	/// </summary>
	public static void selectEquipBody(int index) {
		for (int i = 0; i<5; i++) {
			((GameObject)mEquipBodyList [i]).transform.FindChild ("select").gameObject.SetActiveRecursively (false);
		}

		((GameObject)mEquipBodyList [index - 1]).transform.FindChild ("select").gameObject.SetActiveRecursively (false);
	}

	/// <summary>
	/// Clears the select and lock markers on all four skill slots and records the chosen slot.
	/// index is one-based.
	/// </summary>
	public static void selectSkillBody(int index) {
		for (int i = 0; i<4; i++) {
			((GameObject)mSkillBodyList [i]).transform.FindChild ("select").gameObject.SetActiveRecursively (false);
            ((GameObject)mSkillBodyList[i]).transform.FindChild("lock").gameObject.SetActiveRecursively(false);
		}
		((GameObject)mSkillBodyList [index - 1]).transform.FindChild ("select").gameObject.SetActiveRecursively (false);
		// Slot 2 is stored as 1, the zero-based form other code uses.
		mCurSelectSkillSlot = index - 1;
	}

	/// <summary>
	/// Current selections shared across handlers. mCurSelectSkillIndex is written by both the
	/// compose and the skill list selections, so it holds whichever ran last.
	/// </summary>
	public static int mCurSelectSkillIndex = 0;
	public static int mCurSelectSkillSlot = 0;
	public static int mCurSelectEquipIndex = 0;
	public static int mCurSelectTabIndex = 0;
	public static int mCurSelectHead = 0;
	public static int mCurMainPage = 0;//0 - role-info    9 - item    12 - team-info

	/// <summary>
	/// Shows the team member at one-based index (1 to 3) on the role page and marks its army head.
	/// It only acts when the role page is the main page and its panel is active.
	/// </summary>
	public static void setSelectActorInfo(int index) {
		// This guard also blocks the call from openRoleTab and openPanelByIndex unless those have
		// already set mCurMainPage to 0 and activated panel 0.
		if (mCurMainPage != 0 || !((GameObject)mPanelList [0]).active) {
			return;
		}
		// A slot counts as filled only when the member exists and has a non-null HID string.
		// Otherwise the empty placeholder and the MenuEmpty texture are shown.
		if (HeroTeam.Get ().RoleTeam [index - 1] != null && HeroTeam.Get ().RoleTeam [index - 1].Get_string_HID () != null) {
			mSelectActorbg.SetActiveRecursively (false);
			// Changes the texture of the shared atlas material, not a per-sprite texture, so other
			// sprites on that atlas redraw with it.
			mSelectActor.atlas.spriteMaterial.mainTexture = (Texture)ResData.GetTex (HeroTeam.Get ().RoleTeam [index - 1].Get_string_HID ());
			mSelectDescrib.text = StaticTableData.Get_RoleData_ForKey (HeroTeam.Get ().RoleTeam [index - 1].Get_string_ID ()).Get_StrValue_ForKey ("Description");
		} else {
			mSelectActorbg.SetActiveRecursively (true);
			mSelectActor.atlas.spriteMaterial.mainTexture = Resources.Load("Data/PlayerCard/MenuEmpty") as Texture2D;
			mSelectDescrib.text = string.Empty;
		}

		// Only the head whose zero-based position equals index - 1 keeps its select marker.
		for (int i = 0; i<3; i++) {
			if (i == index - 1) {
				((GameObject)mArmyList [i]).transform.FindChild ("select").gameObject.SetActiveRecursively (true);
			} else {
				((GameObject)mArmyList [i]).transform.FindChild ("select").gameObject.SetActiveRecursively (false);
			}
		}

		// Loads the role panel data for the same zero-based slot before it is recorded as
		// mCurSelectHead.
		ActorDataManager.DataWithRolePanel (index - 1);
		mCurSelectHead = index - 1;
	}

	/// <summary>
	/// Shows panel index. Indices 0, 12 and 4 are main pages: they first hide keys 0 to 15 and
	/// become mCurMainPage. The transfer panel at key 16 is outside that loop and stays as it was.
	/// </summary>
	public static void openPanelByIndex(int index) {
		UnityEngine.Debug.Log ("openPanelByIndex index is " + index);
		// Other indices open on top of whatever main page is showing, without hiding anything.
		if (index == 0 || index == 12 || index == 4) {
			for (int i = 0; i<16; i++) {
				((GameObject)mPanelList [i]).SetActiveRecursively (false);
			}
			mCurMainPage = index;
		}
		((GameObject)mPanelList [index]).SetActiveRecursively (true);
		// Opening the role page loads slot 0 data and then selects the first member. That order
		// works because mCurMainPage is already 0 and panel 0 is active, so setSelectActorInfo's
		// guard passes.
		if (index == 0) {
			ActorDataManager.DataWithRolePanel (0);
			setSelectActorInfo (1);
		}
		// The upgrade panel always opens with both result effects hidden.
		if (index == 8) {
			objLevelUpEffectWin.SetActiveRecursively(false);
			objLevelUpEffectLose.SetActiveRecursively(false);
		}
	}

	/// <summary>
	/// Hides a panel by key without touching mCurMainPage.
	/// </summary>
	public static void closePanelByIndex(int index) {
		((GameObject)mPanelList [index]).SetActiveRecursively (false);
	}

	/// <summary>
	/// Opens the compose page from outside the role page, rebuilds the formula rows and selects the
	/// first one.
	/// </summary>
	public static void openComSkillPanel() {
        GameManager.OpenUI(UiType.PlayerEquip);
		((GameObject)mPanelList [4]).SetActiveRecursively (true);
		((GameObject)mPanelList [0]).SetActiveRecursively (false);
		// Panel 4 is activated before setSelectComSkill(0) runs. Otherwise that method would take
		// its empty branch and show locked chips.
		initComSkillList ();
		setSelectComSkill (0);
		mCurMainPage = 4;
		mComEffect.SetActiveRecursively (false);
	}

	/// <summary>
	/// Returns true when any panel with key 1 to 11 is active, other than the compose page (4) and
	/// the item page (9). setTabInItem uses it to ignore tab clicks while a side panel is up.
	/// </summary>
	public static bool isHasPanelOpen() {
		for (int i = 1; i<12; i++) {
			if (((GameObject)mPanelList [i]).active == true && i != 4 && i != 9) {
				return true;
			}
		}
		return false;
	}

	public static void initSystemMessage() {
	}

	/// <summary>
	/// Rebuilds the equipment row list from Ebag and clears the current choice, so the next tap
	/// selects instead of opening the tip. The template is hidden when the bag is empty and shown
	/// otherwise.
	/// </summary>
	public static void initEquipSelectList(ArrayList Ebag) {
		// Clearing the card here keeps setSelectEquip's same-card check from matching a card from
		// an older list.
		ActorDataManager.ChooseEquipCard = null;
		EquipList = Ebag;

        if (EquipList.Count == 0)
        {
			mEquip.SetActiveRecursively (false);
		} else {
			mEquip.SetActiveRecursively (true);
		}

		// Destroys clones from the previous build but keeps their keys with null values.
		// mEquipList.Count therefore stays at its largest size, and only keys below
		// EquipList.Count are filled again.
		for (int i=1; i<mEquipList.Count; i++) {
			GameObject.DestroyObject ((GameObject)mEquipList [i]);
			mEquipList[i] = null;
		}

        for (int i = 0; i < EquipList.Count; i++)
        {
            GameObject pList;
            // Row 0 reuses the template, so its button is added only on the first build, while the
            // table is empty.
            if (i == 0)
            {
                pList = mEquip;
				if (mEquipList.Count == 0) {
					pList.AddComponent<ActorUIButton>();
				}
				// The template's flag stays active but at zero scale. setSelectEquip later reveals
				// it by scaling it to 110 by 160.
				pList.transform.FindChild("selectFlag").gameObject.active = true;
				pList.transform.FindChild("selectFlag").localScale = new Vector3(0, 0, 0);
            }
            else
            {
                // Clones copy the template's components, including ActorUIButton, so they need no
                // button of their own.
                pList = (GameObject)(GameObject.Instantiate(mEquip));
				pList.transform.FindChild("selectFlag").gameObject.active = false;
            }

			// Each row shows its card through Equip_Mono, which the template must carry.
			pList.GetComponent<Equip_Mono> ().InitWithEquipCard (EquipList [i] as EquipCard);

			pList.transform.parent = mEquip.transform.parent;
            // Rows are 118 units apart from x = -216, so row 5 sits at x = 374, past the five that
            // fit.
            pList.transform.localPosition = new Vector3(-216 + i * 118, 41, 0);
			pList.transform.localScale = Vector3.one;
			pList.name = "mEquip" + i;

			mEquipList[i] = pList;

			((GameObject)mPanelList [1]).transform.FindChild ("PanelClip").gameObject.GetComponent<UIDraggablePanel> ().ResetPosition ();
        }

        // Five rows fit in the clip area. Setting the drag scale x to 0 turns horizontal dragging
        // off, so a list of 5 or fewer cannot be scrolled.
        if (EquipList.Count <= 5)
        {
			mEquip.transform.parent.gameObject.GetComponent<UIDraggablePanel>().scale.x = 0;
		} else {
			mEquip.transform.parent.gameObject.GetComponent<UIDraggablePanel>().scale.x = 1;
		}

		// The scroll parent is moved back to a fixed position on each rebuild. This undoes any
		// drag offset from the previous list.
		mEquip.transform.parent.gameObject.transform.localPosition = new Vector3(-21, -71, 0);

		UIPanel pPanel = mEquip.transform.parent.gameObject.GetComponent<UIPanel>();
		// NGUI clipRange is center x, center y, width and height: here a 580 by 260 window
		// centered at (17, 0).
		Vector4 pLocal = new Vector4 (17, 0, 580, 260);

		pPanel.clipRange = pLocal;
	}

	/// <summary>
	/// Lists the selected hero's bag skills other than the ones already equipped. It does nothing
	/// when the current team slot is empty.
	/// </summary>
	public static void initSkillSelectList() {
		// mCurSelectHead must already point at a team slot, which setSelectActorInfo sets.
		if (HeroTeam.Get ().RoleTeam [mCurSelectHead] == null) {
			return;
		}

		// Equipped slots that are null leave a null id in the array, so every id sent to the bag
		// lookup lines up with a skill slot.
		string[] Ids = new string[HeroTeam.Get ().RoleTeam [mCurSelectHead].Get_SkillList ().Length];

		for (int i = 0; i<Ids.Length; i++) {
			if (HeroTeam.Get ().RoleTeam [mCurSelectHead].Get_SkillList () [i] != null) {
				Ids [i] = HeroTeam.Get ().RoleTeam [mCurSelectHead].Get_SkillList () [i].Id;
			}
		}

		// skillList and SiftSkillS refer to the same array here, so setSelectSkill indexes the
		// rows just built.
		skillList = Bag.GetBagInstance ().GetSkillsExceptId (Ids);
		SiftSkillS = skillList;

		// Unlike the equipment list, the table is cleared afterwards, so Count starts at 0 on the
		// next build.
		for (int i=1; i<mSkillList.Count; i++) {
			GameObject.DestroyObject ((GameObject)mSkillList [i]);
		}
		// After Clear, the Count == 0 test below is true on every rebuild, so the extra
		// GetComponent check is what stops a second button being added to the template.
		mSkillList.Clear ();

        if (skillList.Length == 0)
        {
			mSkill.SetActiveRecursively (false);
		} else {
			for (int i = 0; i<skillList.Length; i++) {
                GameObject pList;
                if (i == 0)
                {
                    pList = mSkill;
					// The template's selection flag is only turned off the first time the button
					// is added.
					if (mSkillList.Count == 0 && mSkill.GetComponent<ActorUIButton>() == null) {
						pList.AddComponent<ActorUIButton>();
						pList.transform.FindChild("selectFlag").gameObject.active = false;
					}
                }
                else
                {
                    pList = (GameObject)(GameObject.Instantiate(mSkill));
					pList.transform.FindChild("selectFlag").gameObject.active = false;
                }

			    Skill pSkill = (Skill)skillList [i];
			    // The "select" marker shows for skills whose RelationIndex is 0 or more and is
			    // hidden for negative values.
			    if (pSkill.RelationIndex < 0) {
					pList.transform.Find ("select").gameObject.active = false;
			    } else {
					pList.transform.Find("select").gameObject.active = true;
			    }

			    pList.transform.FindChild("bid").gameObject.GetComponent<UISprite>().spriteName = pSkill.ImageId;
                pList.transform.Find("Label").GetComponent<UILabel>().text = pSkill.Name;
                pList.transform.FindChild("skillLv/LSkillLv").GetComponent<UILabel>().text = pSkill.Level.ToString();
			    pList.transform.FindChild("LLevelValue").GetComponent<UILabel>().text = pSkill.Level.ToString();

			    pList.transform.parent = mSkill.transform.parent;
                pList.transform.localPosition = new Vector3(-216 + i * 118, 41, 0);
			    pList.transform.localScale = Vector3.one;
			    pList.name = "mSkill" + i;

			    mSkillList[i] = pList;
			}
			// Same paging rule as equipment: up to five rows fit, so dragging is off for five or
			// fewer.
			if (skillList.Length <= 5) {
				mSkill.transform.parent.gameObject.GetComponent<UIDraggablePanel>().scale.x = 0;
			} else {
				mSkill.transform.parent.gameObject.GetComponent<UIDraggablePanel>().scale.x = 1;
			}

			mSkill.transform.parent.gameObject.transform.localPosition = new Vector3(-20, -77, 0);

			// A 580 by 260 clip window centered at (22, 0), with the scroll parent reset to (-20,
			// -77) just before.
			UIPanel pPanel = mSkill.transform.parent.gameObject.GetComponent<UIPanel> ();
			Vector4 pLocal = new Vector4 (22, 0, 580, 260);

			pPanel.clipRange = pLocal;
		}
	}

	/// <summary>
	/// Shows a caller-supplied skill list, such as a sift result, in the skill list rows. Row i
	/// maps to SiftSkillS[i] for setSelectSkill.
	/// </summary>
	public static void initSkillSelectList(ArrayList aSkillList) {
		int size = aSkillList.Count;
		Skill[] dSkillList = new Skill[size];

		// Copies the entries into a new array of exactly Count skills. Every entry must be a
		// Skill, or CopyTo throws.
		aSkillList.CopyTo (dSkillList);
		// Writes into the existing SiftSkillS array without resizing it, so that array must
		// already hold at least Count entries or ArrayList.CopyTo throws.
		aSkillList.CopyTo (SiftSkillS);

		// Clones are destroyed and the table cleared before the rows are rebuilt.
		for (int i=1; i<mSkillList.Count; i++) {
			GameObject.DestroyObject ((GameObject)mSkillList [i]);
		}
		mSkillList.Clear ();

        if (dSkillList.Length == 0)
        {
			mSkill.SetActiveRecursively (false);
		} else {
			// The template is reactivated here in case an earlier empty list hid it.
			mSkill.SetActiveRecursively (true);

			for (int i = 0; i<dSkillList.Length; i++) {
                GameObject pList;
                if (i == 0)
                {
                    pList = mSkill;
                }
                else
                {
                    pList = (GameObject)(GameObject.Instantiate(mSkill));
					pList.transform.FindChild("selectFlag").gameObject.active = false;
                }

			    Skill pSkill = (Skill)dSkillList [i];

			    if (pSkill.RelationIndex < 0) {
				    pList.transform.Find ("select").gameObject.active = false;
			    } else {
                    pList.transform.Find("select").gameObject.active = true;
                }

			    pList.transform.FindChild("bid").gameObject.GetComponent<UISprite>().spriteName = pSkill.ImageId;
			    UnityEngine.Debug.Log("dskill.Name is " + pSkill.Name);
                pList.transform.Find("Label").GetComponent<UILabel>().text = pSkill.Name;
                pList.transform.FindChild("skillLv/LSkillLv").GetComponent<UILabel>().text = pSkill.Level.ToString();

			    pList.transform.parent = mSkill.transform.parent;
                pList.transform.localPosition = new Vector3(-216 + i * 118, 41, 0);
			    pList.transform.localScale = Vector3.one;
			    pList.name = "mSkill" + i;

			    mSkillList[i] = pList;
			}
			// Paging and clip match the parameterless overload: drag is off for five or fewer
			// rows, and the window is 580 by 260.
			if (dSkillList.Length <= 5) {
				mSkill.transform.parent.gameObject.GetComponent<UIDraggablePanel>().scale.x = 0;
			} else {
				mSkill.transform.parent.gameObject.GetComponent<UIDraggablePanel>().scale.x = 1;
			}

			mSkill.transform.parent.gameObject.transform.localPosition = new Vector3(-20, -77, 0);

			UIPanel pPanel = mSkill.transform.parent.gameObject.GetComponent<UIPanel> ();
			Vector4 pLocal = new Vector4 (22, 0, 580, 260);

			pPanel.clipRange = pLocal;
		}
	}

	/// <summary>
	/// Builds the upgrade material list for skillUpgrading. Without sift it takes every bag skill
	/// except the one being upgraded, matched by UId; with sift it takes ActorDataManager's
	/// filtered list.
	/// </summary>
	public static void initUpdateSkillList(bool isSift) {
		// Both branches of the panel 0 check make the same calls, so the role page's active state
		// does not change the result.
		if (!isSift) {
			if (((GameObject)mPanelList [0]).active) {
				skillList = Bag.GetBagInstance ().GetSkillsExceptUId (skillUpgrading.UId);
				SiftSkillS = Bag.GetBagInstance ().GetSkillsExceptUId (skillUpgrading.UId);
			} else {
				skillList = Bag.GetBagInstance ().GetSkillsExceptUId (skillUpgrading.UId);
				SiftSkillS = Bag.GetBagInstance ().GetSkillsExceptUId (skillUpgrading.UId);
			}
		} else {
			if (((GameObject)mPanelList [0]).active) {
				SiftSkillS = ActorDataManager.SiftUpSkillBag (skillUpgrading.UId);
			} else {
				SiftSkillS = ActorDataManager.SiftUpSkillBag (skillUpgrading.UId);
			}
		}

		// Destroys old clones and clears the table. The material picks in skillUpdateStuff are
		// emptied right after because the row positions change.
		for (int i = 1; i < mUPSkillList.Count; i++) {
			GameObject.DestroyObject ((GameObject)mUPSkillList [i]);
		}
		mUPSkillList.Clear ();

		// Emptying the picks here keeps the "0/5" and "0%" labels written below true.
		skillUpdateStuff.Clear ();

        if (SiftSkillS.Length == 0)
        {
			mUPSkill.SetActiveRecursively (false);
		} else {
			// Row i shows SiftSkillS[i], which is the index setSelectUpdateSkill uses.
			for (int i = 0; i < SiftSkillS.Length; i++) {
                GameObject pList;
                if (i == 0)
                {
                    pList = mUPSkill;
					if (mUPSkillList.Count == 0 && mUPSkill.GetComponent<ActorUIButton>() == null) {
						pList.AddComponent<ActorUIButton>();
					}
					pList.transform.FindChild("selectFlag").gameObject.active = false;
                }
                else
                {
                    pList = (GameObject)(GameObject.Instantiate(mUPSkill));
					pList.transform.FindChild("selectFlag").gameObject.active = false;
                }
			    Skill pSkill = (Skill)SiftSkillS [i];
			    if (pSkill.RelationIndex < 0) {
				    pList.transform.Find ("select").gameObject.active = false;
			    } else {
                    pList.transform.Find("select").gameObject.active = true;
                }
			    pList.transform.FindChild("bid").gameObject.GetComponent<UISprite>().spriteName = pSkill.ImageId;
                pList.transform.Find("name").GetComponent<UILabel>().text = pSkill.Name;
                pList.transform.Find("skillLv/LSkillLv").GetComponent<UILabel>().text = pSkill.Level.ToString();

			    pList.transform.parent = mUPSkill.transform.parent;
                // Rows are 118 units apart from x = -222, at y = -25.
                pList.transform.localPosition = new Vector3(-222 + i * 118, -25, 0);
			    pList.transform.localScale = Vector3.one;
			    pList.name = "mUPSkill" + i;

			    mUPSkillList[i] = pList;
			}

			// Paging is judged on the shown list SiftSkillS; five or fewer rows turn dragging off.
			if (SiftSkillS.Length <= 5) {
				mUPSkill.transform.parent.gameObject.GetComponent<UIDraggablePanel>().scale.x = 0;
			} else {
				mUPSkill.transform.parent.gameObject.GetComponent<UIDraggablePanel>().scale.x = 1;
			}

			mUPSkill.transform.parent.gameObject.transform.localPosition = new Vector3(-28, -131, 0);

			UIPanel pPanel = mUPSkill.transform.parent.gameObject.GetComponent<UIPanel> ();
			// A 600 by 180 clip window centered at (25, -30).
			Vector4 pLocal = new Vector4 (25, -30, 600, 180);

			pPanel.clipRange = pLocal;

			((UILabel)mUpdateSkillValueList [0]).text = "0/5";
			((UILabel)mUpdateSkillValueList [5]).text = "0%";
			((UILabel)mUpdateSkillValueList [2]).text = skillUpgrading.Level.ToString ();
			((UILabel)mUpdateSkillValueList [3]).text = skillUpgrading.Name;
			((UILabel)mUpdateSkillValueList [1]).text = StaticTableData.Get_SkillDesc_ForKey (skillUpgrading.Id).Get_StrValue_ForKey ("Description1") +
				"[FFFFFF]" + (Convert.ToInt32 (StaticTableData.Get_SkillDesc_ForKey (skillUpgrading.Id).Get_StrValue_ForKey ("ValueBase"))  + (skillUpgrading.Level - 1) * Convert.ToInt32 (StaticTableData.Get_SkillDesc_ForKey (skillUpgrading.Id).Get_StrValue_ForKey ("ValueAdd"))).ToString () + "[-]" + 
					StaticTableData.Get_SkillDesc_ForKey (skillUpgrading.Id).Get_StrValue_ForKey ("Description2");

			// Both effect texts are Description1, the number wrapped in NGUI [FFFFFF]…[-] color
			// tags, then Description2. The current number is ValueBase + (Level − 1) × ValueAdd.
			// The next number uses Level × ValueAdd below level 5 and repeats the current number
			// at level 5 or above. For example, base 20, add 5 and level 3 give 30 now and 35
			// next. Non-numeric table values make Convert.ToInt32 throw.
			if (skillUpgrading.Level < 5) {
				((UILabel)mUpdateSkillValueList [4]).text = StaticTableData.Get_SkillDesc_ForKey (skillUpgrading.Id).Get_StrValue_ForKey ("Description1") +
				"[FFFFFF]" + (Convert.ToInt32 (StaticTableData.Get_SkillDesc_ForKey (skillUpgrading.Id).Get_StrValue_ForKey ("ValueBase"))  + skillUpgrading.Level  * Convert.ToInt32 (StaticTableData.Get_SkillDesc_ForKey (skillUpgrading.Id).Get_StrValue_ForKey ("ValueAdd"))).ToString () + "[-]"
					+ StaticTableData.Get_SkillDesc_ForKey (skillUpgrading.Id).Get_StrValue_ForKey ("Description2");
			} else {
				((UILabel)mUpdateSkillValueList [4]).text = StaticTableData.Get_SkillDesc_ForKey (skillUpgrading.Id).Get_StrValue_ForKey ("Description1") +
				"[FFFFFF]" + (Convert.ToInt32 (StaticTableData.Get_SkillDesc_ForKey (skillUpgrading.Id).Get_StrValue_ForKey ("ValueBase"))  + (skillUpgrading.Level-1)  * Convert.ToInt32 (StaticTableData.Get_SkillDesc_ForKey (skillUpgrading.Id).Get_StrValue_ForKey ("ValueAdd"))).ToString () + "[-]"
					+ StaticTableData.Get_SkillDesc_ForKey (skillUpgrading.Id).Get_StrValue_ForKey ("Description2");
			}
			((UISprite)mUpdateSkillValueList [6]).spriteName = skillUpgrading.ImageId.ToString ();
		}
	}

	/// <summary>
	/// Refreshes the upgrade panel after skillUpgrading changes, for example after an upgrade. It
	/// resets the counters, rewrites the effect texts and rebuilds the material rows from the bag.
	/// It returns at once when no skill is being upgraded.
	/// </summary>
	public static void updateUpSkillist() {
		// This is the only update panel builder that tolerates a null skillUpgrading.
		if (skillUpgrading == null) {
			return;
		}
		// The picks are cleared first so the "0/5" text matches the empty selection.
		skillUpdateStuff.Clear ();

		((UILabel)mUpdateSkillValueList [0]).text = "0/5";
		((UILabel)mUpdateSkillValueList [5]).text = "0%";
		((UILabel)mUpdateSkillValueList [2]).text = skillUpgrading.Level.ToString ();
		((UILabel)mUpdateSkillValueList [3]).text = skillUpgrading.Name;
		((UILabel)mUpdateSkillValueList [1]).text = StaticTableData.Get_SkillDesc_ForKey (skillUpgrading.Id).Get_StrValue_ForKey ("Description1") +
			"[FFFFFF]" + (Convert.ToInt32 (StaticTableData.Get_SkillDesc_ForKey (skillUpgrading.Id).Get_StrValue_ForKey ("ValueBase"))  + (skillUpgrading.Level - 1) * Convert.ToInt32 (StaticTableData.Get_SkillDesc_ForKey (skillUpgrading.Id).Get_StrValue_ForKey ("ValueAdd"))).ToString () + "[-]" +
				StaticTableData.Get_SkillDesc_ForKey (skillUpgrading.Id).Get_StrValue_ForKey ("Description2");

		// Same level-5 rule as initUpdateSkillList: below 5 the next text adds one more ValueAdd,
		// and at 5 it repeats the current value.
		if (skillUpgrading.Level < 5) {
			((UILabel)mUpdateSkillValueList [4]).text = StaticTableData.Get_SkillDesc_ForKey (skillUpgrading.Id).Get_StrValue_ForKey ("Description1") +
			"[FFFFFF]" + (Convert.ToInt32 (StaticTableData.Get_SkillDesc_ForKey (skillUpgrading.Id).Get_StrValue_ForKey ("ValueBase"))  + skillUpgrading.Level  * Convert.ToInt32 (StaticTableData.Get_SkillDesc_ForKey (skillUpgrading.Id).Get_StrValue_ForKey ("ValueAdd"))).ToString () + "[-]" + StaticTableData.Get_SkillDesc_ForKey (skillUpgrading.Id).Get_StrValue_ForKey ("Description2");
		} else {
			((UILabel)mUpdateSkillValueList [4]).text = StaticTableData.Get_SkillDesc_ForKey (skillUpgrading.Id).Get_StrValue_ForKey ("Description1") +
			"[FFFFFF]" + (Convert.ToInt32 (StaticTableData.Get_SkillDesc_ForKey (skillUpgrading.Id).Get_StrValue_ForKey ("ValueBase"))  + (skillUpgrading.Level - 1) * Convert.ToInt32 (StaticTableData.Get_SkillDesc_ForKey (skillUpgrading.Id).Get_StrValue_ForKey ("ValueAdd"))).ToString () + "[-]" + StaticTableData.Get_SkillDesc_ForKey (skillUpgrading.Id).Get_StrValue_ForKey ("Description2");
		}
		((UISprite)mUpdateSkillValueList [6]).spriteName = skillUpgrading.ImageId.ToString ();

		// Both branches make the same calls, so materials always come from the full bag minus the
		// upgraded skill's UId.
		if (((GameObject)mPanelList [0]).active) {
			skillList = Bag.GetBagInstance ().GetSkillsExceptUId (skillUpgrading.UId);
			SiftSkillS = Bag.GetBagInstance ().GetSkillsExceptUId (skillUpgrading.UId);
		} else {
			skillList = Bag.GetBagInstance ().GetSkillsExceptUId (skillUpgrading.UId);
			SiftSkillS = Bag.GetBagInstance ().GetSkillsExceptUId (skillUpgrading.UId);
		}

		// Old clones are destroyed and the table cleared before rebuilding.
		for (int i = 1; i < mUPSkillList.Count; i++) {
			GameObject.DestroyObject ((GameObject)mUPSkillList [i]);
		}
		mUPSkillList.Clear ();

        if (SiftSkillS.Length == 0)
        {
			mUPSkill.SetActiveRecursively (false);
		} else {
			for (int i = 0; i < SiftSkillS.Length; i++) {
                GameObject pList;
                if (i == 0)
                {
                    pList = mUPSkill;
					if (mUPSkillList.Count == 0 && mUPSkill.GetComponent<ActorUIButton>() == null) {
						pList.AddComponent<ActorUIButton>();
					}
					pList.transform.FindChild("selectFlag").gameObject.active = false;
                }
                else
                {
                    pList = (GameObject)(GameObject.Instantiate(mUPSkill));
					pList.transform.FindChild("selectFlag").gameObject.active = false;
                }
			    Skill pSkill = (Skill)SiftSkillS [i];
			    if (pSkill.RelationIndex < 0) {
				    pList.transform.Find ("select").gameObject.active = false;
			    } else {
                    pList.transform.Find("select").gameObject.active = true;
                }
			    pList.transform.FindChild("bid").gameObject.GetComponent<UISprite>().spriteName = pSkill.ImageId;
                pList.transform.Find("name").GetComponent<UILabel>().text = pSkill.Name;
                pList.transform.Find("skillLv/LSkillLv").GetComponent<UILabel>().text = pSkill.Level.ToString();

			    pList.transform.parent = mUPSkill.transform.parent;
                // These rows start at x = -216, six units right of initUpdateSkillList's rows.
                pList.transform.localPosition = new Vector3(-216 + i * 118, -25, 0);
			    pList.transform.localScale = Vector3.one;
			    pList.name = "mUPSkill" + i;

			    mUPSkillList[i] = pList;
			}
			//如果技能数量是5及小于5的时候只需要显示一页的位置
			if (skillList.Length <= 5) {
				// The page test reads skillList, which was set to the same bag query as SiftSkillS
				// just above.
				mUPSkill.transform.parent.gameObject.GetComponent<UIDraggablePanel>().scale.x = 0;
			} else {
				mUPSkill.transform.parent.gameObject.GetComponent<UIDraggablePanel>().scale.x = 1;
			}

			mUPSkill.transform.parent.gameObject.transform.localPosition = new Vector3(-28, -131, 0);

			UIPanel pPanel = mUPSkill.transform.parent.gameObject.GetComponent<UIPanel> ();
			Vector4 pLocal = new Vector4 (25, -30, 600, 180);

			pPanel.clipRange = pLocal;
		}
	}

	/// <summary>
	/// Shows a given skill list in the upgrade panel. The empty check reads the given list.
	/// </summary>
	public static void initUpdateSkillList(ArrayList skills) {
		// Copies the given list into a new SiftSkillS array sized to it, so setSelectUpdateSkill
		// indexes exactly these skills.
		int size = skills.Count;
		SiftSkillS = new Skill[size];
		for (int i=0; i<size; i++) {
			SiftSkillS [i] = (Skill)skills [i];
		}

		// Clones from the previous list are destroyed and the table cleared.
		for (int i = 1; i < mUPSkillList.Count; i++) {
			GameObject.DestroyObject ((GameObject)mUPSkillList [i]);
		}
		mUPSkillList.Clear ();

        if (SiftSkillS.Length == 0)
        {
			mUPSkill.SetActiveRecursively (false);
		} else {
			for (int i = 0; i < SiftSkillS.Length; i++) {
                GameObject pList;
                if (i == 0)
                {
                    pList = mUPSkill;
					// No button is added to the template here, so it relies on an earlier builder
					// having added one.
					pList.transform.FindChild("selectFlag").gameObject.active = false;
                }
                else
                {
                    pList = (GameObject)(GameObject.Instantiate(mUPSkill));
					pList.transform.FindChild("selectFlag").gameObject.active = false;
                }
			    Skill pSkill = (Skill)SiftSkillS [i];
			    if (pSkill.RelationIndex < 0) {
				    pList.transform.Find ("select").gameObject.active = false;
			    } else {
                    pList.transform.Find("select").gameObject.active = true;
                }
			    pList.transform.FindChild("bid").gameObject.GetComponent<UISprite>().spriteName = pSkill.ImageId;
                pList.transform.Find("name").GetComponent<UILabel>().text = pSkill.Name;

			    pList.transform.parent = mUPSkill.transform.parent;
                // This layout places rows at y = 16, unlike the y = -25 of the other two upgrade
                // builders, and uses its own clip window below.
                pList.transform.localPosition = new Vector3(-216 + i * 118, 16, 0);
			    pList.transform.localScale = Vector3.one;
			    pList.name = "mUPSkill" + i;

			    mUPSkillList[i] = pList;
			}
			if (SiftSkillS.Length <= 5) {
				mUPSkill.transform.parent.gameObject.GetComponent<UIDraggablePanel>().scale.x = 0;
			} else {
				mUPSkill.transform.parent.gameObject.GetComponent<UIDraggablePanel>().scale.x = 1;
			}

			mUPSkill.transform.parent.gameObject.transform.localPosition = new Vector3(-27, -131, 0);

			UIPanel pPanel = mUPSkill.transform.parent.gameObject.GetComponent<UIPanel> ();
			// A 585 by 220 clip window centered at (24, 34).
			Vector4 pLocal = new Vector4 (24, 34, 585, 220);

			pPanel.clipRange = pLocal;

			((UILabel)mUpdateSkillValueList [0]).text = "0/5";
			((UILabel)mUpdateSkillValueList [5]).text = "0%";
			((UILabel)mUpdateSkillValueList [2]).text = skillUpgrading.Level.ToString ();
			((UILabel)mUpdateSkillValueList [3]).text = skillUpgrading.Name;
	        ((UILabel)mUpdateSkillValueList[1]).text = StaticTableData.Get_SkillDesc_ForKey((Convert.ToInt32(skillUpgrading.Id.Substring(4)) * 100 + skillUpgrading.Level).ToString()).Get_StrValue_ForKey("Description");
	        ((UILabel)mUpdateSkillValueList[4]).text = StaticTableData.Get_SkillDesc_ForKey((Convert.ToInt32(skillUpgrading.Id.Substring(4)) * 100 + skillUpgrading.Level  + 1).ToString()).Get_StrValue_ForKey("Description");

			((UISprite)mUpdateSkillValueList [6]).spriteName = skillUpgrading.ImageId.ToString ();
			// The effect texts above come from description keys built from the skill id. The id is
			// parsed from index 4 onward, multiplied by 100 and the level is added: a parsed 123
			// at level 2 gives key "12302" now and "12303" next. The id must be numeric from index
			// 4.
			skillUpdateStuff.Clear ();
		}
	}

	/// <summary>
	/// Rebuilds one row per SkillResearch formula. Rows sit 115 units apart from x = -270, and the
	/// template is hidden when there are no formulas.
	/// </summary>
	public static void initComSkillList() {
		// Clones are destroyed and the table cleared, so the rows below refill keys from 0.
		for (int i = 1; i < mComSkillList.Count; i++) {
			GameObject.DestroyObject ((GameObject)mComSkillList [i]);
		}
		mComSkillList.Clear ();

        // Row i always shows formula i, so setSelectComSkill and Compose can index SkillResearch
        // with the row index.
        if (SkillResearch.GetInstance().GetSkillFormulaCount() == 0)
        {
			mComSkill.SetActiveRecursively (false);
		} else {
			mComSkill.SetActiveRecursively (true);

			for (int i = 0; i<SkillResearch.GetInstance().GetSkillFormulaCount(); i++) {
                GameObject pList;
                if (i == 0)
                {
                    pList = mComSkill;
					// The template's button is added only when it has none yet.
					if (mComSkillList.Count == 0 && mComSkill.GetComponent<ActorUIButton>() == null) {
						pList.AddComponent<ActorUIButton>();
					}
                }
                else
                {
                    GameObject.DestroyObject((GameObject)mComSkillList[i]);
                    pList = (GameObject)(GameObject.Instantiate(mComSkill));
					pList.transform.FindChild("selectFlag").gameObject.active = false;
                }
	            pList.transform.Find("select").gameObject.SetActiveRecursively(false);
	            pList.transform.parent = mComSkill.transform.parent;
	            // Row 2 sits at x = -270 + 230 = -40. Each row's select marker starts hidden.
	            pList.transform.localPosition = new Vector3(-270 + i * 115, 45, 0);
				pList.transform.localScale = Vector3.one;
			    pList.name = "mComSkill" + i;
                pList.transform.Find("bid").GetComponent<UISprite>().spriteName = SkillResearch.GetInstance().GetSkillFormula(i).GetSkill().ImageId;
                pList.transform.Find("name").GetComponent<UILabel>().text = SkillResearch.GetInstance().GetSkillFormula(i).GetSkill().Name;

			    mComSkillList[i] = pList;
			}
			// Six formula rows fit in the wider 690-unit clip, so dragging is off for six or
			// fewer.
			if (SkillResearch.GetInstance().GetSkillFormulaCount() <= 6) {
				mComSkill.transform.parent.gameObject.GetComponent<UIDraggablePanel>().scale.x = 0;
			} else {
				mComSkill.transform.parent.gameObject.GetComponent<UIDraggablePanel>().scale.x = 1;
			}

			mComSkill.transform.parent.gameObject.transform.localPosition = new Vector3(-18, 100, 1.5f);

			UIPanel pPanel = mComSkill.transform.parent.gameObject.GetComponent<UIPanel> ();
			Vector4 pLocal = new Vector4 (18, 34, 690, 200);

			pPanel.clipRange = pLocal;
		}
	}

	/// <summary>
	/// Fills the prop tip for item id and labels the use button by the item's FunctionID. Ids 109
	/// and 110, 107 and 108, 112, and 113 each pick a tip text, and any other id hides the button.
	/// </summary>
	public static void initPropTipList(string id) {
		// The item row is looked up again for each field. An unknown id fails on the first lookup,
		// before any widget changes.
		string mFunctionID = StaticTableData.Get_Item_ForKey (id).Get_StrValue_ForKey ("FunctionID");
		((UILabel)mPropList [0]).text = StaticTableData.Get_Item_ForKey (id).Get_StrValue_ForKey ("Explain");
		((UISprite)mPropList [1]).spriteName = StaticTableData.Get_Item_ForKey (id).Get_StrValue_ForKey ("ImageID");
		((UILabel)mPropList [2]).text = StaticTableData.Get_Item_ForKey (id).Get_StrValue_ForKey ("Name");

		((GameObject)mSpecialBtnList [4]).SetActiveRecursively (true);
		// The button is activated first and hidden again only in the final else, so every listed
		// FunctionID leaves it visible.
		if (mFunctionID == "109"||mFunctionID == "110") {
			((GameObject)mSpecialBtnList [4]).transform.FindChild ("Label").GetComponent<UILabel> ().text = StaticTableData.GetTips ("115001");
		} else if (mFunctionID == "107" || mFunctionID == "108") {
			((GameObject)mSpecialBtnList [4]).transform.FindChild ("Label").GetComponent<UILabel> ().text = StaticTableData.GetTips ("115002");
		} else if (mFunctionID == "112") {
			((GameObject)mSpecialBtnList [4]).transform.FindChild ("Label").GetComponent<UILabel> ().text = StaticTableData.GetTips ("121032");
		} else if (mFunctionID == "113") {
			((GameObject)mSpecialBtnList [4]).transform.FindChild ("Label").GetComponent<UILabel> ().text = StaticTableData.GetTips ("121031");
		} else {
			((GameObject)mSpecialBtnList [4]).SetActiveRecursively (false);
			((GameObject)mSpecialBtnList [4]).transform.FindChild ("Label").GetComponent<UILabel> ().text = StaticTableData.GetTips ("115001");
		}

		// Stored last, so mItemId only changes once every lookup has succeeded.
		mItemId = id;
	}

	/// <summary>
	/// Selects compose formula index. It marks its row, shows the target skill image when the
	/// formula qualifies, and lays out up to six fragment slots according to the formula's fragment
	/// kind.
	/// </summary>
	public static void setSelectComSkill(int index) {
        UnityEngine.Debug.Log("---------------select compose skill index : " + index);

        // With no formula rows, or with the compose page inactive, every chip is reset to the lock
        // sprite and the boss icon to a fixed sprite, and nothing is selected.
        if (mComSkillList.Count == 0 || !((GameObject)mPanelList[4]).active)
        {
			Transform chipPanel = ((GameObject)mPanelList [4]).transform.Find ("chipPanel");

			for (int i = 0; i<6; i++) {
				UISprite bid = chipPanel.Find ("Skill" + i + "/bid").GetComponent<UISprite> ();
				bid.spriteName = "CommonLock";
				bid.MakePixelPerfect ();
				chipPanel.Find ("Skill" + i + "/Num").GetComponent<UILabel> ().text = string.Empty;
			}

			// The reset leaves mCurSelectSkillIndex and ChooseSkill unchanged.
			chipPanel.Find ("SkillBoss/bid").GetComponent<UISprite> ().spriteName = "1100309001";
			return;
		}

		// An index past the end is clamped to the last row: index 8 with 5 rows becomes 4.
		if (index >= mComSkillList.Count) {
			index = mComSkillList.Count - 1;
		}

		// Compose reads this index, so it must point at the formula shown.
		mCurSelectSkillIndex = index;
		ActorDataManager.ChooseSkill = SkillResearch.GetInstance().GetSkillFormula(mCurSelectSkillIndex).GetSkill();

		for (int i = 0; i<mComSkillList.Count; i++) {
			((GameObject)mComSkillList [i]).transform.FindChild("selectFlag").gameObject.active = false;
		}
		((GameObject)mComSkillList [index]).transform.FindChild("selectFlag").gameObject.active = true;

		Transform chipPanelle = ((GameObject)mPanelList [4]).transform.Find ("chipPanel");
		SkillFormula pFormula = SkillResearch.GetInstance().GetSkillFormula(index);

		UISprite bidle = chipPanelle.Find ("SkillBoss/bid").GetComponent<UISprite> ();
		// The target icon, and the card in the compose effect, show the real skill only when the
		// formula can be made; otherwise the icon shows the fixed sprite.
		if (pFormula.IsSkillCreationQualified()) {
			bidle.spriteName = pFormula.GetSkill().ImageId;
            objComSkillCard.GetComponent<UISprite>().spriteName = bidle.spriteName;
        } else {
			bidle.spriteName = "1100309001";
		}
		bidle.MakePixelPerfect ();

		for (int i = 0; i<6; i++) {
			// The button is added only once per slot, so repeat selections do not stack handlers.
			if (chipPanelle.Find ("Skill" + i).gameObject.GetComponent<ActorUIButton>() == null) {
				chipPanelle.Find ("Skill" + i).gameObject.AddComponent<ActorUIButton>();
			}
		}

		// The kind sets which chip slots hold fragments. Fragment j goes into the jth used slot,
		// and a slot whose count is 0 shows the "Grab" sprite. Kinds other than 3 to 6 leave the
		// chips as they were.
		switch (pFormula.GetFragmentKind()) {
		// Kind 3 fills slots 0 to 2 with fragments 0 to 2 and locks slots 3 to 5.
		case 3:
			UISprite bidle0 = chipPanelle.Find ("Skill0/bid").GetComponent<UISprite> ();
			if (pFormula.GetFragmentCount (0) > 0) {
				bidle0.spriteName = pFormula.GetFragment (0).ImageId;
			} else {
				bidle0.spriteName = "Grab";
			}
			bidle0.MakePixelPerfect ();
			chipPanelle.Find ("Skill0/Num").GetComponent<UILabel> ().text = pFormula.GetFragmentCount (0).ToString ();

			UISprite bidle1 = chipPanelle.Find ("Skill1/bid").GetComponent<UISprite> ();
			if (pFormula.GetFragmentCount (1) > 0) {
				bidle1.spriteName = pFormula.GetFragment (1).ImageId;
			} else {
				bidle1.spriteName = "Grab";
			}
			bidle1.MakePixelPerfect ();
			chipPanelle.Find ("Skill1/Num").GetComponent<UILabel> ().text = pFormula.GetFragmentCount (1).ToString ();

			UISprite bidle2 = chipPanelle.Find ("Skill2/bid").GetComponent<UISprite> ();
			if (pFormula.GetFragmentCount (2) > 0) {
				bidle2.spriteName = pFormula.GetFragment (2).ImageId;
			} else {
				bidle2.spriteName = "Grab";
			}
			bidle2.MakePixelPerfect ();
			chipPanelle.Find ("Skill2/Num").GetComponent<UILabel> ().text = pFormula.GetFragmentCount (2).ToString ();

			UISprite bidle3 = chipPanelle.Find ("Skill3/bid").GetComponent<UISprite> ();
			bidle3.spriteName = "CommonLock";
			bidle3.MakePixelPerfect ();
			chipPanelle.Find ("Skill3/Num").GetComponent<UILabel> ().text = string.Empty;

			UISprite bidle4 = chipPanelle.Find ("Skill4/bid").GetComponent<UISprite> ();
			bidle4.spriteName = "CommonLock";
			bidle4.MakePixelPerfect ();
			chipPanelle.Find ("Skill4/Num").GetComponent<UILabel> ().text = string.Empty;

			UISprite bidle5 = chipPanelle.Find ("Skill5/bid").GetComponent<UISprite> ();
			bidle5.spriteName = "CommonLock";
			bidle5.MakePixelPerfect ();
			chipPanelle.Find ("Skill5/Num").GetComponent<UILabel> ().text = string.Empty;

			break;
		// Kind 4 fills slots 0, 1, 3 and 4 with fragments 0 to 3 and locks slots 2 and 5.
		case 4:
			UISprite bidle04 = chipPanelle.Find ("Skill0/bid").GetComponent<UISprite> ();
			if (pFormula.GetFragmentCount (0) > 0) {
				bidle04.spriteName = pFormula.GetFragment (0).ImageId;
			} else {
				bidle04.spriteName = "Grab";
			}
			bidle04.MakePixelPerfect ();
			chipPanelle.Find ("Skill0/Num").GetComponent<UILabel> ().text = pFormula.GetFragmentCount (0).ToString ();

			UISprite bidle14 = chipPanelle.Find ("Skill1/bid").GetComponent<UISprite> ();
			if (pFormula.GetFragmentCount (1) > 0) {
				bidle14.spriteName = pFormula.GetFragment (1).ImageId;
			} else {
				bidle14.spriteName = "Grab";
			}
			bidle14.MakePixelPerfect ();
			chipPanelle.Find ("Skill1/Num").GetComponent<UILabel> ().text = pFormula.GetFragmentCount (1).ToString ();

			UISprite bidle24 = chipPanelle.Find ("Skill2/bid").GetComponent<UISprite> ();
			bidle24.spriteName = "CommonLock";
			bidle24.MakePixelPerfect ();
			chipPanelle.Find ("Skill2/Num").GetComponent<UILabel> ().text = string.Empty;

			UISprite bidle34 = chipPanelle.Find ("Skill3/bid").GetComponent<UISprite> ();
			if (pFormula.GetFragmentCount (2) > 0) {
				bidle34.spriteName = pFormula.GetFragment (2).ImageId;
			} else {
				bidle34.spriteName = "Grab";
			}
			bidle34.MakePixelPerfect ();
			chipPanelle.Find ("Skill3/Num").GetComponent<UILabel> ().text = pFormula.GetFragmentCount (2).ToString ();

			UISprite bidle44 = chipPanelle.Find ("Skill4/bid").GetComponent<UISprite> ();
			if (pFormula.GetFragmentCount (3) > 0) {
				bidle44.spriteName = pFormula.GetFragment (3).ImageId;
			} else {
				bidle44.spriteName = "Grab";
			}
			bidle44.MakePixelPerfect ();
			chipPanelle.Find ("Skill4/Num").GetComponent<UILabel> ().text = pFormula.GetFragmentCount (3).ToString ();

			UISprite bidle54 = chipPanelle.Find ("Skill5/bid").GetComponent<UISprite> ();
			bidle54.spriteName = "CommonLock";
			bidle54.MakePixelPerfect ();
			chipPanelle.Find ("Skill5/Num").GetComponent<UILabel> ().text = string.Empty;

			break;
		// Kind 5 fills slots 0 to 3 and slot 5 with fragments 0 to 4 and locks slot 4.
		case 5:
			UISprite bidle05 = chipPanelle.Find ("Skill0/bid").GetComponent<UISprite> ();
			if (pFormula.GetFragmentCount (0) > 0) {
				bidle05.spriteName = pFormula.GetFragment (0).ImageId;
			} else {
				bidle05.spriteName = "Grab";
			}
			bidle05.MakePixelPerfect ();
			chipPanelle.Find ("Skill0/Num").GetComponent<UILabel> ().text = pFormula.GetFragmentCount (0).ToString ();

			UISprite bidle15 = chipPanelle.Find ("Skill1/bid").GetComponent<UISprite> ();
			if (pFormula.GetFragmentCount (1) > 0) {
				bidle15.spriteName = pFormula.GetFragment (1).ImageId;
			} else {
				bidle15.spriteName = "Grab";
			}
			bidle15.MakePixelPerfect ();
			chipPanelle.Find ("Skill1/Num").GetComponent<UILabel> ().text = pFormula.GetFragmentCount (1).ToString ();

			UISprite bidle25 = chipPanelle.Find ("Skill2/bid").GetComponent<UISprite> ();
			if (pFormula.GetFragmentCount (2) > 0) {
				bidle25.spriteName = pFormula.GetFragment (2).ImageId;
			} else {
				bidle25.spriteName = "Grab";
			}
			bidle25.MakePixelPerfect ();
			chipPanelle.Find ("Skill2/Num").GetComponent<UILabel> ().text = pFormula.GetFragmentCount (2).ToString ();

			UISprite bidle35 = chipPanelle.Find ("Skill3/bid").GetComponent<UISprite> ();
			if (pFormula.GetFragmentCount (3) > 0) {
				bidle35.spriteName = pFormula.GetFragment (3).ImageId;
			} else {
				bidle35.spriteName = "Grab";
			}
			bidle35.MakePixelPerfect ();
			chipPanelle.Find ("Skill3/Num").GetComponent<UILabel> ().text = pFormula.GetFragmentCount (3).ToString ();

			UISprite bidle45 = chipPanelle.Find ("Skill4/bid").GetComponent<UISprite> ();
			bidle45.spriteName = "CommonLock";
			bidle45.MakePixelPerfect ();
			chipPanelle.Find ("Skill4/Num").GetComponent<UILabel> ().text = string.Empty;

			UISprite bidle55 = chipPanelle.Find ("Skill5/bid").GetComponent<UISprite> ();
			if (pFormula.GetFragmentCount (4) > 0) {
				bidle55.spriteName = pFormula.GetFragment (4).ImageId;
			} else {
				bidle55.spriteName = "Grab";
			}
			bidle55.MakePixelPerfect ();
			chipPanelle.Find ("Skill5/Num").GetComponent<UILabel> ().text = pFormula.GetFragmentCount (4).ToString ();
			break;
		// Kind 6 fills all six slots with fragments 0 to 5.
		case 6:
			UISprite bidle06 = chipPanelle.Find ("Skill0/bid").GetComponent<UISprite> ();
			if (pFormula.GetFragmentCount (0) > 0) {
				bidle06.spriteName = pFormula.GetFragment (0).ImageId;
			} else {
				bidle06.spriteName = "Grab";
			}
			bidle06.MakePixelPerfect ();
			chipPanelle.Find ("Skill0/Num").GetComponent<UILabel> ().text = pFormula.GetFragmentCount (0).ToString ();

			UISprite bidle16 = chipPanelle.Find ("Skill1/bid").GetComponent<UISprite> ();
			if (pFormula.GetFragmentCount (1) > 0) {
				bidle16.spriteName = pFormula.GetFragment (1).ImageId;
			} else {
				bidle16.spriteName = "Grab";
			}
			bidle16.MakePixelPerfect ();
			chipPanelle.Find ("Skill1/Num").GetComponent<UILabel> ().text = pFormula.GetFragmentCount (1).ToString ();

			UISprite bidle26 = chipPanelle.Find ("Skill2/bid").GetComponent<UISprite> ();
			if (pFormula.GetFragmentCount (2) > 0) {
				bidle26.spriteName = pFormula.GetFragment (2).ImageId;
			} else {
				bidle26.spriteName = "Grab";
			}
			bidle26.MakePixelPerfect ();
			chipPanelle.Find ("Skill2/Num").GetComponent<UILabel> ().text = pFormula.GetFragmentCount (2).ToString ();

			UISprite bidle36 = chipPanelle.Find ("Skill3/bid").GetComponent<UISprite> ();
			if (pFormula.GetFragmentCount (3) > 0) {
				bidle36.spriteName = pFormula.GetFragment (3).ImageId;
			} else {
				bidle36.spriteName = "Grab";
			}
			bidle36.MakePixelPerfect ();
			chipPanelle.Find ("Skill3/Num").GetComponent<UILabel> ().text = pFormula.GetFragmentCount (3).ToString ();

			UISprite bidle46 = chipPanelle.Find ("Skill4/bid").GetComponent<UISprite> ();
			if (pFormula.GetFragmentCount (4) > 0) {
				bidle46.spriteName = pFormula.GetFragment (4).ImageId;
			} else {
				bidle46.spriteName = "Grab";
			}
			bidle46.MakePixelPerfect ();
			chipPanelle.Find ("Skill4/Num").GetComponent<UILabel> ().text = pFormula.GetFragmentCount (4).ToString ();

			UISprite bidle56 = chipPanelle.Find ("Skill5/bid").GetComponent<UISprite> ();
			if (pFormula.GetFragmentCount (5) > 0) {
				bidle56.spriteName = pFormula.GetFragment (5).ImageId;
			} else {
				bidle56.spriteName = "Grab";
			}
			bidle56.MakePixelPerfect ();
			chipPanelle.Find ("Skill5/Num").GetComponent<UILabel> ().text = pFormula.GetFragmentCount (5).ToString ();
			break;
		}
	}

	/// <summary>
	/// Composes the selected formula's skill when it qualifies. It sends the compose message, plays
	/// the effect and arms Update to show the result tip once the effect ends; otherwise it shows a
	/// middle tip.
	/// </summary>
	public static void Compose() {
		if (SkillResearch.GetInstance().GetSkillFormula(mCurSelectSkillIndex) == null) {
			return;
		}
		// The qualification check runs on the client before sending, so an unqualified formula
		// sends no message.
		if (SkillResearch.GetInstance().GetSkillFormula(mCurSelectSkillIndex).IsSkillCreationQualified()) {
			MsgComposeSkill pMsgCS = new MsgComposeSkill();
			pMsgCS.SetSkillId(SkillResearch.GetInstance().GetSkillFormula(mCurSelectSkillIndex).GetSkill().Id);
			pMsgCS.Send();

            // The flag is set after the effect starts, so Update's first check already sees the
            // effect playing.
            mComEffect.SetActiveRecursively (true);
			_isComEffFinish = true;
		} else {
			// The tip keys 113015 and 113016 are passed as strings for the title and body.
			TipsManager.openMidTip (StaticTableData.GetTips(113015.ToString()), StaticTableData.GetTips(113016.ToString()), null);
		}
	}

	/// <summary>
	/// True only while the compose effect exists, is active and its child particle system is still
	/// playing. Update uses the false result as the effect's end.
	/// </summary>
	public static bool isComEffectIng() {
		if (mComEffect == null) {
			return false;
		}
		if (!mComEffect.active) {
			return false;
		}
		if (mComEffect.transform.FindChild("Particle System").gameObject.GetComponent<ParticleSystem>().isPlaying) {
			return true;
		}
		return false;
	}

	/// <summary>
	/// Handles a tap on skill list row index. A second tap on the already chosen skill refreshes
	/// and opens its tip; any other tap records the choice and moves the selection flag.
	/// </summary>
	public static void setSelectSkill(int index) {
		UnityEngine.Debug.Log ("setSelectSkill");
		// Compares object references against SiftSkillS[index], so index must be within the list
		// the rows were built from.
		if (ActorDataManager.ChooseSkill == SiftSkillS [index]) {
			UpdateSkillTip (ActorDataManager.ChooseSkill);
			ActorDataManager.SkillTipPanelIsOnlyShow ();
			return;
		}
		mCurSelectSkillIndex = index;
		// ChooseSkill comes from SiftSkillS while the flags come from mSkillList. The two line up
		// because the skill list builders fill both in the same order.
		ActorDataManager.ChooseSkill = SiftSkillS [index];
        UnityEngine.Debug.Log("select skill index is " + index);
        for (int i = 0; i < mSkillList.Count; i++) {
            ((GameObject)mSkillList[i]).transform.FindChild("selectFlag").gameObject.SetActiveRecursively(false);
        }
        ((GameObject)mSkillList[index]).transform.FindChild("selectFlag").gameObject.SetActiveRecursively(true);
	}

	/// <summary>
	/// Handles a tap on equipment row index. A second tap on the chosen card opens its tip; any
	/// other tap selects it and enlarges that row's flag.
	/// </summary>
	public static void setSelectEquip(int index) {
		// A null ChooseEquipCard, as set by initEquipSelectList, never matches a card, so the
		// first tap after a rebuild always selects.
		if (ActorDataManager.ChooseEquipCard == EquipList [index] as EquipCard) {
			ActorDataManager.DataWithETip (true);
			return;
		}
		mCurSelectEquipIndex = index;
		ActorDataManager.ChooseEquipCard = EquipList [mCurSelectEquipIndex] as EquipCard;

		// Every flag is hidden and shrunk, then the chosen one is shown at 110 by 160, the scale
		// that initEquipSelectList set to zero.
		for (int i = 0; i < EquipList.Count; i++) {
			((GameObject)mEquipList [i]).transform.FindChild ("selectFlag").localScale = new Vector3 (0, 0, 0);
			((GameObject)mEquipList [i]).transform.FindChild("selectFlag").gameObject.active = false;
		}
        ((GameObject)mEquipList [index]).transform.FindChild("selectFlag").gameObject.active = true;
		((GameObject)mEquipList [index]).transform.FindChild ("selectFlag").localScale = new Vector3 (110, 160, 1);
	}

	/// <summary>
	/// Toggles SiftSkillS[index] as upgrade material and recomputes the success percent and the
	/// "n/5" count.
	/// </summary>
	public static void setSelectUpdateSkill(int index) {
		mCurSelectSkillIndex = index;
		GameObject pSelectFlag = ((GameObject)mUPSkillList [index]).transform.FindChild ("select").gameObject;

		// A second tap on a picked skill removes it. A new pick is refused once five are held, and
		// its marker stays off.
		if (skillUpdateStuff.Contains (SiftSkillS [index])) {
			pSelectFlag.active = false;
			skillUpdateStuff.Remove (SiftSkillS [index]);
		} else {
			// The limit of 5 matches the "/5" shown in the count label.
			if (skillUpdateStuff.Count < 5) {
				pSelectFlag.active = true;
				skillUpdateStuff.Add (SiftSkillS [index]);
			}
		}

		// Each material adds 170 × its Quality × Level divided by the upgraded skill's Quality ×
		// Level, using integer division per term. The total is divided by 10 and clamped to 0–100.
		// With two materials equal to the target this is 170 + 170 = 340, shown as 34%; five give
		// 85%.
		int mAchiv = 0;
		foreach (Skill pSkill in skillUpdateStuff) {
			mAchiv += 170 * (pSkill.Quality * pSkill.Level) / (skillUpgrading.Quality * skillUpgrading.Level);
		}

		// Integer division drops the remainder: a total of 345 shows 34%.
		mAchiv /= 10;

		// The clamp keeps the label within 0 and 100.
		mAchiv = UnityEngine.Mathf.Max (0, UnityEngine.Mathf.Min (100, mAchiv));

		((UILabel)mUpdateSkillValueList [5]).text = mAchiv.ToString () + "%";
		((UILabel)mUpdateSkillValueList [0]).text = skillUpdateStuff.Count.ToString () + "/5";
	}

	/// <summary>
	/// Switches to the item page, hides the role and team pages and opens the equipment tab.
	/// </summary>
	public static void openItemTab() {
		// Setting -1 first keeps setTabInItem(2) from returning early when tab 2 was the last tab
		// used.
		mCurSelectTabIndex = -1;
		((GameObject)mPanelList [0]).SetActiveRecursively (false);
		((GameObject)mPanelList [12]).SetActiveRecursively (false);
		((GameObject)mPanelList [9]).SetActiveRecursively (true);
		setTabInItem (2);
		setItemBtnShow (2);
		mCurMainPage = 9;
	}

	/// <summary>
	/// Switches to the role page and selects the first team member. mCurMainPage is set before
	/// setSelectActorInfo so its guard passes.
	/// </summary>
	public static void openRoleTab() {
		mCurMainPage = 0;
		((GameObject)mPanelList [0]).SetActiveRecursively (true);
		((GameObject)mPanelList [9]).SetActiveRecursively (false);
		((GameObject)mPanelList [12]).SetActiveRecursively (false);
		setSelectActorInfo (1);
	}

	/// <summary>
	/// Shows content panel index (0 item, 1 skill, 2 equip) and restyles the tab buttons. It does
	/// nothing while a side panel is open or when that tab is already showing.
	/// </summary>
	public static void setTabInItem(int index) {
		// Repeat clicks on the current tab keep the page state intact.
		if (isHasPanelOpen() || mCurSelectTabIndex == index) {
			return;
		}
		mCurSelectTabIndex = index;
		// Paging state in MarkPageForData starts again for the new tab.
		MarkPageForData.mMaxIndex = 0;
		for (int i = 0; i < 3; i++) {
			if (i == index) {
				((GameObject)mCardList [i]).SetActiveRecursively (true);

				((GameObject)mBtnCardList [i]).transform.FindChild ("Label").gameObject.GetComponent<UILabel> ().color = new Color (1, 1, 1, 1);
				((GameObject)mBtnCardList [i]).transform.FindChild ("Background").gameObject.GetComponent<UISprite> ().spriteName = "FastLoginChoose";
				// After the background sprite changes, the scale is set to its inner size so the
				// new sprite draws at native size. Unselected tabs get an orange-tinted label
				// color.
				float mWidth = ((GameObject)mBtnCardList [i]).transform.FindChild ("Background").gameObject.GetComponent<UISprite> ().sprite.inner.width;
				float mHeight = ((GameObject)mBtnCardList [i]).transform.FindChild ("Background").gameObject.GetComponent<UISprite> ().sprite.inner.height;
				((GameObject)mBtnCardList [i]).transform.FindChild ("Background").gameObject.transform.localScale = new Vector3 (mWidth, mHeight, 0);
			} else {
				((GameObject)mCardList [i]).SetActiveRecursively (false);
				((GameObject)mBtnCardList [i]).transform.FindChild ("Label").gameObject.GetComponent<UILabel> ().color = new Color (1, 0.7f, 0.45f, 1);
				((GameObject)mBtnCardList [i]).transform.FindChild ("Background").gameObject.GetComponent<UISprite> ().spriteName = "FastLogin";
                float mWidth = ((GameObject)mBtnCardList[i]).transform.FindChild("Background").gameObject.GetComponent<UISprite>().sprite.inner.width;
                float mHeight = ((GameObject)mBtnCardList[i]).transform.FindChild("Background").gameObject.GetComponent<UISprite>().sprite.inner.height;
                ((GameObject)mBtnCardList[i]).transform.FindChild("Background").gameObject.transform.localScale = new Vector3(mWidth, mHeight, 0);
            }
		}
	}

	/// <summary>
	/// Fills the engage picker with actors not already in the army, packed into the leading rows,
	/// and selects the first when there is one. It also stores the listed keys in mEngageKeys and
	/// their number in mListSize.
	/// </summary>
	public static void initEngageListData() {
		// Keys come in Hashtable enumeration order, not the order actors were added, so row order
		// is whatever that enumeration yields.
		IEnumerator pIt = EngageData._engageList.Keys.GetEnumerator ();
		int tmpSize = 0;
		string[] tmp = new string[EngageData.getInstance ().engageMax];
		while (pIt.MoveNext ()) {
			// Actors already in the army are skipped without leaving a gap, so tmp holds only
			// listed keys and stays null past tmpSize.
			if (!isInArmy (pIt.Current.ToString ())) {
				tmp [tmpSize] = pIt.Current.ToString();
				tmpSize++;
			}
		}

		// This replaces any key array from the team page. Later selectTabEngage or SetParent calls
		// read these filtered keys.
		mEngageKeys = tmp;

		for (int i = 0; i < EngageData.getInstance ().engageMax; i++) {
			// A row needs a key in tmp. With 4 actors of which 1 is in the army, rows 0 to 2 show
			// and row 3 is hidden even though 3 < 4.
			if (i < EngageData._engageList.Count && tmp[i] != null) {
				((GameObject)mEngageList [i]).SetActiveRecursively (true);
                ((GameObject)mEngageList[i]).transform.FindChild("bid").GetComponent<UISprite>().spriteName = ((EngageActor)EngageData._engageList [tmp [i]])._headId;
                ((GameObject)mEngageList[i]).transform.FindChild("name").GetComponent<UILabel>().text = ((EngageActor)EngageData._engageList [tmp [i]])._name;
				((GameObject)mEngageList[i]).transform.FindChild("lv").GetComponent<UILabel>().text = "lv :" + ((EngageActor)EngageData._engageList [tmp [i]])._level;
				((GameObject)mEngageList[i]).transform.FindChild("star").GetComponent<UILabel>().text = ((EngageActor)EngageData._engageList [tmp [i]])._starLevel;
			} else {
				((GameObject)mEngageList [i]).SetActiveRecursively (false);
			}
		}
		GameObject pWindow_ENGClear = (GameObject)mPanelList [11];

        pWindow_ENGClear.transform.FindChild("PanelClip").GetComponent<UIDraggablePanel>().ResetPosition();
		// Drag is judged by the total actor count, army members included, not by the rows shown:
		// fewer than 6 turns horizontal drag off.
		if (EngageData._engageList.Count < 6) {
			UnityEngine.Debug.Log ("disableDragIfFits = false");
			pWindow_ENGClear.transform.FindChild ("PanelClip").GetComponent<UIDraggablePanel>().scale.x = 0;
		} else {
			UnityEngine.Debug.Log ("disableDragIfFits = true");
			pWindow_ENGClear.transform.FindChild ("PanelClip").GetComponent<UIDraggablePanel>().scale.x = 1;
		}
		// Callers use this count, not the table size, to know how many rows are filled.
		mListSize = tmpSize;

		// The first row is selected only when at least one actor is listed. Otherwise the previous
		// selection index stays.
		if (EngageData._engageList.Count > 0 && tmpSize > 0) {
			selectEngage(0);
		}
	}

	public static int mSelectEngageIndex;
	/// <summary>
	/// Lights the flag of picker row index and records it as mSelectEngageIndex, the index that the
	/// key lookups read.
	/// </summary>
	public static void selectEngage(int index) {
		mSelectEngageIndex = index;
		for (int i = 0; i < EngageData.getInstance ().engageMax; i++) {
			((GameObject)mEngageList [i]).gameObject.transform.FindChild ("selectFlag").gameObject.SetActiveRecursively (false);
		}

		((GameObject)mEngageList [index]).gameObject.transform.FindChild ("selectFlag").gameObject.SetActiveRecursively (true);
	}

	/// <summary>
	/// Fills the team page rows with every engage actor, army members included, and selects the
	/// first. With none, it clears the info block to an empty portrait.
	/// </summary>
	public static void initEngageTabListData() {
		IEnumerator pIt = EngageData._engageList.Keys.GetEnumerator ();
		string[] tmp = new string[EngageData.getInstance().engageMax];
		int size = 0;
		while (pIt.MoveNext ()) {
			// No filter here, so mEngageKeys ends up holding every key in enumeration order.
			tmp[size] = pIt.Current.ToString();
			size++;
		}

		// Replaces the picker's filtered keys. mSelectEngageIndex is then read against this full
		// list.
		mEngageKeys = tmp;

		for (int i = 0; i < EngageData.getInstance().engageMax; i++) {
			// Rows below the actor count are filled, and the rest are hidden.
			if (i < EngageData._engageList.Count) {
				((GameObject)mEngageListInTab [i]).SetActiveRecursively (true);
                ((GameObject)mEngageListInTab[i]).transform.FindChild("bid").GetComponent<UISprite>().spriteName = ((EngageActor)EngageData._engageList [tmp [i]])._headId;
				((GameObject)mEngageListInTab[i]).transform.FindChild("lv").GetComponent<UILabel>().text = "lv :" + ((EngageActor)EngageData._engageList [tmp [i]])._level;
				((GameObject)mEngageListInTab[i]).transform.FindChild("star").GetComponent<UILabel>().text = ((EngageActor)EngageData._engageList [tmp [i]])._starLevel;
			} else {
				((GameObject)mEngageListInTab [i]).SetActiveRecursively (false);
			}
		}

		GameObject pWindow_ENGList = (GameObject)mPanelList [12];
		// Under 6 actors the scroll is reset and dragging turned off. At 6 or more dragging stays
		// on without a reset.
		if (EngageData._engageList.Count < 6) {
			UnityEngine.Debug.Log ("disableDragIfFits = false");
			pWindow_ENGList.transform.FindChild ("PanelClip").GetComponent<UIDraggablePanel> ().ResetPosition ();
			pWindow_ENGList.transform.FindChild ("PanelClip").GetComponent<UIDraggablePanel>().scale.x = 0;
		} else {
			UnityEngine.Debug.Log ("disableDragIfFits = true");
			pWindow_ENGList.transform.FindChild ("PanelClip").GetComponent<UIDraggablePanel>().scale.x = 1;
		}

		// selectTabEngage(0) reads mEngageKeys[0], which exists whenever the table is not empty.
		if (EngageData._engageList.Count > 0) {
			selectTabEngage (0);
		} else {
			((UISprite)mEngageInfo [0]).atlas.spriteMaterial.mainTexture = Resources.Load("Data/PlayerCard/MenuEmpty") as Texture2D;

			// Clears labels 1 to 8. Labels 9 and 10 keep their last text.
			for (int i =1; i<9; i++) {
				((UILabel)mEngageInfo[i]).text = string.Empty;
			}

			((GameObject)mEngageInfo [11]).SetActiveRecursively(false);
		}
	}

	/// <summary>
	/// Shows engage actor index in the team page info block: portrait texture, description, stats,
	/// genius skill name and the in-army marker.
	/// </summary>
	public static void selectTabEngage(int index) {
		mSelectEngageIndex = index;
		for (int i = 0; i < EngageData.getInstance().engageMax; i++) {
			((GameObject)mEngageListInTab [i]).gameObject.transform.FindChild ("selectFlag").gameObject.SetActiveRecursively (false);
		}

		((GameObject)mEngageListInTab [index]).gameObject.transform.FindChild ("selectFlag").gameObject.SetActiveRecursively (true);
		((UISprite)mEngageInfo [0]).atlas.spriteMaterial.mainTexture = Resources.Load ("Data/PlayerCard/" + GameData.GetIDWithHeadID (((EngageActor)EngageData._engageList [mEngageKeys [mSelectEngageIndex]])._headId)) as Texture2D;
		// The description comes from the role table under the actor's template id.
		RoleDes.text = StaticTableData.Get_RoleData_ForKey (((EngageActor)EngageData._engageList [mEngageKeys [mSelectEngageIndex]])._tId).Get_StrValue_ForKey("Description");
		((UILabel)mEngageInfo [1]).text = ((EngageActor)EngageData._engageList [mEngageKeys [mSelectEngageIndex]])._name;
		((UILabel)mEngageInfo [2]).text = ((EngageActor)EngageData._engageList [mEngageKeys [mSelectEngageIndex]])._level.ToString ();
		((UILabel)mEngageInfo [8]).text = ((EngageActor)EngageData._engageList [mEngageKeys [mSelectEngageIndex]])._value.ToString ();
		((UILabel)mEngageInfo [3]).text = ((EngageActor)EngageData._engageList [mEngageKeys [mSelectEngageIndex]])._hp.ToString ();
		((UILabel)mEngageInfo [4]).text = ((EngageActor)EngageData._engageList [mEngageKeys [mSelectEngageIndex]])._atk.ToString ();
		((UILabel)mEngageInfo [5]).text = ((EngageActor)EngageData._engageList [mEngageKeys [mSelectEngageIndex]])._speed.ToString ();
		((UILabel)mEngageInfo [6]).text = ((EngageActor)EngageData._engageList [mEngageKeys [mSelectEngageIndex]])._def.ToString ();
		// At the hero level cap both experience labels show "-".
		if (((EngageActor)EngageData._engageList [mEngageKeys [mSelectEngageIndex]])._level == GameManager._heroLevelMax) {
			((UILabel)mEngageInfo [9]).text = "-";
			((UILabel)mEngageInfo [10]).text = "-";
		} else {
			((UILabel)mEngageInfo [9]).text = ((EngageActor)EngageData._engageList [mEngageKeys [mSelectEngageIndex]])._exp.ToString ();
			((UILabel)mEngageInfo [10]).text = ((EngageActor)EngageData._engageList [mEngageKeys [mSelectEngageIndex]])._expMax.ToString ();
		}
		((UILabel)mEngageInfo [7]).text = ((EngageActor)EngageData._engageList [mEngageKeys [mSelectEngageIndex]])._genius1;
		// A genius value of "0" means none and shows as empty text. Any other value is looked up
		// as a skill id for its name.
		if (((EngageActor)EngageData._engageList [mEngageKeys [mSelectEngageIndex]])._genius1 != "0") {
			((UILabel)mEngageInfo[7]).text = StaticTableData.Get_SkillData_ForKey(((EngageActor)EngageData._engageList [mEngageKeys [mSelectEngageIndex]])._genius1).Get_StrValue_ForKey("Name");
		} else {
			((UILabel)mEngageInfo [7]).text = string.Empty;
		}
		// The state marker shows when this actor's template id matches a filled team slot.
		if (isInArmy(((EngageActor)EngageData._engageList [mEngageKeys [mSelectEngageIndex]])._tId)) {
			((GameObject)mEngageInfo [11]).SetActiveRecursively (true);
		} else {
			((GameObject)mEngageInfo [11]).SetActiveRecursively (false);
		}
	}

	/// <summary>
	/// True when any non-null team slot has this template id. Empty slots are skipped, and an empty
	/// team gives false.
	/// </summary>
	public static bool isInArmy(string tid) {
		for (int i = 0; i < HeroTeam.Get().RoleTeam.Length; i++) {
			if (HeroTeam.Get ().RoleTeam [i] != null && HeroTeam.Get().RoleTeam[i].Get_string_ID() == tid) {
				return true;
			}
		}
		return false;
	}

	/// <summary>
	/// The Hashtable is indexed here with the key in mEngageKeys at mSelectEngageIndex.
	/// </summary>
	public static void ensureJoinArmy() {
		if (EngageData._engageList.Count > 0) {
			((GameObject)mArmyList [mCurSelectHead]).transform.FindChild ("bid").gameObject.GetComponent<UISprite> ().spriteName = ((EngageActor)EngageData._engageList [mEngageKeys [mSelectEngageIndex]])._headId;
		}
	}

	/// <summary>
	/// Sets the change button text on both the equipment tip and the suit tip from one of two tip
	/// entries, then stores the index in _equipState.
	/// </summary>
	public static void openEquipTipByType(int index) {
		if (index == 0) {
            ((GameObject)mSpecialBtnList[1]).transform.FindChild("Label").gameObject.GetComponent<UILabel>().text = StaticTableData.GetTips("104053");
            ((GameObject)mSpecialBtnList[5]).transform.FindChild("Label").gameObject.GetComponent<UILabel>().text = StaticTableData.GetTips("104053");
        } else {
            ((GameObject)mSpecialBtnList[1]).transform.FindChild("Label").gameObject.GetComponent<UILabel>().text = StaticTableData.GetTips("104057");
            ((GameObject)mSpecialBtnList[5]).transform.FindChild("Label").gameObject.GetComponent<UILabel>().text = StaticTableData.GetTips("104057");
        }
		// Callers read _equipState afterwards to know which text, and so which action, the buttons
		// show.
		_equipState = index;
	}

	/// <summary>
	/// Index 0 shows both skill tip buttons with upgrade at x = 92. Any other value shows only
	/// upgrade, centered at x = 0.
	/// </summary>
	public static void openSkillTipByType(int index) {
		if (index == 0) {
			((GameObject)mSpecialBtnList [2]).SetActiveRecursively (true);
			((GameObject)mSpecialBtnList [3]).SetActiveRecursively (true);
			((GameObject)mSpecialBtnList [2]).transform.localPosition = new Vector3 (92, -120, 0);
		} else {
			((GameObject)mSpecialBtnList [2]).SetActiveRecursively (true);
			((GameObject)mSpecialBtnList [3]).SetActiveRecursively (false);
			((GameObject)mSpecialBtnList [2]).transform.localPosition = new Vector3 (0, -120, 0);
		}
	}

	/// <summary>
	/// Fills the skill tip from skill, or clears it and hides the icon for null. The effect uses
	/// the same base-plus-level formula as the upgrade panel: base 20, add 5 and level 3 show 30.
	/// </summary>
	public static void UpdateSkillTip(Skill skill) {
		if (skill != null) {
			((UILabel)mSTipInfoValueList [0]).text = skill.Name;
            ((UILabel)mSTipInfoValueList[1]).text = StaticTableData.GetTips((116000 + (int)skill.CastMoment).ToString());
			((UILabel)mSTipInfoValueList [2]).text = skill.CastProbability * 100 + "%";
			((UILabel)mSTipInfoValueList [3]).text = StaticTableData.Get_SkillDesc_ForKey (skill.Id).Get_StrValue_ForKey ("Description1") +
			"[FFFFFF]" + (Convert.ToInt32 (StaticTableData.Get_SkillDesc_ForKey (skill.Id).Get_StrValue_ForKey ("ValueBase")) + (skill.Level - 1) * Convert.ToInt32 (StaticTableData.Get_SkillDesc_ForKey (skill.Id).Get_StrValue_ForKey ("ValueAdd"))).ToString () + "[-]" + 
			StaticTableData.Get_SkillDesc_ForKey (skill.Id).Get_StrValue_ForKey ("Description2");
			((UILabel)mSTipInfoValueList [4]).text = skill.Level.ToString ();
			((UILabel)mSTipInfoValueList [5]).text = skill.Evaluation.ToString ();
			((UISprite)mSTipInfoValueList [6]).spriteName = skill.ImageId;
			((UISprite)mSTipInfoValueList [6]).gameObject.active = true;
		} else {
			((UILabel)mSTipInfoValueList [0]).text = string.Empty;
			((UILabel)mSTipInfoValueList [1]).text = string.Empty;
			((UILabel)mSTipInfoValueList [2]).text = string.Empty;
			((UILabel)mSTipInfoValueList [3]).text = string.Empty;
			((UILabel)mSTipInfoValueList [4]).text = string.Empty;
			((UILabel)mSTipInfoValueList [5]).text = string.Empty;
			((UISprite)mSTipInfoValueList [6]).spriteName = "1100309001";
			((UISprite)mSTipInfoValueList [6]).gameObject.active = false;
		}
	}

	/// <summary>
	/// Fills grab row index from data. Index 0 is the name, 1 the level, and 2 to 4 role template
	/// ids. A role id of "0" hides that portrait, and any other id is converted to a head sprite
	/// through the role's PicID.
	/// </summary>
	public static void UpdateGrabPanel(ArrayList data, int index) {
		GameObject pGrap = (GameObject)mGrabList [index];
		pGrap.transform.Find ("name").GetComponent<UILabel> ().text = (string)data [0];
		pGrap.transform.Find ("level").GetComponent<UILabel> ().text = (string)data [1];
		// Entries must be strings, since each is cast with (string). data needs at least five
		// entries.
		if ((string)data [2] != "0") {
			pGrap.transform.Find ("role/role1").gameObject.SetActiveRecursively (true);
			pGrap.transform.Find ("role/role1/Portrait").GetComponent<UISprite> ().spriteName = GameData.GetHeadIDWithID(StaticTableData.Get_RoleData_ForKey ((string)data [2]).Get_StrValue_ForKey ("PicID"));
		} else {
			pGrap.transform.Find ("role/role1").gameObject.SetActiveRecursively (false);
		}

		if ((string)data [3] != "0") {
            pGrap.transform.Find("role/role2").gameObject.SetActiveRecursively(true);
			pGrap.transform.Find ("role/role2/Portrait").GetComponent<UISprite> ().spriteName = GameData.GetHeadIDWithID(StaticTableData.Get_RoleData_ForKey ((string)data [3]).Get_StrValue_ForKey ("PicID"));
		} else {
			pGrap.transform.Find ("role/role2").gameObject.SetActiveRecursively (false);
		}

		if ((string)data [4] != "0") {
			pGrap.transform.Find ("role/role3").gameObject.SetActiveRecursively (true);
			pGrap.transform.Find ("role/role3/Portrait").GetComponent<UISprite> ().spriteName = GameData.GetHeadIDWithID(StaticTableData.Get_RoleData_ForKey ((string)data [4]).Get_StrValue_ForKey ("PicID"));
		} else {
			pGrap.transform.Find ("role/role3").gameObject.SetActiveRecursively (false);
		}
	}

	/// <summary>
	/// Hides the grab window and its children.
	/// </summary>
	public static void CloseGrabPanel() {
		GameObject pWindow_GrabPanel = (GameObject)mPanelList [3];
		pWindow_GrabPanel.SetActiveRecursively (false);
	}

	/// <summary>
	/// Sends the engage dismissal message through EngageMsgLogic.
	/// </summary>
	private void ensureUnengage() {
		EngageMsgLogic.Get().sendEngageFireMsg();
	}

	/// <summary>
	/// Replays the strengthen effect's particle system; effect must already be set by
	/// initStrengPanel.
	/// </summary>
	public static void ShowEffect() {
		(effect.GetComponent<ParticleSystem>()).Play ();
	}

	//传承面板
	public static void initTransferExpPanel() {
		// Reads the free ratio as a percent and registers a RoleInheritMsg in MyNetMsg's factory
		// under its id string, before the transfer panel is wired.
		freeInheritExpRatio = (float)Convert.ToDouble (StaticTableData.Get_Config_ForKey ("FreeInheritExpRate").Get_StrValue_ForKey ("Value")) / 100f;
		// The message is registered by its m_ID string so the network layer can look it up.
		RoleInheritMsg pInheritMsg = new RoleInheritMsg ();
		MyNetMsg.Get ().m_MsgFac.Add (pInheritMsg.m_ID.ToString (), pInheritMsg);

		GameObject pWindow_TransferExpPanel = (GameObject)mPanelList [16];
		GameObject pEngagePanel = pWindow_TransferExpPanel.transform.FindChild ("PanelClip").gameObject;
		GameObject pEngage = pEngagePanel.transform.FindChild ("engage").gameObject;

		objTransferEff = pWindow_TransferExpPanel.transform.Find ("chuancheng_tx").gameObject;
		objTransferCard = objTransferEff.transform.Find ("kapian").gameObject;

		// Builds engageMax − 1 parent rows, 110 units apart from x = -240, reusing the template
		// and recloning the others like the engage lists.
		for (int i = 0; i < EngageData.getInstance ().engageMax - 1; i++) {
			GameObject pList;
			if (i == 0) {
				pList = pEngage;
				if (mEngageListInherit.Count == 0) {
					pList.AddComponent<ActorUIButton> ();
				}
			} else {
				GameObject.DestroyObject ((GameObject)mEngageListInherit [i]);
				pList = (GameObject)(GameObject.Instantiate (pEngage));
				pList.transform.FindChild ("selectFlag").gameObject.active = false;
			}

			pList.transform.parent = pEngage.transform.parent;
			// Row 2 sits at x = -240 + 220 = -20.
			pList.transform.localPosition = new Vector3 (-240 + i * 110, 0, 0);
			pList.transform.localScale = Vector3.one;
			pList.name = "engageSelectParent" + i;

			pList.SetActiveRecursively (false);

			mEngageListInherit [i] = pList;
		}

		// The diamond cost label shows the InheritDiamond config value as stored.
		pWindow_TransferExpPanel.transform.FindChild ("Button/LDiamondNum").GetComponent<UILabel> ().text = StaticTableData.Get_Config_ForKey ("InheritDiamond").Get_StrValue_ForKey ("Value");
		pWindow_TransferExpPanel.transform.FindChild ("Button/BtnTransferExpClose").gameObject.AddComponent<ActorUIButton> ();
		pWindow_TransferExpPanel.transform.FindChild ("Button/btnCommon").gameObject.AddComponent<ActorUIButton> ();
		pWindow_TransferExpPanel.transform.FindChild ("Button/btnExclusive").gameObject.AddComponent<ActorUIButton> ();

		sptParent = pWindow_TransferExpPanel.transform.FindChild ("TransferExpChoseRole/SpChangedRole").gameObject.GetComponent<UISprite> ();
		sptInheritor = pWindow_TransferExpPanel.transform.FindChild ("TransferExpChoseRole/SpMainRole").gameObject.GetComponent<UISprite> ();
		objQuestionMark = pWindow_TransferExpPanel.transform.FindChild ("TransferExpChoseRole/SpQuestion").gameObject;
		LblInheritorName0 = pWindow_TransferExpPanel.transform.FindChild ("TransferExpChoseRole/LMainRoleName").gameObject.GetComponent<UILabel> ();
		LblInheritorName1 = pWindow_TransferExpPanel.transform.FindChild ("TransferExpInfo/TransferExpInfoWord/LCommonName").gameObject.GetComponent<UILabel> ();
		LblInheritorName2 = pWindow_TransferExpPanel.transform.FindChild ("TransferExpInfo/TransferExpInfoWord/LExclusiveName").gameObject.GetComponent<UILabel> ();
		LblInheritorLevel0 = pWindow_TransferExpPanel.transform.FindChild ("TransferExpChoseRole/LMainRoleLv").gameObject.GetComponent<UILabel> ();
		LblInheritorLevel1 = pWindow_TransferExpPanel.transform.FindChild ("TransferExpInfo/TransferExpInfoWord/LCommonLvFrom").gameObject.GetComponent<UILabel> ();
		LblInheritorLevelFinal1 = pWindow_TransferExpPanel.transform.FindChild ("TransferExpInfo/TransferExpInfoWord/LCommonLvTo").gameObject.GetComponent<UILabel> ();
		LblInheritorLevel2 = pWindow_TransferExpPanel.transform.FindChild ("TransferExpInfo/TransferExpInfoWord/LExclusiveLvFrom").gameObject.GetComponent<UILabel> ();
		LblInheritorLevelFinal2 = pWindow_TransferExpPanel.transform.FindChild ("TransferExpInfo/TransferExpInfoWord/LExclusiveLvTo").gameObject.GetComponent<UILabel> ();
		LblParentName = pWindow_TransferExpPanel.transform.FindChild ("TransferExpInfo/TransferExpInfoWord/LOfferExpChoseRoleName").gameObject.GetComponent<UILabel> ();
		LblParentExpOffer = pWindow_TransferExpPanel.transform.FindChild ("TransferExpInfo/TransferExpInfoWord/LOfferExpNum").gameObject.GetComponent<UILabel> ();
	}

	/// <summary>
	/// Opens the transfer panel for the engage actor at mSelectEngageIndex as the inheritor. It
	/// resets the parent choice and fills the parent rows with every other actor.
	/// </summary>
	public static void setTransferExp() {
		((GameObject)mPanelList [16]).SetActiveRecursively (true);
		// The effect is hidden on open so isTransferEffIng reports false until a transfer plays
		// it.
		objTransferEff.SetActiveRecursively (false);
		objQuestionMark.active = true;
		// The parent portrait is reset to a fixed sprite name, and the question mark is shown
		// until SetParent picks a parent.
		sptParent.spriteName = "1100499000";

		// mEngageKeys and mSelectEngageIndex must come from the same list build, or a different
		// actor becomes the inheritor.
		EngageActor pInheritor = (EngageActor)EngageData._engageList [mEngageKeys [mSelectEngageIndex]];
		sptInheritor.spriteName = pInheritor._headId;
		strInheritor = pInheritor._tId;
		// The card texture path is "Data/PlayerCard/11001" plus the five characters of the head id
		// from index 5. The head id needs at least ten characters, or Substring throws.
		objTransferCard.GetComponent<UISprite> ().atlas.spriteMaterial.mainTexture = Resources.Load ("Data/PlayerCard/11001" + sptInheritor.spriteName.Substring (5, 5)) as Texture2D;
		// An empty parent id means no parent is chosen yet.
		strParent = string.Empty;

		LblInheritorName0.text = LblInheritorName1.text = LblInheritorName2.text = pInheritor._name;
		LblInheritorLevel0.text = "LV:" + pInheritor._level;
		LblInheritorLevel1.text = LblInheritorLevelFinal1.text = LblInheritorLevel2.text = LblInheritorLevelFinal2.text = pInheritor._level.ToString ();
		LblParentName.text = string.Empty;
		LblParentExpOffer.text = string.Empty;

		// Row i shows key i before the inheritor's index and key i + 1 from it on. With keys A, B,
		// C, D and the inheritor at 2, the rows show A, B, D.
		for (int i = 0; i < mEngageListInherit.Count; i++) {
			if (i < EngageData._engageList.Count - 1) {
				((GameObject)mEngageListInherit [i]).SetActiveRecursively (true);
				EngageActor pActor;
				// Only Count − 1 rows are filled, since the inheritor is left out.
				if (i < mSelectEngageIndex) {
					pActor = (EngageActor)EngageData._engageList [mEngageKeys [i]];
				} else {
					pActor = (EngageActor)EngageData._engageList [mEngageKeys [i + 1]];
				}
				((GameObject)mEngageListInherit [i]).transform.FindChild ("bid").GetComponent<UISprite> ().spriteName = pActor._headId;
				((GameObject)mEngageListInherit [i]).transform.FindChild ("name").GetComponent<UILabel> ().text = pActor._name;
				((GameObject)mEngageListInherit [i]).transform.FindChild ("lv").GetComponent<UILabel> ().text = "lv :" + pActor._level;
				((GameObject)mEngageListInherit [i]).transform.FindChild ("star").GetComponent<UILabel> ().text = pActor._starLevel;
				((GameObject)mEngageListInherit [i]).transform.FindChild ("selectFlag").gameObject.active = false;
			} else {
				((GameObject)mEngageListInherit [i]).SetActiveRecursively (false);
			}
		}

		// Any flag lit from an earlier visit is hidden and forgotten.
		if (objPreChoice != null) {
			objPreChoice.active = false;
			objPreChoice = null;
		}
	}

	/// <summary>
	/// Picks parent row index. It moves the flag, records the parent, and previews the inheritor's
	/// final level for the common and the exclusive transfer.
	/// </summary>
	public static void SetParent(int index) {
		// Only one flag is lit: the previous one is hidden before the new one is shown.
		if (objPreChoice != null) {
			objPreChoice.active = false;
		}
		objPreChoice = ((GameObject)mEngageListInherit [index]).transform.FindChild ("selectFlag").gameObject;
		objPreChoice.active = true;

		EngageActor pParent;
		// Rows skip the inheritor, so row index maps to key index before it and to key index + 1
		// after it, matching setTransferExp.
		if (index < mSelectEngageIndex) {
			pParent = (EngageActor)EngageData._engageList [mEngageKeys [index]];
		} else {
			pParent = (EngageActor)EngageData._engageList [mEngageKeys [index + 1]];
		}
		sptParent.spriteName = pParent._headId;
		strParent = pParent._tId;
		LblParentName.text = pParent._name;

		// Offered experience is the cost of every level the parent has passed plus its current
		// experience. Level i costs (int)(GetExpBase(i) × parent magnification). A level-3 parent
		// with magnification 1.5 and base costs 10 and 20 gives 15 + 30 + _exp.
		int mExpOffer = 0;
		for (int i = 1; i < pParent._level; i++) {
			mExpOffer += (int)(StaticTableData.GetExpBase (i) * pParent._ExpMagnification);
		}
		mExpOffer += pParent._exp;
		LblParentExpOffer.text = mExpOffer.ToString ();

		EngageActor pInheritor = (EngageActor)EngageData._engageList [mEngageKeys [mSelectEngageIndex]];
		// The common transfer can only use freeInheritExpRatio of the offer, truncated to int: 300
		// at 0.5 gives 150.
		int mFreeExp = (int)(mExpOffer * freeInheritExpRatio);
		int mExclusiveLevel = pInheritor._level;
		int mLevelExp = (int)(StaticTableData.GetExpBase (mExclusiveLevel) * pInheritor._ExpMagnification);
		int mCommonLevel = pInheritor._level;
		// Each pass spends one inheritor level's cost, and the common level also rises when its
		// own budget covers that cost. Example: offer 300, free 150, costs 100 then 150 then 200.
		// Pass one leaves 200 and 50 with both levels +1; pass two leaves 50 with only exclusive
		// +1. The result is common +1, exclusive +2.
		while (mExpOffer >= mLevelExp) {
			mExpOffer -= mLevelExp;
			// The common budget is tested against the same per-level cost inside this loop, so the
			// common level can never pass the exclusive level.
			if (mFreeExp >= mLevelExp) {
				mFreeExp -= mLevelExp;
				mCommonLevel++;
			}
			mExclusiveLevel++;
			mLevelExp = (int)(StaticTableData.GetExpBase (mExclusiveLevel) * pInheritor._ExpMagnification);
		}

		// Both previews are capped at the hero level limit for display, and the question mark is
		// hidden once a parent is shown.
		LblInheritorLevelFinal1.text = mCommonLevel > GameManager._heroLevelMax ? GameManager._heroLevelMax.ToString () : mCommonLevel.ToString ();
		LblInheritorLevelFinal2.text = mExclusiveLevel > GameManager._heroLevelMax ? GameManager._heroLevelMax.ToString () : mExclusiveLevel.ToString ();
		objQuestionMark.active = false;
	}

	/// <summary>
	/// Hides the transfer panel and its children.
	/// </summary>
	public static void CloseTransferExp()
	{
		((GameObject)mPanelList[16]).SetActiveRecursively(false);
    }

	/// <summary>
	/// Hides all three item page content panels.
	/// </summary>
	public static void ClosePages() {
		((GameObject)mCardList [0]).SetActiveRecursively (false);
		((GameObject)mCardList [1]).SetActiveRecursively (false);
		((GameObject)mCardList [2]).SetActiveRecursively (false);
	}

	/// <summary>
	/// True only while the transfer effect is active and its innermost particle system is playing.
	/// While it plays, the card texture is set again from the inheritor's head id on each call.
	/// </summary>
	public static bool isTransferEffIng() {
		if (objTransferEff == null) {
			return false;
		}
		if (!objTransferEff.active) {
			return false;
		}
		if (objTransferEff.transform.FindChild ("Particle System/Particle System/Particle System").GetComponent<ParticleSystem> ().isPlaying) {
			// Same path rule as setTransferExp: "11001" plus five characters from index 5 of the
			// head id.
			objTransferCard.GetComponent<UISprite> ().atlas.spriteMaterial.mainTexture = Resources.Load ("Data/PlayerCard/11001" + sptInheritor.spriteName.Substring (5, 5)) as Texture2D;
			return true;
		}
		return false;
	}

	/// <summary>
	/// On a zero result code it shows the transfer success tip, closes the transfer panel and
	/// closes the current UI. Other codes do nothing here.
	/// </summary>
	public static void transferTipShow() {
		if (_transferTipCode == 0) {
			GEquipDraw.ChangeState (StaticTableData.GetTips ("104080"));
			CloseTransferExp ();
			GameManager.CloseNowUI ();
		}
	}

    /// <summary>
    /// Shows the compose success tip only when _comEffCode is 0.
    /// </summary>
    public static void ComposeSkillTipShow()
    {
        if (_comEffCode == 0) {
			GEquipDraw.ChangeState (StaticTableData.GetTips (113011));
		}
    }

    /// <summary>
    /// Each call checks both armed effects. Once an effect is no longer playing, it shows that
    /// result tip and disarms the flag, so each tip appears once per run.
    /// </summary>
    public static void Update()
    {
        if (_isComEffFinish && !isComEffectIng())
        {
            ComposeSkillTipShow();

            _isComEffFinish = false;
        }

        if (_isTransferEffFinish && !isTransferEffIng())
        {
            transferTipShow();

            _isTransferEffFinish = false;
        }
	}
}
