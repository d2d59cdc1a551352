/*
 * Shows the VIP board by activating the VIP manager's camera when clicked.
 */
using UnityEngine;

public class OpenVIPBoard : MonoBehaviour
{
	void OnClick()
	{
		VIPUIManager.GetInstance ().VIPCamera.active = true;
	}
}
