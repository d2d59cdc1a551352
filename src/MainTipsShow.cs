/*
 * Fills the fixed captions of many UI screens in the scene with strings looked up through
 * StaticTableData.GetTips, once, when this component starts. Each region finds a root GameObject
 * by its exact name, walks down a fixed chain of child names (most often Camera, Anchor, Panel)
 * and writes the looked-up string into the text of a UILabel at the end of that chain. The class
 * keeps no state of its own. The only shared state is the scene hierarchy, which must already hold
 * every named root, active, when Start runs. Several roots are visited in more than one region,
 * and where two regions write the same label, the later write is the text that remains.
 */
using UnityEngine;
/// <summary>
/// Has no fields, so its whole effect is the label text and one label colour it leaves on other
/// objects' components. It only needs to sit on one enabled GameObject in a scene that also
/// contains every root it names.
/// </summary>
public class MainTipsShow : MonoBehaviour
{
	/// <summary>
	/// Unity calls Start once for this enabled component, before its first Update, so the captions
	/// are written before the first frame this component updates in. Roots come from
	/// GameObject.Find, which returns only active objects. Children come from Transform.FindChild,
	/// which returns null when no child has that name. Calling .gameObject, GetComponent or .text
	/// on such a null throws a NullReferenceException. That ends Start at once, so one renamed,
	/// missing or inactive root leaves every label in that region and all later regions with
	/// whatever text the scene itself holds.
	/// </summary>
	void Start()
	{
		#region //通知挑衅面板
		// GameObject.Find matches the whole name exactly and searches the entire scene, which
		// makes it the costliest step of each region. The Camera, Anchor and Panel steps below
		// then descend one level each, and each step throws if its child is missing.
		GameObject uiRootNotification=GameObject.Find("DemonSelectTreasure");
		GameObject cameraNotification=uiRootNotification.transform.FindChild("Camera").gameObject;
		GameObject anchorNotification=cameraNotification.transform.FindChild("Anchor").gameObject;
		GameObject panelNotification=anchorNotification.transform.FindChild("Panel").gameObject;
		GameObject showLableGameObject=panelNotification.transform.FindChild("SelectTreasure").gameObject;
		// The label sits two levels below SelectTreasure, under Title and then TitleName. The int
		// key 103079 is turned into its decimal string "103079", so GetTips gets the same kind of
		// string key as the literal "101054" passed just below.
		UILabel notificationLab=showLableGameObject.transform.FindChild("Title").gameObject.transform.FindChild("TitleName").gameObject.GetComponent<UILabel>();
        notificationLab.text=StaticTableData.GetTips(103079.ToString());
        UILabel notificationLCueWord=showLableGameObject.transform.FindChild("ShowLable").gameObject.transform.FindChild("LCueWord").gameObject.GetComponent<UILabel>();
        // LCueWord lives under ShowLable, which is a sibling of Title under SelectTreasure, so
        // this chain starts again from showLableGameObject rather than from the title node.
        notificationLCueWord.text=StaticTableData.GetTips("101054");
		#endregion

		#region // 修改密码的提示
		// The password screen is reached through its own root, "UI BOUND". Its five labels below
		// all hang off the one Panel found here.
		GameObject uiRootPutPassWord=GameObject.Find("UI BOUND");
		GameObject cameraPutPassWord=uiRootPutPassWord.transform.FindChild("Camera").gameObject;
		GameObject anchorPutPassWord=cameraPutPassWord.transform.FindChild("Anchor").gameObject;
		GameObject panelPutPassWord=anchorPutPassWord.transform.FindChild("Panel").gameObject;
		// The cancel button's caption comes from key 101009. The Tip screen's TButtonCancel uses
		// the same key further down, so both cancel buttons read the same.
		UILabel resetBt=panelPutPassWord.transform.FindChild("ButtonCancelChange").gameObject.transform.FindChild("Label").gameObject.GetComponent<UILabel>();
        resetBt.text=StaticTableData.GetTips(101009.ToString());
        UILabel changeBt=panelPutPassWord.transform.FindChild("ButtonResureChange").gameObject.transform.FindChild("Label").gameObject.GetComponent<UILabel>();
        changeBt.text=StaticTableData.GetTips(101035.ToString());
		// LabelID and the three password labels carry the UILabel component themselves. Unlike the
		// buttons above, there is no extra Label child to step into.
		UILabel IdTxts=panelPutPassWord.transform.FindChild("LabelID").gameObject.GetComponent<UILabel>();
        IdTxts.text=StaticTableData.GetTips(102001.ToString());
        UILabel PasswordTxt=panelPutPassWord.transform.FindChild("LabelPassWord").gameObject.GetComponent<UILabel>();
		PasswordTxt.text=StaticTableData.GetTips(102002.ToString());
        UILabel PasswordLabel1=panelPutPassWord.transform.FindChild("LabelPassWord1").gameObject.GetComponent<UILabel>();
        PasswordLabel1.text=StaticTableData.GetTips(102061.ToString());
        UILabel PasswordLabel2=panelPutPassWord.transform.FindChild("LabelPassWord2").gameObject.GetComponent<UILabel>();
        PasswordLabel2.text=StaticTableData.GetTips(102062.ToString());
		#endregion
		#region //卡牌提示
		// This is the first of two regions that go through "UI CardPlant". The later card-draw
		// region finds the same root again and sets further labels under the same Anchor.
		GameObject uiRootCard=GameObject.Find("UI CardPlant");
		GameObject cameraCard=uiRootCard.transform.FindChild("Camera").gameObject;
		GameObject anchorCard=cameraCard.transform.FindChild("Anchor").gameObject;
		GameObject panelCard=anchorCard.transform.FindChild("Panel").gameObject;
		UILabel storepropBt=panelCard.transform.FindChild("StoreProp").gameObject.transform.FindChild("Label").gameObject.GetComponent<UILabel>();
        storepropBt.text=StaticTableData.GetTips(114001.ToString());
		// SuccessFinish hangs directly off the Anchor, not off Panel, so it is looked up from
		// anchorCard. Its back/title/Label caption is written again later with the same key
		// 114003.
		GameObject sussfinish=anchorCard.transform.FindChild("SuccessFinish").gameObject;
		GameObject infoflag=sussfinish.transform.FindChild("back").gameObject;
		UILabel titleLab=infoflag.transform.FindChild("title").gameObject.transform.FindChild("Label").gameObject.GetComponent<UILabel>();
        titleLab.text=StaticTableData.GetTips(114003.ToString());
        // Both price and key live under InfoFlag. Each line walks again from sussfinish, so
        // removing either lookup does not affect the other.
        UILabel newlab=sussfinish.transform.FindChild("InfoFlag").gameObject.transform.FindChild("price").gameObject.GetComponent<UILabel>();
		newlab.text=StaticTableData.GetTips(104043.ToString());
        UILabel oldlab=sussfinish.transform.FindChild("InfoFlag").gameObject.transform.FindChild("key").gameObject.GetComponent<UILabel>();
        oldlab.text=StaticTableData.GetTips(101037.ToString());
		#endregion
		#region //交战
		GameObject UIEngage=GameObject.Find("UI Engage");
		GameObject UIEngageCamera=UIEngage.transform.FindChild("Camera").gameObject;
		GameObject UIEngageAnchor=UIEngageCamera.transform.FindChild("Anchor").gameObject;
		GameObject UIEngagePanel=UIEngageAnchor.transform.FindChild("Panel").gameObject;
        #endregion
		#region //每日签到
		// This is the first of two daily sign-in regions on "UI EveryLogin". This one sets the
		// window title and reward button, and the later one fills the labels under static.
		GameObject UIEveryLogin=GameObject.Find("UI EveryLogin");
		GameObject cameraEveryLogin=UIEveryLogin.transform.FindChild("Camera").gameObject;
		GameObject anchorEveryLogin=cameraEveryLogin.transform.FindChild("Anchor").gameObject;
		GameObject panelEveryLogin=anchorEveryLogin.transform.FindChild("Panel").gameObject;
        UILabel nlabwindowTitle=panelEveryLogin.transform.FindChild("Title").gameObject.transform.FindChild("Label").gameObject.GetComponent<UILabel>();
        nlabwindowTitle.text=StaticTableData.GetTips(101038.ToString());
        // ButtonGetReward gets key "101055". The select-equip-card and select-item screens below
        // use the same key for their LCueWord labels, so all three show the same string.
        UILabel FinishBt=panelEveryLogin.transform.FindChild("ButtonGetReward").gameObject.transform.FindChild("Label").gameObject.GetComponent<UILabel>();
        FinishBt.text=StaticTableData.GetTips("101055");
		#endregion
		#region //学院游戏
		// The root name "UI LeavelGaming" must match the scene object exactly as written.
		GameObject uiRootacGame=GameObject.Find("UI LeavelGaming");
		GameObject cameraacGame=uiRootacGame.transform.FindChild("Camera").gameObject;
		GameObject anchoracGame=cameraacGame.transform.FindChild("Anchor").gameObject;
		GameObject panelacGame=anchoracGame.transform.FindChild("Panel").gameObject;
        // Both buttons use the usual button shape, a named button node with a Label child. The
        // confirm key 101008 is shared with the Tip, role-info and sift confirm buttons further
        // down.
        UILabel over=panelacGame.transform.FindChild("ButtonMoreTime").gameObject.transform.FindChild("Label").gameObject.GetComponent<UILabel>();
        over.text=StaticTableData.GetTips(101039.ToString());
        UILabel conceirm=panelacGame.transform.FindChild("ButtonResure").gameObject.transform.FindChild("Label").gameObject.GetComponent<UILabel>();
        conceirm.text=StaticTableData.GetTips(101008.ToString());
        UILabel title=panelacGame.transform.FindChild("Title").gameObject.transform.FindChild("Label").gameObject.GetComponent<UILabel>();
        title.text=StaticTableData.GetTips(102064.ToString());
		// The static node groups plain text labels. Their UILabel is taken with GetComponent
		// straight on the Transform returned by FindChild, so no .gameObject step is needed.
		GameObject showlb=panelacGame.transform.FindChild("static").gameObject;
		UILabel labDown=showlb.transform.FindChild("LLeave").GetComponent<UILabel>();
        labDown.text=StaticTableData.GetTips(102085.ToString());
        UILabel labterm=showlb.transform.FindChild("LTeamScore").GetComponent<UILabel>();
        labterm.text=StaticTableData.GetTips(102086.ToString());
        UILabel labexplear=showlb.transform.FindChild("LEveryExp").GetComponent<UILabel>();
        labexplear.text=StaticTableData.GetTips(102087.ToString());
        UILabel AcceptWord1=showlb.transform.FindChild("LAcptWord1").GetComponent<UILabel>();
        AcceptWord1.text=StaticTableData.GetTips(102098.ToString());
        UILabel AcceptWord2=showlb.transform.FindChild("LAcptWord2").GetComponent<UILabel>();
		// LAcptWord2 is given string.Empty instead of table text. This blanks whatever text the
		// scene authored for it, while LAcptWord1 above receives key 102098.
		AcceptWord2.text=string.Empty;
		#endregion
		#region //改名
		// The rename screen follows the same Camera, Anchor, Panel chain. Its two buttons use the
		// Label child, while LabelcTile carries its UILabel directly.
		GameObject uiRootReName=GameObject.Find("UI Rename");
		GameObject cameraReName=uiRootReName.transform.FindChild("Camera").gameObject;
		GameObject anchorReName=cameraReName.transform.FindChild("Anchor").gameObject;
		GameObject panelReName=anchorReName.transform.FindChild("Panel").gameObject;
		UILabel BtnBack=panelReName.transform.FindChild("ButtoncRetureName").gameObject.transform.FindChild("Label").gameObject.GetComponent<UILabel>();
        // Key 101007 is the back-button caption here. The same key labels BtnGrapX and BtnBackSift
        // in the role-info region.
        BtnBack.text=StaticTableData.GetTips(101007.ToString());
        UILabel BtnOk=panelReName.transform.FindChild("ButtoncReName").gameObject.transform.FindChild("Label").gameObject.GetComponent<UILabel>();
        BtnOk.text=StaticTableData.GetTips(101011.ToString());
        UILabel LabTitle=panelReName.transform.FindChild("LabelcTile").gameObject.GetComponent<UILabel>();
        LabTitle.text=StaticTableData.GetTips(102063.ToString());
		#endregion
		#region //战斗底部
		// The battle root splits into AnchorBottom and AnchorCenter. This region uses AnchorBottom
		// and its PaneSpeedUp panel. cameraBelow, found here, is reused by the settlement region
		// that follows.
		GameObject UIRootBelow=GameObject.Find("UI Root (2D) Fight");
		GameObject cameraBelow=UIRootBelow.transform.FindChild("Camera").gameObject;
		GameObject anchobBelow=cameraBelow.transform.FindChild("AnchorBottom").gameObject;
		GameObject panelBelow=anchobBelow.transform.FindChild("PaneSpeedUp").gameObject;
        UILabel skipBt=panelBelow.transform.FindChild("BtnSkip").gameObject.transform.FindChild("Label").gameObject.GetComponent<UILabel>();
        skipBt.text=StaticTableData.GetTips(103080.ToString());
        UILabel SpeedBt=panelBelow.transform.FindChild("BtnSpeed").gameObject.transform.FindChild("Label").gameObject.GetComponent<UILabel>();
        SpeedBt.text=StaticTableData.GetTips(103081.ToString());
		// The three-argument Color constructor leaves alpha at 1, so the speed label is drawn
		// fully opaque in the tint (1, 0.3, 0.16). Only the speed button gets a colour, and the
		// skip label keeps the colour set in the scene.
		SpeedBt.color=new Color(1f, 0.3f, 0.16f);
		#endregion
		#region //结算界面
		// The settlement region starts from cameraBelow, the variable declared in the
		// battle-bottom region above. This region therefore has to stay below that one, or it will
		// not compile.
		GameObject anchobMid=cameraBelow.transform.FindChild("AnchorCenter").gameObject;
		GameObject panelMid=anchobMid.transform.FindChild("PanelEnd").gameObject;
		// FindChild accepts a slash-separated path and descends one child per segment, so this
		// single call needs every segment to match a child name exactly. Only the lose branch's
		// Buttons node is used here. The win and lose Button0/Button1 captions are written in the
		// battle settlement region near the end.
		GameObject objEnd=panelMid.transform.FindChild("lose/1400100079/jiesuanjiemian/Buttons").gameObject;
        UILabel endcaseBt=objEnd.transform.FindChild("btnComposeSkill/Label").GetComponent<UILabel>();
        // Calling ToString on a string literal returns the same string, so GetTips receives
        // "103097" exactly as written.
        endcaseBt.text=StaticTableData.GetTips("103097".ToString());
        UILabel endenlistBt=objEnd.transform.FindChild("btnConscribeRole/Label").GetComponent<UILabel>();
        endenlistBt.text=StaticTableData.GetTips("103098".ToString());
        UILabel endstrengeBt=objEnd.transform.FindChild("btnStrengthenEquip/Label").GetComponent<UILabel>();
        endstrengeBt.text=StaticTableData.GetTips("103099".ToString());
		#endregion
		#region //剧情选择章节
		// This is the first of two regions that go through "UI Root (2D) StroyShow". The later
		// story-select region descends into Show/4Map under the same StroyShow node.
		GameObject uiRootCS=GameObject.Find("UI Root (2D) StroyShow");
		GameObject cameraCS=uiRootCS.transform.FindChild("Camera").gameObject;
		GameObject anchorCS=cameraCS.transform.FindChild("Anchor").gameObject;
		GameObject panelCS=anchorCS.transform.FindChild("Panel").gameObject;
		GameObject showCS=panelCS.transform.FindChild("StroyShow").gameObject;
		GameObject btnLevel=showCS.transform.FindChild("btnLevel").gameObject;
		// btnChoose1, btnChoose2 and btnChoose3 each hold their caption in a child named In, not
		// Label. All three get key 101012, so the three level buttons read the same.
		UILabel levelBt1=btnLevel.transform.FindChild("btnChoose1").gameObject.transform.FindChild("In").gameObject.GetComponent<UILabel>();
        levelBt1.text=StaticTableData.GetTips(101012.ToString());
        UILabel levelBt2=btnLevel.transform.FindChild("btnChoose2").gameObject.transform.FindChild("In").gameObject.GetComponent<UILabel>();
        levelBt2.text=StaticTableData.GetTips(101012.ToString());
        UILabel levelBt3=btnLevel.transform.FindChild("btnChoose3").gameObject.transform.FindChild("In").gameObject.GetComponent<UILabel>();
		levelBt3.text=StaticTableData.GetTips(101012.ToString());
		#endregion
		#region //挑衅选择装备卡成功
		// The select-equip-card screen has the same shape as the select-item and select-treasure
		// screens below, a named node under Panel with a ShowLable child holding the labels.
		GameObject uiRootSCard=GameObject.Find("UI Root (2D) SelectEquipCard");
		GameObject cameraSCard=uiRootSCard.transform.FindChild("Camera").gameObject;
		GameObject anchorSCard=cameraSCard.transform.FindChild("Anchor").gameObject;
		GameObject panelSCard=anchorSCard.transform.FindChild("Panel").gameObject;
		GameObject sSCard=panelSCard.transform.FindChild("SelectEquipCard").gameObject;
		GameObject winSCard=sSCard.transform.FindChild("ShowLable").gameObject;
        // EquipCard_V gets key 104023. The role-info ItemPanel reuses this key later for its
        // PanelClipEquip title.
        UILabel titleSc=winSCard.transform.FindChild("EquipCard_V").gameObject.GetComponent<UILabel>();
        titleSc.text=StaticTableData.GetTips(104023.ToString());
		UILabel LabBackSC=winSCard.transform.FindChild("LCueWord").gameObject.GetComponent<UILabel>();
		LabBackSC.text=StaticTableData.GetTips("101055");
		#endregion
		#region //挑衅选择道具成功
		GameObject uiRootSI=GameObject.Find("UI Root (2D) SelectItem");
		GameObject cameraSI=uiRootSI.transform.FindChild("Camera").gameObject;
		GameObject anchorSI=cameraSI.transform.FindChild("Anchor").gameObject;
		GameObject panelSI=anchorSI.transform.FindChild("Panel").gameObject;
		GameObject sSI=panelSI.transform.FindChild("SelectItem").gameObject;
		GameObject winSI=sSI.transform.FindChild("ShowLable").gameObject;
        // The select-item screen mirrors the equip-card screen. Only the title label's name
        // (Treasure_V) and key (104065) differ, and LCueWord again gets "101055".
        UILabel treasureSi=winSI.transform.FindChild("Treasure_V").gameObject.GetComponent<UILabel>();
        treasureSi.text=StaticTableData.GetTips(104065.ToString());
        UILabel backSI=winSI.transform.FindChild("LCueWord").gameObject.GetComponent<UILabel>();
		backSI.text=StaticTableData.GetTips("101055");
		#endregion
		#region //挑衅选择法宝成功
		// The select-treasure screen has the same node names as the DemonSelectTreasure screen at
		// the top: SelectTreasure, Title/TitleName and ShowLable/LCueWord. Both give LCueWord
		// "101054", but this title uses key 103040 where the other uses 103079.
		GameObject uiRootST=GameObject.Find("UI Root (2D) SelectTreasure");
		GameObject cameraST=uiRootST.transform.FindChild("Camera").gameObject;
		GameObject anchorST=cameraST.transform.FindChild("Anchor").gameObject;
		GameObject panelST=anchorST.transform.FindChild("Panel").gameObject;
		GameObject sST=panelST.transform.FindChild("SelectTreasure").gameObject;
		GameObject winST=sST.transform.FindChild("ShowLable").gameObject;
		// Title is a sibling of ShowLable under SelectTreasure, so it is looked up from sST and
		// not from winST.
		GameObject Title=sST.transform.FindChild("Title").gameObject;
		UILabel LabTi=Title.transform.FindChild("TitleName").gameObject.GetComponent<UILabel>();
        LabTi.text=StaticTableData.GetTips(103040.ToString());
        UILabel LabBackST=winST.transform.FindChild("LCueWord").gameObject.GetComponent<UILabel>();
		LabBackST.text=StaticTableData.GetTips("101054");
		#endregion
		#region //设置
		// The four settings captions each sit in a Label child of a named node under the settings
		// Panel.
		GameObject uiRootSetting=GameObject.Find("UI Setting");
		GameObject cameraSetting=uiRootSetting.transform.FindChild("Camera").gameObject;
		GameObject anchorSetting=cameraSetting.transform.FindChild("Anchor").gameObject;
		GameObject panelSetting=anchorSetting.transform.FindChild("Panel").gameObject;
        UILabel sectionBound=panelSetting.transform.FindChild("SettingBound").gameObject.transform.FindChild("Label").gameObject.GetComponent<UILabel>();
        sectionBound.text=StaticTableData.GetTips(102068.ToString());
        UILabel settingInfo=panelSetting.transform.FindChild("SettingInfo").gameObject.transform.FindChild("Label").gameObject.GetComponent<UILabel>();
        settingInfo.text=StaticTableData.GetTips(102065.ToString());
        UILabel systemLabel=panelSetting.transform.FindChild("SettingSystem").gameObject.transform.FindChild("Label").gameObject.GetComponent<UILabel>();
        systemLabel.text=StaticTableData.GetTips(102066.ToString());
        UILabel SettingTitle=panelSetting.transform.FindChild("SettingTitle").gameObject.transform.FindChild("Label").gameObject.GetComponent<UILabel>();
		SettingTitle.text=StaticTableData.GetTips(102067.ToString());
		#endregion
		#region //商店
		GameObject uiRootStore=GameObject.Find("UI Store");
		GameObject cameraStore=uiRootStore.transform.FindChild("Camera").gameObject;
		GameObject anchorStore=cameraStore.transform.FindChild("Anchor").gameObject;
		GameObject panelStore=anchorStore.transform.FindChild("Panel").gameObject;
        // SButtonUpdate is looked up three times from panelStore, once for each of its Label,
        // ItemLabel and BattleLabel children. The task screen's refresh button uses the same three
        // keys, 101018, 108011 and 111008.
        UILabel Store_Update=panelStore.transform.FindChild("SButtonUpdate").gameObject.transform.FindChild("Label").gameObject.GetComponent<UILabel>();
        Store_Update.text=StaticTableData.GetTips(101018.ToString());
        UILabel update_card= panelStore.transform.FindChild("SButtonUpdate").gameObject.transform.FindChild("ItemLabel").gameObject.GetComponent<UILabel>();
        update_card.text=StaticTableData.GetTips(108011.ToString());
        UILabel update_battle=panelStore.transform.FindChild("SButtonUpdate").gameObject.transform.FindChild("BattleLabel").gameObject.GetComponent<UILabel>();
        update_battle.text=StaticTableData.GetTips(111008.ToString());
        UILabel Store_Equip=panelStore.transform.FindChild("StoreEquip").gameObject.transform.FindChild("Label").gameObject.GetComponent<UILabel>();
        Store_Equip.text=StaticTableData.GetTips(108001.ToString());
        UILabel Store_Gold=panelStore.transform.FindChild("StoreGold").gameObject.transform.FindChild("Label").gameObject.GetComponent<UILabel>();
        Store_Gold.text=StaticTableData.GetTips(101062.ToString());
        UILabel Store_Prop=panelStore.transform.FindChild("StoreProp").gameObject.transform.FindChild("Label").gameObject.GetComponent<UILabel>();
        Store_Prop.text=StaticTableData.GetTips(108002.ToString());
		// The path "StoreGold/Button" descends two levels in one call before the Label step. The
		// Label directly under StoreGold is set separately, with key 101062.
		UILabel lbbag=panelStore.transform.FindChild("StoreGold/Button").gameObject.transform.FindChild("Label").gameObject.GetComponent<UILabel>();
		lbbag.text=StaticTableData.GetTips(101093.ToString());
		#endregion
		#region //查看任务界面
		// This is the first of two regions on "UI TASK". The later one sets only the Druck/Label
		// caption.
		GameObject uiRootTask=GameObject.Find("UI TASK");
		GameObject cameraTask=uiRootTask.transform.FindChild("Camera").gameObject;
		GameObject anchorTask=cameraTask.transform.FindChild("Anchor").gameObject;
		GameObject panelTask=anchorTask.transform.FindChild("Panel").gameObject;
		UILabel Task_Update=panelTask.transform.FindChild("ButtonTaskUpdate").gameObject.transform.FindChild("Label").gameObject.GetComponent<UILabel>();
        Task_Update.text=StaticTableData.GetTips(101018.ToString());
        // ButtonTaskUpdate's card and UpdateTimeLabel children take the same keys as the store
        // refresh button's ItemLabel and BattleLabel, so both refresh buttons read alike.
        UILabel task_card=panelTask.transform.FindChild("ButtonTaskUpdate").gameObject.transform.FindChild("card").gameObject.GetComponent<UILabel>();
        task_card.text=StaticTableData.GetTips(108011.ToString());
        UILabel task_update=panelTask.transform.FindChild("ButtonTaskUpdate").gameObject.transform.FindChild("UpdateTimeLabel").gameObject.GetComponent<UILabel>();
		task_update.text=StaticTableData.GetTips(111008.ToString());
        // ButtonTab0 and ButtonTab1 are the two tab captions, using keys 111022 and 111024. The
        // UIMission title reuses key 111024 later.
        UILabel task_main=panelTask.transform.FindChild("ButtonTab0").gameObject.transform.FindChild("Label").gameObject.GetComponent<UILabel>();
        task_main.text=StaticTableData.GetTips(111022.ToString());
        UILabel task_daliy=panelTask.transform.FindChild("ButtonTab1").gameObject.transform.FindChild("Label").gameObject.GetComponent<UILabel>();
        task_daliy.text=StaticTableData.GetTips(111024.ToString());
        UILabel particeTaskBt=panelTask.transform.FindChild("ButtonAccOrDelTask").gameObject.transform.FindChild("Label").gameObject.GetComponent<UILabel>();
		particeTaskBt.text=StaticTableData.GetTips(101025.ToString());
		particeTaskBt=panelTask.transform.FindChild("ButtonAccOrDelTask").gameObject.transform.FindChild("Label").gameObject.GetComponent<UILabel>();
		particeTaskBt.text=StaticTableData.GetTips(101025.ToString());
        UILabel returnTaskBt=panelTask.transform.FindChild("ButtonAddTask").gameObject.transform.FindChild("Label").gameObject.GetComponent<UILabel>();

		returnTaskBt.text=StaticTableData.GetTips(101026.ToString());
        // The four static labels (TaskList, TaskDescribe, TaskProgress, TaskAward) are each
        // reached by a fresh walk from panelTask through static.
        UILabel task_lab0=panelTask.transform.FindChild("static").gameObject.transform.FindChild("TaskList").gameObject.GetComponent<UILabel>();
		task_lab0.text=StaticTableData.GetTips(111023.ToString());
		UILabel task_lab1=panelTask.transform.FindChild("static").gameObject.transform.FindChild("TaskDescribe").gameObject.GetComponent<UILabel>();
		task_lab1.text=StaticTableData.GetTips(111004.ToString());
		UILabel task_lab2=panelTask.transform.FindChild("static").gameObject.transform.FindChild("TaskProgress").gameObject.GetComponent<UILabel>();
		task_lab2.text=StaticTableData.GetTips(111005.ToString());
		UILabel task_lab3=panelTask.transform.FindChild("static").gameObject.transform.FindChild("TaskAward").gameObject.GetComponent<UILabel>();
		task_lab3.text=StaticTableData.GetTips(111006.ToString());
		#endregion
		#region //提示
		// The Tip screen has two confirm buttons, TButtonEnsure and TButtonMidEnsure. Both get
		// 101008, so whichever one the screen shows reads the same.
		GameObject uiRootTip=GameObject.Find("UI Tip");
		GameObject cameraTip=uiRootTip.transform.FindChild("Camera").gameObject;
		GameObject anchorTip=cameraTip.transform.FindChild("Anchor").gameObject;
		GameObject panelTip=anchorTip.transform.FindChild("Panel").gameObject;
        UILabel confiemtip=panelTip.transform.FindChild("TButtonEnsure").gameObject.transform.FindChild("Label").gameObject.GetComponent<UILabel>();
        confiemtip.text=StaticTableData.GetTips(101008.ToString());
        UILabel confiemtip1=panelTip.transform.FindChild("TButtonMidEnsure").gameObject.transform.FindChild("Label").gameObject.GetComponent<UILabel>();
        confiemtip1.text=StaticTableData.GetTips(101008.ToString());
        UILabel cancelLabel=panelTip.transform.FindChild("TButtonCancel").gameObject.transform.FindChild("Label").gameObject.GetComponent<UILabel>();
        cancelLabel.text=StaticTableData.GetTips(101009.ToString());
		#endregion
		#region //ROLE_INFO
		// The role-info screen is the largest region. It has one root, and many sibling panels
		// hang directly off its Anchor, so each panel below is found from anchorEquip, not from a
		// shared Panel. A later region finds this root again and writes more labels, some of them
		// the same ones set here.
		GameObject uiRootEquipTips=GameObject.Find("UI ROLE INFO");
		GameObject cameraEquip=uiRootEquipTips.transform.FindChild("Camera").gameObject;
		GameObject anchorEquip=cameraEquip.transform.FindChild("Anchor").gameObject;
		GameObject EListPanel=anchorEquip.transform.FindChild("EListPanel").gameObject;
        UILabel btnTitile=EListPanel.transform.FindChild("Title").gameObject.transform.FindChild("Label").gameObject.GetComponent<UILabel>();
        btnTitile.text=StaticTableData.GetTips(104051.ToString());
        UILabel btnEnsure=EListPanel.transform.FindChild("BtnEnsureEquip").gameObject.transform.FindChild("Label").gameObject.GetComponent<UILabel>();
        btnEnsure.text=StaticTableData.GetTips(101008.ToString());
        UILabel btnSift=EListPanel.transform.FindChild("BtnSiftEquip").gameObject.transform.FindChild("Label").gameObject.GetComponent<UILabel>();
        btnSift.text=StaticTableData.GetTips(101036.ToString());
		// The engage-list panel has a Title/Label caption and a confirm button, following the same
		// shape as EListPanel above.
		GameObject EngageListPanel=anchorEquip.transform.FindChild("EngageListPanel").gameObject;
        UILabel EngageListTit=EngageListPanel.transform.FindChild("Title").gameObject.transform.FindChild("Label").gameObject.GetComponent<UILabel>();
        EngageListTit.text=StaticTableData.GetTips(104040.ToString());
        UILabel EngageListBtn=EngageListPanel.transform.FindChild("BtnEnsureJoinEngage").gameObject.transform.FindChild("Label").gameObject.GetComponent<UILabel>();
        EngageListBtn.text=StaticTableData.GetTips(101008.ToString());
		// EngagePanel, ItemPanel and the skill Panel below each carry the same three tab buttons,
		// Image Button_Role, Image Button_Item and Image Button_Army. The names include a space
		// and must match exactly. The tabs get keys 104042, 104041 and 104001 in every copy.
		GameObject EngagePanel=anchorEquip.transform.FindChild("EngagePanel").gameObject;
        UILabel EngageListRole=EngagePanel.transform.FindChild("Image Button_Role").gameObject.transform.FindChild("Label").gameObject.GetComponent<UILabel>();
        EngageListRole.text=StaticTableData.GetTips(104042.ToString());
        UILabel EngageListItem=EngagePanel.transform.FindChild("Image Button_Item").gameObject.transform.FindChild("Label").gameObject.GetComponent<UILabel>();
        EngageListItem.text=StaticTableData.GetTips(104041.ToString());
        UILabel EngageListArmy=EngagePanel.transform.FindChild("Image Button_Army").gameObject.transform.FindChild("Label").gameObject.GetComponent<UILabel>();
        EngageListArmy.text=StaticTableData.GetTips(104001.ToString());
        // BtnUnEngage uses key 101021, which appears nowhere else in this method.
        UILabel EngageOutBtn=EngagePanel.transform.FindChild("BtnUnEngage").gameObject.transform.FindChild("Label").gameObject.GetComponent<UILabel>();
        EngageOutBtn.text=StaticTableData.GetTips(101021.ToString());
		GameObject ETipPanel=anchorEquip.transform.FindChild("ETipPanel").gameObject;
        // The button name BctUpEquip is spelled as it stands in the scene. The ETipSuitPanel's
        // button of the same name gets the same key 104054 later.
        UILabel UpBtn=ETipPanel.transform.FindChild("BctUpEquip").gameObject.transform.FindChild("Label").gameObject.GetComponent<UILabel>();
        UpBtn.text=StaticTableData.GetTips(104054.ToString());
        UILabel ChangeBtn=ETipPanel.transform.FindChild("BtnChangeEquip").gameObject.transform.FindChild("Label").gameObject.GetComponent<UILabel>();
        ChangeBtn.text=StaticTableData.GetTips(104053.ToString());
		// uprintPanel refers to the child named GrabPanel. The variable name and the node name
		// differ, and only the node name matters for the lookup.
		GameObject uprintPanel=anchorEquip.transform.FindChild("GrabPanel").gameObject;
        UILabel mainBtn=uprintPanel.transform.FindChild("BtnUpdateGrap").gameObject.transform.FindChild("Label").gameObject.GetComponent<UILabel>();
        mainBtn.text=StaticTableData.GetTips(113006.ToString());
        UILabel subBtn=uprintPanel.transform.FindChild("BtnGrapX").gameObject.transform.FindChild("Label").gameObject.GetComponent<UILabel>();
        subBtn.text=StaticTableData.GetTips(101007.ToString());
		// ItemPanel is reached in two branches. BackGround/btnTitleList holds the tab strip, and
		// BtnPanel holds the five action buttons.
		GameObject ItemPanel=anchorEquip.transform.FindChild("ItemPanel").gameObject;
		GameObject BackHomeBG=ItemPanel.transform.FindChild("BackGround").gameObject;
		GameObject btnTitleList=BackHomeBG.transform.FindChild("btnTitleList").gameObject;
        UILabel btnRole=btnTitleList.transform.FindChild("Image Button_Role").gameObject.transform.FindChild("Label").gameObject.GetComponent<UILabel>();
        btnRole.text=StaticTableData.GetTips(104042.ToString());
        UILabel btnItem=btnTitleList.transform.FindChild("Image Button_Item").gameObject.transform.FindChild("Label").gameObject.GetComponent<UILabel>();
        btnItem.text=StaticTableData.GetTips(104041.ToString());
        UILabel btnArmy=btnTitleList.transform.FindChild("Image Button_Army").gameObject.transform.FindChild("Label").gameObject.GetComponent<UILabel>();
        btnArmy.text=StaticTableData.GetTips(104001.ToString());
		GameObject btnPanel=ItemPanel.transform.FindChild("BtnPanel").gameObject;
		UILabel btnItemFitting=btnPanel.transform.FindChild("BtnCardEquip").gameObject.transform.FindChild("Label").gameObject.GetComponent<UILabel>();
        // The equip and prop buttons reuse the store's tab keys, 108001 and 108002, so they match
        // the StoreEquip and StoreProp captions.
        btnItemFitting.text=StaticTableData.GetTips(108001.ToString());
        UILabel btnItemProp=btnPanel.transform.FindChild("BtnCardItem").gameObject.transform.FindChild("Label").gameObject.GetComponent<UILabel>();
        btnItemProp.text=StaticTableData.GetTips(108002.ToString());
        UILabel btnItemSkill=btnPanel.transform.FindChild("BtnCardSkill").gameObject.transform.FindChild("Label").gameObject.GetComponent<UILabel>();
        btnItemSkill.text=StaticTableData.GetTips(104050.ToString());
        UILabel btnItemsell=btnPanel.transform.FindChild("BtnCardSellEquip").gameObject.transform.FindChild("Label").gameObject.GetComponent<UILabel>();
        btnItemsell.text=StaticTableData.GetTips(104058.ToString());
        UILabel sift=btnPanel.transform.FindChild("BtnCardSift").gameObject.transform.FindChild("Label").gameObject.GetComponent<UILabel>();
        sift.text=StaticTableData.GetTips(101036.ToString());
		// This "Panel" is a direct child of the Anchor. It has its own BackGround/btnTitleList tab
		// strip, written with the same three keys as ItemPanel's.
		GameObject skillPanel=anchorEquip.transform.FindChild("Panel").gameObject;
		GameObject SkillHomeBG=skillPanel.transform.FindChild("BackGround").gameObject;
		GameObject SkillbtnTitleList=SkillHomeBG.transform.FindChild("btnTitleList").gameObject;
        UILabel SKillbtnRole=SkillbtnTitleList.transform.FindChild("Image Button_Role").gameObject.transform.FindChild("Label").gameObject.GetComponent<UILabel>();
        SKillbtnRole.text=StaticTableData.GetTips(104042.ToString());
        UILabel SKillbtnItem=SkillbtnTitleList.transform.FindChild("Image Button_Item").gameObject.transform.FindChild("Label").gameObject.GetComponent<UILabel>();
        SKillbtnItem.text=StaticTableData.GetTips(104041.ToString());
        UILabel SKillbtnArmy=SkillbtnTitleList.transform.FindChild("Image Button_Army").gameObject.transform.FindChild("Label").gameObject.GetComponent<UILabel>();
        SKillbtnArmy.text=StaticTableData.GetTips(104001.ToString());
		GameObject SiftPanel=anchorEquip.transform.FindChild("SiftPanel").gameObject;
        UILabel SiftPanelBtn=SiftPanel.transform.FindChild("BtnEnsureSift").gameObject.transform.FindChild("Label").gameObject.GetComponent<UILabel>();
        SiftPanelBtn.text=StaticTableData.GetTips(101008.ToString());
        UILabel SiftPanelret=SiftPanel.transform.FindChild("BtnBackSift").gameObject.transform.FindChild("Label").gameObject.GetComponent<UILabel>();
        SiftPanelret.text=StaticTableData.GetTips(101007.ToString());
        // SiftPanel's Title carries the UILabel itself, unlike most Title nodes in this method,
        // which have a Label child.
        UILabel SiftPanelTit=SiftPanel.transform.FindChild("Title").gameObject.GetComponent<UILabel>();
		SiftPanelTit.text=StaticTableData.GetTips(104062.ToString());
		GameObject ComeposePanel=anchorEquip.transform.FindChild("SkillComposePanel").gameObject;
		GameObject ComeposeBG=ComeposePanel.transform.FindChild("BackGround").gameObject;
		GameObject ComeposebtnTitleList=ComeposeBG.transform.FindChild("btnTitleList").gameObject;
        // comTitle sits under BackGround/btnTitleList, but BtnComSkill is a direct child of
        // SkillComposePanel. The two chains therefore start from different nodes. The later
        // role-info region writes comTitle again with the same key 113001.
        UILabel ComeposebtnRole=ComeposebtnTitleList.transform.FindChild("comTitle").gameObject.transform.FindChild("Label").gameObject.GetComponent<UILabel>();
        ComeposebtnRole.text=StaticTableData.GetTips(113001.ToString());
        UILabel ComeposebtnItem=ComeposePanel.transform.FindChild("BtnComSkill").gameObject.transform.FindChild("Label").gameObject.GetComponent<UILabel>();
		ComeposebtnItem.text=StaticTableData.GetTips(113002.ToString());
		// The skill-list panel follows the equip-list shape: a Title/Label caption, a confirm
		// button (101008) and a sift button (101036).
		GameObject SListPanel=anchorEquip.transform.FindChild("SListPanel").gameObject;
        UILabel SListPanelTit=SListPanel.transform.FindChild("Title").gameObject.transform.FindChild("Label").gameObject.GetComponent<UILabel>();
        SListPanelTit.text=StaticTableData.GetTips(104052.ToString());
        UILabel SListBtn=SListPanel.transform.FindChild("BtnEnsureSkill").gameObject.transform.FindChild("Label").gameObject.GetComponent<UILabel>();
        SListBtn.text=StaticTableData.GetTips(101008.ToString());
        UILabel SListSift=SListPanel.transform.FindChild("BtnSiftSkill").gameObject.transform.FindChild("Label").gameObject.GetComponent<UILabel>();
        SListSift.text=StaticTableData.GetTips(101036.ToString());
		GameObject STipPanel=anchorEquip.transform.FindChild("STipPanel").gameObject;
        UILabel STipChange=STipPanel.transform.FindChild("BtnChangeSkill").gameObject.transform.FindChild("Label").gameObject.GetComponent<UILabel>();
        STipChange.text=StaticTableData.GetTips(104055.ToString());
        UILabel STipUp=STipPanel.transform.FindChild("BtnUpSkill").gameObject.transform.FindChild("Label").gameObject.GetComponent<UILabel>();
        STipUp.text=StaticTableData.GetTips(104056.ToString());
		// StrengPanel's BtnStrengEquip label is given key 105020 here. The later role-info region
		// writes the same label with 121026, and because that region runs afterwards, 121026 is
		// the text that remains.
		GameObject StrengPanel=anchorEquip.transform.FindChild("StrengPanel").gameObject;
        UILabel StrengUp=StrengPanel.transform.FindChild("BtnStrengEquip").gameObject.transform.FindChild("Label").gameObject.GetComponent<UILabel>();
        StrengUp.text=StaticTableData.GetTips(105020.ToString());
        UILabel StrengUpTit=StrengPanel.transform.FindChild("Title").gameObject.transform.FindChild("Label").gameObject.GetComponent<UILabel>();
		StrengUpTit.text=StaticTableData.GetTips(104054.ToString());
		// SUpdatePanel takes its title key 104056 from the STipPanel's upgrade button, so the
		// button and the panel it leads to share a caption.
		GameObject SUpdatePanel=anchorEquip.transform.FindChild("SUpdatePanel").gameObject;
        UILabel SitTit=SUpdatePanel.transform.FindChild("TitleUpdateSkill").gameObject.transform.FindChild("Label").gameObject.GetComponent<UILabel>();
        SitTit.text=StaticTableData.GetTips(104056.ToString());
        UILabel SitEnsure=SUpdatePanel.transform.FindChild("BtnEnsureUpdateSkill").gameObject.transform.FindChild("Label").gameObject.GetComponent<UILabel>();
        SitEnsure.text=StaticTableData.GetTips(101008.ToString());
        UILabel SitSift=SUpdatePanel.transform.FindChild("BtnSiftUpdateSkill").gameObject.transform.FindChild("Label").gameObject.GetComponent<UILabel>();
        SitSift.text=StaticTableData.GetTips(101036.ToString());
		// The transfer-experience panel has three branches: Button, TransferExpChoseRole and
		// TransferExpInfo/TransferExpInfoWord. The labels below are split across them.
		GameObject TransferExpPanel=anchorEquip.transform.FindChild("TransferExpPanel").gameObject;
		GameObject TransferExpBtn=TransferExpPanel.transform.FindChild("Button").gameObject;
		GameObject TransferExpChoseRole=TransferExpPanel.transform.FindChild("TransferExpChoseRole").gameObject;
		// The two-segment path goes straight to TransferExpInfoWord. The parent TransferExpInfo is
		// never kept in a variable.
		GameObject TransferExpInfoWord=TransferExpPanel.transform.FindChild("TransferExpInfo/TransferExpInfoWord").gameObject;
		UILabel labTransferExpTitle=TransferExpPanel.transform.FindChild("Title/Label").GetComponent<UILabel>();
        labTransferExpTitle.text=StaticTableData.GetTips(104079.ToString());
		UILabel labTransferExpInfoCommon=TransferExpInfoWord.transform.FindChild("LCommonWord").GetComponent<UILabel>();
        labTransferExpInfoCommon.text=StaticTableData.GetTips(104075.ToString());
		UILabel labTransferExpInfoCommonLv=TransferExpInfoWord.transform.FindChild("LCommonLvWord").GetComponent<UILabel>();
		// LCommonLvWord and LExclusiveLvWord both get key 106024, the same key the skill list's
		// LLevel label receives later.
		labTransferExpInfoCommonLv.text=StaticTableData.GetTips(106024.ToString());
		UILabel labTransferExpInfoExclusive=TransferExpInfoWord.transform.FindChild("LExclusiveWord").GetComponent<UILabel>();
		labTransferExpInfoExclusive.text=StaticTableData.GetTips(104076.ToString());
		UILabel labTransferExpInfoExclusiveLv=TransferExpInfoWord.transform.FindChild("LExclusiveLvWord").GetComponent<UILabel>();
		labTransferExpInfoExclusiveLv.text=StaticTableData.GetTips(106024.ToString());
		UILabel labTransferExpInfoOffer=TransferExpInfoWord.transform.FindChild("LOfferExpWord").GetComponent<UILabel>();
        labTransferExpInfoOffer.text=StaticTableData.GetTips(104078.ToString());
        UILabel labTransferExpSelectRoleTitle=TransferExpChoseRole.transform.FindChild("LChoseChangeRole").GetComponent<UILabel>();
		labTransferExpSelectRoleTitle.text=StaticTableData.GetTips(104073.ToString());
        UILabel labTransferExpSelectRoleWarning=TransferExpChoseRole.transform.FindChild("LWarning").GetComponent<UILabel>();
		labTransferExpSelectRoleWarning.text=StaticTableData.GetTips(104074.ToString());
		// The three labels on Button are LFree, LCommon and LExclusive. LCommon and LExclusive
		// reuse keys 104075 and 104076 from the info words above, so the list buttons match those
		// headings.
		UILabel labTransferExpBtnFreeList=TransferExpBtn.transform.FindChild("LFree").GetComponent<UILabel>();
		labTransferExpBtnFreeList.text=StaticTableData.GetTips(104077.ToString());
		UILabel labTransferExpBtnCommonList=TransferExpBtn.transform.FindChild("LCommon").GetComponent<UILabel>();
        labTransferExpBtnCommonList.text=StaticTableData.GetTips(104075.ToString());
		UILabel labTransferExpBtnExclusiveList=TransferExpBtn.transform.FindChild("LExclusive").GetComponent<UILabel>();
		labTransferExpBtnExclusiveList.text=StaticTableData.GetTips(104076.ToString());
		#endregion
		#region //升级确认
		// Here "Camera/Anchor/Panel" is reached in one slash-path call. This gives the same node
		// as the three chained lookups other regions use, but a single call fails as a whole if
		// any segment is missing.
		GameObject uiRoot=GameObject.Find("UIMessageBox");
		GameObject panel=uiRoot.transform.FindChild("Camera/Anchor/Panel").gameObject;
		GameObject LevelUp=panel.transform.FindChild("LevelUp").gameObject;
        UILabel LblTitle=LevelUp.transform.FindChild("LblTitle").GetComponent<UILabel>();
        LblTitle.text=StaticTableData.GetTips(103096.ToString());
        UILabel LblDescription=LevelUp.transform.FindChild("LblDescription").GetComponent<UILabel>();
        LblDescription.text=StaticTableData.GetTips(103094.ToString());
		UILabel LblDescriptionWord=LevelUp.transform.FindChild("LblDescriptionWord").GetComponent<UILabel>();
        LblDescriptionWord.text=StaticTableData.GetTips(103095.ToString());
		UILabel LblDescriptionClue=LevelUp.transform.FindChild("LblDescriptionClue").GetComponent<UILabel>();
        // LblDescriptionClue gets key 101037. The card-success key label, the task-finish confirm
        // and the reward panel's tipC use the same key.
        LblDescriptionClue.text=StaticTableData.GetTips(101037.ToString());
		#endregion
		#region//完成确认
		// This root uses prefixed child names, TaskFinishCamera, TaskFinishAnchor and
		// TaskFinishPanel, instead of the plain Camera/Anchor/Panel chain. The task-finish region
		// at the end finds this same panel again.
		GameObject uiRootFensh=GameObject.Find("UITaskFinish");
		GameObject panelFinsh=uiRootFensh.transform.FindChild("TaskFinishCamera/TaskFinishAnchor/TaskFinishPanel").gameObject;
		UILabel LTaskFinishConfirm = panelFinsh.transform.FindChild("TaskFinishButton/LConfirm").GetComponent<UILabel>();
		LTaskFinishConfirm.text = StaticTableData.GetTips(101037.ToString());
		#endregion
		#region //VIP界面
		GameObject uiVip=GameObject.Find("UIVIP");
		GameObject panelVip=uiVip.transform.FindChild("Camera/Anchor/Panel").gameObject;
		// The VIP title sits under BG. Its key 101062 is also used for the store's StoreGold tab.
		UILabel LblVipTitle= panelVip.transform.FindChild("BG/LblTitle").gameObject.GetComponent<UILabel>();
		LblVipTitle.text=StaticTableData.GetTips(101062.ToString());
		#endregion
		#region //跨服竞技
		// This is the first of two arena regions. This one reaches Panel with a single slash path,
		// and the later one reaches the same Panel by chained lookups.
		GameObject uiArena=GameObject.Find("UIArena");
		GameObject panelArena=uiArena.transform.FindChild("Camera/Anchor/Panel").gameObject;
		UILabel RankTitleListBtn = panelArena.transform.FindChild("BtnRank/Label").gameObject.GetComponent<UILabel>();
		RankTitleListBtn.text=StaticTableData.GetTips(109001.ToString());
		UILabel StoreTitleListBtn = panelArena.transform.FindChild("BtnShop/Label").gameObject.GetComponent<UILabel>();
		StoreTitleListBtn.text=StaticTableData.GetTips(109031.ToString());
		// The Message node holds Label0 and Label3, and MessageScore holds Label0 and Label1. Each
		// label is set from the panel root with a two-segment path.
		UILabel TLblRank= panelArena.transform.FindChild("Message/Label0").gameObject.GetComponent<UILabel>();
		TLblRank.text=StaticTableData.GetTips(109032.ToString());
		UILabel TLblRankNum= panelArena.transform.FindChild("Message/Label3").gameObject.GetComponent<UILabel>();
		TLblRankNum.text=StaticTableData.GetTips(103092.ToString());
		UILabel TLblRankScore= panelArena.transform.FindChild("MessageScore/Label1").gameObject.GetComponent<UILabel>();
		TLblRankScore.text=StaticTableData.GetTips(109035.ToString());
		UILabel TLblRankRewardTime= panelArena.transform.FindChild("MessageScore/Label0").gameObject.GetComponent<UILabel>();
		TLblRankRewardTime.text=StaticTableData.GetTips(109036.ToString());
		#endregion
		#region //每日签到
		// This is the second pass over "UI EveryLogin". This time it fills Label0 to Label3 under
		// static, which the first pass left untouched.
		GameObject uiRootEvery=GameObject.Find("UI EveryLogin");
		GameObject cameraEvery=uiRootEvery.transform.FindChild("Camera").gameObject;
		GameObject anchorEvery=cameraEvery.transform.FindChild("Anchor").gameObject;
		GameObject panelEvery=anchorEvery.transform.FindChild("Panel").gameObject;
		GameObject tips = panelEvery.transform.FindChild("static").gameObject;
		tips.transform.FindChild("Label0").GetComponent<UILabel>().text=StaticTableData.GetTips(121001.ToString());
		tips.transform.FindChild("Label1").GetComponent<UILabel>().text=StaticTableData.GetTips(121002.ToString());
		tips.transform.FindChild("Label2").GetComponent<UILabel>().text=StaticTableData.GetTips(121003.ToString());
		// Label3 uses key 101045, while Label0 to Label2 use the consecutive keys 121001 to
		// 121003.
		tips.transform.FindChild("Label3").GetComponent<UILabel>().text=StaticTableData.GetTips(101045.ToString());
		#endregion
		#region //跨服竞技
		// This finds "UIArena" again. panelArenaShop is the same Panel as panelArena above,
		// reached by chained lookups.
		GameObject uiRootArena=GameObject.Find("UIArena");
		GameObject cameraArena=uiRootArena.transform.FindChild("Camera").gameObject;
		GameObject anchorArena=cameraArena.transform.FindChild("Anchor").gameObject;
		GameObject panelArenaShop=anchorArena.transform.FindChild("Panel").gameObject;
		// Only the challenge label under Rank/Team0 is written, so any other team rows keep the
		// text set in the scene.
		panelArenaShop.transform.FindChild("Rank/Team0/BtnChallenge/challenge_v").GetComponent<UILabel>().text=StaticTableData.GetTips(109007.ToString());
		panelArenaShop.transform.FindChild("ShopItem/BuyButton/Label").GetComponent<UILabel>().text=StaticTableData.GetTips(108003.ToString());
		panelArenaShop.transform.FindChild("ShopItem/Label").GetComponent<UILabel>().text=StaticTableData.GetTips(104059.ToString());
		#endregion
		#region 抽卡界面
		GameObject uiRootCardPlant=GameObject.Find("UI CardPlant");
		GameObject cameraCardPlant=uiRootCardPlant.transform.FindChild("Camera").gameObject;
		GameObject anchorCardPlant=cameraCardPlant.transform.FindChild("Anchor").gameObject;
		// The loop builds child paths by string concatenation. For i = 1, 2 and 3 it visits
		// Panel/Label1 with Panel/Time1, then Panel/Label2 with Panel/Time2, then Panel/Label3
		// with Panel/Time3. All three Label children get key 114004 and all three Time children
		// get 110021, and a missing Label2 would throw on the second pass.
		for(int i = 1;i<=3;i++)
		{
			anchorCardPlant.transform.FindChild("Panel/Label"+i).GetComponent<UILabel>().text=StaticTableData.GetTips(114004.ToString());
			anchorCardPlant.transform.FindChild("Panel/Time"+i).GetComponent<UILabel>().text=StaticTableData.GetTips(110021.ToString());
		}
		anchorCardPlant.transform.FindChild("Panel/ReCount_L").GetComponent<UILabel>().text=StaticTableData.GetTips(121012.ToString());
		anchorCardPlant.transform.FindChild("Panel/ReCount_r").GetComponent<UILabel>().text=StaticTableData.GetTips(106023.ToString());
		// This is the same SuccessFinish/back/title/Label written in the first card region, with
		// the same key 114003. It runs later, so this write is the one that remains.
		anchorCardPlant.transform.FindChild("SuccessFinish/back/title/Label").GetComponent<UILabel>().text=StaticTableData.GetTips(114003.ToString());
		#endregion
		#region //商城
		// The UIMessage screen's title under BG gets key 109003.
		GameObject uiRootMessage=GameObject.Find("UIMessage");
		GameObject cameraMessage=uiRootMessage.transform.FindChild("Camera").gameObject;
		GameObject anchorMessage=cameraMessage.transform.FindChild("Anchor").gameObject;
		GameObject panelMessage=anchorMessage.transform.FindChild("Panel").gameObject;
		panelMessage.transform.FindChild("BG/LblTitle").GetComponent<UILabel>().text=StaticTableData.GetTips(109003.ToString());
		#endregion
		#region 背包
		// This finds "UI Store" again. panelStorePack is the same Panel as panelStore in the
		// earlier store region.
		GameObject uiRootStorePack=GameObject.Find("UI Store");
		GameObject cameraStorePack=uiRootStorePack.transform.FindChild("Camera").gameObject;
		GameObject anchorStorePack=cameraStorePack.transform.FindChild("Anchor").gameObject;
		GameObject panelStorePack=anchorStorePack.transform.FindChild("Panel").gameObject;
		// Here the key is passed as the int 108003 and not as a string. This compiles only because
		// GetTips accepts a numeric key as well, while the next two lines pass strings.
		panelStorePack.transform.FindChild("Clipped2/UIGrid/GoldItem/Button/Label").GetComponent<UILabel>().text=StaticTableData.GetTips(108003);
		panelStorePack.transform.FindChild("PropItem/BuyButton/Label").GetComponent<UILabel>().text=StaticTableData.GetTips(108003.ToString());
		panelStorePack.transform.FindChild("PropItem/Label").GetComponent<UILabel>().text=StaticTableData.GetTips(104059.ToString());
		#endregion
		#region   商城
		GameObject uiRootDShop=GameObject.Find("DiamondShopUI");
		GameObject cameraDShop=uiRootDShop.transform.FindChild("DiamondShopCamera").gameObject;
		GameObject anchorDShop=cameraDShop.transform.FindChild("DiamondShopAnchor").gameObject;
		GameObject panelDShop=anchorDShop.transform.FindChild("DiamondShopPanel").gameObject;
		panelDShop.transform.FindChild("backGround/DiamondShopTitle/titleWord").GetComponent<UILabel>().text=StaticTableData.GetTips(121005.ToString());
		// The path segment "UIPanel (Clipped View)" contains spaces and parentheses, and FindChild
		// matches it literally. The buy button and label keys 108003 and 104059 match the arena
		// shop and store pack items.
		panelDShop.transform.FindChild("DiamondShopRoleList/UIPanel (Clipped View)/ShopItem/BuyButton/Label").GetComponent<UILabel>().text=StaticTableData.GetTips(108003.ToString());
		panelDShop.transform.FindChild("DiamondShopRoleList/UIPanel (Clipped View)/ShopItem/Label").GetComponent<UILabel>().text=StaticTableData.GetTips(104059.ToString());
		#endregion
		#region //活动界面
		GameObject uiRootActive=GameObject.Find("UIActivities");
		GameObject cameraActive=uiRootActive.transform.FindChild("Camera").gameObject;
		GameObject anchorActive=cameraActive.transform.FindChild("Anchor").gameObject;
		GameObject panelActive=anchorActive.transform.FindChild("Panel").gameObject;
		// Both keys in this region are passed as ints. The child named 102001 under Content is
		// matched by its name as text, so Button1/Label has to sit below a child with exactly that
		// name.
		panelActive.transform.FindChild("BackGround/Title/Label").GetComponent<UILabel>().text=StaticTableData.GetTips(200000);
		panelActive.transform.FindChild("Content/102001/Button1/Label").GetComponent<UILabel>().text=StaticTableData.GetTips(204005);
		#endregion
		#region //系统消息
		GameObject uiRootSystem=GameObject.Find("UISystemMessage");
		GameObject cameraSystem=uiRootSystem.transform.FindChild("Camera").gameObject;
		GameObject anchorSystem=cameraSystem.transform.FindChild("Anchor").gameObject;
		GameObject panelSystem=anchorSystem.transform.FindChild("Panel").gameObject;
		// The system-message title sits under BG/LblTitle, like the UIMessage and UIMission
		// titles.
		panelSystem.transform.FindChild("BG/LblTitle").GetComponent<UILabel>().text=StaticTableData.GetTips(121004.ToString());
		#endregion
		#region//剧情选择
		// This finds the story root again. storyshow is the same StroyShow node used for the
		// chapter buttons earlier.
		GameObject uiRootSC=GameObject.Find("UI Root (2D) StroyShow");
		GameObject cameraSC=uiRootSC.transform.FindChild("Camera").gameObject;
		GameObject anchorSC=cameraSC.transform.FindChild("Anchor").gameObject;
		GameObject panelSC=anchorSC.transform.FindChild("Panel").gameObject;
		GameObject storyshow=panelSC.transform.FindChild("StroyShow").gameObject;
		// mapb0 and mapb1 are read through mapProp/LMapLabel, and mapb2 through mapProp/LMapLevel.
		// All three get key 121014.
		storyshow.transform.FindChild("Show/4Map/mapb0/mapProp/LMapLabel").GetComponent<UILabel>().text=StaticTableData.GetTips(121014.ToString());
		storyshow.transform.FindChild("Show/4Map/mapb1/mapProp/LMapLabel").GetComponent<UILabel>().text=StaticTableData.GetTips(121014.ToString());
		storyshow.transform.FindChild("Show/4Map/mapb2/mapProp/LMapLevel").GetComponent<UILabel>().text=StaticTableData.GetTips(121014.ToString());
		#endregion
		#region //战斗结算界面
		// This is the second pass over the battle root, going through AnchorCenter/PanelEnd.
		// panelEndFight is the same node as panelMid in the earlier settlement region.
		GameObject uiRootEndFight=GameObject.Find("UI Root (2D) Fight");
		GameObject cameraEndFight=uiRootEndFight.transform.FindChild("Camera").gameObject;
		GameObject anchorEndFight=cameraEndFight.transform.FindChild("AnchorCenter").gameObject;
		GameObject panelEndFight=anchorEndFight.transform.FindChild("PanelEnd").gameObject;
		// The win and lose branches have parallel Buttons/Button0 and Button1 nodes. Each gets
		// 121015 and 121016 in both branches, so the captions do not depend on the battle result.
		// The descriptive labels labelD and labelE1 both get 103088.
		panelEndFight.transform.FindChild("win/1400100080/jiesuanjiemian/Buttons/Button0/Label").GetComponent<UILabel>().text=StaticTableData.GetTips(121015.ToString());
		panelEndFight.transform.FindChild("win/1400100080/jiesuanjiemian/Buttons/Button1/Label").GetComponent<UILabel>().text=StaticTableData.GetTips(121016.ToString());
		panelEndFight.transform.FindChild("win/1400100080/jiesuanjiemian/lable/labelD").GetComponent<UILabel>().text=StaticTableData.GetTips(103088.ToString());
		panelEndFight.transform.FindChild("lose/1400100079/jiesuanjiemian/Buttons/Button0/Label").GetComponent<UILabel>().text=StaticTableData.GetTips(121015.ToString());
		panelEndFight.transform.FindChild("lose/1400100079/jiesuanjiemian/Buttons/Button1/Label").GetComponent<UILabel>().text=StaticTableData.GetTips(121016.ToString());
		panelEndFight.transform.FindChild("lose/1400100079/jiesuanjiemian/lable/labelE1").GetComponent<UILabel>().text=StaticTableData.GetTips(103088.ToString());
		#endregion
		#region//英雄界面
		// This is the second pass over "UI ROLE INFO". It writes many static captions that the
		// first pass did not, and it rewrites comTitle and BtnStrengEquip, which that pass had
		// already set.
		GameObject uiRootRoleInfo=GameObject.Find("UI ROLE INFO");
		GameObject cameraRoleInfo=uiRootRoleInfo.transform.FindChild("Camera").gameObject;
		GameObject anchorRoleInfo=cameraRoleInfo.transform.FindChild("Anchor").gameObject;
		GameObject SkillComposePanel=anchorRoleInfo.transform.FindChild("SkillComposePanel").gameObject;
		SkillComposePanel.transform.FindChild("BackGround/btnTitleList/comTitle/Label").GetComponent<UILabel>().text=StaticTableData.GetTips(113001.ToString());
		SkillComposePanel.transform.FindChild("BackGround/Label").GetComponent<UILabel>().text=StaticTableData.GetTips(121013.ToString());
		// The three-segment path goes from the Anchor through Panel and RoleManager to BaseShow,
		// where the attack, defence, speed and level captions live.
		GameObject RoleManager_BaseInfon=anchorRoleInfo.transform.FindChild("Panel/RoleManager/BaseShow").gameObject;
		RoleManager_BaseInfon.transform.FindChild("Atk/Label").GetComponent<UILabel>().text=StaticTableData.GetTips(104009.ToString());
		RoleManager_BaseInfon.transform.FindChild("Def/Label").GetComponent<UILabel>().text=StaticTableData.GetTips(104013.ToString());
		RoleManager_BaseInfon.transform.FindChild("Speed/Label").GetComponent<UILabel>().text=StaticTableData.GetTips(104015.ToString());
		RoleManager_BaseInfon.transform.FindChild("Level/Price").GetComponent<UILabel>().text=StaticTableData.GetTips(105021.ToString());
		GameObject EngagePanelInfo=anchorRoleInfo.transform.FindChild("EngagePanel").gameObject;
		// lb003 to lb007 under Info/InfoLb take keys 121017, 104009, 104015, 104013 and 121018.
		// Three of these match the BaseShow captions just above.
		EngagePanelInfo.transform.FindChild("Info/InfoLb/lb003").GetComponent<UILabel>().text=StaticTableData.GetTips(121017.ToString());
		EngagePanelInfo.transform.FindChild("Info/InfoLb/lb004").GetComponent<UILabel>().text=StaticTableData.GetTips(104009.ToString());
		EngagePanelInfo.transform.FindChild("Info/InfoLb/lb005").GetComponent<UILabel>().text=StaticTableData.GetTips(104015.ToString());
		EngagePanelInfo.transform.FindChild("Info/InfoLb/lb006").GetComponent<UILabel>().text=StaticTableData.GetTips(104013.ToString());
		EngagePanelInfo.transform.FindChild("Info/InfoLb/lb007").GetComponent<UILabel>().text=StaticTableData.GetTips(121018.ToString());
		EngagePanelInfo.transform.FindChild("BtnQuestion/Label").GetComponent<UILabel>().text=StaticTableData.GetTips(104079.ToString());
		GameObject SListPanelInfo=anchorRoleInfo.transform.FindChild("SListPanel").gameObject;
		SListPanelInfo.transform.FindChild("PanelClip/Skill/LLevel").GetComponent<UILabel>().text=StaticTableData.GetTips(106024.ToString());
		GameObject ItemPanelInfo=anchorRoleInfo.transform.FindChild("ItemPanel").gameObject;
		ItemPanelInfo.transform.FindChild("PanelClipEquip/LabelTitle").GetComponent<UILabel>().text=StaticTableData.GetTips(104023.ToString());
		ItemPanelInfo.transform.FindChild("PanelClipSkill/LabelTitle").GetComponent<UILabel>().text=StaticTableData.GetTips(104002.ToString());
		GameObject ETipPanelInfo=anchorRoleInfo.transform.FindChild("ETipPanel").gameObject;
		// The path's last segment is "level " with a trailing space, and FindChild needs the
		// child's name to contain that space exactly. The same segment appears in the
		// ETipSuitPanel, STipPanel and StrengPanel lookups below.
		ETipPanelInfo.transform.FindChild("info/static/level ").GetComponent<UILabel>().text=StaticTableData.GetTips(121019.ToString());
		ETipPanelInfo.transform.FindChild("info/static/price").GetComponent<UILabel>().text=StaticTableData.GetTips(104043.ToString());
		GameObject ETipSuitPanel=anchorRoleInfo.transform.FindChild("ETipSuitPanel").gameObject;
		ETipSuitPanel.transform.FindChild("baseinfo/static/level ").GetComponent<UILabel>().text=StaticTableData.GetTips(121019.ToString());
		ETipSuitPanel.transform.FindChild("baseinfo/static/price").GetComponent<UILabel>().text=StaticTableData.GetTips(104043.ToString());
		// The suit captions 2Suit, 3Suit and 4Suit use keys 105008 to 105010. 5Suit and Suit use
		// 121020 and 121021.
		ETipSuitPanel.transform.FindChild("suitinfo/static/2Suit").GetComponent<UILabel>().text=StaticTableData.GetTips(105008.ToString());
		ETipSuitPanel.transform.FindChild("suitinfo/static/3Suit").GetComponent<UILabel>().text=StaticTableData.GetTips(105009.ToString());
		ETipSuitPanel.transform.FindChild("suitinfo/static/4Suit").GetComponent<UILabel>().text=StaticTableData.GetTips(105010.ToString());
		ETipSuitPanel.transform.FindChild("suitinfo/static/5Suit").GetComponent<UILabel>().text=StaticTableData.GetTips(121020.ToString());
		ETipSuitPanel.transform.FindChild("suitinfo/static/Suit").GetComponent<UILabel>().text=StaticTableData.GetTips(121021.ToString());
		ETipSuitPanel.transform.FindChild("BctUpEquip/Label").GetComponent<UILabel>().text=StaticTableData.GetTips(104054.ToString());
		GameObject STipPanelInfo=anchorRoleInfo.transform.FindChild("STipPanel").gameObject;
		// STipPanel's level and price captions use 121022 and 121017, not the 121019 and 104043
		// used by the two equip tip panels.
		STipPanelInfo.transform.FindChild("info/static/level ").GetComponent<UILabel>().text=StaticTableData.GetTips(121022.ToString());
		STipPanelInfo.transform.FindChild("info/static/att").GetComponent<UILabel>().text=StaticTableData.GetTips(121023.ToString());
		STipPanelInfo.transform.FindChild("info/static/des").GetComponent<UILabel>().text=StaticTableData.GetTips(121024.ToString());
		STipPanelInfo.transform.FindChild("info/static/price").GetComponent<UILabel>().text=StaticTableData.GetTips(121017.ToString());
		STipPanelInfo.transform.FindChild("info/static/effect").GetComponent<UILabel>().text=StaticTableData.GetTips(121025.ToString());
		GameObject SUpdatePanelInfo=anchorRoleInfo.transform.FindChild("SUpdatePanel").gameObject;
		// The five Flag captions of SUpdatePanel are each set by a two-segment path from the panel
		// node.
		SUpdatePanelInfo.transform.FindChild("Flag/level").GetComponent<UILabel>().text=StaticTableData.GetTips(105011.ToString());
		SUpdatePanelInfo.transform.FindChild("Flag/curEffect").GetComponent<UILabel>().text=StaticTableData.GetTips(106027.ToString());
		SUpdatePanelInfo.transform.FindChild("Flag/nextEffect").GetComponent<UILabel>().text=StaticTableData.GetTips(106028.ToString());
		SUpdatePanelInfo.transform.FindChild("Flag/cardnum").GetComponent<UILabel>().text=StaticTableData.GetTips(106033.ToString());
		SUpdatePanelInfo.transform.FindChild("Flag/uplevel").GetComponent<UILabel>().text=StaticTableData.GetTips(106026.ToString());
		// RewardPanel's key and tipC labels are direct children of the panel. Its title uses the
		// usual Title/Label shape.
		GameObject RewardPanel=anchorRoleInfo.transform.FindChild("RewardPanel").gameObject;
		RewardPanel.transform.FindChild("key").GetComponent<UILabel>().text=StaticTableData.GetTips(121030.ToString());
		RewardPanel.transform.FindChild("tipC").GetComponent<UILabel>().text=StaticTableData.GetTips(101037.ToString());
		RewardPanel.transform.FindChild("Title/Label").GetComponent<UILabel>().text=StaticTableData.GetTips(121029.ToString());
		GameObject StrengPanelInfo=anchorRoleInfo.transform.FindChild("StrengPanel").gameObject;
		StrengPanelInfo.transform.FindChild("info/static/level ").GetComponent<UILabel>().text=StaticTableData.GetTips(105011.ToString());
		StrengPanelInfo.transform.FindChild("info/static/streng").GetComponent<UILabel>().text=StaticTableData.GetTips(105014.ToString());
		StrengPanelInfo.transform.FindChild("info/static/curInfo").GetComponent<UILabel>().text=StaticTableData.GetTips(105018.ToString());
		StrengPanelInfo.transform.FindChild("info/static/nextInfo").GetComponent<UILabel>().text=StaticTableData.GetTips(105019.ToString());
		// This overwrites the BtnStrengEquip/Label written with 105020 in the first role-info
		// region. Because this region runs later, 121026 is the caption that remains.
		// BtnStrengEquip10 gets 121027.
		StrengPanelInfo.transform.FindChild("BtnStrengEquip/Label").GetComponent<UILabel>().text=StaticTableData.GetTips(121026.ToString());
		StrengPanelInfo.transform.FindChild("BtnStrengEquip10/Label").GetComponent<UILabel>().text=StaticTableData.GetTips(121027.ToString());
		#endregion
		#region //说明界面
		// The mission screen's Award/Bg/Title, BG/LblTitle and List/Mission0/LblAwardTitle are
		// each reached by one slash path from the panel. Only the Mission0 entry's award title is
		// written.
		GameObject uiRootMission=GameObject.Find("UIMission");
		GameObject cameraMission=uiRootMission.transform.FindChild("Camera").gameObject;
		GameObject anchorMission=cameraMission.transform.FindChild("Anchor").gameObject;
		GameObject panelMission=anchorMission.transform.FindChild("Panel").gameObject;
		panelMission.transform.FindChild("Award/Bg/Title").GetComponent<UILabel>().text=StaticTableData.GetTips(111014.ToString());
		panelMission.transform.FindChild("BG/LblTitle").GetComponent<UILabel>().text=StaticTableData.GetTips(111024.ToString());
		panelMission.transform.FindChild("List/Mission0/LblAwardTitle").GetComponent<UILabel>().text=StaticTableData.GetTips(121028.ToString());
		#endregion
		#region 任务
		// This finds "UI TASK" again. panelTT is the same Panel as panelTask, and this region
		// writes only Druck/Label.
		GameObject uiRootTT=GameObject.Find("UI TASK");
		GameObject cameraTT=uiRootTT.transform.FindChild("Camera").gameObject;
		GameObject anchorTT=cameraTT.transform.FindChild("Anchor").gameObject;
		GameObject panelTT=anchorTT.transform.FindChild("Panel").gameObject;
		panelTT.transform.FindChild("Druck/Label").GetComponent<UILabel>().text=StaticTableData.GetTips(103084.ToString());
		#endregion
		#region 任务完成
		// This finds "UITaskFinish" again through the same three-level path as before. It sets the
		// LTaskFinishWord label under TaskFinishBK with key 111014, the same key as the mission
		// award title.
		GameObject uiRootTF=GameObject.Find("UITaskFinish");
		GameObject panelTF=uiRootTF.transform.FindChild("TaskFinishCamera/TaskFinishAnchor/TaskFinishPanel").gameObject;
		panelTF.transform.FindChild("TaskFinishBK/LTaskFinishWord").GetComponent<UILabel>().text=StaticTableData.GetTips(111014.ToString());
		#endregion
	}
}
