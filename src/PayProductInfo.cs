/*
 * Stores one purchase's user ID, goods ID and token data, and turns them into a length-prefixed
 * string for PlayerPrefs and back.
 */
using UnityEngine;


public class PayProductInfo
{
    public int m_nPPID;//购买ID
    public int m_nGlobalID;//用户ID
    public int m_nGRid;//商品ID
    public string m_strVerfy;//校验数据
    public string m_strData;//TOKEN数据

    public PayProductInfo()
    {

    }

    public string GetLocalData()//存储数据
    {
        // The header lists the character lengths of global ID, token data and goods ID. With 123,
        // "abcd" and 45 the result is "3,4,2|123abcd45". m_strData must not be null.
        string strLenth =   m_nGlobalID.ToString().Length + "," + m_strData.Length + "," + m_nGRid.ToString().Length;
        string strLocal = strLenth + "|" + m_nGlobalID.ToString() + m_strData + m_nGRid.ToString();
        return strLocal;
    }

    /// <summary>
    /// Returns without changes on null or empty input, and also unless the header before the bar
    /// splits into exactly six comma-separated lengths. Otherwise it reads global ID, token data
    /// and goods ID in that order, each by its listed length.
    /// </summary>
    public void LoadLocalData(string strData)//分析数据
    {
        if (strData == null || strData == string.Empty)
            return;
        int idx = strData.IndexOf('|');
        string strLen = strData.Substring(0, idx);
        if (strLen == null)
            return;
        int nAllLen = strData.Length;
        int nLenthLen = strLen.Length;
        string strLocal = strData.Substring(idx, nAllLen - nLenthLen - 1);
        if (strLocal == null)
            return;
        string[] strLenthList = strLen.Split(',');
        if (strLenthList.Length != 6)
            return;
        int nIndex = 0;
        int nBegin = 0;
        int nEnd = 0;
        nEnd = System.Convert.ToInt32(strLenthList[nIndex]);//取ID值
        m_nGlobalID = System.Convert.ToInt32(strLocal.Substring(nBegin, nEnd));
        nBegin = nEnd;
        nIndex++;

        nEnd = System.Convert.ToInt32(strLenthList[nIndex]);//取校验数据
        m_strData = strLocal.Substring(nBegin, nEnd);
        nBegin = nEnd;
        nIndex++;
        nEnd = System.Convert.ToInt32(strLenthList[nIndex]);//取商品ID值
        m_nGRid = System.Convert.ToInt32(strLocal.Substring(nBegin, nEnd));
    }
}
