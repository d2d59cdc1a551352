/*
 * Drives the daily login gift panel of five face-down reward slots. initGiftGameObject finds the
 * "UI EveryLogin" panel and calls initRewardShow, which turns the slot template into five
 * clickable slots and creates the five GiftPackage records. initGiftPackage fills those records,
 * and setCurday sets the day label and puts every slot face down again. After a slot is clicked,
 * openCardShow swaps packages so that the one at _getIndex sits under the clicked slot, then
 * reveals all five. All state is kept in static fields that GameOutButton also reads and writes.
 */
using UnityEngine;
using System.Collections;

/// <summary>
/// Data for one slot: openCardShow uses backId to choose the art and num for the count label.
/// </summary>
public class GiftPackage{
	public int backId;
	public int iconId;
	public int num;
}

public class LoginGiftManager : MonoBehaviour {
    public static GameObject _cameraGift;
	
	/// <summary>
	/// Maps slot index 0–4 to its slot GameObject, filled by initRewardShow.
	/// </summary>
	public static Hashtable _rewardShow = new Hashtable();
	/// <summary>
	/// Only key 0 is used; it holds the day label.
	/// </summary>
	public static Hashtable _daysShow = new Hashtable();
	
    public static GameObject _LableDay;
	public static GameObject _cardSingle;

    //弹出的礼包界面原包装
    private static Transform tRewardBK;
    private static UIAtlas AtlRewardBK;
	
	public static GameObject _panel;
	
	/**
	 * 以下是使用到表的东西
	 */
	public static string[] _days = new string[]{StaticTableData.GetTips(101046.ToString()),
                                                StaticTableData.GetTips(101047.ToString()), 
                                                StaticTableData.GetTips(101048.ToString()),
                                                StaticTableData.GetTips(101049.ToString()),
                                                StaticTableData.GetTips(101050.ToString()), 
                                                StaticTableData.GetTips(101051.ToString()), 
                                                StaticTableData.GetTips(101052.ToString())												
												}; 
	
	
	/**
	 * 包的图标background icon
	 */
	public static GiftPackage[] _giftPackage = new GiftPackage[5];
	
	public static int _cardIndex;
	/// <summary>
	/// Index passed to initGiftPackage; sort moves that package into slot _cardIndex.
	/// </summary>
	public static int _getIndex;
	/// <summary>
	/// Set when a slot is clicked; GameOutButton requires it before claiming and clears it when the
	/// panel closes.
	/// </summary>
	public static bool isChooseReward = false;
	

	public static bool _isTimed;
	public static bool _isGetReward;
	/// <summary>
	/// Set by openCardShow and cleared by setCurday.
	/// </summary>
	public static bool _isRxtractReward;
	//页面gameobject
	public static void initGiftGameObject()
	{
        _cameraGift = GameObject.Find("UI EveryLogin").transform.FindChild("Camera").gameObject;
        GameObject _anchor = _cameraGift.transform.FindChild("Anchor").gameObject;
		GameObject panel = _anchor.transform.FindChild("Panel").gameObject;
		_panel = panel;
		_LableDay = _panel.transform.FindChild("static/LEveryDay").gameObject;
		GameObject _btnGoReward = _panel.transform.FindChild("ButtonGetReward").gameObject;
		// With this component, the button's name sends clicks into the ButtonGetReward branch of
		// GameOutButton.
		_btnGoReward.AddComponent<GameOutButton>();
		
		_cardSingle = _panel.transform.FindChild("RewardShow").gameObject;
		initRewardShow();
	}
	
	public static void initRewardShow()
	{
        if (tRewardBK == null)
        {
            // The path ends with a space, and FindChild needs it to match the child's name
            // exactly.
            tRewardBK = GameObject.Find("UI Root (2D) SelectEquipCard").transform.FindChild("Camera/Anchor/Panel/SelectEquipCard/ShowLable/3Card/1CardItem/Bak_Sprite ");
        }
        
		// Slot 0 is the template itself and slots 1–4 are clones, placed 120 units apart starting
		// at x = -230, so slot 4 sits at x = 250.
		for(int i=0;i<5;i++){
			GameObject _temp = _cardSingle;
			if(i>0){
				_temp = (GameObject)Object.Instantiate(_cardSingle);
			}
			_temp.transform.parent = _cardSingle.transform.parent;
			_temp.transform.localPosition = new Vector3(-230 + (120)*i,-40,0);
			_temp.transform.localScale = Vector3.one;
			_temp.name = "RewardShow" + i;
			// The component is added only to slot 0, before any clone exists; Instantiate copies
			// it onto slots 1–4.
			if(i==0){
				_temp.AddComponent<GameOutButton>();
			}
			_rewardShow.Add(i,_temp);
			_temp.transform.FindChild("Background").GetComponent<UISprite>().spriteName = "1100292001";
			_temp.transform.FindChild("icon").GetComponent<UISprite>().spriteName = "null";
            // A zero scale hides the icon until openCardShow sizes it to its sprite.
            _temp.transform.FindChild("icon").transform.localScale = new Vector3(0, 0, 0);
			_temp.transform.FindChild("Label").GetComponent<UILabel>().text = string.Empty;
			_temp.transform.FindChild("Select").GetComponent<UISprite>().spriteName = "null";
            _temp.transform.FindChild("Select").localScale = new Vector3(0, 0, 0);
			// These records must exist before initGiftPackage writes into them.
			_giftPackage[i] = new GiftPackage();
		} 
	}
	
