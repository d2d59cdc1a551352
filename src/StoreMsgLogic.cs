/*
 * Sends store, bag and item-use requests and turns the server's JSON replies into StoreData, Bag
 * and UI updates. Each message class sets its id in its constructor, builds its request body from
 * static game state in FormatJsonMsg, and passes the reply text from Execute to a matching recv
 * method on the singleton returned by Get. regMsg puts one instance of each store and item message
 * type into MyNetMsg's m_MsgFac. The static fields carry results between calls: a successful equip
 * buy fills _itemId, _uniqeId and _pos, and a parsed gold list sets isStoreMsg. Several handlers
 * read the current StoreUIButton selection, so that selection must still match the request when
 * the reply arrives.
 */
using UnityEngine;
using System;
using System.Collections;
using System.Text.RegularExpressions;

public class StoreMsgLogic
{
	/// <summary>
	/// Created on the first Get call and then reused, so every Execute that calls Get reaches the
	/// same handler state.
	/// </summary>
	private static StoreMsgLogic _instance = null;
	/// <summary>
	/// Set true only after recvStoreGoldMsg has parsed a gold package list; nothing in this class
	/// sets it back to false.
	/// </summary>
	public static bool isStoreMsg = false;
	/// <summary>
	/// Holds the double_purchase value from the most recent gold list reply.
	/// </summary>
	public int isFirstPay = 0;
	/// <summary>
	/// These three are written only by a buy reply with code 0 in recvStoreBuyMsg, and they keep
	/// their previous values otherwise.
	/// </summary>
	public static string _itemId=null;//真卡Id
	public static string _uniqeId=null;//真卡uniqueId
	public static string _pos=null;//真卡位置信息
	public static StoreMsgLogic Get()
	{
		if(_instance == null)
		{
			_instance = new StoreMsgLogic();
		}	
		
		return _instance;
	}
	//注册消息处理函数
	public void regMsg()
	{
		// Each entry is keyed by the id its constructor sets, as a string, for example "44" for
		// StorePropBuyMsg. Thirteen types are added here.
		StoreUpdateCardMsg msgUpCard = new StoreUpdateCardMsg();
		MyNetMsg.Get().m_MsgFac.Add(msgUpCard.m_ID.ToString(),msgUpCard);
		
		StoreEquipInfoMsg msgEquipInfo = new StoreEquipInfoMsg();
		MyNetMsg.Get().m_MsgFac.Add(msgEquipInfo.m_ID.ToString(),msgEquipInfo);
		
		StoreListMsg msgList = new StoreListMsg();
		MyNetMsg.Get().m_MsgFac.Add(msgList.m_ID.ToString(),msgList);
		
		StoreUpdateMsg msgStoreUpdate = new StoreUpdateMsg();
		MyNetMsg.Get().m_MsgFac.Add(msgStoreUpdate.m_ID.ToString(),msgStoreUpdate);
		
		StoreBuyMsg msgBuy = new StoreBuyMsg();
		MyNetMsg.Get().m_MsgFac.Add(msgBuy.m_ID.ToString(),msgBuy);
		
		StorePropMsg msgProp = new StorePropMsg();
		MyNetMsg.Get().m_MsgFac.Add(msgProp.m_ID.ToString(),msgProp);
		
		StorePropBuyMsg msgPropBuy = new StorePropBuyMsg();
		MyNetMsg.Get().m_MsgFac.Add(msgPropBuy.m_ID.ToString(),msgPropBuy);
		
		StoreBagMsg msgBagProp = new StoreBagMsg();
		MyNetMsg.Get().m_MsgFac.Add(msgBagProp.m_ID.ToString(),msgBagProp);
		
		StoreEquipBagMsg msgBagEquip = new StoreEquipBagMsg();
		MyNetMsg.Get().m_MsgFac.Add(msgBagEquip.m_ID.ToString(),msgBagEquip);
		
		StoreGoldMsg msgGold = new StoreGoldMsg();
		MyNetMsg.Get().m_MsgFac.Add(msgGold.m_ID.ToString(),msgGold);
		
		StoreGiftMsg msgGift = new StoreGiftMsg();
		MyNetMsg.Get().m_MsgFac.Add(msgGift.m_ID.ToString(),msgGift);

        UseItemMsg msguseItem = new UseItemMsg();
        MyNetMsg.Get().m_MsgFac.Add(msguseItem.m_ID.ToString(), msguseItem);

        UseBagMsg msgUseBag = new UseBagMsg();
        MyNetMsg.Get().m_MsgFac.Add(msgUseBag.m_ID.ToString(), msgUseBag);
	}
	
