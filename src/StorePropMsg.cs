/*
 * Message 43 requests the prop shop list with an empty body. recvStorePropListMsg then fills
 * StoreData and opens tab 1.
 */
using LitJson;


public class StorePropMsg : MyNetMsg
{
	public StorePropMsg()
	{
		m_ID = 43;
		m_MsgLen = 0;
		m_Secret= 123;
	}
	
	public override string FormatJsonMsg()
	{
		BeginFormat();
		return EndFormat();
	}

	public override void  Execute(string strData)
	{
		StoreMsgLogic.Get().recvStorePropListMsg(strData);
	}
	
	public override MyNetMsg Clone()
	{
		return new StorePropMsg();
	}
}
