/*
 * Handles button releases on the login screens, choosing the action by the pressed GameObject's
 * name. Each action connects, sends a login-related message, or switches panels by toggling
 * cameras in LoginUIManager._cameraList. The static _isConning and Waitting._isLoginSucc stop
 * repeat connection attempts. _isConning is set before a connect and cleared here only when
 * ConnectGameServer returns false. LoginServer chooses a login path by DataManager's current login
 * type. LoginCb reads name, id and sex from a JSON string, stores the account and a platform tag,
 * then sends a login message.
 */
using UnityEngine;
using System;

public class LoginUIButton : ButtonParent 
{
	/// <summary>
	/// Static and shared by every button, so one pending connection blocks the guarded buttons on
	/// all screens.
	/// </summary>
	public static bool _isConning;
	public override void myPress (bool isPress)
	{
		// Only the release acts; the press itself is ignored.
		if (!isPress) {
			if (gameObject.name.StartsWith("Item")) {
				// Example: "Item12" gives Substring(4) = "12", so index 12; a non-numeric suffix
				// such as "ItemA" makes Convert.ToInt32 throw a FormatException. The index must
				// also be a valid slot in _sever.
				int index = Convert.ToInt32 (gameObject.name.Substring (4));
				Debug.Log ("index = "+index);
				if (LoginData.getInstance ()._sever [index]._sOpen == 1) {
					// Pressing the server that is already selected does nothing, not even the
					// loading overlay.
					if (LoginManager.getInstacne ()._severIndex != index) {
						if (LoginData.getInstance ()._sever.Length > 0) {
							Sever a = LoginData.getInstance ()._sever [index];
							MyGameNet.Get ().NewConnect (a._ip, a._port);
							// The connect type and the tick reset are set after NewConnect and
							// before ConnectGameServer.
							MyGameNet.Get ().m_nConnectType = 2;
							MyNetLogic._connTick = 0;
							MyNetLogic.Get ().ConnectGameServer ();
							
							// -1 means no server is selected yet (SButtonBack sets it), so there
							// is no earlier highlight to restore.
							if (LoginManager.getInstacne ()._severIndex != -1) {
								((GameObject)LoginUIManager._severList [LoginManager.getInstacne ()._severIndex]).transform.FindChild ("bg").gameObject.GetComponent<UISprite> ().spriteName = "MenuButton";
							}
							((GameObject)LoginUIManager._severList [index]).transform.FindChild ("bg").gameObject.GetComponent<UISprite> ().spriteName = "MenuButtonChoosen";
							LoginManager.getInstacne ()._severIndex = index;
						}
						// The loading overlay starts whenever a different open server is picked.
						Waitting.startLoad ();
					}
				} else {
					// Servers whose _sOpen is not 1 show a tip instead of connecting.
					TipsManager.openMidTip (StaticTableData.GetTips (102100.ToString ()), string.Empty, null);
				}
			} else if (gameObject.name == "ButtonReg") {
				if (_isConning || Waitting._isLoginSucc)
					return;
				((GameObject)LoginUIManager._cameraList [0]).active = false;
				((GameObject)LoginUIManager._cameraList [3]).active = true;
			} else if (gameObject.name == "ButtonRegLogin") {

				LoginScroll.initCard();
				LoginServer();
			} else if (gameObject.name == "ButtonRegBack") {
				((GameObject)LoginUIManager._cameraList [3]).active = false;
				((GameObject)LoginUIManager._cameraList [0]).active = true;
			} else if (gameObject.name == "ButtonContinue") {
				// The create-actor message goes out only when the name check passes.
				if (LoginUIManager.checkNewActorName ()) {
					LoginMsgLogic.Get ().sendCreateActorMsg ();
				}
			} else if (gameObject.name == "ButtonStartGame") {
				// With no actor, it switches from camera 2 to camera 1 and loads actor info for
				// ActorScroll._index. Otherwise it asks to enter the game.
				if (LoginUIManager._isNullActor) {
				    ((GameObject)LoginUIManager._cameraList [2]).active = false;
				    ((GameObject)LoginUIManager._cameraList [1]).active = true;

				    LoginUIManager.changeActorInfo(ActorScroll._index);
				}else{
					LoginMsgLogic.Get ().sendEnterGameMsg ();
				}
			} else if (gameObject.name == "RandomName") {
				LoginMsgLogic.Get ().sendRandNameMsg();
			} else if (gameObject.name == "AButtonBack") {
				Debug.Log ("AButtonBack ------------ ");
				((GameObject)LoginUIManager._cameraList [1]).active = false;
				
				// Drops the connection, re-initialises the net logic, clears the connected and
				// loading state, then returns the game to the login state.
				MyNetLogic.Get ().Disconnect ();
				MyNetLogic.Get ().init ();
				
				Waitting.connSucc (false);
				Waitting.endLoad ();
				GameManager.Set_state (state.login);
			} else if (gameObject.name == "SButtonBack") {
				Debug.Log ("SButtonBack");
				((GameObject)LoginUIManager._cameraList [2]).active = false;
				((GameObject)LoginUIManager._cameraList [0]).active = true;
				// Clearing the selection means the next Item press reconnects, even to the same
				// server.
				LoginManager.getInstacne ()._severIndex = -1;
				// Logout is sent before the connection is dropped and reset.
				MyMsgLogic.Get().SendLogout();
				MyNetLogic.Get().Disconnect();
				MyNetLogic.Get().init();
				Waitting.connSucc (false);
				Waitting.endLoad ();
			} else if (gameObject.name == "ButtonLogin") {
				// Card textures are reset even when the login info check fails.
				LoginScroll.initCard();
				if (LoginUIManager.checkLoginInfo ()) {
					if (_isConning || Waitting._isLoginSucc)
						return;
					// Set before connecting, so a second press during the attempt returns early.
					_isConning = true;
					Waitting.startLoad ();
					
					if (MyNetLogic.Get ().ConnectGameServer ()) {
						LoginMsgLogic.Get ().sendLoginMsg ();
					} else {
						Waitting.endLoad ();
						_isConning = false;
						TipsManager.openTip (StaticTableData.GetTips (102015.ToString ()), null, null, null);
					}
				} else {
					TipsManager.openTip (StaticTableData.GetTips (102014.ToString ()), null, null, null);
				}
			} else if (gameObject.name == "ButtonQuick") {
				if (_isConning || Waitting._isLoginSucc)
					return;
				_isConning = true;

				if (MyNetLogic.Get ().ConnectGameServer ()) {
					// The device's unique identifier serves as both account and password.
					DataManager.Get ().m_tempInfo.m_strAccount = SystemInfo.deviceUniqueIdentifier;
					DataManager.Get ().m_tempInfo.m_strPassword = SystemInfo.deviceUniqueIdentifier;
					LoginScroll.initCard();
					LoginMsgLogic.Get ().sendQuickLoginMsg ();
				} else {
					// On failure only the flag is cleared; this path shows no tip and starts no
					// loading overlay.
					_isConning = false;
				}
			} else if (gameObject.name == "ButtonChangePassWord") {
				if (_isConning || Waitting._isLoginSucc)
					return;
				((GameObject)LoginUIManager._cameraList [0]).active = false;
				((GameObject)LoginUIManager._cameraList [5]).active = true;
				LoginUIManager.clearChangeInfo ();
			} else if (gameObject.name == "ButtonCancelChange") {
				((GameObject)LoginUIManager._cameraList [5]).active = false;
				((GameObject)LoginUIManager._cameraList [0]).active = true;
			} else if (gameObject.name == "ButtonResureChange") {
				// Only a check result of 1 goes on; if ConnectGameServer then fails, nothing is
				// shown.
				if (LoginUIManager.checkChangeUserInfo () == 1) {
				   if (MyNetLogic.Get ().ConnectGameServer ()) {
					MyMsgLogic.Get ().SendModifyPwdMsg ();
				   }
				} else {
					TipsManager.openMidTip (StaticTableData.GetTips (102014.ToString()), null, null);
				}
			}
		}
	}

