/*
 * Static registry and helper set for the login scene. Other scripts register cameras, labels,
 * panels and actor info objects under integer keys in the shared static Hashtables, and the static
 * methods read those entries back. The methods lay out and fill the server grid, show the three
 * actor cards of the selected server, and validate the login, registration, mail/phone,
 * account-change and new-name input. Each validator drops one trailing "|" from every field and
 * checks characters and lengths through DataManager. Only on success does it copy the cleaned
 * values into DataManager, so the labels must be registered before any check runs. A key that was
 * never registered yields null, and the following .text access throws.
 */
using UnityEngine;
using System.Collections;	
public class LoginUIManager : MonoBehaviour 
{
	/// <summary>
	/// Server item clones made by initLoginList, keyed row-major as j + i*3, so row 2, column 0 is
	/// key 6.
	/// </summary>
	public static Hashtable _severList = new Hashtable ();
	
	public static Hashtable _cameraList = new Hashtable ();
	
	public static Hashtable _buttonList = new Hashtable ();
	
	public static Hashtable _actorInfoList = new Hashtable ();
	
	public static Hashtable _loginInfoList = new Hashtable ();
	
	public static Hashtable _regInfoList = new Hashtable ();
	
	public static Hashtable _panelList = new Hashtable ();
	
	/// <summary>
	/// Key 0 is the user name label and key 1 the phone or mail label, both read by
	/// checkMailOrPhoneInfo.
	/// </summary>
	public static Hashtable _getMailOrPhone = new Hashtable ();
	
	/// <summary>
	/// Keys 0 to 3 hold user, old password, new password and confirmation, in the order
	/// checkChangeUserInfo reads them.
	/// </summary>
	public static Hashtable _changeUserInfoList = new Hashtable ();
	
	public static bool _isNullActor = false;
	
	public static int _curServerNum = 1;
	
	public static int _curSelctCardIndex = 0;         //登录界面服务器索引
	
	public static int _curSelctActorCardIndex = 2;    //创建角色界面当前角色索引
	
	public static UILabel _newActorName ;
	
	public static UILabel _actorBaiduAccount ;
	
	public static UILabel[] _ActorLevelS = new UILabel[3];			//背景图片下的角色等级[前][中]][后]
	
	public static GameObject lastLoginSeverItem = null;
	
	public static UILabel lastLoginSeverLabel = null;
	
	public static GameObject recomLoginSeverItem = null;
	
	public static UILabel recomLoginSeverLabel = null;
	
	public static UILabel AllLoginSeverLabel = null;
	
	/// <summary>
	/// Must be set before initLoginList, which clones its "ItemLine" and "Item" children as
	/// templates.
	/// </summary>
	public static GameObject ServerPanel = null;
	
	/// <summary>
	/// Its parent must carry a UIDraggablePanel, because initClipView sets that panel's drag scale.
	/// </summary>
	public static GameObject _itemObjManager;
	
	/// <summary>
	/// 0 selects phone validation in checkMailOrPhoneInfo; any other value selects mail validation.
	/// </summary>
	public static int _mailOrPhoneIndex;
	//提供任一类添加相机和button的方法,便于提供相机和button的回调.
	public static void addCamera(int id,GameObject camera)
	{
		_cameraList[id] = camera;
	}
	
	//提供添加来获取角色 等级 信息 的obj
	
	public static void addActorInfo(int id,GameObject obj)
	{
		_actorInfoList[id] = obj;
		
	}
	
	//提供添加 登录 密码 还有用户信息 的obj;
	public static void addLoginInfo(int id ,UILabel obj)
	{
		_loginInfoList[id] = obj;
	}
	//提供添加 注册 密码 的obj;
	public static void addRegInfo(int id ,UILabel obj)
	{
		_regInfoList[id] = obj;
	}
	//提供panel 面板
	public static void addPanelManager(int id,GameObject obj)
	{
		_panelList[id] = obj;
	}
	
	public static void addMailOrPhoneInfo(int id, UILabel obj)
	{
		_getMailOrPhone[id] = obj;
	}
	public static void addUserChangeInfo(int id, UILabel obj)
	{
		_changeUserInfoList[id] = obj;
	}
	
