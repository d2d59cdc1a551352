/*
 * Shows a mid-screen notice with a fixed tip-table text when clicked.
 */
using UnityEngine;

public class BtnShowLockingNotice : MonoBehaviour {
	void OnClick() {
		TipsManager.openMidTip(StaticTableData.GetTips("101053"), "", null);
	}
}
