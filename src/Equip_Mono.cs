/*
 * Shows one equipment card in a scrolling list. InitWithEquipCard fills the sprite, name, level
 * and one main stat, and Update toggles a child effect object every frame.
 */
using UnityEngine;

public class Equip_Mono : MonoBehaviour {
	
	private EquipCard Equip = null;
	
	public UISprite MainSprite = null;
	
	public UILabel Name = null;
	
	public UISprite Equiped = null;
	
	public UILabel EquipProp = null;
	
	public UILabel EquipPropValue = null;
	
	public UILabel EquipLv = null;
	
	// Use this for initialization
	public void InitWithEquipCard( EquipCard aEquip ) 
	{
		// A null card is ignored and the previous contents stay. Update keeps acting on the
		// earlier card or, if there was none, does nothing.
		if( aEquip == null )
			return ;
		Equip = aEquip;	
		MainSprite.spriteName =	Equip.Get_string_HID();
		Name.text = Equip.Get_string_Name();
		
		// Only the first positive total among attack, defense, max HP and speed is shown. For
		// attack and defense the card's own value is shown rather than the total. If all four are
		// zero, the three labels keep their old text.
		if( Equip.Get_int_SumAtk() > 0  )
		{
			EquipProp.text = StaticTableData.GetTips( "104009" );
			EquipPropValue.text = Equip.Get_int_Atk().ToString();
			EquipLv.text = Equip.Get_int_Level().ToString();
		}
		else if( Equip.Get_int_SumDef() > 0 )
		{
			EquipProp.text = StaticTableData.GetTips( "104013" );
			EquipPropValue.text = Equip.Get_int_Def().ToString();
			EquipLv.text = Equip.Get_int_Level().ToString();
		}
		else if( Equip.Get_int_SumMaxHp() > 0 )
		{
			EquipProp.text = StaticTableData.GetTips( "104006" );
			EquipPropValue.text = Equip.Get_int_SumMaxHp().ToString();
			EquipLv.text = Equip.Get_int_Level().ToString();
		}
		else if( Equip.Get_int_SumSpeed() > 0 )
		{
			EquipProp.text = StaticTableData.GetTips( "104015" );
			EquipPropValue.text = Equip.Get_int_SumSpeed().ToString();
			EquipLv.text = Equip.Get_int_Level().ToString();
		}
		
		if( Equip.fid != 0 )
		{
			Equiped.alpha = 1.0f;
		}
		else
		{
			Equiped.alpha = 0.0f;
		}
	}
	
	void Update()
	{
		if(Equip == null)
		{
			return ;
		}
		
		// The effect child is on only when the item's x plus its parent's x lies strictly between
		// -260 and 250 and the quality is Yellow; otherwise it is turned off.
		if( gameObject.transform.localPosition.x + gameObject.transform.parent.localPosition.x > -260 )
		{
			if( gameObject.transform.localPosition.x + gameObject.transform.parent.localPosition.x < 250 )
			{
				
				
				if( Equip.Get_enum_Quality() == ENUM_Quality.Yellow )
				{
					gameObject.transform.FindChild( "1400100078" ).gameObject.SetActiveRecursively( true );
				}
				else
				{
					gameObject.transform.FindChild( "1400100078" ).gameObject.SetActiveRecursively( false );
				}			
				return ;
			}
		}
		gameObject.transform.FindChild( "1400100078" ).gameObject.SetActiveRecursively( false );
	}
	
}
