/*
 * Singleton that wires up the login screens found in the scene. Each init method finds a root
 * object by name and walks its Camera, Anchor and Panel children. It registers the camera with
 * LoginUIManager under a fixed slot, attaches button and input-positioning components, and hands
 * the input labels to LoginUIManager. initGameObject runs the login, server, actor-selection,
 * registration and password-change setups in that order, then calls LoginUIManager.loadUserInfo.
 * The manager also holds the chosen server index that LoginData reads.
 */
using UnityEngine;

public class LoginManager  {

	public int _gid;
	public int _grid;

	
	/// <summary>
	/// -1 means no server chosen; LoginData indexes its server array with this value, so it must be
	/// valid before those lookups. initGameObject resets it to -1.
	/// </summary>
	public int _severIndex = -1;


	

	/// <summary>
	/// Created on the first call to getInstacne.
	/// </summary>
	public static LoginManager _logindManger;
	private LoginManager()
	{
	}

    public static LoginManager getInstacne()
    {
        if (_logindManger == null)
        {
            _logindManger = new LoginManager();

        }
        return _logindManger;

    }

    /// <summary>
    /// Resets the server choice, then builds each screen's references; loadUserInfo runs last,
    /// after the login labels are registered. The forgot-password screen is not built here.
    /// </summary>
    public void initGameObject()
    {
        _severIndex = -1;
        initLgoinUIGameObj();
        initSeverUIGameObj();
        initSelectActorUIGameObj();
        initRegUIGameObj();
        initChangePassWord();

        LoginUIManager.loadUserInfo();
    }

    /// <summary>
    /// Camera slot 2. Adds LoginUIManager to this panel and fills its static fields: the last-login
    /// and recommended server labels with their Item0 templates, the all-servers label and
    /// ServerPanel.
    /// </summary>
    public void initSeverUIGameObj()
    { 
        GameObject ui =  GameObject.Find("SelectSever");
     
        GameObject camera = ui.transform.FindChild("Camera").gameObject;
        GameObject anchor = camera.transform.FindChild("Anchor").gameObject;
        GameObject panel = anchor.transform.FindChild("Panel").gameObject;

        panel.AddComponent<LoginUIManager>();
        LoginUIManager.addCamera(2, camera);
        GameObject btn_back = panel.transform.FindChild("SButtonBack").gameObject;
        btn_back.AddComponent<LoginUIButton>();
        //last login server
        GameObject lastLogin = panel.transform.FindChild("LastLoginSever").gameObject;
        LoginUIManager.lastLoginSeverLabel = lastLogin.transform.FindChild("LastLoginSeverLabel").gameObject.GetComponent<UILabel>();
        LoginUIManager.lastLoginSeverItem = lastLogin.transform.FindChild("Item0").gameObject;

        //recom login server
        GameObject recomLogin = panel.transform.FindChild("RecomLoginSever").gameObject;
        LoginUIManager.recomLoginSeverLabel = recomLogin.transform.FindChild("RecomLoginSeverLabel").gameObject.GetComponent<UILabel>();
        LoginUIManager.recomLoginSeverItem = recomLogin.transform.FindChild("Item0").gameObject;

        //all login server
        LoginUIManager.AllLoginSeverLabel = panel.transform.FindChild("AllLoginSeverLabel").gameObject.GetComponent<UILabel>();
        LoginUIManager.ServerPanel = anchor.transform.FindChild("ServerPanel").gameObject;


	}
	/// <summary>
	/// Builds num server entries through LoginUIManager.initLoginList; initGameObject does not call
	/// it.
	/// </summary>
	public void initSelectSeverUIGameObj(int num)
	{
		LoginUIManager.initLoginList(num);
		
	}
	/// <summary>
	/// Camera slot 0. Looks under AnchorCenter rather than Anchor and reads labels by path; they
	/// become login info 0, the id, and 1, the password. No buttons or InputPosJump are attached
	/// here.
	/// </summary>
	public void initLgoinUIGameObj()
	{
		GameObject ui =  GameObject.Find("UI LOGIN");
		GameObject camera = (GameObject)ui.transform.FindChild("Camera").gameObject;
        GameObject anchor = (GameObject)camera.transform.FindChild("AnchorCenter").gameObject;
        GameObject panel = anchor.transform.FindChild("Panel").gameObject;

        
 


        LoginUIManager.addCamera(0, camera);
        LoginUIManager.addLoginInfo(0, panel.transform.FindChild("InputID/Label").gameObject.GetComponent<UILabel>());
        LoginUIManager.addLoginInfo(1, panel.transform.FindChild("InputPassWord/Label").gameObject.GetComponent<UILabel>());



	}
	/// <summary>
	/// Camera slot 3. Inputs get InputPosJump types 2 to 4, and their labels become reg info 0 id,
	/// 1 password and 2 confirmation.
	/// </summary>
	public void initRegUIGameObj()
	{
		GameObject ui =  GameObject.Find("UI REG");
		GameObject camera = ui.transform.FindChild("Camera").gameObject;
		GameObject anchor = camera.transform.FindChild("Anchor").gameObject;
		GameObject panel = anchor.transform.FindChild("Panel").gameObject;
        LoginUIManager.addCamera(3, camera);
	

		GameObject btn_submit = (GameObject)panel.transform.FindChild("ButtonRegLogin").gameObject;
		btn_submit.AddComponent<LoginUIButton>();
		
		GameObject btn_back = (GameObject)panel.transform.FindChild("ButtonRegBack").gameObject;
		btn_back.AddComponent<LoginUIButton>();
		
		//input id
		GameObject inputId = panel.transform.FindChild("InputID").gameObject;
		inputId.AddComponent<InputPosJump>()._type = 2;
        inputId.GetComponent<InputPosJump>()._panel = panel;
		UILabel id = (UILabel)inputId.transform.FindChild("Label").gameObject.GetComponent<UILabel>();
		//input password		
		GameObject inputPass = panel.transform.FindChild("InputPassWord").gameObject;
		inputPass.AddComponent<InputPosJump>()._type = 3;
        inputPass.GetComponent<InputPosJump>()._panel = panel;
		UILabel pass = (UILabel)inputPass.transform.FindChild("Label").gameObject.GetComponent<UILabel>();
		//input comfirm password
		GameObject inputComPass = panel.transform.FindChild("InputPassWordSubmit").gameObject;
		inputComPass.AddComponent<InputPosJump>()._type = 4;
        inputComPass.GetComponent<InputPosJump>()._panel = panel;
		UILabel confirmPass = (UILabel)inputComPass.transform.FindChild("Label").gameObject.GetComponent<UILabel>();



        LoginUIManager.addRegInfo(0, id);
        LoginUIManager.addRegInfo(1, pass);
        LoginUIManager.addRegInfo(2, confirmPass);
	}