	public static void initGiftPackage(ArrayList img,ArrayList count,int index)
	{
		// img and count each need at least five entries, each convertible with Convert.ToInt32.
		for(int i=0;i<5;i++){
			_giftPackage[i].backId = System.Convert.ToInt32(img[i]);
			_giftPackage[i].num =  System.Convert.ToInt32(count[i]);
		}
		_getIndex = index;
	}
	
	public static void setCurday(int day)
	{
		// Clamps the day to the seven labels: day 1 gives index 0, day 0 or less gives 0, and day
		// 9 gives 6.
		int _days_index = Mathf.Min(Mathf.Max(day-1,0),_days.Length-1);	
        _daysShow[0] = _LableDay;
        ((GameObject)_daysShow[0]).GetComponent<UILabel>().text = _days[_days_index];
		_isTimed = true;
		_isGetReward = false;
        _isRxtractReward = false;
		resetCardShow();
	}

	
	public static void setCardShow(int index)
	{
		_cardIndex = index;
	}
	
	public static void sort()
	{
		// For example, _getIndex 2 and _cardIndex 4 exchange records 2 and 4; equal indices leave
		// the array unchanged.
		GiftPackage _temp = _giftPackage[_getIndex];
		_giftPackage[_getIndex] = _giftPackage[_cardIndex];
		_giftPackage[_cardIndex]= _temp;
	}
	
	public static void resetCardShow()
	{
        // 升级获得弹出界面的包装

        tRewardBK = null;
        // Reloads the face-down atlas on every call, so slots whose atlas openCardShow replaced
        // get it back.
        if (tRewardBK == null)
        {
            tRewardBK = GameObject.Find("UI Root (2D) SelectEquipCard").transform.FindChild("Camera/Anchor/Panel/SelectEquipCard/ShowLable/3Card/1CardItem/Bak_Sprite ");
            AtlRewardBK = tRewardBK.GetComponent<UISprite>().atlas;
        }
        
		for(int i=0;i<5;i++)
		{
            ((GameObject)_rewardShow[i]).GetComponent<BoxCollider>().enabled = true;
            if (AtlRewardBK != null)
            {
                ((GameObject)_rewardShow[i]).transform.FindChild("Background").GetComponent<UISprite>().atlas = AtlRewardBK;
                ((GameObject)_rewardShow[i]).transform.FindChild("Background").GetComponent<UISprite>().spriteName = "1100292001";
            }
			((GameObject)_rewardShow[i]).transform.FindChild("icon").GetComponent<UISprite>().spriteName = "null";
            ((GameObject)_rewardShow[i]).transform.FindChild("icon").transform.localScale = new Vector3(0, 0, 0);
			((GameObject)_rewardShow[i]).transform.FindChild("Label").GetComponent<UILabel>().text = string.Empty;
			((GameObject)_rewardShow[i]).transform.FindChild("Select").GetComponent<UISprite>().spriteName = "null";
			((GameObject)_rewardShow[i]).transform.FindChild("Select").localScale = new Vector3(0,0,0);
		} 
	}
	
