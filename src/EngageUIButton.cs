/*
 * Handles the hiring screen's buttons by GameObject name. Each frame, Update sets the labels of
 * slot buttons named "as<n>" from the current tab and the hero's army flag. On release, myPress
 * routes by name to a refresh, a tab switch, a hire, a fire or join, a leave, or closing the
 * screen. Actions store the chosen slot in EngageData or ActorUIManager before sending the message
 * through EngageMsgLogic.
 */
using UnityEngine;

public class EngageUIButton : ButtonParent {
	
	public EngageUIButton(){
		
	}
	
	void Update(){
		switch(EngageUIManager._curTab){
		case 0:
			if(EngageData._engageList.Count > 0 && gameObject.name.Contains("as")){
				// The slot number follows the two-letter prefix, so "as3" gives 3.
				int index = System.Convert.ToInt32(gameObject.name.Substring(2));
				if(EngageData.getInstance()._keys[index] == string.Empty || EngageData.getInstance()._keys[index] == null)
					return;
				// Only the store tab checks that the slot is within the hired count before it
				// looks up the hero.
				if(index < EngageData._engageList.Count)
					if(!((EngageActor)EngageData._engageList[EngageData.getInstance()._keys[index]])._isInArmy){
					transform.FindChild("Label").gameObject.GetComponent<UILabel>().text = StaticTableData.GetTips(101021.ToString());
				}else{
					transform.FindChild("Label").gameObject.GetComponent<UILabel>().text = StaticTableData.GetTips(101022.ToString());
				}
			}
			break;
		case 1:
			if(EngageData._engageList.Count > 0 && gameObject.name.Contains("as")){
				int index = System.Convert.ToInt32(gameObject.name.Substring(2));
				// A slot with no hero keeps its old label.
				if(EngageData.getInstance()._keys[index] == string.Empty || EngageData.getInstance()._keys[index] == null)
					return;
				if(!((EngageActor)EngageData._engageList[EngageData.getInstance()._keys[index]])._isInArmy){
					transform.FindChild("Label").gameObject.GetComponent<UILabel>().text = StaticTableData.GetTips(101032.ToString());
				}else{
					transform.FindChild("Label").gameObject.GetComponent<UILabel>().text = StaticTableData.GetTips(101022.ToString());
				}
			}
			break;
		}
	}
	
	/// <summary>
	/// Acts only on release, so a press-down does nothing.
	/// </summary>
	public override void myPress(bool isPress){
		if(!isPress){
			if(gameObject.name == "EButtonUpdate"){
				Debug.Log(EngageData.getInstance()._updateEngageListDelayTime);
				EngageMsgLogic.Get().sendEngageFlashCardMsg();
			}else if(gameObject.name == "EngageList"){
				EngageUIManager.setTabShow(1);
			}else if(gameObject.name == "EngageStore"){
				EngageUIManager.setTabShow(0);
			}else if(gameObject.name.Contains("Button_Buy")){
				Debug.Log("click buy_btn + " + gameObject.name);
				// "Button_Buy" is ten characters long, so the single character at position 10 is
				// the slot, e.g. "Button_Buy2" gives 2.
				int index = System.Convert.ToInt32(gameObject.name.Substring(10,1));
				Debug.Log("Convert.ToInt32 (gameObject.name.Substring (10,1)) is " + System.Convert.ToInt32(gameObject.name.Substring(10,1)));
				keyToEngageStoreList(index);
			}else if(gameObject.name.Contains("as")){
				int index = System.Convert.ToInt32(gameObject.name.Substring(2));
				keyToEngageList(index);
			}else if(gameObject.name.Contains("leaverArmy")){
				// "leaverArmy" is also ten characters, so the rest of the name is the army slot.
				int index = System.Convert.ToInt32(gameObject.name.Substring(10));
				keyToArmyList(index);
			}else if(gameObject.name == "ButtonXhireshop1"){
				// Resets _resultExitType to -1 before closing, whatever its earlier value.
				if(GameManager._resultExitType != -1){
					GameManager._resultExitType = -1;
				}
				((GameObject)EngageUIManager._cameraManager[0]).active = false;
				GameManager.CloseNowUI();
			}
		}
	}
	
	/// <summary>
	/// Refreshes straight away if the diamonds cover Util._goldConvert; otherwise it shows a tip
	/// whose confirm button leads to the store.
	/// </summary>
	public void resureUseGoldRefresh(){
		if(Bag.GetBagInstance().Get_int_Diamond() >= Util._goldConvert){
			EngageMsgLogic.Get().sendEngageFlashCardMsg();
		}else{
			TipsManager.openTip(StaticTableData.GetTips(110011.ToString()), string.Empty, (TipsManager.ButtonSubmit)this.resureStoreGold, null);
		}
		
	}
	
	/// <summary>
	/// Hides camera 0 and closes the current UI before opening the store.
	/// </summary>
	public void resureStoreGold(){
		((GameObject)EngageUIManager._cameraManager[0]).active = false;
		GameManager.CloseNowUI();
		StoreManager.getInstance().openStore(-1);
	}
	
	private void keyToEngageStoreList(int index){
		int tabIndex = EngageUIManager._curTab;
		switch (tabIndex){
		case 0:
			// Hiring is refused once the hired count reaches engageMax. The slot is saved in
			// _curStoreIndex before the request is sent.
			if(EngageData._engageList.Count < EngageData.getInstance().engageMax){
				EngageData.getInstance()._curStoreIndex = index;
				EngageMsgLogic.Get().sendEngageHireMsg("1");
			}else{
				TipsManager.openMidTip(StaticTableData.GetTips(110008.ToString()), string.Empty, null);
			}
			break;
		}
	}
	
	public void resureBuyByGold(){
		// Sends the hire only; a reply of code 5 (too few diamonds) offers the store.
		EngageMsgLogic.Get().sendEngageHireMsg("1");
	}
	
	private void keyToEngageList(int index){
		switch(EngageUIManager._curTab){
		case 0:
			// On the store tab, tapping a hired hero who is not in the army asks for confirmation.
			// The confirm button calls ensureUnengage; army members get no response.
			if(!((EngageActor)EngageData._engageList[EngageData.getInstance()._keys[index]])._isInArmy){
				ActorUIManager.mSelectEngageIndex = index;
				TipsManager.openTip(StaticTableData.GetTips(110009.ToString()) + ((EngageActor)EngageData._engageList[EngageData.getInstance()._keys[index]])._name + StaticTableData.GetTips(110010.ToString()), string.Empty, (TipsManager.ButtonSubmit)this.ensureUnengage, null);
			}
			break;
		case 1:
			// On the list tab, a hero joins only if not already in the army and the army is below
			// engageMax.
			if(!((EngageActor)EngageData._engageList[EngageData.getInstance()._keys[index]])._isInArmy && !EngageData.getInstance().isArmyFull()){
				ActorUIManager.mSelectEngageIndex = index;
				EngageMsgLogic.Get().sendEngageJoinTeamMsg();
			}
			break;
		}
	}
	
	private void keyToArmyList(int index){
		// The army slot is stored before the leave request so it is known when the request is
		// handled.
		EngageData.getInstance()._curArmyIndex = index;
		EngageMsgLogic.Get().sendEngageLeaveTeamMsg();
	}
	
	private void ensureUnengage(){
		EngageMsgLogic.Get().sendEngageFireMsg();
	}
}
