/*
 * Click handler that opens the PVP message panel.
 */
using UnityEngine;

public class BtnOpenPVPMessage : MonoBehaviour {

	void OnClick () {
		
		PVPMsgManager.openPVPMessage();
		
	}
}