	//根据json格式提取信息内容为字符串数组
	public string[] getArrayFromJson(string strData, int front, int end)
	{	
		// Splitting on '}' removes every closing brace, so each piece gets one appended below. The
		// first piece still carries the text that comes before the first array element.
		string[] s1 = strData.Split('}'); 
		// Only the first count pieces are rewritten; any later pieces, such as the closing tail of
		// the outer object, are returned unchanged.
		int count = System.Convert.ToInt32(JsonForIOS.GetValue(strData, "count"));//获得数量
		for (int i = 0; i < count; i ++)
		{	
			if (i == 0)
			{
				// The prefix cut is one character longer once count reaches two digits. With the
				// 32/33 pair that callers pass, count 9 cuts 32 characters and count 12 cuts 33.
				if (count < 10)
				{
					s1[0] = s1[0].ToString().Substring(front) + "}";
				}
				else
				{
					s1[0] = s1[0].ToString().Substring(end) + "}";
				}
			}
			else
			{
				// Later pieces begin with the comma that separated the elements. For example,
				// ",{"item_id":5" becomes "{"item_id":5}".
				if (s1[i].ToString().StartsWith(","))
				{
					s1[i] = s1[i].ToString().Substring(1) + "}";
				}
				else
				{
					s1[i] = s1[i].ToString() + "}";
				}
			}	
		}
		// With count 0 the raw split pieces come back untouched.
		return s1;
	}
	
	//各种消息发送处理
	public bool sendStoreUpdateCardMsg()
	{
		// Requests that carry a body fill it inside their own FormatJsonMsg. Any static selection
		// they read must be set before these methods are called.
		StoreUpdateCardMsg getCardInfoMsg = new StoreUpdateCardMsg();
		return getCardInfoMsg.Send();
	}
	
	public bool sendStoreEquipInfoMsg()
	{
		StoreEquipInfoMsg getEquipInfoMsg = new StoreEquipInfoMsg();
		return getEquipInfoMsg.Send();
	}
	
	public bool sendStoreListMsg()
	{
		StoreListMsg getListMsg = new StoreListMsg();
		return getListMsg.Send();
	}
	
	public bool sendStoreUpdateMsg()
	{
		StoreUpdateMsg getStoreUpdateMsg = new StoreUpdateMsg();
		return getStoreUpdateMsg.Send();
	}
	
	public bool sendStoreBuyMsg()
	{
		StoreBuyMsg getBuyMsg = new StoreBuyMsg();
		return getBuyMsg.Send();
	}
	
	
	public bool sendStorePropListMsg()
	{
		StorePropMsg getListMsg = new StorePropMsg();
		return getListMsg.Send();
	}
	
	public bool sendStorePropBuyMsg()
	{
		StorePropBuyMsg getBuyMsg = new StorePropBuyMsg();
		return getBuyMsg.Send();
	}
	
	public bool sendStoreEquipBagMsg()
	{
		StoreEquipBagMsg getEquipBagMsg = new StoreEquipBagMsg();
		return getEquipBagMsg.Send();
	}
	
	public bool sendStorePropBagMsg()
	{
		StoreBagMsg getPropBagMsg = new StoreBagMsg();
		return getPropBagMsg.Send();
	}
	
	public bool sendStoreGoldMsg()
	{
		StoreGoldMsg getGoldMsg = new StoreGoldMsg();
		return getGoldMsg.Send();
	}
	
	public bool sendStoreGiftMsg()
	{
		StoreGiftMsg getGiftMsg = new StoreGiftMsg();
		return getGiftMsg.Send();
	}

