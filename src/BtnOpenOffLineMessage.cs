/*
 * Click handler that opens the system message panel.
 */
using UnityEngine;

public class BtnOpenOffLineMessage : MonoBehaviour {

	void OnClick () {
		
		MsgManager.openSystemMessage();
		
	}
}