	//清空重选账户面板
	public static void clearChangeInfo ()
	{
		// Reads keys 0 to count-1, so the labels must have been added under consecutive ids
		// starting at 0.
		int count = _changeUserInfoList.Count;
		for(int i = 0 ; i < count; i ++)
		{
			((UILabel)_changeUserInfoList[i]).text = string.Empty;
		}
	}
	
	//记录使用手机还是邮箱
	public static void setMailOrPhoneLabel (int index)
	{
		_mailOrPhoneIndex = index;
	}
	
	//服务器网格布局
	public static void initLoginList (int num)
	{
		// Row count is num / 3 rounded up: num 7 gives 2 with remainder 1, so 3 rows.
		int cloumNum = num / 3;
		if (num % 3 != 0)
		{
			cloumNum ++;
		}
		
		GameObject itemLine = ServerPanel.transform.Find("ItemLine").gameObject as GameObject;
		GameObject itemServer = ServerPanel.transform.Find("Item").gameObject as GameObject;
		// Templates are activated so the clones start active, then deactivated at the end so only
		// the clones show.
		itemLine.SetActiveRecursively(true);
		itemServer.SetActiveRecursively(true);
		
		for (int i = 0;i < cloumNum ; i ++)
		{
			GameObject tempLine = Instantiate(itemLine) as GameObject;
			tempLine.SetActiveRecursively(true);
			tempLine.transform.parent = ServerPanel.transform;
			tempLine.name = "ItemLine" + i;
			tempLine.transform.localScale = itemLine.transform.localScale;
			// Rows step 70 units down from -40: row 0 at -40, row 2 at -180.
			tempLine.transform.localPosition = new Vector3(0,-40-70 *i,0);
			tempLine.layer = 8;
			int count = 0;
			// Only a partial last row holds fewer items: for num 7 the last row gets 1, every
			// other row gets 3.
			if (i == cloumNum -1 && num % 3 != 0)
			{
				count = num %3;
			}
			else
			{
				count = 3;
			}
			for (int j = 0;j < count ; j ++)
			{
				GameObject tempItem = Instantiate(itemServer) as GameObject;
				tempItem.transform.parent = tempLine.transform;
				tempItem.layer = 8;
				tempItem.transform.localScale = itemServer.transform.localScale;
				// Columns sit at x -255, -15 and 225, 240 apart.
				tempItem.transform.localPosition = new Vector3(-255+ j *240,0,-15);
				_severList[j + i*3] = tempItem;
				
			}
		}
		itemLine.SetActiveRecursively(false);
		itemServer.SetActiveRecursively(false);
	}
	/// <summary>
	/// Fills a server item from LoginData server i. The "state" child shows only when _isNew is 1.
	/// The status label turns red for _sState 0 and green otherwise. LoginUIButton is added only if
	/// missing, so repeated calls do not stack components.
	/// </summary>
	public static void addCompentItem(int i ,GameObject item)
	{
		item.name = "Item"+i;
		Debug.Log("---------- i = "+ i);
		item.transform.FindChild ("Label_0").gameObject.GetComponent<UILabel> ().text = LoginData.getInstance ()._sever [i]._sName;
		item.transform.FindChild ("Label_1").gameObject.GetComponent<UILabel> ().text = LoginData.getInstance ()._sever [i]._sStateName ;
		if (LoginData.getInstance()._sever[i]._isNew == 1)
			item.transform.FindChild ("state").gameObject.active = true;
		else
			item.transform.FindChild ("state").gameObject.active = false;
			
		if (LoginData.getInstance()._sever[i]._sState == 0)
			item.transform.FindChild ("Label_1").gameObject.GetComponent<UILabel> ().color = Color.red;
		else
			item.transform.FindChild ("Label_1").gameObject.GetComponent<UILabel> ().color = Color.green;
		
		if(item.GetComponent<LoginUIButton>() == null)
		{
			item.AddComponent<LoginUIButton>();
		}
		
	}
	public static void initClipView ( int type , int cellWidth , int cellHeight , int maxPerLine , int listSize)
	{
		// An existing UIGrid means an earlier call has already configured the view, so later calls
		// change nothing.
		if (_itemObjManager.GetComponent<UIGrid>() != null)
		{
			return ;
		}
		
		_itemObjManager.AddComponent<UIGrid>();
		UIGrid tempGrid = _itemObjManager.GetComponent<UIGrid>();
		tempGrid.cellWidth = cellWidth;
		tempGrid.cellHeight = cellHeight;
		tempGrid.maxPerLine = maxPerLine;
		tempGrid.hideInactive = false;
		tempGrid.sorted = false;
		
		// Type 0 lays items out horizontally and drags along x; any other type goes vertical and
		// drags along y.
		if(type == 0)
		{
			tempGrid.arrangement = UIGrid.Arrangement.Horizontal;
			_itemObjManager.transform.parent.gameObject.GetComponent<UIDraggablePanel>().scale = Vector3.right;
		}
		else
		{
			tempGrid.arrangement = UIGrid.Arrangement.Vertical;
			_itemObjManager.transform.parent.gameObject.GetComponent<UIDraggablePanel>().scale = Vector3.up;
		}
		
		
		// With six or fewer items the drag scale is zeroed, overriding the axis set above, so the
		// list does not scroll.
		if(listSize <= 6)
		{
			_itemObjManager.transform.parent.gameObject.GetComponent<UIDraggablePanel>().scale = Vector3.zero;
		}
		
	}
	
