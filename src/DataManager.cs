/*
 * Keeps the game's shared client state behind one lazily created instance: the player's and
 * opponent's user records, global settings, a temporary account record and a purchase record.
 * Callers must run init before any method that touches the user or temporary records, and LoadFile
 * before GetDataValue, which reads text from a JSON table under Resources. It also offers
 * character checks for input strings and maps the running platform to a device code. Purchase
 * records are kept in numbered PlayerPrefs slots so that LoadPayProductInfo can reload and report
 * them.
 */
using System.Text;
using System.Text.RegularExpressions;
using UnityEngine;

public class DataManager
{

    private GlobalData m_GlobalData;
    private UserInfo m_UserInfo;
    /// <summary>
    /// init does not create this record; GetEnemy creates it on the first request.
    /// </summary>
    private UserInfo m_EnemyInfo;//对战信息
    private string m_strData;

    private JsonFile m_File;

    public bool m_bIsConnectServer = false;
    public bool m_bTesting = false;//调试模式开关，默认为false

    public bool m_bIsLogin = false;
    public int m_nCurLoginType = 0;//0 正常 1 游客  2 平台

    public PayProductInfo m_PayProductInfo;
    public int m_nCurRunDevice = 0; //0 其他 1 IPHONE 2 ANDROID 3 WINDOWS网页 4 OSX网页
    public TempInfo m_tempInfo;

    public DataManager() 
    {

    }

    private static DataManager m_DataManager = null;
    /// <summary>
    /// Only the first call creates the instance. The constructor sets nothing up, so init still has
    /// to run once afterwards.
    /// </summary>
    public static DataManager Get()
    {
        if (m_DataManager == null)
        {
            m_DataManager = new DataManager();
        }
        return m_DataManager;
    }

    /// <summary>
    /// Replaces the global, user, temporary and purchase records with new ones, so a second call
    /// discards their current data; the opponent record is left as it is.
    /// </summary>
    public void init()
    {
        m_GlobalData = new GlobalData();
        m_UserInfo = new UserInfo();
        m_UserInfo.init();
        m_tempInfo = new TempInfo();
        m_tempInfo.init();
        m_PayProductInfo = new PayProductInfo();
    }

    public void ClearData()
    {
        m_UserInfo.init();
    }

    public bool LoadFile()
    {
        // If the asset is missing, this returns false and any table loaded earlier stays in place.
        // On success the new table replaces the old one.
        TextAsset file = Resources.Load("table/Net/Data") as TextAsset;
        if (file == null)
        {
            return false;
        }

        m_File = new JsonFile();
        m_File.LoadString(file.text);
        return true;
    }

    /// <summary>
    /// Resets both the user record and the temporary record, whereas ClearData resets only the user
    /// record.
    /// </summary>
    public void ClearInfo()
    {
        ClearData();
        m_tempInfo.init();
    }

    public UserInfo GetUserInfo()
    {
        if(m_UserInfo == null)
        {
            m_UserInfo = new UserInfo();
        }
        return m_UserInfo;
    }

    public UserInfo GetEnemy()
    {
        if(m_EnemyInfo == null)
        {
            m_EnemyInfo = new UserInfo();
        }
        return m_EnemyInfo;
    }

    public GlobalData GetGlobalData()
    {
        if(m_GlobalData == null)
        {
            m_GlobalData = new GlobalData();
        }
        return m_GlobalData;
    }


    public bool IsMeAuth()
    {
        return m_UserInfo.m_bIsAuth;
    }
    
    /// <summary>
    /// Returns null until LoadFile has succeeded. Otherwise it follows DATA, then the property
    /// name, then its content entry, and returns that entry's text.
    /// </summary>
    public string GetDataValue(string strProperty)
    {
        if(m_File == null)
        {
            return null;
        }
        string strContent = m_File.GetData()["DATA"][strProperty]["content"].ToString();
        return strContent;
    }

    public void SetUseItem()
    {
       
    }

    /// <summary>
    /// Guest login uses the device's unique identifier as both account and password and the device
    /// name as nickname, then copies all three into the temporary record.
    /// </summary>
    public void GetTouristInfo()
    {
        m_UserInfo.m_strAccount = SystemInfo.deviceUniqueIdentifier;
        m_UserInfo.m_strNick = SystemInfo.deviceName;
        m_UserInfo.m_strPassword = m_UserInfo.m_strAccount;
        m_tempInfo.m_strAccount = m_UserInfo.m_strAccount;
        m_tempInfo.m_strPassword = m_UserInfo.m_strAccount;
        m_tempInfo.m_strNick = m_UserInfo.m_strNick;
    }

    /// <summary>
    /// Once GameCenterHelp has filled the user record, the account string is copied into the
    /// temporary record as the password too, the same as for guests.
    /// </summary>
    public void GetGameCenterInfo()
    {
        GameCenterHelp.LocalUserInfo(m_UserInfo);
        m_tempInfo.m_strAccount = m_UserInfo.m_strAccount;
        m_tempInfo.m_strPassword = m_UserInfo.m_strAccount;
        m_tempInfo.m_strNick = m_UserInfo.m_strNick;
    }

    public void RemoveFriend()
    {
        
    }

    /// <summary>
    /// 检测是否全部为数字
    /// </summary>
    /// <param name="str"></param>
    /// <returns></returns>
    public bool IsNumber(string str)
    {
        for (int i = 0; i < str.Length; ++i)
        {
            if (char.IsNumber(str[i]) == false)
                return false;
        }
        return true;
    }

