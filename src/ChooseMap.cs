/*
 * Turns a map-choice button ID into a map code and sends the enter-map message.
 */
using UnityEngine;

public class ChooseMap : MonoBehaviour {

	public string mapType;
	public void Choose(MapChooseButtonType a )
	{
        // Choose1 to Choose3 each call Set_Map with "001" to "003" before sendEnterMapMsg. Any
        // other ID sends nothing and only closes the current UI.
        switch(a)
        {
            case MapChooseButtonType.Choose1:
                GameData.Set_Map("001");
                MapMsgLogic.Get().sendEnterMapMsg();
                break;
            case MapChooseButtonType.Choose2:
                GameData.Set_Map("002");
                MapMsgLogic.Get().sendEnterMapMsg();
                break;
            case MapChooseButtonType.Choose3:
                GameData.Set_Map("003");
                MapMsgLogic.Get().sendEnterMapMsg();
                break;
            default:
                GameManager.CloseNowUI();
                break;
        }
	}
}
