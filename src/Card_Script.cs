/*
 * Drives the sprites of one equipment card. A card is either face-down, with its main sprite
 * hidden and its background swapped, or face-up. SetEquip calls ClearEquipData first, which hides
 * the stars and the equipped marker, and then puts the equipment's sprite on the card.
 */
using UnityEngine;

public class	Card_Script : MonoBehaviour {
	public UISprite		mainSprite;				//装备可显示的SPRITE
	public UISprite		bakSprite;				//背景SPRITE
	public UISprite		equiped;				//已装备物标识SPRITE
	public UISprite[]	starSpriteS = new UISprite[5];		//五个星星
	private EquipCard	m_Equip = null;
	public bool		bool_Open = true;
	
	// 调用此方法 来确实是否显示此图片背面
	public void Set_bool_Open(bool aOpen){
		bool_Open = aOpen;
		// Face-down hides the main sprite and swaps the background, while face-up only restores
		// the main sprite's alpha and leaves the background as it was.
		if(!bool_Open){
			mainSprite.alpha = 0;
			bakSprite.spriteName = "1100292001";
		}else{
			mainSprite.alpha = 1;

		}
	}
	
	//	--------------------------------------------------------------------------------------------
	//	FUNCTION:获得所有牌上装备
	public EquipCard		Get_EquipCard_Equip() {
		return (m_Equip);
	}
	
	//	--------------------------------------------------------------------------------------------
	//	FUNCTION:设置牌上装备
	public void SetEquip(EquipCard aEquip) {
		// Clearing first drops any earlier equipment, and a null aEquip then throws when its HID
		// is read.
		ClearEquipData();
		m_Equip = aEquip;
		mainSprite.spriteName = m_Equip.Get_string_HID();
		mainSprite.MakePixelPerfect();
	}

	//	--------------------------------------------------------------------------------------------
	//	FUNCTION:设置装备的装备状态
	//	NOTICE	:isEquiped = 是否是装备状态
	public void SetShowEquiped(bool isEquiped) {
	}
	
	//	--------------------------------------------------------------------------------------------
	//	FUNCTION:清理牌上全部装备数据
	public void ClearEquipData() {
		for	(int	i=0; i<5; i++) {
			starSpriteS[i].alpha = 0;
		}
		if(equiped != null) {
			equiped.alpha = 0;
		}
		m_Equip = null;
	}
}
