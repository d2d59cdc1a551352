/*
 * Skill network messages, plus the SkillMsgLogic singleton that registers them, sends requests and
 * applies replies. Each request builds a JSON body between BeginFormat and EndFormat, using data
 * from setter methods or from the shared SkillData holder. Execute passes the reply text to a
 * SkillMsgLogic handler, except in MsgComposeSkill, which handles its reply itself. Skill bag and
 * fragment replies rebuild Bag and SkillResearch from scratch. They then refresh UI panels only
 * when those panels are open, looking each one up by index in ActorUIManager.mPanelList.
 */
using System;
using System.Collections;
using LitJson;
using UnityEngine;

/// <summary>
/// Request with an empty body. Its reply carries the skill formula list and the fragment counts,
/// and RecvFragmentBagMsg applies them.
/// </summary>
public class FragmentBag : MyNetMsg
{
	public FragmentBag()
	{
		m_ID = 101;
	}
	
	public override string FormatJsonMsg()
	{
		BeginFormat();
		return EndFormat();
	}
	
	public override void Execute(String strData)
	{
		SkillMsgLogic.Get().RecvFragmentBagMsg(strData);
	}
	
	public override MyNetMsg Clone()
	{
		return new FragmentBag();
	}
}

/// <summary>
/// Upgrade request keyed by an engage id. SetGSkillUpgradeData must run before formatting. Its
/// reply goes to the same handler as SkillUpgradeMsg.
/// </summary>
public class GSkillEquipMsg : MyNetMsg
{
	public GSkillEquipMsg()
	{
		m_ID = 126;
	}
	
	public override string FormatJsonMsg()
	{
		BeginFormat();

		FormatValueToJson("engage_id", engage_tid, JsonType.String);
		FormatValueToJson("quality", quality, JsonType.String);
		// Each material skill id gets its own numbered key. With two ids the keys are skill1 and
		// skill2.
		for(int i = 0; i < uIds.Length; i++)
		{
			FormatValueToJson("skill"+(i+1), uIds[i], JsonType.String);
		}
		// The quality keys are numbered the same way, but the loop counts uIds. So qualities needs
		// at least as many entries as uIds.
		for(int i= 0; i < uIds.Length; i++)
		{
			FormatValueToJson("quality"+(i+1), qualities[i], JsonType.String);
		}

		return EndFormat();
	}
	
	public override void Execute(String strData)
	{
		SkillMsgLogic.Get().RecvSkillUpgradeMsg(strData);
	}
	
	public override MyNetMsg Clone()
	{
		return new GSkillEquipMsg();
	}

	/// <summary>
	/// The arrays are stored by reference, so any change the caller makes to them before sending
	/// shows up in the body.
	/// </summary>
	public void SetGSkillUpgradeData(string engage_id, string quality, string[] uIds, string[] qualities)
	{
		engage_tid = engage_id;
		this.quality = quality;
		this.uIds = uIds;
		this.qualities = qualities;
	}

	string engage_tid;
	string quality;
	string[] uIds;
	string[] qualities;
}

/// <summary>
/// Compose request for one skill id, which SetSkillId sets. It handles its own reply.
/// </summary>
public class MsgComposeSkill : MyNetMsg
{
	private string skillId;

	public MsgComposeSkill()
	{
		m_ID = 99;
	}
	public override string FormatJsonMsg(){
		BeginFormat();
		FormatValueToJson("skill_id",skillId,JsonType.String);
		return EndFormat();
	}
	public override void Execute(String strData)
	{
		Debug.Log("recv composition result - "+strData);
		// Stores the reply code as an integer in ActorUIManager before branching on the code's
		// text form below.
		ActorUIManager._comEffCode = Convert.ToInt32(JsonForIOS.GetValue(strData,"code"));


		// Code 0 does nothing here. Codes 1 and 2 open the same mid-screen tip, built from two
		// table texts. Any other code is ignored.
		switch(JsonForIOS.GetValue(strData, "code")){
		case "0":
			break;
		case "1":
		case "2":
			TipsManager.openMidTip(StaticTableData.GetTips(113015.ToString()),StaticTableData.GetTips(113014.ToString()));
			break;
		}
	}
	
	public override MyNetMsg Clone()
	{
		return new MsgComposeSkill();
	}

	public void SetSkillId(string id)
	{
		skillId = id;
	}
}
public class SkillBagMsg : MyNetMsg
{
	public SkillBagMsg()
	{
		m_ID = 79;
		m_MsgLen = 0;
		m_Secret = 123;
	}
	
