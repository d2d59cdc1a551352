/*
 * On press-down, records which result screen was left, chosen by this GameObject's name, and then
 * goes back to the world map.
 */
using UnityEngine;

public class BtnComfirmResult : MonoBehaviour {

	void OnPress(bool isPress) 
	{
		if(isPress)
		{
			// Names other than the three listed leave _resultExitType unchanged.
			if( gameObject.name == "btnComposeSkill")
			{
				GameManager._resultExitType = 0;
			}
			else if( gameObject.name == "btnConscribeRole")
			{
				GameManager._resultExitType = 1;
			}
			else if( gameObject.name == "btnStrengthenEquip")
			{
				GameManager._resultExitType = 2;
			}
			
			GameManager.BackWorldMap();
		}
	}
}
