/*
 * Routes each store button press by the button object's name. Tab buttons switch tabs or fetch a
 * missing list. Item buttons carry their list index as a numeric suffix after a fixed prefix. Buy
 * and refresh buttons check bag, money and diamonds before sending a StoreMsgLogic request or
 * opening a tip. The static ids record which item a pending buy refers to, and the resure methods
 * are callbacks given to TipsManager.
 */
using UnityEngine;
using System;
using cn.uc.gamesdk.unity3d;

public class StoreUIButton : ButtonParent
{
    public static int _curShoppingId;
    public static int _curBuyPropId;
    public StoreUIButton()
    {
    }

    public override void myPress(bool isPress)
    {

        // Only the release (isPress false) triggers an action. The tests run in order and the
        // first match wins, so any name containing an earlier substring such as "gold" is handled
        // by that branch.
        if (!isPress)
        {

            if (this.gameObject.name == "StoreEquip")
            {

                if (StoreData.getInstance().isEquipListIsNull())
                {
                    StoreMsgLogic.Get().sendStoreListMsg();
                }
                else
                {
                    StoreUIManager.setTab(0);
                }
            }
            else if (this.gameObject.name == "StoreProp")
            {

                if (StoreData.getInstance().isPropListIsNull())
                {
                    StoreMsgLogic.Get().sendStorePropListMsg();
                }
                else
                {
                    StoreUIManager.setTab(1);
                }
            }
            else if (this.gameObject.name == "StoreGold")
            {

                StoreUIManager.setTab(2);

            }
            else if (this.gameObject.name.Contains("equipIn"))
            {
                // The text after the seven characters of "equipIn" is the id; for example
                // "equipIn3" gives 3.
                int t_id = System.Convert.ToInt32(this.gameObject.name.Substring(7));
                _curShoppingId = t_id;
                StoreMsgLogic.Get().sendStoreBuyMsg();
                Debug.Log(t_id);

            }
            else if (this.gameObject.name.Contains("propIn"))
            {
                int t_id = System.Convert.ToInt32(this.gameObject.name.Substring(6));
                // _curBuyPropId is an index into StoreData._propList and is read again by
                // resureUseGoldBuyProp.
                _curBuyPropId = t_id;

                //检查道具个数是否超出最大值
                if (Bag.GetBagInstance().getCurPropNum(StoreData.getInstance()._propList[_curBuyPropId]._unqPropId + "") >= Bag.GetBagInstance().PROP_MAXNUM)
                {
                    TipsManager.openMidTip(StaticTableData.GetTips(104064.ToString()));
                    return;
                }

                // Money must be at least the prop's price; otherwise only a tip is shown.
                if (Bag.GetBagInstance().Get_int_Money() >= StoreData.getInstance()._propList[_curBuyPropId]._price)
                {
                    StoreMsgLogic.Get().sendStorePropBuyMsg();
                }
                else
                {
                    TipsManager.openMidTip(StaticTableData.GetTips(108006).ToString());
                }


            }
            else if (this.gameObject.name.Contains("gold"))
            {
                int t_id = System.Convert.ToInt32(this.gameObject.name.Substring(4));
				PayProduct(t_id);
                Debug.Log(t_id);

            }
            else if (this.gameObject.name == "SButtonUpdate")
            {

                // The refresh is sent at once when the bag holds item 1104000006 or the countdown
                // length is 0. Otherwise a confirmation tip is shown, and its callback
                // resureUseGoldRefresh checks diamonds.
                if (Bag.GetBagInstance().getCurPropNum(1104000006.ToString()) > 0 || StoreData.getInstance()._maxTimeSeconds == 0)
                {
                    StoreMsgLogic.Get().sendStoreUpdateCardMsg();
                }
                else
                {
                    TipsManager.openTip(StaticTableData.GetTips(108008.ToString()) + Util._goldConvert + StaticTableData.GetTips(109012.ToString()), "", this.resureUseGoldRefresh);

                }

            }
            else if (this.gameObject.name == "ButtonXStore")
            {
                GameManager.CloseNowUI();
                StoreUIManager.resetData();
                StoreUIManager._cameraStore.active = false;
                if (StoreUIManager.baiduStoreIsShow)
                {
                    StoreUIManager.closeBaiduStore();
                }

            }
            else if (this.gameObject.name.Contains("equipItem"))
            {
                // The suffix indexes StoreData._shoppingId; for example "equipItem2" shows the
                // third shop id.
                int t_index = System.Convert.ToInt32(this.gameObject.name.Substring(9));
                Debug.Log(StoreData.getInstance()._shoppingId[t_index]);
					StoreUIManager.showEquipInfo(StoreData.getInstance()._shoppingId[t_index]);	
                Debug.Log("equipIndex" + t_index);

            }
            else if (this.gameObject.name.Contains("PropItem"))
            {
                int t_index = System.Convert.ToInt32(this.gameObject.name.Substring(8));

                StoreUIManager.showPropInfo(StoreData.getInstance()._propList[t_index]._unqPropId);
            }
            else if (this.gameObject.name.Contains("back"))
            {
                StoreUIManager._propInfoView.SetActiveRecursively(false);
                StoreUIManager._equipInfoView.SetActiveRecursively(false);
            }
            else if (this.gameObject.name.Contains("gift"))
            {
                // Gift buttons named gift0, gift1 and so on by GiftManager only log their index
                // here.
                int index = System.Convert.ToInt32(this.gameObject.name.Substring(4));
                Debug.Log(index+"");
            }else if (this.gameObject.name.Contains("BaiduChageButton"))
            {
                string ss = StoreUIManager.baiduNumInput.GetComponent<UIInput>().text;
                // An empty input sends nothing. Otherwise the entered number is the amount passed
                // to UCGameSdk.pay, with the selected login server's id in the JSON extra field.
                if (!string.IsNullOrEmpty(ss))
                   {
									UCGameSdk.pay(true, System.Convert.ToInt32(ss), 0, "LIFE_STONE", "商城石头" + ss + "个", "测试商品石头" + ss + "个", "{\"server_id\":\"" + LoginData.getInstance()._sever[LoginManager.getInstacne()._severIndex]._sServerId + "\"}");

                }
            }
        }
    }

