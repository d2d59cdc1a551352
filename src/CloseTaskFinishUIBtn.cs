/*
 * Hides the task-finish camera when the button is clicked, unless an effect is still playing or a
 * tip is open.
 */
using UnityEngine;

public class CloseTaskFinishUIBtn : MonoBehaviour {

	public Camera taskFinishCamera;

	void OnClick () {
		// A click during the effect or while a tip is showing does nothing, so the camera stays
		// visible.
		if(ActorUIManager.isComEffectIng())
		{
			return;
		}
		if(TipsManager.isOpenTip())
		{
			return;
		}
		taskFinishCamera.gameObject.active = false;
	}
}
