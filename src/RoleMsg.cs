/*
 * Defines three role messages that send empty request bodies. The point and upgrade messages pass
 * their reply text unchanged to the RoleMsgLogic singleton. The VIP message reads its own reply:
 * it writes the VIP level, experience and experience cap into GameData, then sets the daily task
 * limit from the VIP table.
 */
using System;
using LitJson;

public class RolePointMsg : MyNetMsg
{
	public RolePointMsg()
	{
		m_ID = 86;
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
		RoleMsgLogic.Get().recvRolePointMsg(strData);
		
	}

	public override MyNetMsg Clone()
	{
		return new RolePointMsg();
	}
}





public class RoleUpGardeMsg : MyNetMsg
{
	public RoleUpGardeMsg()
	{
		m_ID = 63;
		m_MsgLen = 0;
		m_Secret = 123;
	}

	public override string FormatJsonMsg()
	{
		BeginFormat();
		
		UnityEngine.Debug.Log(m_ID);
		return EndFormat();
	}

	public override void Execute(String strData)
	{
		RoleMsgLogic.Get().recvRoleUpgardeMsg(strData);
	}

	public override MyNetMsg Clone()
	{
		return new RoleUpGardeMsg();
	}
}



public class RoleVIPUpgardeMsg : MyNetMsg
{
	public RoleVIPUpgardeMsg()
	{
		m_ID = 127;
	}

	public override string FormatJsonMsg()
	{
		BeginFormat();
		
		return EndFormat();
	}

	public override void Execute(String strData)
	{
		UnityEngine.Debug.Log(strData);
		
		GameData.VIPLevel = JsonForIOS.GetInt32(strData,"vip");
		
		GameData.VIPDiamond= JsonForIOS.GetInt32(strData,"vip_exp");
		
		GameData.VIPDiamondRequirement= JsonForIOS.GetInt32(strData,"vip_exp_max");

		// Relies on VIPLevel having just been stored above, because its text form is the key into
		// the VIP table. The TaskNum string must parse as an integer or Convert throws.
		GameData.taskMaxOneDay = Convert.ToInt32(StaticTableData.Get_VIP_ForKey(GameData.VIPLevel.ToString()).Get_StrValue_ForKey("TaskNum"));
	}

	public override MyNetMsg Clone()
	{
		return new RoleVIPUpgardeMsg();
	}
}