    public void resureUseGoldBuyProp()
    {
        // This is integer division: a price of 250 gives 2, so at least 3 diamonds pass the strict
        // comparison. Otherwise the tip leads to the gold store through resureStoreGold.
        if (Bag.GetBagInstance().Get_int_Diamond() > StoreData.getInstance()._propList[_curBuyPropId]._price / 100)
        {
            StoreMsgLogic.Get().sendStorePropBuyMsg();
        }
        else
        {
            TipsManager.openTip(StaticTableData.GetTips(110011.ToString()), "", resureStoreGold);
        }
    }


    public void resureUseGoldRefresh()
    {
        // Diamonds must be strictly more than Util._goldConvert, the same amount named in the
        // refresh confirmation tip.
        if (Bag.GetBagInstance().Get_int_Diamond() > Util._goldConvert)
        {
            StoreMsgLogic.Get().sendStoreUpdateCardMsg();
        }
        else
        {
            TipsManager.openTip(StaticTableData.GetTips(110011.ToString()), "", resureStoreGold);

        }
    }

    /// <summary>
    /// Closes the current UI, reopens the shop with -1 and hides the store camera.
    /// </summary>
    public void resureStoreGold()
    {
        GameManager.CloseNowUI();

        GameManager.ShowShop(-1);

        StoreUIManager._cameraStore.active = false;
    }

	//商城点击
	public void PayProduct(int nIndex)
	{
		CommondityInfo ci = StoreData.getInstance().m_arrCommondityList[nIndex] as CommondityInfo;
		
		// Login types 7 and 12 return without sending a purchase.
		if (DataManager.Get().m_nCurLoginType == 7)
		{
			return;
		}
		else if(DataManager.Get().m_nCurLoginType == 12)
		{
			return;
		}

		string strBandleID = string.Empty;
		// The testing flag picks the test id over the normal bundle id that MyNetLogic.OnShopping
		// receives.
		if (DataManager.Get().m_bTesting)
		{
			strBandleID =ci.m_strTestID;
		}
		else
		{
			strBandleID =ci.m_strBandleID;
		}
		MyNetLogic.Get().OnShopping(strBandleID);
	}
}
