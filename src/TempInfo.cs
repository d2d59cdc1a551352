/*
 * Temporary account fields filled during guest or Game Center login. init nulls the strings,
 * restores head ID h15 and sets the type to -1.
 */
using UnityEngine;

public class TempInfo
{
    public string m_strAccount;
    public string m_strPassword;
    public string m_strNick;
    public string m_strPhone;
    public string m_strHeadID = "h15";//头像编号
    public string m_strNewPwd;//新密码
    public int m_nType;//-1的时候无效 
    public TempInfo()
    {

    }

    public void init()
    {
        m_strAccount = null;
        m_strPassword = null;
        m_strNick = null;
        m_strPhone = null;
        m_strNewPwd = null;
        m_strHeadID = "h15";
        m_nType = -1;
    }
}
