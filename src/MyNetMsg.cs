/*
 * Serves both as the base class of network messages and, through the shared Get instance, as their
 * registry. RegMsg stores one prototype per id in m_MsgFac, and GetMsgByID hands out a Clone for
 * GameNet to run. Subclasses override Clone, FormatJsonMsg and Execute. Outgoing JSON is built by
 * BeginFormat, then any FormatValueToJson calls, then EndFormat, in that order; Send passes the
 * result to MyGameNet.
 */
using System;
using System.Collections;

using UnityEngine;

public class MyNetMsg
{
	public Hashtable m_MsgFac;

	public Int16 m_ID;
	public Int16 m_MsgLen;
	public Int32 m_Secret;
	public string m_strMsg;
	
	public MyNetMsg()
	{
		m_ID = 0;
		m_MsgLen = 0;
		m_Secret = 0;
		
		m_MsgFac = new Hashtable ();
	}
	
	public static MyNetMsg ms_MsgMgr = null;

	public static MyNetMsg Get()
	{
		if (ms_MsgMgr == null)
		{
			ms_MsgMgr = new MyNetMsg();
		}
		return ms_MsgMgr;
	}
	
	public void Destroy()
	{
		
	}
	
	public virtual MyNetMsg Clone()
	{
		// GetMsgByID passes this result through, so a subclass that does not override Clone yields
		// null and GameNet disconnects as for an unknown id.
		return null;
	}
	
	public MyNetMsg GetMsgByID(string strMsgID)
	{
		if (strMsgID != null)
		{
			if (m_MsgFac.ContainsKey(strMsgID))
			{
				return (m_MsgFac[strMsgID] as MyNetMsg).Clone();
			}
		}
		
		return null;
	}
	
	public virtual string FormatJsonMsg()
	{
		return null;
	}
	
	public void BeginFormat()
	{
		// With m_ID 5 and FormatValueToJson("name", "a"), EndFormat returns
		// {"_msg_id":5,"name":"a"}.
		m_strMsg = "\"_msg_id\":" + m_ID;
	}
	
	public void FormatValueToJson(string strProperty, string strValue, LitJson.JsonType type = LitJson.JsonType.String)
	{
		// Numbers go in unquoted and strings go between quotes as given; any other JsonType adds
		// nothing.
		if ((type == LitJson.JsonType.Double) || (type == LitJson.JsonType.Int) || (type == LitJson.JsonType.Long))
		{
			this.m_strMsg = m_strMsg+",\"" + strProperty + "\":" + strValue;
		}
		else if (type == LitJson.JsonType.String)
		{
			this.m_strMsg = m_strMsg+",\"" + strProperty + "\":\"" + strValue + "\"";
		}
	}
	
	public string EndFormat()
	{
		// A leading comma appears only when fields were added without BeginFormat.
		if (m_strMsg.StartsWith(","))
		{
			Debug.Log("m_strMsg"+m_strMsg);
			m_strMsg = m_strMsg.Substring(1);
		}
		m_strMsg = "{" + m_strMsg;
		m_strMsg = m_strMsg + "}";
		return m_strMsg;
	}

	public void endLoad()
	{
		Waitting.endLoad();
	}

	public virtual void Execute(string strData)
	{
		
	}
	
	public virtual bool Send()
	{
		if(checkId(m_ID))
		{
			Waitting.startLoad();
		}
		Debug.Log("Msg send -> "+ m_ID);
		return MyGameNet.Get().SendMsg(FormatJsonMsg());
	}
	public bool checkId(short id)
	{
		// Ids listed here get no loading indicator on Send and no endLoad when their reply
		// arrives.
		if(id == 3 || id == 4 || id==33 || id==37 || id == 53 || id == 1 || id == 77 || id == 80 || id == 58 || id == 95 || id == 88 || id == 64)
		{
			return false;
		}
		return true;
	}
	public void RegMsg()
	{
		ConnectMsg conn = new ConnectMsg ();
		// Hashtable.Add throws on a duplicate key, so calling RegMsg twice throws.
		m_MsgFac.Add (conn.m_ID.ToString (), conn);
		
		LoginMsg login = new LoginMsg ();
		m_MsgFac.Add (login.m_ID.ToString (), login);
		
		AliveMsg alived = new AliveMsg ();
		m_MsgFac.Add (alived.m_ID.ToString (), alived);
		
		RegisterMsg regitster = new RegisterMsg ();
		m_MsgFac.Add (regitster.m_ID.ToString (), regitster);
		
		ModifyPwdMsg modifyPwd = new ModifyPwdMsg ();
		m_MsgFac.Add (modifyPwd.m_ID.ToString (), modifyPwd);
		
		LogoutMsg logout = new LogoutMsg ();
		m_MsgFac.Add (logout.m_ID.ToString (), logout);
		
		PayProductMsg payProduct = new PayProductMsg ();
		m_MsgFac.Add (payProduct.m_ID.ToString (), payProduct);
	}
}