	//以贴图形式加载资源图片
	public static void initChangeActor ()
	{
		// Covers the three actor slots of the server at LoginManager._severIndex. A _Hid of 0
		// marks an empty slot and loads MenuEmpty; otherwise the texture file is named by the _Hid
		// number.
		for (int i = 0; i < 3; i++)
		{
			if (LoginData.getInstance()._sever[LoginManager.getInstacne()._severIndex]._actorPool[i]._Hid == 0)
			{
				LoginScroll.nodeCard[i]._cardNode.renderer.material.mainTexture = Resources.Load("Data/PlayerCard/MenuEmpty") as Texture2D;
			}
			else
			{
				LoginScroll.nodeCard[i]._cardNode.renderer.material.mainTexture = Resources.Load ("Data/PlayerCard/" + LoginData.getInstance()._sever[LoginManager.getInstacne()._severIndex]._actorPool[i]._Hid) as Texture2D;
			}
		}
	}
	
	
	/// <summary>
	/// Same card textures as initChangeActor, and also updates the level labels. An empty slot
	/// clears its label, and a filled slot at level 5 shows "LV 5" and sets _isNullActor to false.
	/// </summary>
	public static void changeActor ()
	{
		for (int i = 0; i < 3; i ++)
		{
			
				if (LoginData.getInstance ()._sever [LoginManager.getInstacne ()._severIndex]._actorPool [i]._Hid == 0) {
					LoginScroll.nodeCard [i]._cardNode.renderer.material.mainTexture = Resources.Load ("Data/PlayerCard/MenuEmpty") as Texture2D;
					Debug.Log (" LoginData.getInstance ()._sever [LoginManager.getInstacne ()._severIndex]._actorPool [i]._Hid is " + LoginData.getInstance ()._sever [LoginManager.getInstacne ()._severIndex]._actorPool [i]._Hid);
					_ActorLevelS [i].text = string.Empty;
				} else {
					LoginScroll.nodeCard [i]._cardNode.renderer.material.mainTexture = Resources.Load ("Data/PlayerCard/" + LoginData.getInstance ()._sever [LoginManager.getInstacne ()._severIndex]._actorPool [i]._Hid) as Texture2D;
					Debug.Log (" LoginData.getInstance ()._sever [LoginManager.getInstacne ()._severIndex]._actorPool [i]._Hid is " + LoginData.getInstance ()._sever [LoginManager.getInstacne ()._severIndex]._actorPool [i]._Hid);
					_isNullActor = false;
					_ActorLevelS [i].text = "LV " +LoginData.getInstance ()._sever [LoginManager.getInstacne ()._severIndex]._actorPool [i]._level;
				}
			
		}
	}
	
	
	//更新创建角色相关面板回调文件,当传入index参数发生变化时调用
	//角色具体信息
	public static void changeActorInfo (int index)
	{
			// The labels come from ActorScroll._ID[ActorScroll._index], not from the index
			// argument, which is only stored afterwards. The role's Genius field is the skill key
			// whose Name fills the third label, and _actorInfoList keys 0 to 2 must exist.
			string []_str = new string[3]	;
			_str[0] = StaticTableData.Get_RoleData_ForKey(ActorScroll._ID[ActorScroll._index]).Get_StrValue_ForKey("Name");
			_str[1] = StaticTableData.Get_RoleData_ForKey(ActorScroll._ID[ActorScroll._index]).Get_StrValue_ForKey("Description");
		
			string id = StaticTableData.Get_RoleData_ForKey(ActorScroll._ID[ActorScroll._index]).Get_StrValue_ForKey("Genius");
			_str[2] =  StaticTableData.Get_SkillData_ForKey(id).Get_StrValue_ForKey("Name");
			for (int i = 0 ; i < 3 ; i ++)
			{
				((GameObject)_actorInfoList[i]).GetComponent<UILabel>().text = _str[i]; 
			}
		
			_curSelctActorCardIndex = index;
	}
	
	
	
	
	//检查是否正确输入	
	public static bool  checkLoginInfo ()
	{
		// Login key 0 is the user and key 1 the password. Each is trimmed, then one trailing "|"
		// is removed.
		string user = ((UILabel)_loginInfoList[0]).text.Trim();
        string password = ((UILabel)_loginInfoList[1]).text.Trim();

        if (user.EndsWith("|")) 
        { 
            int length = user.Length - 1; 
            user = user.Substring(0, length); 
        } 
        if (password.EndsWith("|")) 
        { 
            int length = password.Length - 1; 
            password = password.Substring(0, length); 
        } 

        //检查密码里是否有非法字符
        if(!DataManager.Get().IsLetterOrDigital(password))
        {
            return false;
        }

        //检查用户名是否包含了汉字、，特殊字符
        if (DataManager.Get().CheckHasChinese(user) || !DataManager.Get().IsLetterOrDigital(user))
        {
            return false;
        }

		if (user.Length <6 )
		{
			return false;
		}
		if (password.Length ==0 )
		{
			return false ;
		}

		if (password.Length <6 )
		{
			return false ;
		}


        // Shared UserInfo is written only after every check passes, so a false result leaves its
        // previous account and password in place.
        UserInfo tmpInfo = DataManager.Get().GetUserInfo();

        tmpInfo.m_strAccount = user;
        tmpInfo.m_strPassword = password;
		
		return true;
	}
	
