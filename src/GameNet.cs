/*
 * Runs a non-blocking TCP client that exchanges zlib-compressed JSON messages, each sent as a
 * small JSON header carrying "len" (the compressed body size) followed by the body. sendmsg only
 * queues a frame in m_sendbuf. loop must be called repeatedly: write sends what the socket
 * accepts, and read appends incoming bytes and calls handle. handle cuts headers and bodies out of
 * m_recvbuf, inflates each body and passes it to a clone of the message registered in MyNetMsg for
 * its "_msg_id". init must set the address before connect, and disconnect resets buffers and parse
 * state for the next connection.
 */
using System;
using System.Collections;

using System.Net;
using System.Net.Sockets;

using ComponentAce.Compression.Libs.zlib;
using UnityEngine;

public class GameNet
{
	/// <summary>
	/// When true, sendmsg opens the connection itself if no socket exists, and loop reports success
	/// with no socket.
	/// </summary>
	private bool m_short;
	private IPEndPoint m_server;
	private Hashtable m_h;
	/// <summary>
	/// Caps both the compressed body sendmsg can build and the inflated size of a received message.
	/// </summary>
	private int m_maxmsg = 10240;
	private int m_sendbufsize = 65535;
	private byte[] m_sendbuf;
	/// <summary>
	/// Queued bytes always sit at the front of m_sendbuf, from index 0 to m_sendbuflen; the same
	/// holds for m_recvbuf.
	/// </summary>
	private int m_sendbuflen;

	private int m_recvbufsize = 65535;
	private byte[] m_recvbuf;
	private int m_recvbuflen;

	/// <summary>
	/// Parse state of the current incoming frame, with -1 meaning not found yet. m_msghead is 0
	/// once the leading '{' is checked, m_msgtail is the index of the header's '}', and m_msglen is
	/// the body size read from the header.
	/// </summary>
	private int m_msghead;
	private int m_msgtail;
	private int m_msglen;

	private Socket m_s;
	private long m_lasttime;

	private bool m_connected;

	private string m_serverip;
	private int m_serverport;

	public GameNet()
	{
		m_s = null;
		m_h = null;
		m_connected = false;
		m_server = null;

		m_sendbuflen = m_recvbuflen = 0;
		m_sendbuf = new byte[m_sendbufsize];
		m_recvbuf = new byte[m_recvbufsize];
		
		m_msghead = m_msgtail = m_msglen = -1;
	}
	
	public bool connect()
	{
		Debug.Log("socket_ip = " + m_serverip + ",socket_port = " + m_serverport);
		m_s = new Socket(AddressFamily.InterNetwork,
		                SocketType.Stream,
		                ProtocolType.Tcp );

		if (m_s == null)
		{
			return false;
		}
		try
		{
			// Only the first resolved address is tried; a failed lookup disconnects and returns
			// false as a failed connect does.
			IPAddress[] host = Dns.GetHostAddresses (m_serverip);
			m_server = new IPEndPoint(host[0], m_serverport);
			m_s.Connect (m_server);
			if(m_s.Connected)
			{
				m_connected = true;
				// The connect itself blocks; after it, the socket is made non-blocking so Receive
				// and Send in read and write throw WouldBlock instead of stalling the caller.
				m_s.Blocking = false;
				return true;
			}
			else
			{
				Debug.Log("disconnect 2");
				disconnect ();
			}
		}
		catch(Exception e)
		{
			Debug.Log("disconnect 1");
			Debug.Log("exception:"+e.Message);
			disconnect ();
		}
		return false;
	}
	
	/// <summary>
	/// True means only that the attempt started; m_connected becomes true later, in
	/// connect_completed.
	/// </summary>
	public bool connectAsync()
	{
		
		m_s = new Socket(AddressFamily.InterNetwork,
		                SocketType.Stream,
		                ProtocolType.Tcp );

		if (m_s == null)
		{
			return false;
		}

		try
		{
			IPAddress[] host = Dns.GetHostAddresses (m_serverip);
			m_server = new IPEndPoint(host[0], m_serverport);
			SocketAsyncEventArgs e = new SocketAsyncEventArgs();
			e.RemoteEndPoint = m_server;
			e.Completed += new EventHandler<SocketAsyncEventArgs>(connect_completed);
			m_s.ConnectAsync(e);
		}
		catch(Exception e)
		{
			Debug.Log("disconnect 1");
			Debug.Log("exception:"+e.Message);
			disconnect();
			return false;
		}
		return true;
	}
	
	private void connect_completed(object sender, SocketAsyncEventArgs e)
	{
		if(e.SocketError == SocketError.Success)
		{
			m_connected = true;
			m_s.Blocking = false;
		}
		else
		{
			Debug.Log("disconnect 2");
			disconnect ();
		}
	}
	
	public void disconnect()
	{
		// Resetting buffers and parse state along with the socket keeps partial data from one
		// connection from being parsed on the next; clear does the same even without a socket.
		if (m_s != null)
		{
			m_s.Close();
			m_s = null;
			m_connected = false;
			m_sendbuflen = m_recvbuflen = 0;
			m_msghead = m_msgtail = m_msglen = -1;
		}
	}

