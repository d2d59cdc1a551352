/*
 * Static helpers: a countdown formatter, UIGrid setup for scroll lists, a lowercase MD5 hex
 * digest, and a blocking form POST that returns the response text or an error message.
 */
using UnityEngine;
using System;
using System.Security.Cryptography;
using System.IO;
using System.Text;
using System.Net;

public class Util
{
	public static int _goldConvert = 6;
	
	//创建Engage龙的倒计时字符串
	public static string getEngageUpdateTime(int maxTime,float startTime)
	{		
		// Seconds left are maxTime minus the whole seconds since startTime. For example, maxTime
		// 3725 with nothing elapsed gives 1 h, 2 min, 5 s, shown as 01:02:05.
		int nTime = 0;
		nTime = maxTime - (int)(Time.time - startTime);
		int oHour = (int)nTime / 3600;
		int oMinute = (int)(nTime - oHour * 3600) / 60;
		int oSecond = (int)nTime - oHour * 3600 - oMinute * 60;
		// Past the deadline the seconds part goes negative (nTime -5 gives 0, 0, -5), so zeros are
		// returned. Hours of 100 or more print every digit.
		if (oSecond < 0)
		{
			return "00:00:00";
		}
		string sHour;
		if (oHour < 10)
		{
			sHour = "0" + oHour;
		}
		else
		{
			sHour = string.Empty + oHour;
		}
		string sMinute;
		if (oMinute < 10)
		{
			sMinute = "0" + oMinute;
		}
		else
		{
			sMinute = string.Empty + oMinute;
		}
		string sSecond;
		if (oSecond < 10)
		{
			sSecond = "0" + oSecond;
		}
		else
		{
			sSecond = string.Empty + oSecond;
		}	
		return sHour + ":" + sMinute + ":" + sSecond;
	}
	
	/// <summary>
	/// Does nothing if a UIGrid already exists, so the first call's settings stay. Type 0 lays
	/// cells out horizontally and any other value vertically. The parent needs a UIDraggablePanel,
	/// whose drag scale is set to the matching axis.
	/// </summary>
	public static void initClipView(GameObject mObj,int type,int cellWidth,int cellHeight,int maxPerLine,int listSize,bool sort)
	{
		if ((mObj.GetComponent<UIGrid>() != null))
		{
			return;
		}
		mObj.AddComponent<UIGrid>();
		UIGrid grid = mObj.GetComponent<UIGrid>();
		grid.cellWidth = cellWidth;
		grid.cellHeight = cellHeight;
		grid.maxPerLine = maxPerLine;
		grid.hideInactive = false;
		grid.sorted = sort;	
		grid.repositionNow = true;
		if (type == 0)
		{
			grid.arrangement = UIGrid.Arrangement.Horizontal;	
			mObj.transform.parent.gameObject.GetComponent<UIDraggablePanel>().scale =  Vector3.right;
		}
		else
		{
			grid.arrangement = UIGrid.Arrangement.Vertical;
			mObj.transform.parent.gameObject.GetComponent<UIDraggablePanel>().scale =  Vector3.up;
		}
	}
	
	public static string getMD5Str(string str)
	{
        MD5CryptoServiceProvider md5CSP = new MD5CryptoServiceProvider();
        byte[] data = md5CSP.ComputeHash(Encoding.UTF8.GetBytes(str));

        StringBuilder StrB = new StringBuilder();
        foreach (byte b in data)
        {
			StrB.Append(b.ToString("X2"));
        }
        // Two uppercase hex digits per byte, then lowercased, giving 32 lowercase characters.
        return StrB.ToString().ToLower();
	}
	
	/// <summary>
	/// post a form body and return the response text
	/// </summary>
    public static string doPost(string url, string body)
	{
        string encoding = "utf-8";
		string result = "";
		// A null or empty URL returns null without sending. Request failures instead return the
		// exception message.
		if(url == null || url == "")
		{
			return null;	
		}
        WebRequest req = WebRequest.Create(url);		
        req.Method = "POST";		
        req.ContentType = "application/x-www-form-urlencoded";

        byte[] bytes = null;		
		// With no body, the request is sent with zero length and no request stream is opened.
		if(body == null)
		{			
			req.ContentLength = 0;
		}else
		{
			try
			{
				bytes = Encoding.Default.GetBytes(body);
				req.ContentLength = bytes.Length;
				using (Stream os = req.GetRequestStream()) 
				{
					os.Write(bytes, 0, bytes.Length);
					os.Close();
				}
			}catch(System.Exception ex)
			{				
				return ex.Message;				
			}
		}
		
		try
		{
			using (WebResponse resp = req.GetResponse())
			using (Stream stream = resp.GetResponseStream())
			{
			// Copies the response in 512-byte chunks until Read returns 0, then decodes it as
			// UTF-8 in one piece, so multi-byte characters split across chunks stay intact.
			MemoryStream received = new MemoryStream();
			byte[] data = new byte[512];
			int r = stream.Read(data, 0, 512);
            while (r > 0)
			{
                received.Write(data, 0, r);
				r = stream.Read(data, 0, 512);
			}
            Encoding code = Encoding.GetEncoding(encoding);
            result += code.GetString(received.ToArray());
			}
			return result;			
		}catch(System.Exception ex)
		{
			return ex.Message;			
		}        
	}
}
