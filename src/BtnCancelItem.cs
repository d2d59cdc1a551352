/*
 * On press-down, puts the adventure back on standby and hides this button's parent panel with all
 * its children.
 */
using UnityEngine;

public class BtnCancelItem : MonoBehaviour {

	public Adventure mAdventureU3D;
	
	void OnPress(bool isPress)
	{
		if(isPress)
		{		
			mAdventureU3D.SetAction(AdventureAction.StandBy);
			
			gameObject.transform.parent.gameObject.SetActiveRecursively(false);
		}
	}
}
