/*
 * Opens an item panel from the adventure toolbar and keeps its count label current. A click sets
 * the UseItem action, records the item count and activates the panel. It then picks which panel's
 * static init delegate to call by the panel object's name.
 */
using UnityEngine;

public class BtnUseItem : MonoBehaviour {
	
	public Adventure mAdventureU3D;
	public bool mIsOpenChildU3D;
	public GameObject mObjPanelSwitchU3D;
	public UILabel mLblCountU3D;
	public UILabel mLblCountNowU3D;
	public PropBagIdType mIDU3D;
	
	void Update(){
		// Runs every frame, so this label tracks the bag, while mLblCountU3D only holds the count
		// from the last click.
		mLblCountNowU3D.text = Bag.GetBagInstance().getCurPropNum(((int)mIDU3D).ToString()).ToString();
	}
	
	void OnClick() {
		mAdventureU3D.SetAction(AdventureAction.UseItem);
		mLblCountU3D.text = Bag.GetBagInstance().getCurPropNum(((int)mIDU3D).ToString()).ToString();
		// True activates the whole child tree; false turns on only the root object.
		if(mIsOpenChildU3D) {
			mObjPanelSwitchU3D.SetActiveRecursively(true);
		}
		else{
			mObjPanelSwitchU3D.active = true;	
		}
		//这里的Camera是神奇骰子面板的迷之名字，当用道具打开面板时，初始化数值。
		//其实，这个是触碰神奇骰子道具后，初始化代表道具面板文字的相关数据。
		if((BtnRollMagicDice.mInitDelgate != null) && mObjPanelSwitchU3D.name.Equals("Camera")){
			// Only set once BtnRollMagicDice.Start has run.
			BtnRollMagicDice.mInitDelgate();
		}
		//当用道具打开回复药水面板时，初始化药水数量
		if((BtnDrinkHealingPotion.nInitDelgate != null) && mObjPanelSwitchU3D.name.Equals("PanelHealingPotion")){
			BtnDrinkHealingPotion.nInitDelgate();
		}
		// Name matching is exact and case-sensitive, so a panel with any other name skips its
		// init.
		if((BtnGetAngelBlessing.mInitDelgate != null) && mObjPanelSwitchU3D.name.Equals("PanelAngelBlessing")){
			BtnGetAngelBlessing.mInitDelgate();
		}
	}
}