	public static void LoginServer()
	{
		// The AISI path repeats ButtonLogin's guarded connect-and-login, but without the login
		// info check.
		if (DataManager.Get().m_nCurLoginType == (byte)BillingType.AISI) {
			if (_isConning || Waitting._isLoginSucc)
				return;
			_isConning = true;
			Waitting.startLoad();
			
			if (MyNetLogic.Get().ConnectGameServer())
			{
				LoginMsgLogic.Get().sendLoginMsg();
			}
			else
			{
				Waitting.endLoad();
				_isConning = false;
				TipsManager.openTip(StaticTableData.GetTips(102015.ToString()), null, null, null);
			}
		}else if(DataManager.Get().m_nCurLoginType == (byte)BillingType.Wegame){
			// The Wegame path ignores _isConning and shows no overlay or tip when the connect
			// fails.
			if (Waitting._isLoginSucc)
				return;
			if (MyNetLogic.Get().ConnectGameServer())
			{
				LoginMsgLogic.Get().sendLoginMsg();
			}
		} else {
			if (Waitting._isLoginSucc)
				return;
			if (!LoginMsgLogic.isReconnect_Billing) {
				// checkRegInfo may run twice: result 1 registers and logs in, 6 shows tip 102019,
				// and any other value shows tip 102014.
				if (LoginUIManager.checkRegInfo () == 1) {
					if (MyNetLogic.Get ().ConnectGameServer ()) {
						LoginScroll.initCard();
						LoginMsgLogic.Get ().sendRegisterLoginMsg ();
					} else {
						TipsManager.openTip (StaticTableData.GetTips (102015.ToString()), null, null, null);
					}
				} else if(LoginUIManager.checkRegInfo ()==6){
					TipsManager.openTip (StaticTableData.GetTips (102019.ToString()), null, null, null);
				}else {
					TipsManager.openTip (StaticTableData.GetTips (102014.ToString()), null, null, null);
				}
			} else {
				Debug.Log ("------------ Reconnect_Billing");
				// The billing reconnect sends login through MyMsgLogic instead of LoginMsgLogic.
				if (MyNetLogic.Get ().ConnectGameServer ()) {
					MyMsgLogic.Get ().SendLoginMsg ();
				}
			}
			
		}
	}

