/*
 * Singleton entry point for the hiring screen. With an empty store list after login it only
 * requests the store list; otherwise it also requests the list, builds the UI objects and opens
 * the screen.
 */
using UnityEngine;

public class EngageManager {
	
	public static EngageManager _instance;
	
	public EngageManager(){
		
	}
	
	public static EngageManager getInstance(){
		if(_instance == null)
			_instance = new EngageManager();
		return _instance;
	}
	
	public void openEngageUI(){
		if(EngageData._storeList.Count == 0 && Waitting._isLoginSucc){
			EngageMsgLogic.Get().sendEngageStoreListMsg();
		}else{	
			EngageMsgLogic.Get().sendEngageStoreListMsg();
			EngageUIManager.initEngageUIObj();
			GameManager.OpenUI(UiType.EngageArmy);
		}
	}
}