	public void clear()
	{
		if (m_s != null)
		{
			m_s.Close();
		}

		m_s = null;
		m_connected = false;
		m_sendbuflen = m_recvbuflen = 0;
		m_msghead = m_msgtail = m_msglen = -1;
	}
	public bool connected()
	{
		return m_connected;
	}
	
	private void read()
	{
		try
		{
			if (!this.connected())
			{
				return;
			}
			// With the receive buffer full, nothing is read until handle consumes a message.
			if (m_recvbufsize - m_recvbuflen == 0)
			{
				return;
			}
			int c = m_s.Receive (m_recvbuf, m_recvbuflen, m_recvbufsize - m_recvbuflen, SocketFlags.None);
			// Receive returning 0 means the peer closed the connection.
			if (c == 0)
			{
				Debug.Log("disconnect 3");
				disconnect();
				return;
			}
			m_recvbuflen += c;
			this.handle();
		}
		catch(SocketException se)
		{
			// WouldBlock only means no data is ready on the non-blocking socket, so the connection
			// stays open.
			if(se.SocketErrorCode != SocketError.WouldBlock)
			{
				Debug.Log("disconnect 4");
				Debug.Log("exception:"+se.Message);
				disconnect();
			}
		}
		catch (System.Exception ex)
		{
			// Any other error, a handler's included, drops the connection and the frame with it, so
			// the frame is not handled again on the next read.
			Debug.Log(ex.Message);
			Debug.Log("disconnect 5");
			disconnect();
		}
	}
	
	private void write()
	{
		try
		{
			if (m_sendbuflen == 0)
			{
				return;
			}
			int to_send = m_s.Send(m_sendbuf, m_sendbuflen, SocketFlags.None);
			// Send may take fewer bytes than are queued, and the rest moves to the front. For 100
			// queued and 60 sent, bytes 60 to 99 move to 0 to 39 and the length becomes 40.
			if (to_send < m_sendbuflen)
			{
				Array.Copy(m_sendbuf, to_send, m_sendbuf, 0, (m_sendbuflen-to_send));
			}
			m_sendbuflen -= to_send;
		}
		catch(SocketException se)
		{
			if(se.SocketErrorCode != SocketError.WouldBlock)
			{
				Debug.Log(se.Message);
				Debug.Log("disconnect 6");
				disconnect();
			}
		}
		catch (System.Exception ex)
		{
			Debug.Log(ex.Message);
			Debug.Log("disconnect 7");
			disconnect();
		}
	}

	private void handle()
	{
		// Loops so that several complete messages from one read are all handled; it returns when
		// the buffer holds no complete header or body.
		while(true)
		{
			if (m_recvbuflen == 0)
			{
				return;
			}
			//head all right
			if (m_msghead == -1)
			{
				// A frame must start at index 0 with '{'; any other byte disconnects.
				if (m_recvbuf[0] != '{')
				{
					Debug.Log("msg header is not start with {");
					Debug.Log("disconnect 8");
					disconnect();
					return;
				}
				m_msghead = 0;
			}
			//tail not get yet
			if (m_msgtail == -1)
			{
				// The first '}' ends the header, so the header can hold no other '}'. An
				// incomplete header stays in the buffer and is scanned again from 0 on the next
				// read.
				for (int i=0; i<m_recvbuflen; i++)
				{
					if(m_recvbuf[i] == '}')
					{
						m_msgtail = i;
						//len get
						string strJson = System.Text.Encoding.UTF8.GetString(m_recvbuf, 0, i+1);
						m_msglen = JsonForIOS.GetInt32(strJson,"len");
						if (m_msglen <= 0)
						{
							Debug.Log("disconnect 9");
							disconnect();
							// After a zero or negative length, MyNetLogic.init re-reads the server
							// settings and re-initializes MyGameNet.
							MyNetLogic.Get ().init();
							return;
						}
						//has remain data
						if (m_recvbuflen - i - 1 > 0)
						{
							// Dropping the header puts the body at index 0. For a 9-byte header
							// with '}' at i = 8 and 14 bytes buffered, 5 bytes move to the front
							// and m_recvbuflen becomes 5.
							Array.Copy(m_recvbuf, i+1, m_recvbuf, 0, m_recvbuflen-i-1);
						}
						m_recvbuflen -= i+1;
						break;
					}
				}
			}
			
			if (m_msglen != -1)
			{
				//recvbuf data not enough len
				if (m_recvbuflen < m_msglen)
				{
					return;
				}
				byte[] uncompr     =new byte[m_maxmsg];
				int uncomprLen =-1;
				ZStream d_stream = new ZStream ();
 
     			d_stream.inflateInit ();
     			d_stream.next_in = m_recvbuf; 
     			d_stream.avail_in = m_msglen; 

     			d_stream.next_out = uncompr;
     			d_stream.avail_out = m_maxmsg;
				// Flush mode 4 is zlib's finish mode, so the whole body is inflated in one call.
				int errL = d_stream.inflate (4);
				if(errL>=0)
				{
					d_stream.inflateEnd();
					uncomprLen = (int)d_stream.total_out;
				}else
				{
					d_stream.inflateEnd();
					disconnect ();				
					return;
				}
				string tab = System.Text.Encoding.UTF8.GetString(uncompr,0,uncomprLen);
				string strMsgid = string.Empty;
				strMsgid = JsonForIOS.GetValue(tab, "_msg_id");

				if(strMsgid == "79")
				{
					Debug.Log ("---");
				}
				// GetMsgByID returns a clone, so each message runs on its own object; an id with
				// no registered message disconnects.
				MyNetMsg msgtype = MyNetMsg.Get().GetMsgByID(strMsgid);
				if (msgtype != null)
				{
					msgtype.Execute(tab);
					msgtype.Destroy();
					// The id is parsed through double and cast to short. For ids that checkId
					// accepts, Waitting.endLoad is called, matching the startLoad that Send makes
					// for the same ids.
					if(msgtype.checkId((short)Convert.ToDouble(strMsgid)))
					{
						msgtype.endLoad();
					}
				}
				else
				{
					Debug.Log("disconnect 11 strMsgId="+strMsgid);
					disconnect();
					return;
				}
				// The handled body is dropped and the parse state reset, so the next pass reads
				// the next header.
				if (m_recvbuflen - m_msglen > 0)
				{
					Array.Copy(m_recvbuf, m_msglen, m_recvbuf, 0, m_recvbuflen-m_msglen);
				}
				m_recvbuflen -= m_msglen;
				m_msghead = m_msgtail = m_msglen = -1;
			}
			else
			{
				return;
			}
		}
	}
	
