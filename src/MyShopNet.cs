/*
 * Registers itself in Start as the instance that Get returns, so Get returns null until Start
 * runs. Shopping reports failure at once on any platform other than iPhone. addMedalByCenter turns
 * a purchase result into saved pay data and sends it to the server.
 */
using System;
using UnityEngine;

public class MyShopNet : MonoBehaviour
{
	static private MyShopNet m_MyShopNet = null;
	
	static public MyShopNet Get()
	{
		return m_MyShopNet;
	}

	void Start ()
	{
		m_MyShopNet = this;
	}

	public void tick()
	{
		if(Application.platform == RuntimePlatform.IPhonePlayer)
		{
		}
	}
	
	public void addMedalByCenter(string str)
	{
		// "-1" marks a failed purchase.
		if (str == "-1") {
			Debug.Log ("pay failed");
			MyMsgLogic.Get ().OnBuyGameCenter (PayProductType.PPT_Fail);
		} else {
			Debug.Log ("pay here4");
			PayProductInfo pppi = DataManager.Get().m_PayProductInfo;

			pppi.m_nGlobalID = LoginManager.getInstacne()._gid;
			pppi.m_nGRid =  LoginManager.getInstacne()._grid;
			Debug.Log("***GID ------> "+pppi.m_nGlobalID);				
			Debug.Log("***GRID ------> "+pppi.m_nGRid);
			// Drops the first character and the last two before appending the gameid field; a
			// string shorter than 3 characters makes Substring throw.
			string strLowerCase = str.Substring (1, str.Length - 3);
			strLowerCase += JsonForIOS.AddValueToJson ("gameid", "608", LitJson.JsonType.String);
			pppi.m_strData = strLowerCase;
			Debug.Log ("game store -> "+strLowerCase);
			DataManager.Get().SavePayProductInfo(pppi);

			MyMsgLogic.Get().SendPayProductMsg();
		}
	}
	public void Shopping(string strProductID)
	{
		if( Application.platform == RuntimePlatform.IPhonePlayer)
		{
			Debug.Log("pay here1:"+strProductID);
		}else{
			Debug.Log("pay here2:"+strProductID);
			MyMsgLogic.Get().OnBuyGameCenter(PayProductType.PPT_Fail);
		}
	}
}