	public void LoginCb (string str)
	{
		// openId is read but not used below.
		string name = JsonForIOS.GetValue (str, "name");
		string openId = JsonForIOS.GetValue (str, "id");
		string sex = JsonForIOS.GetValue (str, "sex");
		
		// Sex is only logged; it is not stored.
		if (sex == "1") {
			Debug.Log ("my set is man");
		} else {
			Debug.Log ("my sex is woman");
		}

		// For any login type other than QQ, Weibo or Renren, t stays null and becomes the stored
		// password. Each branch writes back the login type it just matched.
		string t = null;
		if (DataManager.Get ().m_nCurLoginType == (byte)BillingType.QQ) {
			t = "qq";
			DataManager.Get ().m_nCurLoginType = (byte)BillingType.QQ;
		} else if (DataManager.Get ().m_nCurLoginType == (byte)BillingType.Weibo) {
			t = "weibo";
			DataManager.Get ().m_nCurLoginType = (byte)BillingType.Weibo;
		} else if (DataManager.Get ().m_nCurLoginType == (byte)BillingType.Renren) {
			t = "renren";
			DataManager.Get ().m_nCurLoginType = (byte)BillingType.Renren;
		}
		// The same account and password go into both the user info and the temp info before the
		// login message is sent.
		UserInfo info = DataManager.Get().GetUserInfo();
		info.m_strAccount = name;
		info.m_strPassword = t;

		DataManager.Get ().m_tempInfo.m_strAccount = name;
		DataManager.Get ().m_tempInfo.m_strPassword = t;

		MyMsgLogic.Get ().SendLoginMsg ();
	}
}
