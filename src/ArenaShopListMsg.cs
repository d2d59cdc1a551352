/*
 * Requests the arena shop list as message 58 with an empty body. The reply's five arrays are
 * handed to ArenaShopManager.UpdateData in the order read.
 */
using UnityEngine;
using System.Collections;

public class ArenaShopListMsg : MyNetMsg {



    public ArenaShopListMsg()
    {
        m_ID = 58; 
    }

    public override string FormatJsonMsg()
    {
        BeginFormat();

        return EndFormat();
    }

    public override void Execute(string strData)
    {

        Debug.Log(strData);

        // The arrays are passed as parsed, and UpdateData indexes them in parallel, so each must
        // have at least as many entries as "item_ls".
        ArrayList ids = JsonForIOS.GetArray(strData, "item_ls");
        ArrayList price = JsonForIOS.GetArray(strData, "price_ls");
        ArrayList count = JsonForIOS.GetArray(strData, "count");
        ArrayList store = JsonForIOS.GetArray(strData, "store_ls");
        ArrayList num_ls = JsonForIOS.GetArray(strData, "num_ls");

        ArenaShopManager.GetInstance().UpdateData(ids,price,count,store, num_ls);
    }

    public override MyNetMsg Clone()
    {
        return new ArenaShopListMsg();
    }
}
