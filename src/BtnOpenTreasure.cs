/*
 * Opens the tower UI as type 1 once the team level reaches the "TreasureOpen" config value.
 */
using UnityEngine;

public class BtnOpenTreasure : MonoBehaviour {
	
	private int levelLimit;
	
	void Start ()
	{
		// levelLimit stays 0 until Start runs, and a non-numeric config value makes Convert throw.
		levelLimit = System.Convert.ToInt32 (StaticTableData.Get_Config_ForKey("TreasureOpen").Get_StrValue_ForKey("Value"));
	}
	
	void OnClick ()
	{
		// The comparison is strict: with a limit of 20, level 19 gets the tip and level 20 opens
		// the UI.
		if(HeroTeam.Get().TeamLevel < levelLimit)
		{
			TipsManager.openMidTip(StaticTableData.GetTips("119010"), string.Empty);
		}
		else
		{
			EnableTower.GetInstance().type = 1;
			GameManager.OpenUI(UiType.Tower);
		}
	}
}
