/*
 * On click, unless a tip is open, stores this button's Index and sends the equip-totem request.
 */
using UnityEngine;

public class	ETotem_btn : MonoBehaviour {
	public	int	Index;
	//	--------------------------------------------------------------------------------------------
	//	FUNCTION:控件点击回调
	void	OnClick() {
		if(TipsManager.isOpenTip()){
			return;
		}
		ETotemMsgLogic.Get().SendIndex = Index;
		ETotemMsgLogic.Get().SendEquipTotemMsg();
	}
}
