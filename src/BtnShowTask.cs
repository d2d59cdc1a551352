/*
 * Shows the accepted-task count every frame; a click opens the adventure task list and sets the
 * ShowUI action.
 */
using UnityEngine;

public class BtnShowTask : MonoBehaviour {
	public Adventure mAdventureU3D;
	public UILabel LblCount;

	void Update(){
		LblCount.text = TaskManager.getInstance()._acceptedTaskNum.ToString();	
	}
	
	void OnClick() {
		GameManager.ShowTask((int)ENUM_TASK_COND_TYPE.TASK_ADVENTURE);
		mAdventureU3D.SetAction(AdventureAction.ShowUI);
	}
}
