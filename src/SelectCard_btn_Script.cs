/*
 * Handles clicks on a picker's cards and on its close button, using the static flag in SelectBace
 * to tell picking from closing. A first card click sends the request that matches the picker's
 * type. decordeSever later reveals the cards on the picker and index stored in the static fields.
 */
using UnityEngine;

public class SelectCard_btn_Script : MonoBehaviour {
	
	public	int	Index;
	
	public	UILabel	lCueWords;
	public	SelectBace SelectCardScript;
	public	static int _index;
	public	static SelectBace _curSelectScript;
	void	OnClick() {
		
		if(gameObject.name == "closeBtn"){
			if(SelectBace.isCloseSelectCardBtn){
				SelectBace.isCloseSelectCardBtn = false;
				CloseThis();
			}
		}else{
			if(!SelectBace.isCloseSelectCardBtn){
				_index = Index;
				_curSelectScript = SelectCardScript;
				// GetType().ToString() gives the full type name, which matches these strings
				// because the picker classes have no namespace; an unmatched type sends nothing
				// and leaves the flag clear.
				if((SelectCardScript.GetType()).ToString() == "SelectTreasure_Script"){
					MapMsgLogic.Get().sendChanceMoneyMsg();	//  发送礼盒消息
					SelectBace.isCloseSelectCardBtn = true;
				}else if((SelectCardScript.GetType()).ToString() == "SelectEquipCard_Script"){
					MapMsgLogic.Get().sendChanceEquipMsg();	//  发送装备消息
					SelectBace.isCloseSelectCardBtn = true;
				}else if((SelectCardScript.GetType()).ToString() == "SelectItem_Script"){
					MapMsgLogic.Get().sendChanceItemMsg();	//  发送物品消息
					SelectBace.isCloseSelectCardBtn = true;
				}else if((SelectCardScript.GetType()).ToString() == "SelectDeTreasure"){
					MapMsgLogic.Get().sendChanceDEMoneyMsg();	//  发送魔王礼包的消息
					SelectBace.isCloseSelectCardBtn = true;
				}
			lCueWords.text = StaticTableData.GetTips("101037");
			}else{
				SelectBace.isCloseSelectCardBtn = false;
				CloseThis();
			}
		}
	}
	
	public static void decordeSever(){//这里应该是拆协议，但是服务端直接发的，那就不拆了，直接调
		_curSelectScript.OpenChooseCard(_index);
		_curSelectScript.OpenOtherCard(_index);
	}

	public	void	CleanAllData() {
		string tips = StaticTableData.GetTips(101033);
	}
	
	public void CloseThis() {
		GameManager.CloseNowUI();
		// A bag count of exactly 100 and a count from 91 to 99 pick different tips; a count of 90
		// or fewer changes nothing.
		if(Bag.GetBagInstance().Get_AList_EquipBag(ENUM_EquipType.All).Count == 100){
			//装备打开，换名字并设定时间
			GEquipDraw.ChangeState(StaticTableData.GetTips("104066"));
		}
		if(Bag.GetBagInstance().Get_AList_EquipBag(ENUM_EquipType.All).Count > 90 && Bag.GetBagInstance().Get_AList_EquipBag(ENUM_EquipType.All).Count < 100){
			Debug.Log("success get equip");
			//装备打开，换名字并设定时间
			GEquipDraw.ChangeState(StaticTableData.GetTips("104067"));
		}
	}
}
