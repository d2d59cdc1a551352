/*
 * Five-box demon picker. Start and InitSelectTreasureScript close every box and enable its button.
 * OpenChooseCard opens the picked box, shows its reward as a negative amount and plays its effect.
 * OpenOtherCard opens the other boxes with the visible rewards and disables their buttons.
 */
using UnityEngine;

public class SelectDeTreasure : SelectBace {
	
	public	TreasureCard_Script[]	TreasureCardScriptS = new TreasureCard_Script[5];
	public	SelectCard_btn_Script[]	SelectBtnScript = new SelectCard_btn_Script[5];
	public GameObject[] boxDemonEff = new GameObject[5];
	void Start () {
		for(int i = 0; i < SelectBtnScript.Length; i++){
			TreasureCardScriptS[i].OpenDeCard(false);
			SelectBtnScript[i].collider.enabled = true;
			SelectBtnScript[i].SelectCardScript = this;
		}
	}
	
	public	void	InitSelectTreasureScript() {
		for(int i = 0; i < TreasureCardScriptS.Length; i++){
			SelectBtnScript[i].collider.enabled = true;
			boxDemonEff[i].SetActiveRecursively(false);
			TreasureCardScriptS[i].OpenDeCard(false);
		}
	}
	
	//	--------------------------------------------------------------------------------------------
	//	FUNCTION:选中金币/钻石
	public override void OpenChooseCard(int Index) {
		TreasureCardScriptS[Index].OpenDeCard(true);
		// A reward of 300 is shown as -300.
		TreasureCardScriptS[Index].Count.text =  "-" + GameData.getGainReward().ToString();
		boxDemonEff[Index].SetActiveRecursively(true);
	}
	
	//	--------------------------------------------------------------------------------------------
	//	FUNCTION:显示可见奖励为金币/钻石
	public override void OpenOtherCard(int Index) {
		for(int i = 0; i < TreasureCardScriptS.Length; i++){
			if(i == Index) continue;
			TreasureCardScriptS[i].Count.text  = "-" + GameData.getGainRewardSee().ToString();
			TreasureCardScriptS[i].OpenDeCard(true);
			// The picked box keeps its collider on, so clicking it again reaches the close branch
			// of SelectCard_btn_Script.
			SelectBtnScript[i].collider.enabled = false;
		}
	}
}
