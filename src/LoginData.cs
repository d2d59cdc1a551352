/*
 * Singleton holding the login server list, plus the Sever class that stores one server's name,
 * state, address and a pool of three Actor slots. initSever builds the list once, naming each
 * server from a tip text plus its 1-based number. isNullActor and getSelect index into the server
 * chosen by LoginManager._severIndex, which starts at -1 and must be set to a valid index before
 * they are called.
 */
using UnityEngine;

public class LoginData {


    private static string[] severId = {StaticTableData.GetTips(102022.ToString()),StaticTableData.GetTips(102023.ToString()),StaticTableData.GetTips(102024.ToString()),StaticTableData.GetTips(102025.ToString()),StaticTableData.GetTips(102026.ToString()),
                                     StaticTableData.GetTips(102027.ToString()),StaticTableData.GetTips(102028.ToString()),StaticTableData.GetTips(102029.ToString()),StaticTableData.GetTips(102030.ToString())};

    public Sever[] _sever;

	private static LoginData _instacne;
	
	private LoginData(){}

	

	public static LoginData getInstance()
	{
		if (_instacne == null)
		{

            _instacne = new LoginData();
		
		}

        return _instacne;
	}
    /// <summary>
    /// Only the first call allocates; later calls keep the existing array even if num differs.
    /// </summary>
    public void initSever(int num)
    {
        if (_sever == null)
        {
            _sever = new Sever[num];
            for (int i = 0; i < num; i++)
            {
                _sever[i] = new Sever();
                _sever[i]._sName = StaticTableData.GetTips(102021.ToString()) + (i + 1);
                _sever[i].initActor();
            }
        }
    }

	/// <summary>
	/// Returns true when the actor at slot id of the selected server has a nonzero _Hid; id must be
	/// 0 to 2.
	/// </summary>
	public bool isNullActor(int id)
	{
        if (_sever[LoginManager.getInstacne()._severIndex]._actorPool[id]._Hid != 0)
        {
            return true;
        }
        return false;

	}

	/// <summary>
	/// Combines the selected server with LoginUIManager._curSelctCardIndex, which must also lie in
	/// 0 to 2.
	/// </summary>
	public Actor getSelect()
	{
        return getInstance()._sever[LoginManager.getInstacne()._severIndex]._actorPool[LoginUIManager._curSelctCardIndex];
    }


}



public class Sever
{
    public string _sName;

    public string _sStateName;
    public int _sState;

    public int _isNew;
    

    public string _sServerId;
    public int _sOpen;

    public string _ip;
    public int _port;

    public Actor[] _actorPool;

    /// <summary>
    /// Three state names indexed by setState; a type outside 0 to 2 throws.
    /// </summary>
    public static string[] _sever = {StaticTableData.GetTips(102031.ToString()), StaticTableData.GetTips(102032.ToString()), StaticTableData.GetTips(102033.ToString())};
    public void setState(int type)
    {
        _sState = type;
        _sStateName = _sever[type];
    }
    public void initActor()
    {
        if (_actorPool == null)
        {
            // Each server gets exactly three actor slots, each starting with _Hid 0.
            _actorPool = new Actor[3];
            for (int i = 0; i < 3; i++)
            {
               _actorPool[i] = new Actor();
               _actorPool[i]._Hid = 0;
            }
        }
    }
}
