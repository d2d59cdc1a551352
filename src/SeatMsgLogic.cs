/*
 * Lazily created singleton for seat swaps. regMsg puts a SeatSwapMsg prototype into the shared
 * message registry, keyed by its id string. SendSeatSwap builds and sends a swap request, and the
 * reply is only logged.
 */
using UnityEngine;
using LitJson;

public class SeatMsgLogic
{
	private static SeatMsgLogic _instance;
	
	public static SeatMsgLogic Get()
	{
		if (_instance == null) {
			_instance = new SeatMsgLogic();
		}
		
		return _instance;
	}
	
	public void  regMsg()
	{
		SeatSwapMsg oTempSeatMsg = new SeatSwapMsg();
		MyNetMsg.Get().m_MsgFac.Add(oTempSeatMsg.m_ID.ToString(),oTempSeatMsg);
	}

	public bool SendSeatSwap(int btIndex)
	{
		SeatSwapMsg oMsg = new SeatSwapMsg();
		oMsg.m_SwBtIndex = btIndex;
		return oMsg.Send();
	}

	public void recvSeatSwapMsg(string strData)
	{
		Debug.Log("recvSeatSwapMsg = " + strData);
	}
}
