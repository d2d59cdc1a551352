/*
 * Opens the skill composing panel only when building activity "109001" is present; otherwise it
 * shows a tip.
 */
using UnityEngine;

public class BtnOpenComposing : MonoBehaviour {
	
	private void OnClick()
	{
		if(MapWorldManage.buildingActivity.ContainsKey("109001"))
		{
			ActorUIManager.openComSkillPanel();
		}
		else
		{
			TipsManager.openMidTip(StaticTableData.GetTips("101053"),string.Empty);
		}
	}
}
