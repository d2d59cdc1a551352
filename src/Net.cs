using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System;
using LitJson;

#if DUPLICATE_COPY // built from GameEnumCommon.cs
public delegate bool handle(JsonData data);
#endif

public class plugin
{
    [System.Runtime.InteropServices.DllImport("__Internal", EntryPoint = "Compress")]
    public static extern int Compress(byte[] src, int srclen, byte[] dst, int dstlen);
    [System.Runtime.InteropServices.DllImport("__Internal", EntryPoint = "Decompress")]
    public static extern int Decompress(byte[] src, int srclen, byte[] dst, int dstlen);
}

public class Net
{
	public static StringBuilder m_sendMessageStr = new StringBuilder();

    private bool m_short;

    private int m_maxmsg = 10240; // max message size
    private int m_sendbufsize = 65535;
    private int m_recvbufsize = 65535;
    IPEndPoint m_server;
    Hashtable m_h;
    byte[] m_sendbuf;
    int m_sendbuflen;
    byte[] m_recvbuf;
    int m_recvbuflen;
    int m_msghead;
    int m_msgtail;
    int m_msglen;
    private Socket m_s;
    private long m_lasttime;
    private bool m_connected;
    string m_serverip;
    int m_serverport;
    byte[] m_tmpbuf;

    public Net()
    {
        m_s = null;
        m_h = null;
        m_connected = false;
        m_server = null;
        m_sendbuflen = m_recvbuflen = 0;
        m_sendbuf = new byte[m_sendbufsize];
        m_recvbuf = new byte[m_recvbufsize];
        m_msghead = m_msgtail = m_msglen = -1;
        m_tmpbuf = new byte[m_maxmsg];
    }
    // connect to server
    private bool connect()
    {
        try
        {
            m_s = new Socket(AddressFamily.InterNetwork, SocketType.Stream, ProtocolType.Tcp); 
            IPAddress[] ips = Dns.GetHostAddresses(m_serverip);
            m_server = new IPEndPoint(ips[0], m_serverport);
        }
        catch (Exception e)
        {
            Debug.Log(e.Message);
            this.disconnect();
            return false;
        }
        // m_s was just assigned by the constructor, so this branch is not taken.
        if (m_s == null)
        {
            return false;
        }
        try
        {
            SocketAsyncEventArgs sariea = new SocketAsyncEventArgs();
            sariea.RemoteEndPoint = m_server;
            sariea.Completed += new System.EventHandler<SocketAsyncEventArgs>(connect_completed);
            // The connect is asynchronous: this returns true before the connection exists, and
            // m_connected is set later in connect_completed.
            m_s.ConnectAsync(sariea);
        }
        catch (Exception e)
        {
            Debug.Log(e.Message);
            this.disconnect();
            return false;
        }
        return true;
    }