	public static void openCardShow(int index)
	{

		_isRxtractReward = true;
        float _width,_height;
        
		// sort must run before the loop so each slot shows its swapped package; it reads
		// _cardIndex, which is set on click.
		sort();
		
        GameObject _GetReward = GameObject.Find("UI EveryLogin").transform.FindChild("Camera/Anchor/Panel/ButtonGetReward").gameObject;
        GameObject _GetRewardLable = _GetReward.transform.FindChild("Label").gameObject;
        _GetRewardLable.GetComponent<UILabel>().text = StaticTableData.GetTips(101037.ToString());
		for(int i=0;i<5;i++)
		{
            ((GameObject)_rewardShow[i]).GetComponent<BoxCollider>().enabled = false;
			// backIds 1104000010 and 1104000009 get fixed PackageBottom art with the BigDiamond or
			// MapGold icon; any other backId takes its ImageID from the item table.
			if(_giftPackage[i].backId ==1104000010 )
			{
                tRewardBK = null;
                if (tRewardBK == null)
                {
					tRewardBK = _GetReward.transform.FindChild("Background");
                    AtlRewardBK = tRewardBK.GetComponent<UISprite>().atlas;
                }

                if (AtlRewardBK != null)
                {
                    ((GameObject)_rewardShow[i]).transform.FindChild("Background").GetComponent<UISprite>().atlas = AtlRewardBK;
                }
                ((GameObject)_rewardShow[i]).transform.FindChild("Background").GetComponent<UISprite>().spriteName = "PackageBottom";
                ((GameObject)_rewardShow[i]).transform.FindChild("icon").GetComponent<UISprite>().spriteName = "BigDiamond";
                // NGUI sprites here are sized through scale, so the icon's scale is set to the
                // sprite's inner pixel size, undoing the zero scale from resetCardShow.
                _width = ((GameObject)_rewardShow[i]).transform.FindChild("icon").GetComponent<UISprite>().sprite.inner.width;
                _height = ((GameObject)_rewardShow[i]).transform.FindChild("icon").GetComponent<UISprite>().sprite.inner.height;
                ((GameObject)_rewardShow[i]).transform.FindChild("icon").transform.localScale = new Vector3(_width, _height, 0);

			}else if(_giftPackage[i].backId==1104000009){

                tRewardBK = null;
                if (tRewardBK == null)
				{
					tRewardBK = GameObject.Find("UI EveryLogin").transform.FindChild("Camera/Anchor/Panel/ButtonGetReward/Background");
                    AtlRewardBK = tRewardBK.GetComponent<UISprite>().atlas;
                }

                if (AtlRewardBK != null)
                {
                    ((GameObject)_rewardShow[i]).transform.FindChild("Background").GetComponent<UISprite>().atlas = AtlRewardBK;
                }

                ((GameObject)_rewardShow[i]).transform.FindChild("Background").GetComponent<UISprite>().spriteName = "PackageBottom";
                ((GameObject)_rewardShow[i]).transform.FindChild("icon").GetComponent<UISprite>().spriteName = "MapGold";
                _width = ((GameObject)_rewardShow[i]).transform.FindChild("icon").GetComponent<UISprite>().sprite.inner.width;
                _height = ((GameObject)_rewardShow[i]).transform.FindChild("icon").GetComponent<UISprite>().sprite.inner.height;
                ((GameObject)_rewardShow[i]).transform.FindChild("icon").localScale = new Vector3(_width, _height, 0);

			}else{

                // 换包装

                tRewardBK = null;
                if (tRewardBK == null)
                {
                    // Uses the atlas of card00 on the "UI TASK" panel, so that panel must be
                    // present in the scene.
                    tRewardBK = GameObject.Find("UI TASK").transform.FindChild("Camera/Anchor/Panel/card00");
                    AtlRewardBK = tRewardBK.GetComponent<UISprite>().atlas;
                }
                if (AtlRewardBK != null)
                {
                    ((GameObject)_rewardShow[i]).transform.FindChild("Background").GetComponent<UISprite>().atlas = AtlRewardBK;
                }
                ((GameObject)_rewardShow[i]).transform.FindChild("Background").localPosition = new Vector3(0, 0, -20);
				((GameObject)_rewardShow[i]).transform.FindChild("Background").GetComponent<UISprite>().spriteName =StaticTableData.Get_Item_ForKey(System.Convert.ToInt32(_giftPackage[i].backId.ToString())+"").Get_StrValue_ForKey("ImageID") ;
			}

			// A count of zero or less leaves the label empty, as resetCardShow set it.
			if(_giftPackage[i].num > 0){
				((GameObject)_rewardShow[i]).transform.FindChild("Label").GetComponent<UILabel>().text = "X"+_giftPackage[i].num;
			}
		}
		((GameObject)_rewardShow[index]).transform.FindChild("Select").GetComponent<UISprite>().spriteName = "MapChosen";
        // Marks the slot given by index with MapChosen at the sprite's native size.
        _width = ((GameObject)_rewardShow[index]).transform.FindChild("Select").GetComponent<UISprite>().sprite.inner.width;
        _height = ((GameObject)_rewardShow[index]).transform.FindChild("Select").GetComponent<UISprite>().sprite.inner.height;
        ((GameObject)_rewardShow[index]).transform.FindChild("Select").localScale = new Vector3(_width, _height, 0);
        
	}
	
	public static void closeCamera()
	{
        // closeCamera and openCamera hide and show the whole gift panel by switching its camera
        // object.
        _cameraGift.active = false;
	}
	
	public static void openCamera()
	{
        _cameraGift.active = true;
	}


}