    public bool sendUseBagMsg(string item_id)
    {
        UseBagMsg usemsg = new UseBagMsg();
        // UseBagMsg.FormatJsonMsg reads m_item_id, so it has to be assigned before Send.
        usemsg.m_item_id = item_id;
        return usemsg.Send();
    }
	
	//商店消息处理逻辑
	
	public void recvStoreListMsg(string strData)
	{
		Debug.Log(strData);
		
		// equip_c decides how many entries are read. Both equip_ls and price_ls must hold at least
		// that many, and every equip_ls entry must be a string for the cast below.
		int store_c = JsonForIOS.GetInt32(strData, "equip_c");
		
		ArrayList arrEquipList = JsonForIOS.GetArray(strData, "equip_ls");
		ArrayList arrPriceList = JsonForIOS.GetArray(strData, "price_ls");
		
		string[] equipId = new string[store_c];
		int[] price = new int[store_c];
		
		for(int i = 0; i < store_c; i++)
		{
			equipId[i] = (string)arrEquipList[i];
			price[i] = System.Convert.ToInt32(arrPriceList[i].ToString());
		}
		
		// Store data is replaced before the view is sized for store_c entries. This lets the page
		// and button refresh below read the new list.
		StoreData.getInstance().updateStoreEquip(equipId,price);
		StoreUIManager.initEquipView(store_c);
		
		// Switches to tab 0 and page 0, then shows the bag count for item "1104000006".
		StoreUIManager.setTab(0);
		StoreUIManager.updatePageData(0);
		StoreUIManager.updateButton(0);
		StoreUIManager.setItemNum(Bag.GetBagInstance().getCurPropNum("1104000006"));
	}
	
	public void recvStoreEquipInfoMsg(string strData)
	{
		Debug.Log(strData);
		if (!TaskManager.getInstance()._getTaskReward)//不是获取任务奖励时弹出
		{
			// The name comes from the current store selection, not from the reply, so
			// _curShoppingId must still index the bought entry.
			string id = StoreData.getInstance()._shoppingId[StoreUIButton._curShoppingId];
    		string equipName = StaticTableData.Get_EquipData_ForKey(id).Get_StrValue_ForKey("Name");
			TipsManager.openTip(StaticTableData.GetTips("108003") + equipName + StaticTableData.GetTips("108004"), string.Empty, null, null);
		}
	}
	
	public void recvStoreUpdateCardMsg(string strData)
	{
		Debug.Log(strData);
		// Only code 0 does anything; other codes are logged and ignored.
		int result = System.Convert.ToInt32(JsonForIOS.GetValue(strData, "code"));
		
		if(result == 0)
		{
			StoreUIManager.setItemNum(Bag.GetBagInstance().getCurPropNum("1104000006"));
		}
	}
	
	public void recvStoreUpdateMsg(string strData)
	{
		Debug.Log(strData);
		// Entry i sets timer slot i. An entry that is not a string becomes null through 'as', and
		// Convert.ToInt32 of a null string yields 0.
		ArrayList countArray =  JsonForIOS.GetArray(strData, "data");
		for(int i = 0;i < countArray.Count; i ++)
		{
			TotemDataManger.Get().setTimeCurTime(System.Convert.ToInt32(countArray[i] as string),i);
		}
		TotemDataManger.Get().ReCount = JsonForIOS.GetInt32(strData, "count");
		
		// The totem UI is rebuilt only after both the timers and ReCount are in place.
		TotemUIManager.InitTotemUIObjs();
	}
	