    /// <summary>
    /// Each character is matched on its own against ASCII digit and letter patterns, so accented
    /// and other non-ASCII letters fail. An empty string returns true.
    /// </summary>
    public bool IsLetterOrDigital(string str)
    {
        for (int i = 0; i < str.Length; ++i)
        {
            char strChar = str[i];
            string strTemp = strChar.ToString();
            bool IsNum = System.Text.RegularExpressions.Regex.Match(strTemp, "^[0-9]+$").Success;
            bool IsLetter = System.Text.RegularExpressions.Regex.Match(strTemp, "^[a-zA-Z]+$").Success;
            if (IsNum == false && IsLetter == false)
                return false;
        }
        return true;  
    }

    /// <summary>
    /// Only ASCII digits 0-9 pass here, and an empty string returns true.
    /// </summary>
    public bool isLetter(string str)
    {
        for (int i = 0; i < str.Length; ++i)
        {
            char strChar = str[i];
            string strTemp = strChar.ToString();
            bool IsLetter = System.Text.RegularExpressions.Regex.Match(strTemp, "^[0-9]+$").Success;
            if (IsLetter == false)
                return false;
        }
        return true;
    }

    /// <summary>
    /// 检测运行设备
    /// </summary>
    public void CheckDevice()
    {
        if (Application.platform == RuntimePlatform.IPhonePlayer)//iphone
        {
            m_nCurRunDevice = 1;
        }
        else if (Application.platform == RuntimePlatform.Android)
        {
            m_nCurRunDevice = 2;
        }
        else if (Application.platform == RuntimePlatform.WindowsWebPlayer)
        {
            m_nCurRunDevice = 3;
        }
        else if (Application.platform == RuntimePlatform.OSXWebPlayer)
        {
            m_nCurRunDevice = 4;
        }
        else
        {
            m_nCurRunDevice = 0;
        }
    }

    /// <summary>
    /// 检测字符串长度
    /// </summary>
    /// <param name="str"></param>
    /// <returns></returns>
    public int CheckStingLength(string str)
    {
        // ASCII encoding turns each non-ASCII character into byte 63, the question mark, so such a
        // character counts twice. For example, "ab中" gives bytes 97, 98 and 63, so the result is
        // 4. A real question mark also counts twice.
        ASCIIEncoding ascii = new ASCIIEncoding();
        byte[] bytestr = ascii.GetBytes(str);
        int nReturn = 0;

        for (int i = 0; i <= bytestr.Length - 1; i++)
        {
            if (bytestr[i] == 63)
                nReturn++;
            nReturn++;
        }
        return nReturn;
    }

    /// <summary>
    /// 检测字符串是否包含中文
    /// </summary>
    /// <param name="str"></param>
    /// <returns></returns>
    public bool CheckHasChinese(string str)
    {
        // The range covers the common CJK Unified Ideographs block, and a single such character
        // anywhere makes the match non-empty.
        Regex r = new Regex(@"[\u4e00-\u9fa5]+");
        Match m = r.Match(str);
        if (m.Length != 0)
        {
            return true;
        }
        return false;
    }


    public int GetCommondityID(string strItemID)
    {
        if (strItemID == string.Empty || strItemID == null)
            return 0;
       
        return 0;
    }


    /// <summary>
    /// Probes keys PayPro0 through PayPro99 in order and writes the serialized record into the
    /// first slot whose read value is null, then saves and stops after that one write. If
    /// GetLocalData returns null, the probe moves on.
    /// </summary>
    public void SavePayProductInfo(PayProductInfo ppInfo)
    {
	    string strHead = "PayPro";
        string strFileName = string.Empty;
        string strValue = string.Empty;
        for(int i = 0; i < 100; ++i)
        {
            strFileName = strHead + i.ToString();
            strValue = PlayerPrefs.GetString(strFileName);
            if (strValue == null)
            {
                strValue = ppInfo.GetLocalData();
                if (strValue != null)
                {
                    PlayerPrefs.SetString(strFileName, strValue);
                    PlayerPrefs.Save();
                    break;
                }
            }
             
        }
    }

    /// <summary>
    /// Reads all 100 slots. Each non-empty slot is loaded into the one shared m_PayProductInfo and
    /// its message is sent right away, before the next slot overwrites it.
    /// </summary>
    public void LoadPayProductInfo()
    {
        string strHead = "PayPro";
        string strFileName = string.Empty;
        string strValue = string.Empty;
        for(int i = 0; i < 100; ++i)
        {
            strFileName = strHead + i.ToString();
            strValue = PlayerPrefs.GetString(strFileName);
            if (strValue != null && strValue != string.Empty)
            {
                m_PayProductInfo.LoadLocalData(strValue);
                MyMsgLogic.Get().SendPayProductMsg();
            }
        }
    }

    /// <summary>
    /// The key is built from nPPID, so a saved record is removed only when nPPID equals the number
    /// of the slot it was stored under.
    /// </summary>
    public void RemovePayProductInfo(int nPPID)
    {
        string strHead = "PayPro";
        string strFileName = string.Empty;
        strFileName = strHead + nPPID.ToString();
        PlayerPrefs.DeleteKey(strFileName);
        PlayerPrefs.Save();
    }

}