	public override string FormatJsonMsg()
	{
		BeginFormat();

		return EndFormat();
	}
	
	public override void Execute(String strData)
	{
		SkillMsgLogic.Get().RecvSkillBagMsg(strData);
	}
	
	public override MyNetMsg Clone()
	{
		return new SkillBagMsg();
	}
}
/// <summary>
/// Lazily created shared holder for the values SkillDeleteMsg sends. Callers must fill it before
/// sending, because the message reads it only when the body is formatted.
/// </summary>
public class SkillData
{
	public static SkillData Instance=null;
	public static SkillData GetInstance()
	{
		if(Instance==null)
		{
			Instance=new SkillData();
		}
		return Instance;
	}
	public string roleType="1";
	public string skillID="0";
	public string engage_Gid="0";
	public int pos;
	public int skillnum=6;
	public  string[] SkillS=new string[6];
	public bool isDelete;
}
public class SkillDeleteMsg : MyNetMsg
{
	public SkillDeleteMsg()
	{
		m_ID = 80;
		m_MsgLen = 0;
		m_Secret = 123;
	}
	
	public override string FormatJsonMsg()
	{
		BeginFormat();
		// All four values go out as strings, pos included.
		FormatValueToJson("type",SkillData.GetInstance().roleType,JsonType.String);
		FormatValueToJson("skill_id",SkillData.GetInstance().skillID,JsonType.String);
		FormatValueToJson("broid",SkillData.GetInstance().engage_Gid,JsonType.String);
		FormatValueToJson("pos",SkillData.GetInstance().pos.ToString(),JsonType.String);
		return EndFormat();
	}
	
	public override void Execute(String strData)
	{
		SkillMsgLogic.Get().RecvSkillDeleteMsg(strData);
	}
	
	public override MyNetMsg Clone()
	{
		return new SkillDeleteMsg();
	}
}



public class SkillEquipMsg : MyNetMsg
{
	public SkillEquipMsg()
	{
		m_ID = 77;
	}
	
	public override string FormatJsonMsg()
	{
		BeginFormat();
		
		FormatValueToJson("uid_src",uIdSrc,JsonType.String);
		FormatValueToJson("uid_obj",uIdObj,JsonType.String);
		FormatValueToJson("fid",fId,JsonType.String);
		FormatValueToJson("fpos",slotIndex,JsonType.String);
		
		return EndFormat();
	}
	
	public override void Execute(String strData)
	{
		SkillMsgLogic.Get().RecvSkillEquipMsg(strData);
	}
	
	public override MyNetMsg Clone()
	{
		return new SkillEquipMsg();
	}
	
	/// <summary>
	/// Must be called before formatting. Otherwise all four keys are sent with unset values.
	/// </summary>
	public void SetSkillData(string uIdSrc, string uIdObj, string fId, string slotIndex)
	{
		this.uIdSrc = uIdSrc;
		this.uIdObj = uIdObj;
		this.fId = fId;
		this.slotIndex = slotIndex;
	}

	private string uIdSrc;
	private string uIdObj;
	private string fId;
	private string slotIndex;
}
public class SkillMsgLogic
{
	private static SkillMsgLogic _instance;

	public static SkillMsgLogic Get()
	{
		if (_instance == null) {
			_instance = new SkillMsgLogic();
		}
		
		return _instance;
	}

	/// <summary>
	/// Registers one prototype per message id for seven skill message types, each keyed by its id
	/// string.
	/// </summary>
	public void  regMsg()
	{
		SkillEquipMsg oTempRankMsg = new SkillEquipMsg();
		MyNetMsg.Get().m_MsgFac.Add(oTempRankMsg.m_ID.ToString(),oTempRankMsg);

		SkillResetMsg oTempSkillMsg = new SkillResetMsg();
		MyNetMsg.Get().m_MsgFac.Add(oTempSkillMsg.m_ID.ToString(),oTempSkillMsg);

		SkillBagMsg oBagMsg = new SkillBagMsg();
		MyNetMsg.Get().m_MsgFac.Add(oBagMsg.m_ID.ToString(),oBagMsg);

		SkillDeleteMsg oDelMsg = new SkillDeleteMsg();
		MyNetMsg.Get().m_MsgFac.Add(oDelMsg.m_ID.ToString(),oDelMsg);

		SkillUpgradeMsg oUpgradeMsg = new SkillUpgradeMsg();
		MyNetMsg.Get().m_MsgFac.Add(oUpgradeMsg.m_ID.ToString(),oUpgradeMsg);

		FragmentBag oFragmentBag = new FragmentBag();
		MyNetMsg.Get().m_MsgFac.Add(oFragmentBag.m_ID.ToString(), oFragmentBag);

		GSkillEquipMsg oGSkillEquipMsg = new GSkillEquipMsg();
		MyNetMsg.Get().m_MsgFac.Add(oGSkillEquipMsg.m_ID.ToString(), oGSkillEquipMsg);
	}
	
