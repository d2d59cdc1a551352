/*
 * Message 112 sends ActorUIManager.mItemId as card_id. recvUseItemMsg turns the reply into a
 * single reward shown through ActorUIManager.
 */
using LitJson;

public class UseItemMsg : MyNetMsg
{
	public UseItemMsg()
	{
		m_ID = 112;
		m_MsgLen = 0;
		m_Secret= 123;
	}
	
	//提交卡牌ID
	public override string FormatJsonMsg()
	{
		BeginFormat();
		FormatValueToJson("card_id", ActorUIManager.mItemId, JsonType.Int);
		return EndFormat();
	}

	public override void Execute(string strData)
	{
		StoreMsgLogic.Get().recvUseItemMsg(strData);
	}
	
	public override MyNetMsg Clone()
	{
		return new UseItemMsg();
	}
}
