/*
 * On click, calls the UC SDK login with false and an empty string.
 */
using UnityEngine;
using cn.uc.gamesdk.unity3d;  

public class UCSDKLogin : MonoBehaviour {
	
	void OnClick ()
	{
		UCGameSdk.login(false, string.Empty);
	}
}
