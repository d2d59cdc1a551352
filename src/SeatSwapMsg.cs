/*
 * Seat swap request. FormatJsonMsg turns a button index into a pair of fid values.
 */
using System;
using LitJson;

public class SeatSwapMsg : MyNetMsg
{
	public int m_SwBtIndex;
	
	public SeatSwapMsg()
	{
		m_ID = 106;
		m_MsgLen = 0;
		m_Secret = 123;
	}

	public override string FormatJsonMsg()
	{
		// Only indexes 0 and 1 are accepted. Any other index returns null and no body is built.
		if (m_SwBtIndex < 0 || m_SwBtIndex > 1)
		{ return null; }

		BeginFormat();

		int nSrcFid, nObjFid;
		nSrcFid = nObjFid = 0;
		// Index 0 sends fid_src 1 and fid_obj 2. Index 1 sends fid_src 2 and fid_obj 3.
		if (m_SwBtIndex == 0)
		{
			nSrcFid = 1;
			nObjFid = 2;
		}
		else if (m_SwBtIndex == 1)
		{
			nSrcFid = 2;
			nObjFid = 3;
		}

		FormatValueToJson("fid_src",nSrcFid.ToString(),JsonType.Int);
		FormatValueToJson("fid_obj",nObjFid.ToString(),JsonType.Int);

		return EndFormat();
	}

	public override void Execute(String strData)
	{
		SeatMsgLogic.Get().recvSeatSwapMsg(strData);
		
	}

	public override MyNetMsg Clone()
	{
		return new SeatSwapMsg();
	}
}
