/*
 * Five-slot item picker. InitSelectItemScript resets every slot to a fixed placeholder sprite and
 * enables its button. OpenChooseCard shows the won item's image with a marker. OpenOtherCard shows
 * the images of the visible rewards and disables the other buttons.
 */
using UnityEngine;

public class SelectItem_Script : SelectBace {
	public	UISprite spPropChosen;
	public	UISprite[] SpriteS = new UISprite[5];
	public	SelectCard_btn_Script[]	SelectBtnScript = new SelectCard_btn_Script[5];
	void Start () {
		for(int i = 0; i < SelectBtnScript.Length; i++){
			SelectBtnScript[i].collider.enabled = true;
			SelectBtnScript[i].SelectCardScript = this;
		}
	}
	
	public	void	InitSelectItemScript() {
		for(int i = 0; i < SelectBtnScript.Length; i++){
			SpriteS[i].spriteName = "1100400999";
			SelectBtnScript[i].collider.enabled = true;
		}
		spPropChosen.gameObject.active = false;
	}
	
	//	--------------------------------------------------------------------------------------------
	//	FUNCTION:选中物品
	public override void OpenChooseCard(int Index) {
		// The reward id is turned into a string key, for example 2001 becomes "2001". The item row
		// for that key is looked up, and the row's ImageID value becomes the sprite name.
		SpriteS[Index].spriteName = StaticTableData.Get_Item_ForKey(System.Convert.ToInt32(GameData.getGainReward().ToString()) + "").Get_StrValue_ForKey("ImageID");
		// The marker follows the slot's parent and sits 8 units to its right.
		spPropChosen.transform.localPosition = new Vector3(SpriteS[Index].transform.parent.localPosition.x + 8, SpriteS[Index].transform.parent.localPosition.y, 0);
		spPropChosen.gameObject.active = true;
	}
	
	//	--------------------------------------------------------------------------------------------
	//	FUNCTION:显示之外的物品
	public override void OpenOtherCard(int Index) {
		for(int i = 0; i < SpriteS.Length; i++){
			if(i == Index) continue;
			SpriteS[i].spriteName = StaticTableData.Get_Item_ForKey(System.Convert.ToInt32(GameData.getGainRewardSee().ToString()) + "").Get_StrValue_ForKey("ImageID");
			SelectBtnScript[i].collider.enabled = false;
		}
	}
	
	void Update () {
		
	}
}