	public bool SendSkillEquipMsg()
	{
		SkillEquipMsg oMsg = new SkillEquipMsg();
		
		return oMsg.Send();
	}
	
	public void RecvSkillEquipMsg(string strData)
	{
		Debug.Log("RecvSkillEquipMsg-----------------");
		Debug.Log(strData);
		
		int iResult = JsonForIOS.GetInt32(strData, "code");
	}

	public bool SendSkillResetMsg()
	{
		SkillResetMsg oMsg = new SkillResetMsg();
		
		return oMsg.Send();
	}
	
	public void RecvSkillResetMsg(string strData)
	{
		Debug.Log("RecvSkillResetMsg-----------------");
		Debug.Log(strData);
		
		int iCode = JsonForIOS.GetInt32(strData, "code");

		// Code 1 opens a tip whose callback is resureStoreGold. Other codes are only logged.
		if (iCode == 1)
		{
			TipsManager.openTip(StaticTableData.GetTips(110011.ToString()),string.Empty, resureStoreGold);
		}
	}

	/// <summary>
	/// Tip callback that closes the current screen and then opens the shop with -1.
	/// </summary>
	public void resureStoreGold()
	{
		GameManager.CloseNowUI();
		GameManager.ShowShop(-1);
	}
	public bool SendSkillBagMsg()
	{
		SkillBagMsg oMsg = new SkillBagMsg();
		
		return oMsg.Send();
	}
	
	public void RecvSkillBagMsg(string strData)
	{
		Debug.Log("RecvSkillBagMsg------------------");
		Debug.Log(strData);

		// 技能背包
		ArrayList skillList = JsonForIOS.GetArray(strData, "data");
		// Clears the bag first, so the reply replaces the skill list instead of adding to it.
		Bag.GetBagInstance().ClearSkill();
		// The data array is flat, with five entries per skill. For the first skill, entries 0, 1
		// and 3 go to the Skill constructor, and entry 2 minus one becomes RelationIndex, so a 1
		// becomes 0. Entry 4 is not read. The next skill starts at index 5.
		for (int i = 0; i < skillList.Count; i+= 5)
		{
			Skill oSkill = new Skill(skillList[i].ToString(),skillList[i+1].ToString(),Convert.ToInt32(skillList[i+3]));
			oSkill.RelationIndex = Convert.ToInt32(skillList[i+2])-1;
			Bag.GetBagInstance().AddSkill(oSkill);
		}
		// Refreshes the skill count and list only when panel 9 and its PanelClipSkill child are
		// both active.
		if(((GameObject)ActorUIManager.mPanelList[9]).active && ((GameObject)ActorUIManager.mPanelList[9]).transform.FindChild("PanelClipSkill").gameObject.active){
			MarkPageForData.getInstance().updateSkillNum(Bag.GetBagInstance().GetAListAllSkills());
			ActorUIManager.updateUpSkillist();
		}

		// The old Skill objects were just cleared, so the skill being upgraded is fetched again
		// from the rebuilt bag by its uid.
		if(((GameObject)ActorUIManager.mPanelList[8]).active && !ActorDataManager.IsGenius){
			ActorDataManager.ChooseSkill = Bag.GetBagInstance().GetSkillByUId(ActorUIManager.skillUpgrading.UId);
			ActorUIManager.skillUpgrading = Bag.GetBagInstance().GetSkillByUId(ActorUIManager.skillUpgrading.UId);
			ActorUIManager.initUpdateSkillList(false);
		}

	}
	
	public bool SendSkillDeleteMsg()
	{
		SkillDeleteMsg oMsg = new SkillDeleteMsg();
		return oMsg.Send();
	}
	
	public void RecvSkillDeleteMsg(string strData)
	{
		Debug.Log("RecvSkillDeleteMsg------------------");
		Debug.Log(strData);
	}

