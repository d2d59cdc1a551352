/*
 * Opens the equipment UI, then selects the actor numbered by the inspector value mNumber.
 */
using UnityEngine;

public class BtnOtherRole : MonoBehaviour {
	
	public int mNumber;
	
	private void OnClick()
	{
		GameManager.OpenUI(UiType.PlayerEquip);
		ActorUIManager.setSelectActorInfo(mNumber);
	}
}