	public void recvStoreBuyMsg(string strData)
	{
		Debug.Log(strData);
		int result = JsonForIOS.GetInt32(strData, "code");
		if (result == 0)
		{
			string item_id = JsonForIOS.GetValue(strData, "item_id");
			// Records the bought card's id, position and unique id for later use by other code.
			_itemId = item_id;
			_pos = JsonForIOS.GetValue(strData, "pos");
			_uniqeId = JsonForIOS.GetValue(strData, "unique_id");
			// Like the equip info reply, this uses the UI selection to find the name shown in the
			// confirmation tip.
			string id = StoreData.getInstance()._shoppingId[StoreUIButton._curShoppingId];
    		string equipName = StaticTableData.Get_EquipData_ForKey(id).Get_StrValue_ForKey("Name");
			TipsManager.openTip(StaticTableData.GetTips("108003") + equipName + StaticTableData.GetTips("108004"), string.Empty, null, null);
			
			// The money display is refreshed only on success.
			StoreUIManager.updateMoeny();
		}
		else if (result == 1)
		{
			// Codes 1 to 3 each open their own dialog tip. Any other nonzero code shows nothing.
			TipsManager.openTip(StaticTableData.GetTips("108007"), string.Empty, null, null);
		}
		else if (result == 2)
		{
			TipsManager.openTip(StaticTableData.GetTips("108012"), string.Empty, null, null);
		}
		else if (result == 3)
		{
			TipsManager.openTip(StaticTableData.GetTips("108006"), string.Empty, null, null);
		}
	}
	
	public void recvStorePropListMsg(string strData)
	{
		Debug.Log(strData);
		
		// store_c sets the loop length. item_ls, price_ls and store_ls must each have at least
		// that many entries.
		int store_count = System.Convert.ToInt32(JsonForIOS.GetValue(strData, "store_c"));
		
		string[] item_id = new string[store_count];
		string[] storeId = new string[store_count];
		int[] price = new int[store_count];
		int[] flag = new int[store_count];
		
		ArrayList arrItemList = JsonForIOS.GetArray(strData, "item_ls");
		ArrayList arrPriceList = JsonForIOS.GetArray(strData, "price_ls");
		ArrayList arrCountList = JsonForIOS.GetArray(strData, "count");
		ArrayList arrStoreItemId = JsonForIOS.GetArray(strData, "store_ls");
		ArrayList arrNumList = JsonForIOS.GetArray(strData, "num_ls");
		for(int i = 0; i < store_count; i++)
		{
			item_id[i] = arrItemList[i].ToString();
			price[i] = System.Convert.ToInt32(arrPriceList[i].ToString());
			
			storeId[i] = arrStoreItemId[i].ToString();
			
			// Every flag starts at 0 for a freshly listed prop.
			flag[i] = 0;
		}
		
		StoreData.getInstance().updateStoreProp(item_id, price, storeId, flag);
		
		// The count and num_ls lists go only to the view and are not kept in StoreData.
		StoreUIManager.initPropView(arrStoreItemId, arrItemList, arrPriceList, arrCountList, arrNumList);
		StoreUIManager.setTab(1);
	}
	
	public void recvStorePropBuyMsg(string strData)
	{
		Debug.Log(strData);
		int result = JsonForIOS.GetInt32(strData, "code");
		if(result == 0)
		{
			// The bought entry is found through StoreUIButton._curBuyPropId, the same index
			// StorePropBuyMsg sent.
			string temp_item_id = StoreData.getInstance()._propList[StoreUIButton._curBuyPropId]._unqPropId;
    		string itemName = StaticTableData.Get_Item_ForKey(System.Convert.ToInt32(temp_item_id).ToString() + string.Empty).Get_StrValue_ForKey("Name");

            StoreUIManager.updateMoeny();
            GEquipDraw.ChangeState(StaticTableData.GetTips("105023"));
            StoreUIManager.setItemNum(Bag.GetBagInstance().getCurPropNum("1104000006"));
		}
		else if (result == 1)
		{
			// Failures here use mid-screen tips, unlike the dialog tips in recvStoreBuyMsg. Codes
			// other than 0 to 3 show nothing.
			TipsManager.openMidTip(StaticTableData.GetTips("104067"), string.Empty, null);
		}
		else if (result == 2)
		{
			TipsManager.openMidTip(StaticTableData.GetTips("101040"), string.Empty, null);
		}
		else if (result == 3)
		{
			TipsManager.openMidTip(StaticTableData.GetTips("105030"), string.Empty, null);
		}
	}
	