	public bool sendmsg(string strJsonData)
	{
		byte[] msgbody = System.Text.Encoding.UTF8.GetBytes(strJsonData);
		byte[] compr =new byte[m_maxmsg];
		int comprLen =-1;
		
		ZStream d_stream = new ZStream();

		// Level -1 is zlib's default compression level.
		d_stream.deflateInit (-1);
		d_stream.next_in = msgbody;
		d_stream.avail_in = msgbody.Length;
		d_stream.next_out = compr;
		d_stream.avail_out = compr.Length;
		int errL =d_stream.deflate(4);

		if(errL>=0)
		{
			d_stream.deflateEnd();
			comprLen = (int)d_stream.total_out;
		}else
		{
			d_stream.deflateEnd();
			return false;
		}

		string sss = JsonForIOS.AddValueToJson("len",comprLen.ToString(),LitJson.JsonType.Int);
		sss = JsonForIOS.GetJsonData(sss);
		byte[] head = System.Text.Encoding.UTF8.GetBytes(sss);
		// Without a socket, short mode connects here and persistent mode refuses the message.
		if (m_s == null)
		{
			if (m_short)
			{
				if (!this.connect())
				{
					return false;
				}
			}
			else
			{
				return false;
			}						
		}
		
		if (m_s != null)
		{
			// A frame is queued whole or not at all. With 65000 of 65535 bytes queued, a 600-byte
			// frame finds only 535 bytes free and is refused.
			if((head.Length +comprLen) > (m_sendbufsize - m_sendbuflen))
			{
				return false;
			}
			
			Array.Copy(head, 0, m_sendbuf, m_sendbuflen, head.Length);
			m_sendbuflen += head.Length;

			Array.Copy(compr,0 , m_sendbuf, m_sendbuflen, comprLen);
			m_sendbuflen += comprLen;

			if (!m_short)
			{
				m_lasttime = System.DateTime.Now.Ticks;
			}
			// True means queued; the bytes go out on a later loop.
			return true;
		}			
		return false;
	}
	
	/// <summary>
	/// The handler argument is discarded; this overload always passes no handler table and sets
	/// persistent mode.
	/// </summary>
	public bool init(string ip, int port, Hashtable handler)
	{
		return this.init(ip, port, null, false);
	}
	
	public bool init(string ip, int port, Hashtable handler, bool shortconnecting)
	{
		// Only stores the address; nothing connects here.
		if (ip == null)
		{
			return false;
		}
		m_serverip = ip;
		m_serverport = port;
		m_h = handler;
		m_short = shortconnecting;
		
		return true;
	}
	
	public bool loop()
	{
		if (m_s != null)
		{
			if (m_connected)
			{
				if(m_s.Poll(0,SelectMode.SelectRead))
				{
					read ();
				}
				// read may have disconnected, so the socket is checked again before writing.
				if(m_s != null && m_s.Poll(0,SelectMode.SelectWrite))
				{
					write();
				}
			}
			// Returns false only when no socket exists in persistent mode; a socket that is not
			// yet connected still returns true.
			return true;
		}
		else
		{
			if (!m_short)
			{
				return false;
			}
			return true;
		}
	}

	private static GameNet m_i = null;

	/// <summary>
	/// Lazily created shared instance; MyGameNet constructs its own GameNet, separate from this
	/// one.
	/// </summary>
	public static GameNet Get()
	{
		if (m_i == null)
		{
			m_i = new GameNet();
		}
		return m_i;
	}

	public void compress()
	{
		
	}
}
