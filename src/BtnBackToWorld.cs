/*
 * Click handler that returns the player to the world map through GameManager.
 */
using UnityEngine;

public class BtnBackToWorld : MonoBehaviour {
	void OnClick()
	{
		GameManager.BackWorldMap();
	}
}
