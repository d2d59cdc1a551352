/*
 * Hides the VIP camera's game object when the button is clicked.
 */
using UnityEngine;

public class CloseVIPUIBtn : MonoBehaviour {

	void OnClick () 
    {
        VIPUIManager.GetInstance().VIPCamera.active = false;
	}
}