	public void recvStoreBagMsg(string strData)
	{
		Debug.Log("recv Store Bag Msg" + strData);
		int count = System.Convert.ToInt32(JsonForIOS.GetValue(strData, "count"));
		// 32 and 33 are the one-digit and two-digit prefix cuts described in getArrayFromJson. The
		// equip bag reply uses the same pair.
		string[] m_ItemList = getArrayFromJson(strData, 32, 33);
		string[] item_id = new string[count];
		int[] item_num = new int[count];
		for (int i = 0; i < count; i ++)
		{
			item_id[i] =   JsonForIOS.GetValue(m_ItemList[i], "item_id");
			// Builds parallel id and count arrays of length count that are passed together to
			// updatePropBag.
			item_num[i] = System.Convert.ToInt32(JsonForIOS.GetInt32(m_ItemList[i], "count"));
		}
		
		Bag.GetBagInstance().updatePropBag(item_id, item_num);
		MarkPageForData.getInstance().updateItemNum();
	}
	
	//背包装备信息处理
	public void recvStoreEquipBagMsg(string strData)
	{
		Debug.Log(strData);
		// The size before parsing decides which cards are reused and which are added.
		int oldCount = Bag.GetBagInstance().Get_AList_EquipBag(ENUM_EquipType.All).Count;
		int count = System.Convert.ToInt32(JsonForIOS.GetValue(strData, "count"));
		
		//循环解析装备信息
		string[] m_ItemList = getArrayFromJson(strData, 32, 33);
		for (int i = 0; i < count; i ++)
		{
			EquipData data = new EquipData();
			data.string_Grid = JsonForIOS.GetValue(m_ItemList[i], "unique_id");
			data.fpos = JsonForIOS.GetInt32(m_ItemList[i], "fpos");
			data.EquipID = JsonForIOS.GetValue(m_ItemList[i], "item_id");
			data.int_Level = JsonForIOS.GetInt32(m_ItemList[i], "level");
			data.fid = JsonForIOS.GetInt32(m_ItemList[i], "fid");
			// Existing EquipCard objects are refilled in place and new cards are created only past
			// the old size. Old 2 and new 4 resets indices 0 and 1 and adds two cards.
			if (i < oldCount)
			{
				(Bag.GetBagInstance().Get_AList_EquipBag(ENUM_EquipType.All)[i] as EquipCard).ResetEquipCardWithData(data);
			}
			else
			{
				Bag.GetBagInstance().AddEquipCard(EquipCard.CreatEquipCardWithData(data));
			}
		}
		
		// Drops leftover cards so the list length equals count. Old 5 and new 3 removes range (3,
		// 2).
		if (oldCount > count)
		{
			Bag.GetBagInstance().Get_AList_EquipBag(ENUM_EquipType.All).RemoveRange(count, oldCount - count);
		}
		// Shrinks the list's capacity to its new size after the removal.
		Bag.GetBagInstance().Get_AList_EquipBag(ENUM_EquipType.All).TrimToSize();

		// Equip numbers on the mark page are refreshed only while card panel 2 is active.
		if ((ActorUIManager.mCardList[2] as GameObject).active)
		{
			ArrayList equipBagList = Bag.GetBagInstance().Get_AList_EquipBag(ENUM_EquipType.All);
			Debug.Log("ebag.count is " + equipBagList.Count);
			MarkPageForData.getInstance().updateEquipNum(equipBagList);
		}
		
		GameManager.Refresh();
	}
	
