/*
 * Holds the store's shop lists in a lazily created singleton. updateStoreEquip, updateStoreProp
 * and updateStoreGold each rebuild one array from parallel server arrays. The isXListIsNull checks
 * let StoreManager and StoreUIButton ask the server for a list only while its array is still null.
 * setCurTime stores a countdown and writes the refresh button label and the time label in
 * StoreUIManager.
 */
using UnityEngine;
using System.Collections;

public class StoreData
{
    public struct Equip
    {
        public int _backId;

        public int _equipId;

        public int _price;
    };

    public struct Prop
    {
        public int _propId;

        public int _price;

        public string _storeId;

        public string _unqPropId;

        public int _diamond;
    };

    public struct Gold
    {
        public string _gNum;
        public int _price;
        public string _PresentNum;
    };

    public static StoreData _instance;
    public Equip[] _equipList;
    public Prop[] _propList;
    public Gold[] _goldList;

    /// <summary>
    /// Each length is set to its array's length whenever that array is rebuilt.
    /// </summary>
    public int _equipLen;
    public int _propLen;
    public int _goldLen;

    public int _maxTimeSeconds;
    public float _startTime;

   /// <summary>
   /// Read by StoreUIButton.PayProduct, which looks up an entry by the index parsed from a gold
   /// button's name.
   /// </summary>
   public Hashtable m_arrCommondityList = new Hashtable();

    /// <summary>
    /// Holds the same array passed to updateStoreEquip, so equip item buttons can map their index
    /// back to a shop id.
    /// </summary>
    public string[] _shoppingId;

    private StoreData()
    {
    }

	public static StoreData getInstance()
	{
	    if(_instance == null)
        {
            _instance = new StoreData();
        }
	    return _instance;
	}

    /// <summary>
    /// Needs StoreUIManager's update button and time label to exist already. A maxTime of 0 picks
    /// tip 101028 for the button label; any other value picks tip 101018.
    /// </summary>
    public void setCurTime(int maxTime)
    {
        _maxTimeSeconds = maxTime;
        // Time.time at this call is the start point that getCurTime measures the countdown from.
        _startTime = Time.time;
        if (_maxTimeSeconds == 0)
        {
            StoreUIManager._sButtonUpdate.transform.FindChild("Label").gameObject.GetComponent<UILabel>().text = StaticTableData.GetTips(101028.ToString());
        }
        else
        {
            StoreUIManager._sButtonUpdate.transform.FindChild("Label").gameObject.GetComponent<UILabel>().text = StaticTableData.GetTips(101018.ToString());

        }
        StoreUIManager._updateTime.text = this.getCurTime();
    }

    public string getCurTime()
    {
        return Util.getEngageUpdateTime(_maxTimeSeconds, _startTime);
    }
	
	 public void updateStoreEquip(string[] shopId, int[] price)
    {
        _shoppingId = shopId;
        int t_length = shopId.Length;
        _equipLen = t_length;
        _equipList = new Equip[t_length];
        // Element i of shopId and of price are read together, so price needs at least as many
        // entries as shopId.
        for (int i = 0; i < t_length; i++)
        {
            _equipList[i] = new Equip();
            _equipList[i]._backId = System.Convert.ToInt32(StoreUIManager.getCurBackId(_shoppingId[i]));
            _equipList[i]._equipId = System.Convert.ToInt32(StaticTableData.Get_EquipData_ForKey(_shoppingId[i]).Get_StrValue_ForKey("ImageID"));
            _equipList[i]._price = price[i];
        }
    }

    public void updateStoreProp(string[] shopId, int[] price, string[] storeId, int[] diamond)
    {
        int t_length = shopId.Length;
        _propList = new Prop[t_length];
        _propLen = t_length;
        for (int i = 0; i < t_length; i++)
        {
            _propList[i] = new Prop();
            _propList[i]._storeId = storeId[i];
            _propList[i]._price = price[i];
            _propList[i]._unqPropId = shopId[i].ToString();
            _propList[i]._diamond =  diamond[i];
            //if show equip
            if (shopId[i].Substring(0, 4) == "1102")
            {
                _propList[i]._propId = System.Convert.ToInt32(StaticTableData.Get_EquipData_ForKey(shopId[i]).Get_StrValue_ForKey("ImageID"));
            }
            //if show skill
            if (shopId[i].Substring(0, 4) == "1103")
            {
                _propList[i]._propId = System.Convert.ToInt32(StaticTableData.Get_SkillData_ForKey(shopId[i]).Get_StrValue_ForKey("CardID"));
            }
            if (shopId[i].Substring(0, 4) == "1104")
            {
                _propList[i]._propId = System.Convert.ToInt32(StaticTableData.Get_Item_ForKey(shopId[i]).Get_StrValue_ForKey("ImageID"));
            }
        }

    }

    public void updateStoreGold(string[] num, int[] price, string[] presentNum)
    {
        int t_length = num.Length;
        _goldList = new Gold[t_length];
        _goldLen = t_length;
        for (int i = 0; i < t_length; i++)
        {
            _goldList[i] = new Gold();
            _goldList[i]._gNum = num[i];
            _goldList[i]._price = price[i];
            _goldList[i]._PresentNum = presentNum[i];
        }
    }

    public bool isEquipListIsNull()
    {
        if (_equipList == null)
        {
            return true;
        }
        return false;
    }

    public bool isPropListIsNull()
    {
        if (_propList == null)
        {
            return true;
        }
        return false;
    }

    public bool isGoldListIsNull()
    {
        if (_goldList == null)
        {
            return true;
        }
        return false;
    }

    public void init()
    {
        // With the lists set to null, each isXListIsNull returns true, so the next tab opening
        // asks the server again.
        this._goldList = null;
        this._equipList = null;
        this._propList = null;
    }
}
