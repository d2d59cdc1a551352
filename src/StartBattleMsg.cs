/// <summary>
/// Starts a battle on GameData.mapLevel with the fight type taken from Fight._fightType. On reply,
/// MapMsgLogic.recvStartBattleMsg fills the enemy team from mon_base and opens a normal battle.
/// </summary>
public class StartBattleMsg : MyNetMsg
{
	public StartBattleMsg()
	{
		m_ID = (int)E_ID.ID_start_battle;// 消息ID
		m_MsgLen = 0;
		m_Secret = 123;
	}

    public override string FormatJsonMsg()
    {
        BeginFormat();
        FormatValueToJson("mapid", GameData.mapLevel, LitJson.JsonType.Int);
        FormatValueToJson("type", Fight._fightType + "", LitJson.JsonType.Int);
        return EndFormat();
    }
	public override void Execute(string strData)
	{
        MapMsgLogic.Get().recvStartBattleMsg(strData);
	}
	public override MyNetMsg Clone()
	{
        return new StartBattleMsg();
	}
	
}
