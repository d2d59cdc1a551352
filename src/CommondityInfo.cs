/*
 * Plain record for one goods entry with price, item count and listing IDs; init sets every field
 * back to zero or an empty string.
 */
using UnityEngine;

public class CommondityInfo
{
    public int m_nID;//商品编号
    public int m_nPrice;//商品价格
    public int m_nMoney;//道具数量
    public string m_strBandleID;//上架ID
    public string m_strTestID;//测试ID
    public string m_strContent1;//内容1
    public string m_strContent2;//内容2

    public CommondityInfo()
    {
        
    }

    public void init()
    {
        m_nID = 0;
        m_nPrice = 0;
        m_nMoney = 0;
        m_strBandleID = string.Empty;
        m_strTestID = string.Empty;
        m_strContent1 = string.Empty;
        m_strContent2 = string.Empty;
    }
}
