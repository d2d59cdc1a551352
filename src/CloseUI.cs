/*
 * Closes the current UI on click unless a tip is showing.
 */
using UnityEngine;

public class	CloseUI : MonoBehaviour {
	void	OnClick() {
		if(TipsManager.isOpenTip()){
			return;
		}
		GameManager.CloseNowUI();
	}
}
