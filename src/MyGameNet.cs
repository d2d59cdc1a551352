/*
 * Wraps one GameNet in persistent mode as a shared instance. Init sets the server address, Connect
 * performs a blocking connect, loop pumps the socket each frame, and SendMsg queues JSON only
 * while connected.
 */
using System;
using UnityEngine;

public class MyGameNet
{
	private GameNet m_Net;
	
	private MyGameNet()
	{
		m_start = false;
		m_Net = new GameNet();
	}
	
	private static MyGameNet m_MyGameNet = null;
	
	public static MyGameNet Get()
	{
		if( m_MyGameNet == null)
		{
			m_MyGameNet = new MyGameNet();
		}
		
		return m_MyGameNet;
	}
	
	public bool Init(string ip, int port)
	{
		if(m_Net == null)
		{
			m_Net = new GameNet();
		}
		
		return m_Net.init(ip, port, null);
	}

	public int m_nConnectType = 0;

	public void loop()
	{
		m_Net.loop();
		if (m_Net.connected())
		{
			DateTime now = DateTime.Now;
			// 200000000 ticks of 100 ns each make 20 seconds.
			if (now.Ticks - m_lasttime > 200000000)
			{
				string strJson = JsonForIOS.AddValueToJson("alived" , "1" , LitJson.JsonType.Int);
				m_lasttime = now.Ticks;
			}
		}

		if (m_start && !m_Net.connected())
		{
			m_start = false;
		}
	}
	
	private long m_lasttime;
	
	private bool m_start;
	
	private string m_self;

	public bool Connect()
	{
		return m_Net.connect();
	}

	public bool IsConnected()
	{
		return m_Net.connected ();
	}
	public bool SendMsg(string strJsonData)
	{
		if (m_Net == null || strJsonData == null)
		{
			return false;
		}
		// A message given while disconnected is dropped rather than queued, and the connection
		// state is cleared.
		if (!m_Net.connected())
		{
			m_Net.clear ();
		}
		else
		{
			return m_Net.sendmsg (strJsonData);
		}
		return false;
	}
	
	public void Disconnect()
	{
		m_Net.disconnect();
	}

	public bool NewConnect(string ip, int port)
	{
		// The new address is only stored; Connect must be called to use it.
		m_Net.disconnect();
		
		return m_Net.init(ip, port, null);
	}
}