	//背包金币信息处理
	public void recvStoreGoldMsg(string strData)
	{
		Debug.Log(strData);
		int count = System.Convert.ToInt32(JsonForIOS.GetValue(strData, "count"));
		// double_purchase is stored in isFirstPay for other code to read.
		isFirstPay = JsonForIOS.GetInt32(strData, "double_purchase");
		
		// Only the text between the first '[' and the first ']' is parsed, so that array must be
		// the package list.
		int m1 = strData.IndexOf ( '[' );
		int m2 = strData.IndexOf ( ']' );
		string json2 = strData.Substring( m1+1, m2-m1 );		
		Debug.Log(json2);
		
		// Splitting on "}," removes each package's closing brace, which is restored below before
		// the fields are read.
		Regex rx = new Regex("},");
		string[] s1=rx.Split(json2);
		
		int[] price = new int[count];
		string[] content1= new string[count];
		string[] content2 = new string[count];
		string[] moneyData = new string[count];
		
		for (int i = 0; i < count ; i++)
		{
			s1[i] = s1[i] + "}";
			price[i] = JsonForIOS.GetInt32(s1[i], "price");
			content1[i] = JsonForIOS.GetValue(s1[i], "content1");
			// content1 must contain a comma. For example, "a,b" gives moneyData "a" and content2
			// "b".
			moneyData[i] = content1[i].ToString().Split(new char[]{','})[0];
			content2[i] = content1[i].ToString().Split(new char[]{','})[1];
		}
		
		// StoreData gets the money, price and second-part arrays before the commodity entries are
		// filled.
		StoreData.getInstance().updateStoreGold(moneyData,price,content2);
		
		for (int i = 0; i < count ; i++)
		{
			s1[i] = s1[i] + "}";
			
			CommondityInfo data = new CommondityInfo();
			// Each package's id, price, amount and id strings are copied into slot i of
			// m_arrCommondityList.
			data.m_nID = JsonForIOS.GetInt32(s1[i], "pack_id");
			data.m_nPrice = JsonForIOS.GetInt32(s1[i], "price");
			data.m_nMoney = JsonForIOS.GetInt32(s1[i], "amount");
			
			data.m_strBandleID = JsonForIOS.GetValue(s1[i], "bandle_id");
			data.m_strTestID = JsonForIOS.GetValue(s1[i], "test_id");
			data.m_strContent1 = JsonForIOS.GetValue(s1[i], "content1");
			data.m_strContent2 = JsonForIOS.GetValue(s1[i], "content2");
			StoreData.getInstance().m_arrCommondityList[i] = data;
		}
		// isStoreMsg is set and tab 2 shown only after both loops have finished.
		isStoreMsg = true;
		StoreUIManager.setTab(2);
	}
	
	public void recvStoreGiftMsg(string strData)
	{
		// The gift reply is only logged.
		Debug.Log(strData);
	}
    public void recvUseBagMsg(string strData)
    {
        Debug.Log(strData);
        int code = System.Convert.ToInt32(JsonForIOS.GetValue(strData, "code"));
        if (code == 0)
        {
            ArrayList rIdList = JsonForIOS.GetArray(strData, "r_id_ls");
            ArrayList rCountList = JsonForIOS.GetArray(strData, "r_count_ls");
            // The tip starts from tip text 111015, and one "name: Xcount" part is added per
            // reward.
            string tips = StaticTableData.GetTips("111015");
            // If the id and count lists differ in length, only the header text is shown.
            if (rIdList.Count == rCountList.Count)
            {
                for (int i = 0; i < rIdList.Count; i++)
                {
                    string id = (string)rIdList[i];
                    StuffType type = GameData.GetStuffType(id);
                    // Only the last part gets no trailing comma. Two rewards A×3 and B×1 give "A:
                    // X3,B: X1" after the header.
                    if (i == rIdList.Count - 1)
                    {
                        tips = tips + GetR_idName(type, id) + ": X" + rCountList[i];
                    }
                    else 
                    {
                        tips = tips + GetR_idName(type, id) + ": X" + rCountList[i] + ",";
                    }
                }
            }
            TipsManager.openMidTip(tips, string.Empty, null);
        }
        else if (code == 4)
        {
            // Codes 4 and 5 show their own tips. Any other nonzero code shows nothing.
            TipsManager.openMidTip(StaticTableData.GetTips("104064"), string.Empty, null);
        }
        else if (code == 5)
        {
            TipsManager.openMidTip(StaticTableData.GetTips("121033"), string.Empty, null);
        }

    }
	/// <summary>
	/// Picks the data table by stuff type and reads its display name. Fragments use the
	/// "FragmentName" column, and any other type returns null.
	/// </summary>
	public string GetR_idName(StuffType type, string id)
	{
		switch(type)
		{
			case StuffType.Equip:
				return StaticTableData.Get_EquipData_ForKey(id).Get_StrValue_ForKey("Name");
			case (StuffType.Skill):
				return StaticTableData.Get_SkillData_ForKey(id).Get_StrValue_ForKey("Name");
			case (StuffType.Item):
				return StaticTableData.Get_Item_ForKey(id).Get_StrValue_ForKey("Name");
			case (StuffType.Fragment):
				return StaticTableData.Get_SkillFragmentData_ForKey(id).Get_StrValue_ForKey("FragmentName");
			case (StuffType.Role):
				return StaticTableData.Get_RoleData_ForKey(id).Get_StrValue_ForKey("Name");
		}
		return null;
	}

