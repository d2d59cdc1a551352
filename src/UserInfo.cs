/*
 * Player account record. init clears account, nickname, password, ID and flags and stores the
 * device's unique identifier, but leaves head ID and money unchanged.
 */
using UnityEngine;

public class UserInfo
{
    public string m_strAccount;
    public string m_strNick;
    public string m_strPassword;
    public string m_strDUID;//设备特征码
    public string m_strHeadID;//头像编号
    public int m_nGlobalID;
    public int m_nMoney;
	public bool m_bIsAuth;
    public bool m_bStart;

    public UserInfo()
    {
    }

    public void init()
    {
        m_strAccount = null;
        m_strNick = null;
        m_strPassword = null;
        m_strDUID = SystemInfo.deviceUniqueIdentifier;
        m_nGlobalID = 0;
        m_bIsAuth = false;
        m_bStart = false;
    }
}
