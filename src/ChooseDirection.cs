/*
 * Direction button whose click walks toward candidate mIntID and hides every direction button.
 */
using UnityEngine;

public class ChooseDirection : MonoBehaviour
{
	public Adventure mAdventureU3D;
	public int mIntID;
	
	public void OnClick()
	{
		mAdventureU3D.SetDestination(mIntID);
		mAdventureU3D.DisableDirectionButtons();
	}
}
