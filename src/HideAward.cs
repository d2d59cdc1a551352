/*
 * A click asks MissionUIManager's single instance to hide the award.
 */
using UnityEngine;

public class HideAward : MonoBehaviour 
{	
	void OnClick()
	{
		MissionUIManager.GetInstance().HideAward();
	}
}
