/*
 * Sends message 90 with an empty body and logs its id while formatting; the reply goes to
 * EquipMsgLogic.recvEquipStarUpConfigMsg.
 */
using LitJson;
using UnityEngine;

public class EquipStarUpConfigMsg : MyNetMsg
{
    public EquipStarUpConfigMsg()
    {
        m_ID = 90;
        m_MsgLen = 0;
        m_Secret = 123;
    }
    override public string FormatJsonMsg()
    {
        BeginFormat();
        Debug.Log(m_ID);
        return EndFormat();
    }
    override public void Execute(string strData)
    {
        EquipMsgLogic.Get().recvEquipStarUpConfigMsg(strData);
    }

    override public MyNetMsg Clone()
    {
        return new EquipStarUpConfigMsg();
    }
}
