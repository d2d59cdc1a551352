/*
 * Reads the game server address and port from the config table and hands them to MyGameNet. tick
 * drives networking each frame: it pumps the socket and sends an alive message every 20 seconds
 * while DataManager marks the server connected. ConnectGameServer and ReConnectGameServer open the
 * connection and send the connect message, and reusreReLogin returns the UI to the login state.
 */
using System;
using UnityEngine;

public class MyNetLogic
{
	private long m_nAliveLastTime;
	
	
	private string m_strServerIP = "127.0.0.1";
	private int m_nServerPort = 9999;
	
	private string m_strShopIP = string.Empty;
	private int m_nShopPort = 22222;

	private long m_nAliveTime = 200000000;

	public MyNetLogic ()
	{
	}
	
	private static MyNetLogic m_MyNetLogic = null;
	
	public static MyNetLogic Get()
	{
		if( m_MyNetLogic == null)
		{
			m_MyNetLogic = new MyNetLogic();
		}
		return m_MyNetLogic;
	}
	
	public void init()
	{
		MyGameNet.Get().m_nConnectType = 0;
		DataManager.Get ().init ();
		
		m_strServerIP = StaticTableData.Get_Config_ForKey("ServerAddress").Get_StrValue_ForKey("Value");
		// Convert.ToInt32 throws a FormatException if the configured port is not numeric.
		m_nServerPort = Convert.ToInt32 (StaticTableData.Get_Config_ForKey ("ServerPort").Get_StrValue_ForKey ("Value"));
		Debug.Log (m_strServerIP + "    " + m_nServerPort);
		MyGameNet.Get().Init(m_strServerIP, m_nServerPort);
		
		MyPush.Get().Init();
	}
	
	public void tick()
	{
		DateTime now = DateTime.Now;
		MyGameNet.Get().loop();
		MyPush.Get().tick();
		
		// m_nAliveLastTime starts at 0, so the first tick after connecting sends an alive message
		// at once.
		if (now.Ticks- m_nAliveLastTime > m_nAliveTime && DataManager.Get().m_bIsConnectServer)
		{
			MyMsgLogic.Get().SendAliveMsg();
			m_nAliveLastTime = now.Ticks;
		}
	}
	public static int _connTick=0;
	public static int _reconnTick=0;

	public bool ConnectGameServer()
	{
		// An existing connection returns true without sending another connect message.
		if( !MyGameNet.Get().IsConnected() )
		{
			if( MyGameNet.Get().Connect() )
			{  // have connect
				DataManager.Get().LoadPayProductInfo();
				DataManager.Get().m_bIsConnectServer = true;
				MyMsgLogic.Get().SendConnectMsg();
				
				// The loading indicator shows only on the second successful connect: _connTick is
				// 0 the first time, 1 the second, and 2 or more after that. reusreReLogin resets
				// it to 0.
				if(_connTick>0 && _connTick<2){
					Waitting.startLoad();
				}
				_connTick++;
				return true;
			}
			return false;
		}
		return true;
	}
	public void ReConnectGameServer() 
	{
		// The indicator is shown before connecting, even when a connection already exists.
		Waitting.startLoad();
		if ( !MyGameNet.Get().IsConnected() )
		{
			if( MyGameNet.Get().Connect() )
			{
				DataManager.Get().m_bIsConnectServer = true;

				LoginMsgLogic.isReconnect_gameSever=true;
				MyMsgLogic.Get().SendConnectMsg();

				if(_reconnTick>0 && _reconnTick<2){
					Waitting.startLoad();
				}
				_reconnTick++;
			}
		}
	}
	/// <summary>
	/// reReLogin
	/// </summary>
	public void reusreReLogin() {
		PVPMsgManager.closePVPMessage ();
		MsgManager.closeSystemMessage ();
		GameManager.Set_state (state.login);
		Waitting.endLoad ();
		Waitting.connSucc (false);
		_connTick = 0;
	}

	public void Disconnect()
	{
		MyGameNet.Get().Disconnect();
	}
	
	public void OnShopping(string strProductID)
	{
		MyShopNet.Get().Shopping(strProductID);
	}
}
