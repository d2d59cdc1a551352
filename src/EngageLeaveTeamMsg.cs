/*
 * Sends gid, the army key that EngageData selects at _curArmyIndex, so that index must be valid
 * for _armyKeys when formatting. The reply goes to EngageMsgLogic.recvEngageLeavelTeamMsg.
 */
using UnityEngine;

public class EngageLeaveTeamMsg : MyNetMsg {
	public EngageLeaveTeamMsg(){
		m_ID = 32;
		m_MsgLen = 0;
		m_Secret = 123;
	}
	
	/// <summary>
	/// JSON消息格式化函数
	/// </summary>
	/// <returns></returns>
	public override string FormatJsonMsg()
	{
		BeginFormat();
		
		FormatValueToJson("gid", EngageData.getInstance()._armyKeys[EngageData.getInstance()._curArmyIndex], LitJson.JsonType.String);
		return EndFormat();
	}
	
	/// <summary>
	/// 执行消息回复逻辑
	/// </summary>
	/// <param name="strData"></param>
	public override void Execute( string strData )
	{
		EngageMsgLogic.Get().recvEngageLeavelTeamMsg(strData);
	}
	
	/// <summary>
	/// Clone
	/// </summary>
	/// <returns></returns>
	public override MyNetMsg Clone()
	{
		return new EngageLeaveTeamMsg();
	}
}
