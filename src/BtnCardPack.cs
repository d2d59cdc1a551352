/*
 * Opens the equipment UI on its item tab, then runs the page delegate if one is registered.
 */
using UnityEngine;

public class BtnCardPack : MonoBehaviour {
	
	//装备按钮按下执行的方法

	void OnClick ()
	{
		// Ignores the click while another panel is already open.
		if(ActorUIManager.isHasPanelOpen())
		{
			return;
		}
		
		GameManager.OpenUI(UiType.PlayerEquip);
		ActorUIManager.openItemTab();
		
		if(PageContents.mDelegatePage != null)
		{
			PageContents.mDelegatePage();
		}
	}
}
