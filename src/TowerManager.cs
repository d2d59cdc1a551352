/*
 * Drives the tower entry panel. Awake sets the static instance and registers both message
 * handlers; UpdateStatus lays out the panel for a mode and status; OpenUI and CloseUI toggle its
 * camera; Enter sends the entry request for the mode last passed to UpdateStatus. The message
 * replies call UpdateStatus and then OpenUI, so Enter relies on an earlier info reply having set
 * the mode.
 */
using UnityEngine;

public class TowerManager : MonoBehaviour {

	public enum Status
	{
		None = 0,
		Free = 1,
		Continue = 2,
		Charge =3
	}
	static TowerManager instance;
	GameObject Challenge;
	GameObject Free;
	GameObject Continue;
	GameObject Charge;
	UILabel LblDescription;
	UILabel LblTitle;
	UILabel LblVIP;
	public static TowerManager getInstance()
	{
		return instance;
	}
	
	void Awake()
	{
		// The instance is set in Awake, so reply handlers that call getInstance need this object
		// to have awoken first.
		instance = this;
		MsgEnterTower msg = new MsgEnterTower();
		// Prototypes are keyed by their id string in the shared message factory.
		MyNetMsg.Get().m_MsgFac.Add(msg.m_ID.ToString(), msg);

        MsgEnterTower1 msg1 = new MsgEnterTower1();
        MyNetMsg.Get().m_MsgFac.Add(msg1.m_ID.ToString(), msg1);
		
	}
	/// <summary>
	/// The mode from the last UpdateStatus, 1 or 2; it is 0 before any call, in which case Enter
	/// sends nothing.
	/// </summary>
	int type;
	public void UpdateStatus(int type,Status status,int floor,int cost,int count,int countMax)
	{
		this.type = type;
		//进入 
		if(Challenge == null)
		{
			Challenge = this.gameObject.transform.Find("Camera/Anchor/Panel/BtnChallenge").gameObject;//开始
		}
		if(Free == null)
		{
			Free = Challenge.transform.Find("Free").gameObject;
		}
		if(Continue == null)
		{
			Continue = Challenge.transform.Find("Continue").gameObject;
		}
		if(Charge == null)
		{
			Charge = Challenge.transform.Find("Charge").gameObject;
		}
		if(LblDescription == null)
		{
			LblDescription = this.gameObject.transform.Find("Camera/Anchor/Panel/LblDescription").GetComponent<UILabel>();
		}
		if(LblTitle == null)
		{
			LblTitle = this.gameObject.transform.Find("Camera/Anchor/Panel/LblTitle").GetComponent<UILabel>();
		}
		if(LblVIP == null)
		{
			LblVIP = this.gameObject.transform.Find("Camera/Anchor/Panel/LblVIP").GetComponent<UILabel>();
		}
		Free.transform.Find("LblName").GetComponent<UILabel>().text = StaticTableData.GetTips(119006);
		Continue.transform.Find("LblName").GetComponent<UILabel>().text = StaticTableData.GetTips(119005);
		Charge.transform.Find("LblName").GetComponent<UILabel>().text = StaticTableData.GetTips(119007);
		Charge.transform.Find("LblPrice").GetComponent<UILabel>().text = cost.ToString();
		// Every child of the button is hidden first, then the button and its BG are shown again,
		// so only the status child matched below stays visible; Status.None leaves all three
		// hidden.
		Challenge.SetActiveRecursively(false);
		Challenge.active = true;

		Challenge.transform.Find("BG").gameObject.active = true;
		switch(status)
		{
		case Status.Free:
			Free.SetActiveRecursively(true);
			break;
		case Status.Continue:
			Continue.SetActiveRecursively(true);
			break;
		case Status.Charge:
			Charge.SetActiveRecursively(true);
			break;
		}
		switch(type)
		{
		case 1: 
			//宝藏UI
			LblTitle.text = StaticTableData.GetTips(119001);
			// Mode 1 shows countMax and floor; text between [ffffff] and [-] is colored white by
			// the label's color markup.
			LblDescription.text = StaticTableData.GetTips(119002)+"\n"+StaticTableData.GetTips(119011)+"[ffffff]"+countMax+"[-]"+StaticTableData.GetTips(119012)+"\n"+ StaticTableData.GetTips(119003) + "[ffffff]"+floor+"[-]" + StaticTableData.GetTips(119004);
			LblVIP.text = StaticTableData.GetTips(119013);
			break;
		case 2:
			//停车场UI
			LblTitle.text = StaticTableData.GetTips(120016);
			// Mode 2 also shows the cost, MapWorldManage._curAlive and count/countMax, e.g. count
			// 2 and countMax 5 show 2/5.
			LblDescription.text = StaticTableData.GetTips(120001)+"\n" + StaticTableData.GetTips(120002)+"[ffffff]"+cost.ToString()+"[-]"+ StaticTableData.GetTips(120003)+"[ffffff]"+MapWorldManage._curAlive+"[-]"+ StaticTableData.GetTips(120004)+ "\n" + StaticTableData.GetTips(120005)+"[ffffff]"+ count+"/"+countMax +"[-]"+ StaticTableData.GetTips(120006)+"\n" +StaticTableData.GetTips(119003) + "[ffffff]"+floor+"[-]" + StaticTableData.GetTips(119004);
			LblVIP.text = StaticTableData.GetTips(120013);
			break;
		}
	}

	
	public void OpenUI()
	{
		// Showing and hiding goes through the Camera child alone, while the manager object itself
		// stays active.
		this.gameObject.transform.Find("Camera").gameObject.active = true;
		
	}

	public void CloseUI()
	{
		this.gameObject.transform.Find("Camera").gameObject.active = false;
	}

	public void Enter()
	{
		// Sends function "2" through the message class that matches the stored mode; any other
		// mode sends nothing.
		switch(type)
		{
		case 1:
		
			MsgEnterTower msg = new MsgEnterTower();
			msg.SetFunc("2");
			msg.Send();
			break;
		case 2:
			MsgEnterTower1 msg1 = new MsgEnterTower1();
			msg1.SetFunc("2");
			msg1.Send();
			break;
		}
	}
}
