/*
 * Five-card equipment picker. Start binds each card item's Card_Script, turns it face-down and
 * gives its button its index. OpenChooseCard shows the won equipment face-up with a marker on it.
 * OpenOtherCard shows the other cards from GameData.getEquipCardSee and locks their buttons.
 */
using UnityEngine;

public class SelectEquipCard_Script : SelectBace {
	public	UISprite spEquipChosen;
	public	GameObject[] CardItemS = new GameObject[5];
	public	Card_Script[]	CardScriptS = new Card_Script[5];
	public	SelectCard_btn_Script[]	SelectBtnScript = new SelectCard_btn_Script[5];
	void Start () {
		for(int i = 0; i < CardItemS.Length; i++){
			CardScriptS[i] = CardItemS[i].GetComponent<Card_Script>();
			CardScriptS[i].Set_bool_Open(false);
			SelectBtnScript[i].Index = i;
			SelectBtnScript[i].SelectCardScript = this;
		}
	}
	
	public	void	InitSelectEquipScript() {
		for(int i = 0; i < CardItemS.Length; i++){
			SelectBtnScript[i].collider.enabled = true;
			CardScriptS[i].Set_bool_Open(false);
		}
		spEquipChosen.gameObject.active = false;
	}
	
	//	--------------------------------------------------------------------------------------------
	//	FUNCTION:点中装备
	public override void OpenChooseCard(int Index) {
		CardScriptS[Index].SetEquip(GameData.getEquipCard());
		CardScriptS[Index].Set_bool_Open(true);
		// The marker sits 34 right and 18 up from the card: a card at (100, 50) puts it at (134,
		// 68, 0).
		spEquipChosen.transform.localPosition = new Vector3(CardItemS[Index].transform.localPosition.x + 34, CardItemS[Index].transform.localPosition.y + 18, 0);
		spEquipChosen.gameObject.active = true;
	}
	
	//	--------------------------------------------------------------------------------------------
	//	FUNCTION:反面显示之外的装备
	public override void OpenOtherCard(int Index) {
		for(int i = 0; i < CardScriptS.Length; i++){
			if(i == Index) continue;
			// SetEquip clears the card's stars and equipped marker before it takes the new
			// equipment.
			CardScriptS[i].SetEquip(GameData.getEquipCardSee());
			CardScriptS[i].Set_bool_Open(true);
			SelectBtnScript[i].collider.enabled = false;
		}
	}
}
