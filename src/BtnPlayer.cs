/*
 * Click handler that opens the player equipment UI.
 */
using UnityEngine;

public class BtnPlayer : MonoBehaviour {
	
	void OnClick ()
	{
		GameManager.OpenUI(UiType.PlayerEquip);
	}
}
