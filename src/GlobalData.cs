/*
 * Holds the server address, port, reconnect value and client version string.
 */
using UnityEngine;

public class GlobalData
{
    public string m_strServerIP = string.Empty;
    public string m_strVesrion = "1.06.01";
    public int m_nPort;
    public int m_nReconnect;

    public GlobalData()
    {
    }
}
