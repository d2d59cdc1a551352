/*
 * Closes the current UI through GameManager on press-down and ignores the release.
 */
using	UnityEngine;

public class	ButtonCloseUI : MonoBehaviour {
	
	//	--------------------------------------------------------------------------------------------
	//	FUNCTION:关闭当前UI
	protected	void	OnPress(bool b) {
		if(b) {
			GameManager.CloseNowUI();
		}
	}
}
