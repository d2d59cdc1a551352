/*
 * Five-box gold or diamond picker. InitSelectTreasureScript chooses the mode, title and icon and
 * closes every box. initUIShow closes the boxes and hides their effects without changing the mode.
 * OpenChooseCard opens the picked box with GameData.getGainReward, and OpenOtherCard opens the
 * rest with getGainRewardSee and disables their buttons.
 */
using UnityEngine;

public class SelectTreasure_Script : SelectBace {
	public	UILabel UILabel_Title;
	public	TreasureCard_Script[]	TreasureCardScriptS = new TreasureCard_Script[5];
	public	SelectCard_btn_Script[]	SelectBtnScript = new SelectCard_btn_Script[5];
	public GameObject[] boxEff = new GameObject[5];
	/// <summary>
	/// Gold is the default mode, so Start shows the gold icon until InitSelectTreasureScript says
	/// otherwise.
	/// </summary>
	bool IsDiamond = false;
	int Money = 0;
	int Diamond = 0;
	void Start () {
		for(int i = 0; i < SelectBtnScript.Length; i++){
			TreasureCardScriptS[i].SetIsDiamond(IsDiamond);
			TreasureCardScriptS[i].OpenCard(false);
			SelectBtnScript[i].collider.enabled = true;
			SelectBtnScript[i].SelectCardScript = this;
		}
	}
	
	public void initUIShow(){	
		for(int i = 0; i < TreasureCardScriptS.Length; i++){
			TreasureCardScriptS[i].OpenCard(false);
			boxEff[i].SetActiveRecursively(false);
			SelectBtnScript[i].collider.enabled = true;
		}
	}
	
	public	void	InitSelectTreasureScript(bool aIsDiamond) {
		IsDiamond = aIsDiamond;
		if(IsDiamond){
			// Appending an empty string turns the numeric tip id into the string key that GetTips
			// is called with.
			UILabel_Title.text = StaticTableData.GetTips(101034 + "");
		}else{
			UILabel_Title.text = StaticTableData.GetTips(103033 + "");
		}
		for(int i = 0; i < TreasureCardScriptS.Length; i++){
			SelectBtnScript[i].collider.enabled = true;
			TreasureCardScriptS[i].SetIsDiamond(IsDiamond);
			TreasureCardScriptS[i].OpenCard(false);
		}
	}
	
	//	--------------------------------------------------------------------------------------------
	//	FUNCTION:选中金币/钻石
	public override void OpenChooseCard(int Index) {
		if(IsDiamond){
			Diamond = GameData.getGainReward();
			TreasureCardScriptS[Index].OpenCard(true);
			TreasureCardScriptS[Index].Count.text = Diamond.ToString();
		}else{
			// Only gold mode plays the box effect; diamond mode opens the box without it.
			boxEff[Index].SetActiveRecursively(true);
			Money = GameData.getGainReward();
			TreasureCardScriptS[Index].OpenCard(true);
			TreasureCardScriptS[Index].Count.text = Money.ToString();
		}
	}
	
	//	--------------------------------------------------------------------------------------------
	//	FUNCTION:显示可见奖励为金币/钻石
	public override void OpenOtherCard(int Index) {
		for(int i = 0; i < TreasureCardScriptS.Length; i++){
			if(i == Index) continue;
			if(IsDiamond){
				int SeeDiamond = GameData.getGainRewardSee();
				TreasureCardScriptS[i].Count.text = SeeDiamond.ToString();
			}else{
				int seeMoney = GameData.getGainRewardSee();
				TreasureCardScriptS[i].Count.text = seeMoney.ToString();
			}
			// Setting Count before OpenCard(true) works because only closing clears it.
			TreasureCardScriptS[i].OpenCard(true);
			SelectBtnScript[i].collider.enabled = false;
		}
	}
}