	public bool sendUseItemMsg()
	{
		UseItemMsg msgUseItem = new UseItemMsg();
		return msgUseItem.Send();
	}
	
	public void recvUseItemMsg(string strData)
	{
		Debug.Log("recev use item msg = " + strData);
		// code 0 builds a single reward, code 7 shows tip 104086, and every other code shows tip
		// 108017.
		int code = System.Convert.ToInt32(JsonForIOS.GetValue(strData, "code"));

		switch (code)
		{
			case 0:
				string cardId =  JsonForIOS.GetValue(strData, "card_id");
				string cardCount =  JsonForIOS.GetValue(strData, "count");

				Reward[] reward = new Reward[1];
				reward[0] = new Reward();
				// The first four characters of card_id become both the reward type and the table
				// choice. For example, "1102…" sets mType 1102 and reads the equip table.
				string header = cardId.Substring(0, 4);
				reward[0].mType = System.Convert.ToInt32(header);
				reward[0].mNum = System.Convert.ToInt32(cardCount);
				// A header other than 1102 to 1105 still sets mType and mNum but leaves mId and
				// mName unset.
				if(header == "1102")
				{
					reward[0].mId = StaticTableData.Get_EquipData_ForKey(cardId).Get_StrValue_ForKey("ImageID");
					reward[0].mName = StaticTableData.Get_EquipData_ForKey(cardId).Get_StrValue_ForKey("Name");
				}
				if(header == "1103")
				{
					reward[0].mId = StaticTableData.Get_SkillData_ForKey(cardId).Get_StrValue_ForKey("CardID");
					reward[0].mName = StaticTableData.Get_SkillData_ForKey(cardId).Get_StrValue_ForKey("Name");
				}
				if(header == "1104")
				{
                    if (cardId == "1104000009")//可折迭金币
                    {
                        reward[0].mId = "MapGold";
                    }
                    else if (cardId == "1104000010")//可折迭富矿
                    {
                        reward[0].mId = "BigDiamond";
                    }
                    else 
                    {
                        // The item table key is the id parsed to int and printed back. A 10-digit
                        // id starting with 1104 fits in int and keeps its text.
                        reward[0].mId = StaticTableData.Get_Item_ForKey(System.Convert.ToInt32(cardId).ToString() + string.Empty).Get_StrValue_ForKey("ImageID");
                    }
                    // The name always comes from the item table, even for the two ids whose
                    // picture is a fixed name.
                    reward[0].mName = StaticTableData.Get_Item_ForKey(System.Convert.ToInt32(cardId).ToString() + string.Empty).Get_StrValue_ForKey("Name");
				}
				if(header == "1105")
				{
					reward[0].mId = StaticTableData.Get_SkillFragmentData_ForKey(cardId).Get_StrValue_ForKey("FragmentPic");
					reward[0].mName = StaticTableData.Get_SkillFragmentData_ForKey(cardId).Get_StrValue_ForKey("FragmentName");
				}
				// The one-element reward array is handed to the actor UI for display.
				ActorUIManager.setRewardData(reward);
				break;
            case 7:
                int tipId = 104086;
				TipsManager.openMidTip(StaticTableData.GetTips(tipId.ToString()), null, null);
				break;
           default:
                TipsManager.openMidTip(StaticTableData.GetTips("108017"), null, null);
				break;
		}
	}
}