    /// <summary>
    /// Camera slot 1. Adds ActorScroll to PanelCard and fills ActorScroll._ID and _HID here for the
    /// card setup; ActorScroll.Start later fills the same values again.
    /// </summary>
    public void initSelectActorUIGameObj()
    {

        GameObject ui = GameObject.Find("SelectActor");
        GameObject camera = ui.transform.FindChild("Camera").gameObject;
        GameObject anchor = camera.transform.FindChild("Anchor").gameObject;
        GameObject panel = anchor.transform.FindChild("Panel").gameObject;


        LoginUIManager.addCamera(1, camera);
 
 
        GameObject btn_Continue = (GameObject)panel.transform.FindChild("ButtonContinue").gameObject;
        btn_Continue.AddComponent<LoginUIButton>();

        GameObject btn_back = (GameObject)panel.transform.FindChild("AButtonBack").gameObject;
        btn_back.AddComponent<LoginUIButton>();


        GameObject inputName = panel.transform.FindChild("Input").gameObject;
        LoginUIManager._newActorName = inputName.transform.FindChild("Label").gameObject.GetComponent<UILabel>();

        // Three info objects, Name, Describe and Skill0, registered as actor info 0 to 2.
        GameObject[] actorInfo = new GameObject[3];
        GameObject automaticIncre = panel.transform.FindChild("ActorInfo").gameObject;
        GameObject card = panel.transform.FindChild("PanelCard").gameObject;
        card.AddComponent<ActorScroll>();

        actorInfo[0] = automaticIncre.transform.FindChild("Name").gameObject;
        actorInfo[1] = automaticIncre.transform.FindChild("Describe").gameObject;
        actorInfo[2] = automaticIncre.transform.FindChild("Skill0").gameObject;

        // Runs once per entry of ActorScroll._ID (4), so the scene needs children card0 to card3,
        // each with a nested child of the same name and a RoleDes label.
        for (int i = 0; i < ActorScroll._ID.Length; i++)
        {
            ActorScroll._ID[i] = StaticTableData.Get_LoginRoles_ForKey((i + 1).ToString()).Get_StrValue_ForKey("RoleID");
            ActorScroll._HID[i] = StaticTableData.Get_LoginRoles_ForKey((i + 1).ToString()).Get_StrValue_ForKey("PicID");

            GameObject role = card.transform.FindChild("card" + i).FindChild("card" + i).gameObject;
            // Texture path is Data/PlayerCard/ plus the role's PicID; if Resources.Load finds no
            // asset, the as cast yields null.
            role.GetComponent<UISprite>().atlas.spriteMaterial.mainTexture = Resources.Load("Data/PlayerCard/" + ActorScroll._HID[i]) as Texture2D;
            // The description comes from the role data row keyed by the role's RoleID.
            card.transform.FindChild("card" + i).FindChild("RoleDes").GetComponent<UILabel>().text = StaticTableData.Get_RoleData_ForKey(ActorScroll._ID[i]).Get_StrValue_ForKey("Description");
        }

        for (int i = 0; i < 3; i++)
        {
            LoginUIManager.addActorInfo(i, actorInfo[i]);
        }

    }