    void connect_completed(object sender, SocketAsyncEventArgs e)
    {
        if (e.SocketError == SocketError.Success)
        {
            m_connected = true;
            // Switches to non-blocking only after connecting, so read() and write() do not stall
            // loop().
            m_s.Blocking = false;
        }
        else
        {
            this.disconnect();
        }
    }
    // disconnect from server
    public void disconnect()
    {
        if (m_s != null)
        {
            m_s.Close();
            m_s = null;
            m_connected = false;
            m_sendbuflen = m_recvbuflen = 0;
            m_msghead = m_msgtail = m_msglen = -1;
        }
    }
    // connect status
    public bool connected()
    {
        return m_connected;
    }
    private void read()
    {
        try
        {
            if(m_recvbufsize - m_recvbuflen == 0)
            {
                return ;                
            }
            // Fills only the free tail of the buffer; when it is full, nothing is read until
            // handle() consumes a message.
            int len = m_s.Receive(m_recvbuf, m_recvbuflen, m_recvbufsize - m_recvbuflen,
                0);
            // A zero-byte receive means the peer closed the connection.
            if (len == 0)
            {
                this.disconnect();
                return;
            }
            m_recvbuflen += len;
            this.handle();
        }
        catch (SocketException se)
        {
            // WouldBlock is expected on the non-blocking socket and just means no data yet.
            if (se.SocketErrorCode != SocketError.WouldBlock)
            {
                this.disconnect();
            }
        }
        catch (Exception e)
        {
            Debug.Log(e.Message);
            this.disconnect();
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
            
            int ok = m_s.Send(m_sendbuf, m_sendbuflen,
            0);
            // On a partial send the unsent remainder is moved to the front to go out on a later
            // loop().
            if (ok < m_sendbuflen)
            {
                Array.Copy(m_sendbuf, ok, m_sendbuf, 0, m_sendbuflen - ok);
            }
            m_sendbuflen -= ok;
        }
        catch (SocketException se)
        {
            if (se.SocketErrorCode != SocketError.WouldBlock)
            {
                this.disconnect();
            }
        }
        catch (Exception e)
        {
            Debug.Log(e.Message);
            this.disconnect();
        }
    }
    /// <summary>
    /// Parses as many complete messages as the buffer holds; m_msghead, m_msgtail and m_msglen
    /// carry a partly read header across calls and are all -1 between messages.
    /// </summary>
    private void handle()
    {
        while (true)
        {
            if (m_recvbuflen == 0)
            {
                return;
            }
            if (m_msghead == -1)
            {
                // The buffer always starts at a message boundary because consumed bytes are
                // shifted to the front, so a header must begin at index 0.
                if (m_recvbuf[0] != '{') // msg header must start with {
                {
                    Debug.Log("msg header is not start with {");
                    this.disconnect();
                    return;
                }
                m_msghead = 0;
            }
            // get msghead
            if (m_msgtail == -1)
            {
                // Takes the first '}' as the end of the header, so the header must be flat JSON
                // with no nested object; if no '}' has arrived yet, m_msglen stays -1 and the else
                // branch waits for more data.
                for (int i = 0; i < m_recvbuflen; i ++)
                {
                    if (m_recvbuf[i] == '}') // find header message
                    {
                        m_msgtail = i;

                        string jsonStr = Encoding.UTF8.GetString(m_recvbuf, 0, i + 1);
                        try
                        {
                            m_msglen = JsonForIOS.GetInt32(jsonStr, "len");
                            Debug.Log("msglen : " + m_msglen);
                            if (m_msglen <= 0)
                            {
                                this.disconnect();
                                return;
                            }
                            if (i + 1 < m_recvbuflen)
                            {
                                // Shifts the body to the front of the buffer so the body always
                                // starts at index 0, e.g. a 12-byte header with 40 bytes received
                                // leaves 28.
                                Array.Copy(m_recvbuf, i + 1, m_recvbuf, 0, m_recvbuflen - (i + 1));
                            }
                            m_recvbuflen = m_recvbuflen - (i + 1);
                        }
                        catch (Exception e)
                        {
                            Debug.Log("parse header err : " + e);
                            this.disconnect();
                            return;
                        }
                        break;
                    }
                }
            }
            // get body
            if (m_msglen != -1)
            {
                // The body is incomplete; the header state is kept so the next read resumes here
                // without reparsing.
                if (m_recvbuflen < m_msglen)
                {
                    return;
                }
                // message complited
                byte[] tmp = m_tmpbuf;
                int len = -1;
                // Output is capped at m_maxmsg bytes; a body that decompresses larger, or fails,
                // returns -1 and drops the connection.
                len = plugin.Decompress(m_recvbuf, m_msglen, tmp, m_maxmsg);
                if (len == -1)
                {
                    this.disconnect();
                    return;
                }
                string str = Encoding.UTF8.GetString(tmp, 0, len);
                try
                {
                    Debug.Log("handle data : ");
                    Debug.Log("handle data : ____" + str);
                    string msgid = JsonForIOS.GetValue(str, "_msg_id");
                    // An unknown message id closes the connection instead of skipping the message.
                    if (!m_h.ContainsKey(msgid))
                    {
                        this.disconnect();
                        break ;
                    }
                    handle h = m_h[msgid] as handle;
                    if (h == null)
                    {
                        this.disconnect();
                        break;
                    }
                    JsonData jd = JsonMapper.ToObject(str);
                    // A handler returning false closes the connection.
                    if (!h(jd))
                    {
                        this.disconnect();
                        break;
                    }
                }
                catch (Exception e)
                {
                    Debug.Log("parse data err : " + e);
                    this.disconnect();
                    break;
                }
                // remove msg	
                if (m_recvbuflen - m_msglen > 0)
                {
                	// Moves any bytes of the next message to the front before the loop goes round
                	// again.
                	Array.Copy(m_recvbuf, m_msglen, m_recvbuf, 0, m_recvbuflen - m_msglen);
                }
                m_recvbuflen -= m_msglen;
                m_msghead = m_msgtail = m_msglen = -1;
            }
            else
            {
                return ;
            }
        }
    }
    public bool sendmsg(string type, string strMsg)
    {
        if (type == null || strMsg == null)
        {
            return false;
        }

        // m_sendMessageStr is static and shared by all instances; it is cleared after each use.
        m_sendMessageStr.Append(strMsg);
        m_sendMessageStr.Append(JsonForIOS.AddValueToJson("_msg_id", type, JsonType.String));
        Debug.Log("send message<" + strMsg + ">");

        byte[] bytes = Encoding.UTF8.GetBytes(JsonForIOS.GetJsonData(m_sendMessageStr.ToString()));
        m_sendMessageStr.Remove(0, m_sendMessageStr.Length);

        byte[] tmp = m_tmpbuf;
        int len = -1;
        // Compressed output shares m_tmpbuf with the receive path, so it is copied into m_sendbuf
        // before anything else can overwrite it.
        len = plugin.Compress(bytes, bytes.Length, tmp, tmp.Length);
        if (len == -1)
        {
            return false;
        }

        string msglen = JsonForIOS.AddValueToJson("len", len.ToString(), JsonType.Int);
        msglen = JsonForIOS.GetJsonData(msglen);
        Debug.Log("message length<" + msglen + ">");
        byte[] msgbytes = Encoding.UTF8.GetBytes(msglen);

        if (m_s == null)
        {
            // In short-connection mode a socket is opened on demand; the message is queued and
            // sent by loop() once the connect completes.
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
            // The header and body are queued together or not at all, so the stream never holds a
            // header without its body.
            if (msgbytes.Length + len > m_sendbufsize - m_sendbuflen)
            {
                return false;
            }
            Array.Copy(msgbytes, 0, m_sendbuf, m_sendbuflen, msgbytes.Length);
            m_sendbuflen += msgbytes.Length;
            Array.Copy(tmp, 0, m_sendbuf, m_sendbuflen, len);
            m_sendbuflen += len;
            // m_lasttime is only written here.
            if (!m_short)
            {
                m_lasttime = System.DateTime.Now.Ticks;
            }
            return true;
        }
        return false;
    }

