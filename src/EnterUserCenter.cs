/*
 * On click, logs a marker line and opens the UC SDK user center.
 */
using UnityEngine;

using cn.uc.gamesdk.unity3d;  

public class EnterUserCenter : MonoBehaviour {
	
	void OnClick ()
	{
		Debug.Log("---< enter user center >---");
		UCGameSdk.enterUserCenter();  
	}
}
