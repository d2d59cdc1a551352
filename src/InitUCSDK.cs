/*
 * Boots the game. Start begins loading the static table bundle, and Update then polls each frame
 * until every table file is read. Once they are read, it copies the UC SDK settings from config
 * rows, initialises the SDK, loads resources and starts loading the Main scene additively. When
 * that load finishes, it releases the bundle and logs in.
 */
using UnityEngine;
using cn.uc.gamesdk.unity3d;  

public class InitUCSDK : MonoBehaviour {

	public static string serverURL;
	public static bool isDebug;
	public static int cpId ;
	public static int gameId;
	public static int serverId;
	public static string apiKey;
	

	// Use this for initialization
	void Start () {

		StaticTableData.LoadBundle();
	}
	
	AsyncOperation ao;
	bool isLoadOK;
	// Update is called once per frame
	void Update () {
		// isLoadOK splits Update into two phases, so the config reads and the SDK initialisation
		// run only once.
		if( !isLoadOK )
		{
			if( StaticTableData.ReadAllFile() )
			{
				// Any Value other than 0 turns debug on, and a non-integer Value makes
				// Convert.ToInt32 throw.
				isDebug =  System.Convert.ToInt32(StaticTableData.Get_Config_ForKey("UCIsDebug" ).Get_StrValue_ForKey("Value")) == 0 ? false : true;
				serverURL = StaticTableData.Get_Config_ForKey("UCServerURL" ).Get_StrValue_ForKey("Value");
				cpId = System.Convert.ToInt32( StaticTableData.Get_Config_ForKey("UCCpID" ).Get_StrValue_ForKey("Value"));
				gameId = System.Convert.ToInt32(StaticTableData.Get_Config_ForKey("UCGameID" ).Get_StrValue_ForKey("Value"));
				serverId = System.Convert.ToInt32(StaticTableData.Get_Config_ForKey("UCServerID" ).Get_StrValue_ForKey("Value"));
				apiKey = StaticTableData.Get_Config_ForKey("UCApiKey" ).Get_StrValue_ForKey("Value");
				UCGameSdk.setOrientation(1);
				// 初始化sdk
				UCGameSdk.initSDK(isDebug,2,cpId,gameId,serverId ,"firstService",false,false);
				ResData.Load();
				ao = Application.LoadLevelAdditiveAsync ("Main");
				isLoadOK = true;
			}
		}
		else
		{
			if( ao != null && ao.isDone )
			{
				StaticTableData.releaseBundle();
				DataManager.Get().m_nCurLoginType = 12;
				GameManager.Login() ;
				GameManager.mLblTip.gameObject.SetActiveRecursively(false);
				// Clearing ao stops the login step from running again on later frames.
				ao = null;
			}
		}
	}
}