    /// <summary>
    /// Camera slot 5. Inputs get InputPosJump types 5 to 8, and their labels become user change
    /// info 0 id, 1 old, 2 new and 3 confirmation password.
    /// </summary>
    public void initChangePassWord()
    {
        GameObject ui = GameObject.Find("UI CHANGE PASS");

        GameObject camera = ui.transform.FindChild("Camera").gameObject;

        GameObject anchor = camera.transform.FindChild("Anchor").gameObject;

        GameObject panel = anchor.transform.FindChild("Panel").gameObject;
        LoginUIManager.addCamera(5, camera);

        GameObject btn_submit = (GameObject)panel.transform.FindChild("ButtonResureChange").gameObject;
        btn_submit.AddComponent<LoginUIButton>();

        GameObject btn_back = (GameObject)panel.transform.FindChild("ButtonCancelChange").gameObject;
        btn_back.AddComponent<LoginUIButton>();


        //input id
        GameObject inputId = panel.transform.FindChild("InputID").gameObject;
        UILabel id = inputId.transform.FindChild("Label").gameObject.GetComponent<UILabel>();

        inputId.AddComponent<InputPosJump>()._type = 5;
        inputId.GetComponent<InputPosJump>()._panel = panel;

        //input old password		
        GameObject inputOldPass = panel.transform.FindChild("InputOldPassWord").gameObject;
        UILabel oldPass = inputOldPass.transform.FindChild("Label").gameObject.GetComponent<UILabel>();
        inputOldPass.AddComponent<InputPosJump>()._type = 6;
        inputOldPass.GetComponent<InputPosJump>()._panel = panel;

        //input new password
        GameObject inputNewPass = panel.transform.FindChild("InputNewPassWord").gameObject;
        UILabel newPass = inputNewPass.transform.FindChild("Label").gameObject.GetComponent<UILabel>();
        inputNewPass.AddComponent<InputPosJump>()._type = 7;
        inputNewPass.GetComponent<InputPosJump>()._panel = panel;

        //input con password
        GameObject inputCon = panel.transform.FindChild("InputConPassWord").gameObject;
        UILabel conPass = inputCon.transform.FindChild("Label").gameObject.GetComponent<UILabel>();
        inputCon.AddComponent<InputPosJump>()._type = 8;
        inputCon.GetComponent<InputPosJump>()._panel = panel;

        LoginUIManager.addUserChangeInfo(0,id);
        LoginUIManager.addUserChangeInfo(1,oldPass);
        LoginUIManager.addUserChangeInfo(2, newPass);
        LoginUIManager.addUserChangeInfo(3, conPass);

    }
    /// <summary>
    /// Camera slot 4, built only when this method is called directly. No InputPosJump is attached.
    /// Mail-or-phone info key 0 is the id label, 1 the InputPhone label, and 2 the LabelPassWord
    /// label, which sits directly on the panel rather than inside an input.
    /// </summary>
    public void initForgetPassWord()
    {
        GameObject ui = GameObject.Find("UI FOR PASS");

        GameObject camera = ui.transform.FindChild("Camera").gameObject;

        GameObject anchor = camera.transform.FindChild("Anchor").gameObject;
        GameObject panel = anchor.transform.FindChild("Panel").gameObject;
        LoginUIManager.addCamera(4, camera);

        GameObject btn_submit = (GameObject)panel.transform.FindChild("ButtonResureGet").gameObject;
        btn_submit.AddComponent<LoginUIButton>();

        GameObject btn_back = (GameObject)panel.transform.FindChild("ButtonCancelGet").gameObject;
        btn_back.AddComponent<LoginUIButton>();

        UILabel oldPass = panel.transform.FindChild("LabelPassWord").gameObject.GetComponent<UILabel>();
        

        GameObject inputId = panel.transform.FindChild("InputID").gameObject;
        UILabel id = inputId.transform.FindChild("Label").gameObject.GetComponent<UILabel>();

        GameObject inputMail = panel.transform.FindChild("InputPhone").gameObject;
        UILabel mail = inputMail.transform.FindChild("Label").gameObject.GetComponent<UILabel>();


        LoginUIManager.addMailOrPhoneInfo(0, id);
        LoginUIManager.addMailOrPhoneInfo(1, mail);
        LoginUIManager.addMailOrPhoneInfo(2, oldPass);
    }

}
