/*
 * Singleton that registers, sends and handles the totem equip message. Callers set SendIndex
 * before sending; EquipTotemMsg puts it in the body as "type", and a success reply uses it to
 * update the matching slot in TotemUIManager. Reply code 1 shows a tip, and code 3 shows a tip
 * whose callback leads to the shop.
 */
using UnityEngine;
using LitJson;

/// <summary>
/// 徽记逻辑类
/// </summary>
public class ETotemMsgLogic 
{
	/// <summary>
	/// One-based slot number; the success handler reads index SendIndex - 1, so a value of 0 would
	/// be out of range.
	/// </summary>
	public int SendIndex = 0;

	private static ETotemMsgLogic _instance;
	
	
	/// <summary>
	/// 创建徽记实例
	/// </summary>
	public ETotemMsgLogic ()
	{
	}
	
	/// <summary>
	/// 获取徽记管理实例
	/// </summary>
	public static ETotemMsgLogic Get ()
	{
		// Created on first call, after which every caller shares the one instance.
		if (_instance == null) {
			_instance = new ETotemMsgLogic ();
		}
		return _instance;
	}
	
	/// <summary>
	/// 注册徽记相关的消息
	/// </summary>
	public void regMsg ()
	{
		EquipTotemMsg temp_EquipTotemMsg = new EquipTotemMsg ();
		// Registers a prototype keyed by its message id as a string.
		MyNetMsg.Get ().m_MsgFac.Add (temp_EquipTotemMsg.m_ID.ToString (), temp_EquipTotemMsg);

	}
	
	/// <summary>
	/// 发送装备消息
	/// </summary>
	public bool SendEquipTotemMsg ()
	{
		EquipTotemMsg temp_EquipTotemMsg = new EquipTotemMsg ();
		return temp_EquipTotemMsg.Send ();
	}
	
	/// <summary>
	/// 接受装备消息
	/// </summary>
	public void RecvEquipTotemMsg (string strData)
	{
		Debug.Log ("RecvEquipTotemMsg~~~~~~~~~~~~~");
		Debug.Log (strData);
		int mCode = JsonForIOS.GetInt32 (strData, "code");
		string equip_id = JsonForIOS.GetValue (strData, "equip_id");
		// Code 0 shows the new equip card and, for slot SendIndex, hides the label and shows the
		// icon and price; for example, SendIndex 2 updates entry 1 of each array.
		if (mCode == 0) {
			EquipCard cCard = EquipCard.CreatEquipCard (equip_id, 1);
			PlantUIManager.openSuccessPlane ();
			PlantUIManager.setPlantValue (cCard);

			TotemUIManager.objLabel[Get().SendIndex - 1].SetActiveRecursively(false);
			TotemUIManager.objIcon[Get().SendIndex - 1].SetActiveRecursively(true);
			TotemUIManager.objPrice[Get().SendIndex - 1].SetActiveRecursively(true);
		} 
		if (mCode == 1) {
			TipsManager.openMidTip (StaticTableData.GetTips (104064.ToString ()), string.Empty, null);
		}
		// Code 3 offers the shop through resureStoreGold; codes other than 0, 1 and 3 show
		// nothing.
		if(mCode == 3){
			TipsManager.openTip (StaticTableData.GetTips (110011.ToString ()), string.Empty, resureStoreGold);
		}
	}

	public void resureStoreGold(){
		// The current UI is closed before the shop opens.
		GameManager.CloseNowUI ();
		GameManager.ShowShop (-1);
	}
}
