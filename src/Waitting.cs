/*
 * Drives a waiting indicator whose visibility is the active flag of the Camera under the
 * "Waitting" object. The static startLoad and endLoad methods toggle that camera, and startLoad
 * also records when a wait began. Start must run before any static member is used, because it
 * assigns _waitCamera. While login has succeeded and the camera is active, Update turns the object
 * and, 20 seconds after startLoad, shows timeout tips, disconnects and hides the indicator.
 * ensureBackLogin returns the game to the login state and reinitialises the network logic.
 */
using UnityEngine;

public class Waitting : MonoBehaviour {
	
	
	private float m_time;
	private float _startTime     = 0f;
	private static float msgTimeOutStart  = 0f;
	
	public static GameObject _waitCamera;
	public static  bool _isLoginSucc    = false;

	void Start () {
		_startTime       = Time.time;
		_waitCamera      = GameObject.Find("Waitting").transform.FindChild("Camera").gameObject;
		// The collider is sized to the screen's pixel width and height.
		_waitCamera.GetComponent<BoxCollider>().size = new Vector3(Screen.width, Screen.height, 0);
		
		m_time = Time.time ;	
		gameObject.transform.localEulerAngles = Vector3.zero;

	}

	void Update () {
        if (!_isLoginSucc) {
            return;
        }

        if (!_waitCamera.active) {
            return;
        }
		
		// Turns by -45 degrees at most once per 0.1 s, so a full turn of eight steps takes about
		// 0.8 s.
		if (Time.time - m_time > 0.1f) {
			gameObject.transform.localEulerAngles += Vector3.forward*-45;
			m_time = Time.time ;
		}
        
		if(Time.time - msgTimeOutStart > 20.0f){
            TipsManager.openMidTip(StaticTableData.GetTips("102077"), string.Empty, ensureBackLogin);
			TipsManager.openTip(StaticTableData.GetTips("102077"), string.Empty, MyNetLogic.Get ().ReConnectGameServer, ensureBackLogin);
			MyGameNet.Get ().Disconnect ();
			// Hiding the camera makes the active check above return early from the next frame on,
			// so the timeout tips are opened once.
			endLoad ();
		}
	}

    public static void startLoad() {
		_waitCamera.active =  true;
		msgTimeOutStart = Time.time;
	}
	
	public static void endLoad() {
		_waitCamera.active =  false;
	}

	public static void connSucc(bool bo) {
		_isLoginSucc = bo;
	}

    public static bool isWaitting() {
        return _waitCamera.active;
    }

	/// <summary>
	/// Passed as a callback to the tip dialogs.
	/// </summary>
	public static void ensureBackLogin() {
		PVPMsgManager.closePVPMessage();
		MsgManager.closeSystemMessage();
		GameManager.Set_state(state.login);
		
		_waitCamera.active =  false;
		_isLoginSucc = false;
		
		MyNetLogic._connTick = 0;
		MyNetLogic.Get ().init ();
	}

	void OnApplicationPause(){
		// The body is empty, so only the calls in the condition take effect. Because of
		// short-circuiting, ConnectGameServer is reached only when the network is not connected
		// and the state is not login.
		if(!MyGameNet.Get().IsConnected() && GameManager.GetState() != state.login && !MyNetLogic.Get().ConnectGameServer() && _waitCamera.active && !TipsManager.isOpenTip()){
		}
	}

	void OnApplicationFocus(bool focus){
		// Reconnects on regaining focus only when disconnected, outside the login state, and not
		// while isReconnect_Billing is set.
		if(focus  && !MyGameNet.Get().IsConnected() && GameManager.GetState() != state.login && !LoginMsgLogic.isReconnect_Billing){
			MyNetLogic.Get().ReConnectGameServer();
		}
	}

}
