/*
 * Fills in the fixed captions of four login-flow screens (actor selection, server selection, login
 * and password change) once, when the component starts. Start finds each screen's root by its
 * scene name, walks a fixed child path down to a panel, and sets each UILabel to the text
 * StaticTableData.GetTips returns for a numeric tip id passed as a string. Nothing is kept
 * afterwards. Every named object has to be present and active, because a failed lookup makes the
 * chained .transform, .gameObject or GetComponent call throw.
 */
using UnityEngine;

public class LoginTipsShow : MonoBehaviour {
	// Use this for initialization
	void Start () {
		//	选角
		GameObject selectActorGO = GameObject.Find("SelectActor");
		// Each screen is reached the same way, root then Camera then Anchor then Panel. Renaming
		// or reparenting any of these in the scene makes the lookup throw; it does not skip the
		// label.
		GameObject iCam1 = selectActorGO.transform.FindChild("Camera").gameObject;
		GameObject iAnc1 = iCam1.transform.FindChild("Anchor").gameObject;
		GameObject panel = iAnc1.transform.FindChild("Panel").gameObject;
		
		// Button captions sit on a child named Label under the button, so the button is looked up
		// first and its Label child second.
		UILabel backLabel = panel.transform.FindChild("AButtonBack").gameObject.transform.FindChild("Label").gameObject.GetComponent<UILabel>();
		// Tip ids are ints but GetTips takes a string key, hence ToString. Id 101007 is also used
		// for the server screen's back button and the login screen's ButtonBackPerPage.
		backLabel.text = StaticTableData.GetTips(101007.ToString());

		UILabel skillLabel = panel.transform.FindChild("ActorInfo").gameObject.transform.FindChild("lSkill0").gameObject.GetComponent<UILabel>();
		// A colon is appended to this caption and to the Title caption below. The other captions
		// are shown exactly as GetTips returns them.
		skillLabel.text = StaticTableData.GetTips(121018.ToString()) + ":";

		UILabel titelLabelA = panel.transform.FindChild("ActorInfo").gameObject.transform.FindChild("Title").gameObject.GetComponent<UILabel>();
		titelLabelA.text = StaticTableData.GetTips(102005.ToString()) + ":";

		UILabel titleNameA = panel.transform.FindChild("TipeName").gameObject.GetComponent<UILabel>();
		titleNameA.text = StaticTableData.GetTips(102076.ToString());

		UILabel titleInfoA = panel.transform.FindChild("ActorInfo").gameObject.transform.FindChild("TitleInfo").gameObject.GetComponent<UILabel>();
		titleInfoA.text = StaticTableData.GetTips(102079.ToString());

		UILabel continueLabel = panel.transform.FindChild("ButtonContinue").gameObject.transform.FindChild("Label").gameObject.GetComponent<UILabel>();
		continueLabel.text = StaticTableData.GetTips(101008.ToString());

		UILabel changeLabelA = panel.transform.FindChild("Title").gameObject.transform.FindChild("Label").gameObject.GetComponent<UILabel>();
		changeLabelA.text = StaticTableData.GetTips(102004.ToString());

		//	选服
		GameObject selectServerGO = GameObject.Find("SelectSever");
		// The root is looked up by the exact name SelectSever, and the same root is found again
		// for the server list further down.
		GameObject iCam2 = selectServerGO.transform.FindChild("Camera").gameObject;
		GameObject iAnc2 = iCam2.transform.FindChild("Anchor").gameObject;
		GameObject panel2 = iAnc2.transform.FindChild("Panel").gameObject;
		
		UILabel backLabel1 = panel2.transform.FindChild("SButtonBack").gameObject.transform.FindChild("Label").gameObject.GetComponent<UILabel>();
		backLabel1.text = StaticTableData.GetTips(101007.ToString());

		UILabel titleSever = panel2.transform.FindChild("backGround").gameObject.transform.FindChild("Label").gameObject.GetComponent<UILabel>();

		//	登陆界面
		GameObject uiLogin = GameObject.Find("UI LOGIN");
		GameObject iCam4 = uiLogin.transform.FindChild("Camera").gameObject;
		GameObject iAnc4 = iCam4.transform.FindChild("Anchor").gameObject;
		GameObject panel4 = iAnc4.transform.FindChild("Panel2").gameObject;
		// The login screen has two anchors under one camera. Anchor holds Panel2 with the back and
		// find buttons, and AnchorCenter holds Panel with the login button.
		GameObject iAnc5 = iCam4.transform.FindChild("AnchorCenter").gameObject;
		GameObject panel5 = iAnc5.transform.FindChild("Panel").gameObject;
		
		UILabel continueLabel1 = panel4.transform.FindChild("ButtonBackPerPage").gameObject.transform.FindChild("Label").gameObject.GetComponent<UILabel>();
		continueLabel1.text = StaticTableData.GetTips(101007.ToString());

		UILabel loginLabel = panel5.transform.FindChild("ButtonLogin").gameObject.transform.FindChild("Label").gameObject.GetComponent<UILabel>();
		loginLabel.text = StaticTableData.GetTips(101001.ToString());

		UILabel changeLabel = panel4.transform.FindChild("ButtonOutlookFind").gameObject.transform.FindChild("Label").gameObject.GetComponent<UILabel>();
		changeLabel.text = StaticTableData.GetTips(102036.ToString());

		UILabel signupLabel = panel4.transform.FindChild("ButtonPhoneFind").gameObject.transform.FindChild("Label").gameObject.GetComponent<UILabel>();
		signupLabel.text = StaticTableData.GetTips(102037.ToString());

		//	修改密码
		GameObject uiChangePass = GameObject.Find("UI CHANGE PASS");
		// On the password-change panel, the button captions sit under Label children. LabelID and
		// LabelPassWord1 to 3 are labels directly under the panel, with no Label child.
		GameObject iCam3 = uiChangePass.transform.FindChild("Camera").gameObject;
		GameObject iAnc3 = iCam3.transform.FindChild("Anchor").gameObject;
		GameObject panel3 = iAnc3.transform.FindChild("Panel").gameObject;
		
		UILabel continueLabel2 = panel3.transform.FindChild("back").gameObject.transform.FindChild("Label").gameObject.GetComponent<UILabel>();
		continueLabel2.text = StaticTableData.GetTips(101003.ToString());

		UILabel quitLabel = panel3.transform.FindChild("ButtonCancelChange").gameObject.transform.FindChild("Label").gameObject.GetComponent<UILabel>();
		quitLabel.text = StaticTableData.GetTips(101009.ToString());

		UILabel enterLabel = panel3.transform.FindChild("ButtonResureChange").gameObject.transform.FindChild("Label").gameObject.GetComponent<UILabel>();
		enterLabel.text = StaticTableData.GetTips(102054.ToString());

		// The field captions are plain UILabels on the named child itself, so only one FindChild
		// is needed before GetComponent.
		UILabel IDLabel = panel3.transform.FindChild("LabelID").gameObject.GetComponent<UILabel>();
		IDLabel.text = StaticTableData.GetTips(102001.ToString());

		UILabel passWLabel = panel3.transform.FindChild("LabelPassWord1").gameObject.GetComponent<UILabel>();
		passWLabel.text = StaticTableData.GetTips(102055.ToString());

		UILabel newPassLabel = panel3.transform.FindChild("LabelPassWord2").gameObject.GetComponent<UILabel>();
		newPassLabel.text = StaticTableData.GetTips(102056.ToString());

		UILabel repeatPassLabel = panel3.transform.FindChild("LabelPassWord3").gameObject.GetComponent<UILabel>();
		repeatPassLabel.text = StaticTableData.GetTips(102003.ToString());

		//	服务器列表
		GameObject severListPanel = GameObject.Find("SelectSever").transform.FindChild("Camera/Anchor/Panel").gameObject;
		severListPanel.transform.FindChild("LastLoginSever/LastLoginSeverLabel").GetComponent<UILabel>().text = StaticTableData.GetTips(121007.ToString());
		severListPanel.transform.FindChild("RecomLoginSever/RecomLoginSeverLabel").GetComponent<UILabel>().text = StaticTableData.GetTips(121009.ToString());
		severListPanel.transform.FindChild("AllLoginSeverLabel").GetComponent<UILabel>().text = StaticTableData.GetTips(121008.ToString());
		// Only Item0 under RecomLoginSever gets captions here, through its Label_0 and Label_1
		// children.
		severListPanel.transform.FindChild("RecomLoginSever/Item0/Label_0").GetComponent<UILabel>().text = StaticTableData.GetTips(121010.ToString());
		severListPanel.transform.FindChild("RecomLoginSever/Item0/Label_1").GetComponent<UILabel>().text = StaticTableData.GetTips(121011.ToString());
	}
}
