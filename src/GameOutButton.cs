/*
 * Handles button releases on the leave-game and daily-gift panels, choosing the action by the
 * GameObject's name and coordinating through static flags.
 */
using UnityEngine;

public class GameOutButton : ButtonParent
{
	public override void myPress (bool isPress)
	{
		
		if (!isPress) {
			if (gameObject.name == "ButtonResure") {
				GameOutUIManager._cameraGame.active = false;
				GameOutUIManager._isopen=false;
				GameManager.CloseNowUI();
				LoginMsgLogic.Get().sendExpGainMsg();
			}
			if (gameObject.name.Contains("RewardShow")) {
				
				LoginGiftManager.isChooseReward = true;
				// "RewardShow" is ten characters long, so "RewardShow3" yields slot index 3.
				int index = System.Convert.ToInt32(gameObject.name.Substring(10));
				LoginGiftManager.setCardShow(index);

				LoginMsgLogic.Get().sendExtractRewardMsg();
			}
			if (gameObject.name == "ButtonGetReward") {
				// openCardShow sets _isRxtractReward, so the claim message is sent only after the
				// cards are revealed.
				if(LoginGiftManager.isChooseReward){
					if(LoginGiftManager._isRxtractReward){
						LoginMsgLogic.Get().sendGetRewardMsg();
					}
					
					// _isopen is set by openOutGame and cleared by ButtonResure; when it is set,
					// the leave-game window is reopened after the claim.
					if(GameOutUIManager._isopen){
						GameManager.CloseNowUI();
						GameManager.OpenUI(UiType.LeavelGaming);
						LoginGiftManager.isChooseReward = false;
					}else{
						GameManager.CloseNowUI();
						LoginGiftManager.isChooseReward = false;
					}
					
				}
				 
			}

			// 领奖励后的收集箱界面
			if (gameObject.name == "ButtonXEveryBak")
			{
				LoginGiftManager.closeCamera();
				GameManager.CloseNowUI();
			}
		}
	}
}
