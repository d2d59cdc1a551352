/*
 * Puts wearEquip onto the current role. uid_src is SrcEquip's grid, or "0" when SrcEquip is null,
 * uid_obj is wearEquip's grid and fid is the role's int_fid. The reply goes to
 * EquipMsgLogic.recvEquipWearMsg, which only logs it.
 */
using LitJson;
using UnityEngine;

public class EquipWearMsg : MyNetMsg
{
    public EquipWearMsg()
    {
        m_ID = 41;
        m_MsgLen = 0;
        m_Secret = 123;
    }

    override public string FormatJsonMsg()
    {
        BeginFormat();
        Debug.Log(m_ID);
        if (EquipMsgLogic.SrcEquip == null)
        {
            FormatValueToJson("uid_src", "0", JsonType.Int);
        }
        else
        {
            FormatValueToJson("uid_src", EquipMsgLogic.SrcEquip.Get_string_Grid(), JsonType.Int);
        }
        FormatValueToJson("uid_obj", EquipMsgLogic.wearEquip.Get_string_Grid(), JsonType.Int);
        FormatValueToJson("fid", ActorDataManager.role.int_fid.ToString(), JsonType.Int);

        // fpos is the numeric value of wearEquip's category enum, so wearEquip must be set before
        // formatting.
        FormatValueToJson("fpos", ((int)EquipMsgLogic.wearEquip.Get_enum_Category()).ToString(), JsonType.Int);
        return EndFormat();
    }

    override public void Execute(string strData)
    {
        EquipMsgLogic.Get().recvEquipWearMsg(strData);
    }

    override public MyNetMsg Clone()
    {
        return new EquipWearMsg();
    }
}