	public static int checkMailOrPhoneInfo() 
	{
		// Unlike checkLoginInfo, this text is not trimmed, so surrounding spaces stay in the
		// checked string.
		string user = ((UILabel)_getMailOrPhone[0]).text;
		
		string mail = ((UILabel)_getMailOrPhone[1]).text;
		
		if (user.EndsWith("|"))
		{
			int length = user.Length - 1;
			user = user.Substring(0 , length);
		}
		
		
		if (mail.EndsWith("|"))
		{
			int length = mail.Length - 1;
			mail = mail.Substring(0 , length);
		}
		
		
		// Return codes: 0 for a bad user name, 2 for a bad phone, 3 for a bad mail, 1 when valid.
		// Nothing is stored in any case.
		if (DataManager.Get().CheckHasChinese(user) || !DataManager.Get().IsLetterOrDigital(user) || user.Length < 6)
		{
			Debug.Log("用户名有汉字");
			return 0;
		}
		
		//使用手机注册
		if (_mailOrPhoneIndex == 0)
		{
			
			// The phone path needs DataManager.isLetter to accept the text and exactly 11
			// characters.
			if (!DataManager.Get().isLetter(mail) || mail.Length != 11)
			{
				Debug.Log ("手机号不对");
				return 2;
			}
		}
		else
		if (!(mail.Contains("@") && mail.Contains(".")) || mail.Length < 9)
		{
			Debug.Log ("邮箱不对");
			return 3;
		}
			
		return 1;
	}
	