    #region main api

    public bool init(string ip, int port, Hashtable handler)
    {
        return this.init(ip, port, handler, true);
    }
    /// <summary>
    /// With shortconnecting false the connection opens at once and loop() returns false after it
    /// drops; with true it opens when the first message is sent.
    /// </summary>
    public bool init(string ip, int port, Hashtable handler, bool shortconnecting)
    {
        if (ip == null || handler == null)
        {
            return false;
        }
        m_serverip = ip;
        m_serverport = port;
        m_h = handler;
        m_short = shortconnecting;
        if (!m_short)
        {
        return this.connect();
        }
        return true;
    }
    // loop , handle event
    public bool loop()
    {
        if (m_s != null)
        {
            if (m_connected)
            {
                // Reads before writing; read() may disconnect and set m_s to null, hence the null
                // check before the write poll.
                if (m_s.Poll(0, SelectMode.SelectRead))
                {
                    this.read();
                }
                if(m_s != null && m_s.Poll(0, SelectMode.SelectWrite))
                {
                    this.write();
                }
            }
            return true;
        }
        else if (!m_short)
        {
            return false;
        }
        return true;
    }

    private static Net m_i = null;

    /// <summary>
    /// Lazily created shared instance; there is no locking, so it should be called from one thread.
    /// </summary>
    public static Net Get()
    {
        if (m_i == null)
        {
            m_i = new Net();
        }
        return m_i;
    }

    #endregion

}
