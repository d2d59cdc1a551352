/*
 * Network message with id 62. Its body carries the totem slot from ETotemMsgLogic.SendIndex, and
 * its reply is passed to RecvEquipTotemMsg.
 */
using UnityEngine;
using LitJson;

/// <summary>
/// 装备消息类
/// </summary>
public class EquipTotemMsg : MyNetMsg
{
	public EquipTotemMsg ()
	{
		m_ID = 62;
		m_MsgLen = 0;
		m_Secret = 123;
	}
	
	/// <summary>
	/// 消息体
	/// </summary>
	public override string FormatJsonMsg ()
	{
		BeginFormat ();
		// Reads SendIndex at formatting time, so the slot must be set before the message is built.
		FormatValueToJson ("type", ETotemMsgLogic.Get().SendIndex.ToString(), JsonType.String);
		return EndFormat ();
	}
	
	public override void Execute (string strData)
	{
		ETotemMsgLogic.Get ().RecvEquipTotemMsg (strData);
	}
	
	public override MyNetMsg Clone ()
	{
		// Returns a fresh instance; nothing beyond what the constructor sets is carried over.
		EquipTotemMsg temp_Msg = new EquipTotemMsg ();
		return temp_Msg;
	}
}