	public static int checkChangeUserInfo() 
	{
		string user = ((UILabel)_changeUserInfoList[0]).text;
		string password = ((UILabel)_changeUserInfoList[1]).text;
		string newPassword = ((UILabel)_changeUserInfoList[2]).text;
		string checkPassword = ((UILabel)_changeUserInfoList[3]).text;
		
		if (user.EndsWith("|"))
		{
			int length = user.Length - 1;
			user = user.Substring(0 , length);
		}
		if (password.EndsWith("|"))
		{
			int length = password.Length - 1;
			password = password.Substring(0 , length);
		}
		if (newPassword.EndsWith("|"))
		{
			int length = newPassword.Length - 1;
			newPassword = newPassword.Substring(0 , length);
		}
		if (checkPassword.EndsWith("|"))
		{
			int length = checkPassword.Length - 1;
			checkPassword = checkPassword.Substring(0 , length);
		}
		
		// All four fields must pass isSubmitInput and the new password must equal its
		// confirmation. The values then go to m_tempInfo rather than UserInfo, and any failure
		// returns 0 with no detail.
		if(isSubmitInput(user) && isSubmitInput(password) && isSubmitInput(newPassword) && isSubmitInput(checkPassword) && newPassword == checkPassword)
		{
			DataManager.Get().m_tempInfo.m_strAccount = user;
			DataManager.Get().m_tempInfo.m_strPassword  = password;
			DataManager.Get().m_tempInfo.m_strNewPwd = newPassword;
			
			return 1;
		}
		
		return 0;
	}
	
	/// <summary>
	/// Rejects text that contains Chinese characters, fails the letter-or-digit check, or is
	/// shorter than 6 characters.
	/// </summary>
	private static bool isSubmitInput(string str)
	{
		if (DataManager.Get().CheckHasChinese(str) || !DataManager.Get().IsLetterOrDigital(str) || str.Length < 6)
		{
			return false;
		}
		return true;
	}
	
	/// <summary>
	/// Returns 0 for any character or length failure, 6 for a password mismatch and 1 on success.
	/// The mismatch is tested last, so 6 means every other check passed.
	/// </summary>
	public static int checkRegInfo ()
	{
		string user = ((UILabel)_regInfoList [0]).text;
		string password = ((UILabel)_regInfoList [1]).text;
		string tpassword = ((UILabel)_regInfoList [2]).text;

		if (user.EndsWith("|"))
        {
            int length = user.Length - 1;
            user = user.Substring(0, length);
        }
		if (password.EndsWith("|"))
        {
            int length = password.Length - 1;
            password = password.Substring(0, length);
        }
		if (tpassword.EndsWith("|"))
        {
            int length = tpassword.Length - 1;
            tpassword = tpassword.Substring(0, length);
        }
		
		if (!DataManager.Get().IsLetterOrDigital(password))
        {
            Debug.Log("密码包含特殊字符");
            return 0;
        }


        if (DataManager.Get().CheckHasChinese(user) || !DataManager.Get().IsLetterOrDigital(user))
        {
            Debug.Log("用户名有汉字");
            return 0;
        }

		if (user.Length < 6)
		{

            // Compared with this tip text only to choose the log message; both branches return 0.
            if (user == StaticTableData.GetTips("102035"))
            {
                Debug.Log("用户名为空.");
            }
            else
            {
                Debug.Log("用户名太短,请重新输入账号." + user);
            }
			return 0 ;
		}
		
		if (password.Length == 0)
		{
			Debug.Log("密码为NUll");
			return 0 ;
		}

		if (password.Length <6 )
		{
			Debug.Log("密码太短");
			return 0 ;
		}

		//验证两次密码一致
		if (password != tpassword)
		{
			Debug.Log("密码不一致");
			return 6 ;
		}



        // Registration writes m_tempInfo, not the UserInfo that checkLoginInfo fills.
        DataManager.Get().m_tempInfo.m_strAccount = user;
        DataManager.Get().m_tempInfo.m_strPassword = password;
		return 1;
	}
	
	
	public static bool  checkNewActorName ()
	{
		// The tip depends on the case. An empty name gets one tip, an abuseText of a single space
		// gets another, and otherwise the abuseText read after isValidName is quoted between two
		// tip strings.
		if (_newActorName.text.Length == 0 || !TextManager.getInstance ().isValidName (_newActorName.text ))
		{
			Debug.Log ("名字不可用");
			if (_newActorName.text.Length == 0)
			{
			TipsManager.openMidTip(StaticTableData.GetTips("102081"));
			}
			else if (TextManager.abuseText == " ")
			{
				string tipsStr = StaticTableData.GetTips("102101");
				TipsManager.openMidTip(tipsStr);
			}
			else
			{
			TipsManager.openMidTip(StaticTableData.GetTips("102082") + "\""+TextManager.abuseText + "\""+StaticTableData.GetTips("102083"));
			}
			return false;
		}
		
		// Cuts the label text at the first "|" and writes it back, which only happens once the
		// name has passed validity.
		if (_newActorName.text.Contains("|"))
		{
			_newActorName.text = _newActorName.text.Remove(_newActorName.text.IndexOf('|'));
		}
		
		
		// The stored, cut text is then held to the length rule in checkTextLength.
		return checkTextLength(_newActorName.text);
	}
	
