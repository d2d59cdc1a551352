/*
 * Holds static references to the card plant UI, which initPlantObject finds once; it must run
 * before any other call. setPlantValue writes an equipment card's name, price, sprite and main
 * stat into the success labels, and the open and close methods toggle panels stored in mPlant.
 */
using UnityEngine;
using System.Collections;

public class PlantUIManager
{
	public static Hashtable	mPlant = new Hashtable();//0-plant panel 1-success 
	
	public static Hashtable mPlantCardInfo = new Hashtable();//0-atk/def 1-key 2-name 3-price 4-picture
	
	public static void initPlantObject()
	{
		GameObject PlantUI = GameObject.Find("UI CardPlant");
	
		GameObject Camera = PlantUI.transform.FindChild("Camera").gameObject;
		
		GameObject Anchor = Camera.transform.FindChild("Anchor").gameObject;
		
		GameObject PlantPanel = Anchor.transform.FindChild("Panel").gameObject;
		
		GameObject SuccessFinish = Anchor.transform.FindChild("SuccessFinish").gameObject;

		GameObject gongfang_tx = Anchor.transform.FindChild("gongfang_tx").gameObject;
		
		GameObject Up = SuccessFinish.transform.FindChild("AnyKeyCardPlant").gameObject;
		
		Up.AddComponent<PlantUIButton>();
		
		// mPlant also gets index 2, the gongfang_tx object, which openSuccessPlane activates.
		mPlant[0] = PlantPanel;
		
		mPlant[1] = SuccessFinish;
		
		mPlant[2] = gongfang_tx;
		
		GameObject Info = SuccessFinish.transform.FindChild("Info").gameObject;
		
		// Index 1 is the stat name label under InfoFlag. Indexes 0, 2, 3 and 4 come from Info, and
		// 4 is a sprite rather than a label, so callers must cast to match.
		mPlantCardInfo[0] = Info.transform.FindChild("atk").gameObject.GetComponent<UILabel>();
		
		GameObject InfoFlag = SuccessFinish.transform.FindChild("InfoFlag").gameObject;
		
		mPlantCardInfo[1] = InfoFlag.transform.FindChild("atk").gameObject.GetComponent<UILabel>();
		
		mPlantCardInfo[2] = Info.transform.FindChild("name").gameObject.GetComponent<UILabel>();
		
		mPlantCardInfo[3] = Info.transform.FindChild("price").gameObject.GetComponent<UILabel>();

		mPlantCardInfo[4] = Info.transform.FindChild("eid").gameObject.GetComponent<UISprite>();

		GameObject otherBack0 = PlantPanel.transform.FindChild("tag2").gameObject;
		GameObject otherBack1 = PlantPanel.transform.FindChild("tag3").gameObject;
		if(otherBack0 != null)
			otherBack0.active = false;
		if(otherBack1 != null)
			otherBack1.active = false;
		
	}
	
	public static void setPlantValue(EquipCard aEquip)
	{
		((UILabel)mPlantCardInfo[2]).text = aEquip.Get_string_Name();
		
		((UILabel)mPlantCardInfo[3]).text = aEquip.Get_int_Value().ToString();

		((UISprite)mPlantCardInfo[4]).spriteName = aEquip.Get_string_HID();
		
		// These checks are not exclusive: each later positive total overwrites the labels, so
		// speed wins over max HP, max HP over defense and defense over attack. An item with all
		// four at zero leaves the previous card's stat.
		if(aEquip.Get_int_SumAtk()>0 ){
					
			((UILabel)mPlantCardInfo[1]).text = StaticTableData.GetTips(104009.ToString());
			
			((UILabel)mPlantCardInfo[0]).text = aEquip.Get_int_Atk().ToString();
			
		}
		if(aEquip.Get_int_SumDef()>0){
			
						
			((UILabel)mPlantCardInfo[1]).text = StaticTableData.GetTips(104013.ToString());
				
			((UILabel)mPlantCardInfo[0]).text = aEquip.Get_int_Def().ToString();
				
						
		}
		
		if(aEquip.Get_int_SumMaxHp()>0){
			
						
			((UILabel)mPlantCardInfo[1]).text = StaticTableData.GetTips(104007.ToString());
				
			((UILabel)mPlantCardInfo[0]).text = aEquip.Get_int_SumMaxHp().ToString();
				
						
		}
		
		if(aEquip.Get_int_SumSpeed()>0){
			
						
			((UILabel)mPlantCardInfo[1]).text = StaticTableData.GetTips(104015.ToString());
				
			((UILabel)mPlantCardInfo[0]).text = aEquip.Get_int_SumSpeed().ToString();
				
						
		}
		
	}
	
	public static void closeSuccessPlane()
	{
		GameObject SuccessPlane = (GameObject)mPlant[1];
		
		SuccessPlane.SetActiveRecursively(false);
	}
	
	public static void openSuccessPlane()
	{
		GameObject SuccessPlane =  (GameObject)mPlant[2];
		
		SuccessPlane.SetActiveRecursively(true);
		
		// A bag of exactly 100 equipment items shows one tip, and 91 to 99 items show another. The
		// ranges do not overlap, so at most one popup starts, and 90 or fewer items show none.
		if(Bag.GetBagInstance().Get_AList_EquipBag(ENUM_EquipType.All).Count == 100)
		{
			GEquipDraw.ChangeState(StaticTableData.GetTips("104066"));
		}
		
		if(Bag.GetBagInstance().Get_AList_EquipBag(ENUM_EquipType.All).Count > 90 
			&& Bag.GetBagInstance().Get_AList_EquipBag(ENUM_EquipType.All).Count <100)
		{
			Debug.Log("success get equip");
			GEquipDraw.ChangeState(StaticTableData.GetTips("104067"));
		}
	}
	
}
