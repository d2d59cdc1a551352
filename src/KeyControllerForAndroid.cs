/*
 * On Android, pressing Back (read as Escape) opens a tip dialog whose confirm callback quits the
 * application.
 */
using UnityEngine;

public class KeyControllerForAndroid : MonoBehaviour  {

	void Update()
	{
		if( Application.platform == RuntimePlatform.Android && Input.GetKeyDown(KeyCode.Escape) )
		{
			TipsManager.openTip(StaticTableData.GetTips(121042), string.Empty, new TipsManager.ButtonSubmit(QuitGame), null);
		}
	}

	void QuitGame()
	{
		Application.Quit();
	}
}
