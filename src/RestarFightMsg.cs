/// <summary>
/// Requests a battle restart on the current GameData.mapLevel. MapMsgLogic.recvBattleRestartMsg
/// passes the reply's code straight to GameManager.ReFight.
/// </summary>
public class RestarFightMsg : MyNetMsg
{
	public RestarFightMsg()
	{
        m_ID = (int)E_ID.ID_battle_restart;	// 消息ID
		m_MsgLen = 0;			
		m_Secret = 123;			
	}

    public override string FormatJsonMsg()
    {
        BeginFormat();
        FormatValueToJson("mapid", GameData.mapLevel, LitJson.JsonType.Int);
        return EndFormat();
    }
	public override void Execute(string strData)
	{
		MapMsgLogic.Get().recvBattleRestartMsg(strData);
	}
	public override MyNetMsg Clone()
	{
        return new RestarFightMsg();
	}
	
}