	public void RecvFragmentBagMsg(string strData)
	{
		Debug.Log("RecvFragmentBagMsg------------------");
		Debug.Log(strData);

		// 技能图纸背包
		ArrayList skillList = JsonForIOS.GetArray(strData, "skill_ls");

		// 技能碎片背包
		ArrayList fragmentList = JsonForIOS.GetArray(strData, "skill_chip_ls");

		// Clears all formulas first, so the reply replaces them.
		SkillResearch.GetInstance().Clear();
		// Every element must be a string. Otherwise the foreach cast throws.
		foreach(string idStr in skillList)
		{
			SkillResearch.GetInstance().AddSkillFormula(new SkillFormula(idStr));
		}
		//技能碎片
		for(int i = 0; i < fragmentList.Count; i+= 2)
		{
			SkillResearch.GetInstance().ChangeFragmentCount(fragmentList[i].ToString(), Convert.ToInt32(fragmentList[i+1]));
		}
		// Rebuilds the compose list only while panel 4 is open, then reselects the index that was
		// already selected.
		if(((GameObject)ActorUIManager.mPanelList[4]).active){
			ActorUIManager.initComSkillList();
			ActorUIManager.setSelectComSkill(ActorUIManager.mCurSelectSkillIndex);
		}
	}

	public void RecvSkillUpgradeMsg(string strData)
	{
		Debug.Log("RecvSkillUpgradeMsg------------------");
		Debug.Log(strData);
		// Code 0 shows the success effect and code 1 the failure effect, each using the image of
		// the skill being upgraded. Codes 2 and 3 share one state text, and code 4 has another.
		// Other codes do nothing.
		switch(JsonForIOS.GetValue(strData, "code")){
		case "0":
			ActorUIManager.objLevelUpEffectWin.SetActiveRecursively(true);
			ActorUIManager.objSkillEffWin.GetComponent<UISprite>().spriteName = ActorUIManager.skillUpgrading.ImageId.ToString();
			break;
		case "1":
			ActorUIManager.objLevelUpEffectLose.SetActiveRecursively(true);
			ActorUIManager.objSkillEffLose.GetComponent<UISprite>().spriteName = ActorUIManager.skillUpgrading.ImageId.ToString();
			break;
		case "2":
		case "3":
			GEquipDraw.ChangeState(StaticTableData.GetTips(101040));
			break;
		case "4":
			GEquipDraw.ChangeState(StaticTableData.GetTips(106036));
			break;
		}
	}
}

public class SkillResetMsg : MyNetMsg
{
	public SkillResetMsg()
	{
		m_ID = 78;
		m_MsgLen = 0;
		m_Secret = 123;
	}
	
	public override string FormatJsonMsg()
	{
		BeginFormat();
		return EndFormat();
	}
	
	public override void Execute(String strData)
	{
		SkillMsgLogic.Get().RecvSkillResetMsg(strData);
	}
	
	public override MyNetMsg Clone()
	{
		return new SkillResetMsg();
	}
}



/// <summary>
/// Same body layout as GSkillEquipMsg, except the first key is skill_id. SetSkillUpgradeData must
/// run before formatting.
/// </summary>
public class SkillUpgradeMsg : MyNetMsg
{
	public SkillUpgradeMsg()
	{
		m_ID = 100;
	}
	
	public override string FormatJsonMsg()
	{
		BeginFormat();
		
		FormatValueToJson("skill_id", uId, JsonType.String);
		FormatValueToJson("quality", quality, JsonType.String);
		for(int i = 0; i < uIds.Length; i++)
		{
			FormatValueToJson("skill"+(i+1), uIds[i], JsonType.String);
		}
		for(int i= 0; i < uIds.Length; i++)
		{
			FormatValueToJson("quality"+(i+1), qualities[i], JsonType.String);
		}
		return EndFormat();
	}
	
	public override void Execute(String strData)
	{
		SkillMsgLogic.Get().RecvSkillUpgradeMsg(strData);
	}
	
	public override MyNetMsg Clone()
	{
		return new SkillUpgradeMsg();
	}

	public void SetSkillUpgradeData(string uId, string quality, string[] uIds, string[] qualities)
	{
		this.uId = uId;
		this.quality = quality;
		this.uIds = uIds;
		this.qualities = qualities;
	}

	private string uId;
	private string quality;
	private string[] uIds;
	private string[] qualities;
}