	public static void successCreateActor ()
	{
		// The new actor goes into slot 0 with level 1, its _HID entry converted with
		// Convert.ToInt32. Camera 1 is hidden before the enter-game message is sent.
		LoginData.getInstance()._sever[LoginManager.getInstacne()._severIndex]._actorPool[0]._Hid  = System.Convert.ToInt32(ActorScroll._HID[ActorScroll._index]) ;
		LoginData.getInstance ()._sever [LoginManager.getInstacne ()._severIndex]._actorPool [0]._level = 1;
		((GameObject)_cameraList[1]).active = false;
		LoginMsgLogic.Get().sendEnterGameMsg ();
	}
	
	/// <summary>
	/// Clears login keys 1 and 2, so key 2 must be registered as well.
	/// </summary>
	public static void resetPassWord ()
	{
		((UILabel)_loginInfoList[1]).text = string.Empty;
		((UILabel)_loginInfoList[2]).text = string.Empty;
	}
	
	public static void saveUserInfo ()
	{

        // Only the name is stored; DeleteKey drops any saved password, so loadUserInfo later reads
        // an empty password.
        string name = ((UILabel)_loginInfoList[0]).text.Trim();
        string password = ((UILabel)_loginInfoList[1]).text.Trim();

        if (name.EndsWith("|"))
        {
            int length = name.Length - 1;
            name = name.Substring(0, length);
        }
        if (password.EndsWith("|"))
        {
            int length = password.Length - 1;
            password = password.Substring(0, length);
        }

		PlayerPrefs.SetString("user" ,name );
		PlayerPrefs.DeleteKey("passWord");
	}
	
	
	public static void saveRegUserInfo ()
	{

        string name = ((UILabel)_regInfoList[0]).text.Trim();
        string password = ((UILabel)_regInfoList[1]).text.Trim();

        if (name.EndsWith("|"))
        {
            int length = name.Length - 1;
            name = name.Substring(0, length);
        }
        if (password.EndsWith("|"))
        {
            int length = password.Length - 1;
            password = password.Substring(0, length);
        }
		
		// The registered name and password are also copied into the login labels, filling in the
		// login form.
		PlayerPrefs.SetString("user" , name);
		PlayerPrefs.DeleteKey("passWord");
		
		((UILabel)_loginInfoList[0]).text = name;
		((UILabel)_loginInfoList[1]).text = password;
	}
	
	public static void loadUserInfo ()
	{
		//需要判断用户名是否为空 ，如果不为空则
		if ( PlayerPrefs.GetString("user") != string.Empty)
		{
			((UILabel)_loginInfoList[0]).text = PlayerPrefs.GetString("user");
			((UILabel)_loginInfoList[1]).text = PlayerPrefs.GetString("passWord");
		}
	}
	
	
	private static bool checkTextLength(string str)
	{
		int CNameNum = 0;
        int ENameNum = 0;

        for (int i = 0; i < str.Length; i++)
        {
            if (System.Text.RegularExpressions.Regex.IsMatch(str.Substring(i, 1), "[\u4E00-\u9FA0]+"))
            {

                CNameNum++;
            }
            else
            {
                ENameNum++;
            }
        }
		
		//全英文的12
		if (CNameNum == 0 && ENameNum <= 12)
		{
			return true;
		}
		//中英文6
		if (CNameNum != 0 && ENameNum != 0 && ((2*CNameNum) + ENameNum) <= 12 )
		{
			return true;
		}
		//全中文6
		if (CNameNum <= 6 && ENameNum == 0)
		{
			return true;
		}
		
		TipsManager.openMidTip(StaticTableData.GetTips("102084"));
		
		return false;
	}
	
	
}
