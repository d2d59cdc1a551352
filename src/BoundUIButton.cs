/*
 * Handles button releases for the bind and rename forms, dispatching on the GameObject's name. A
 * bind confirm sends through LoginMsgLogic only when BoundManager.checkBoundInfo returns 1 and
 * shows a tip for 0; codes 2 and 3 have already shown their own tip. Cancel buttons close their
 * form and reopen the settings UI.
 */
using UnityEngine;

public class BoundUIButton : ButtonParent {

	public override void myPress (bool isPress)
    {
		// Acts only on release.
		if (!isPress) 
		{
			if (name == "ButtonResureChange") 
			{
                int result = BoundManager.checkBoundInfo();
                if (result == 1)
                {
                    LoginMsgLogic.Get().sendBoundInfoMsg();
                }
                else if(result == 0)
                {
                    TipsManager.openTip(StaticTableData.GetTips(102014), null, null, null);
                }
			}
			else if (name == "ButtonCancelChange")
			{
                BoundManager.closeBoundInfo();
                GameManager.OpenUI(UiType.Setting);
			}
            else if (name == "ButtoncReName")
            {
                if (ReNameManager.getInstance().checkRenameInput() == 1)
                {
                    LoginMsgLogic.Get().sendChangeNameMsg();
                }
                
            }
            else if (name == "ButtoncRetureName")
            {
                ReNameManager.getInstance().closeRename();
                GameManager.OpenUI(UiType.Setting);
            }
            else if (name == "ButtonDiceName")
            {
                LoginMsgLogic.Get().sendRandNameMsg();
            }
		}


	}
}
