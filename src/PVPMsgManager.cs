/*
 * Rebuilds the PVP message list each time openPVPMessage runs. initMessage destroys the rows it
 * made before and sends the read-message request if MessMsgLogic still lists unread messages. It
 * then instantiates one row for each LeaveMessage in PVPMsgr under the panel's Grid.
 * closePVPMessage hides the UI camera and closes the UI.
 */
using UnityEngine;
using System.Collections;

public class PVPMsgManager : MonoBehaviour {
	public static ArrayList PVPMsgr;
	static	GameObject	MsgGObj;
	public	static	UIDraggablePanel DragPanel;
	static	ArrayList AList_MsgGObj = new ArrayList();
	
	public static void initMessage(){
		MsgGObj = Resources.Load("Data/PlayerShow/PVPMsg") as GameObject;
		DragPanel = GameObject.Find("Message_Panel").GetComponent<UIDraggablePanel>();
		for(int i = 0; i < AList_MsgGObj.Count; i++){
			Destroy(AList_MsgGObj[i] as GameObject);
		}
		if(MessMsgLogic.NotReadMsgAlist.Count != 0){
			MessMsgLogic.Get().SendReadMessMsg();
		}
		// A null PVPMsgr leaves the list empty once the old rows are destroyed.
		if(PVPMsgr != null){
			if(PVPMsgr.Count <= 3){
				DragPanel.disableDragIfFits = true;
			}
			Debug.Log("----------------PVPMsgr.count = " + PVPMsgr.Count);
			for(int i = 0;i < PVPMsgr.Count;i++){
				GameObject Message = Instantiate(MsgGObj) as GameObject;
				
				AList_MsgGObj.Add(Message);
				
				GameObject Parent = DragPanel.transform.FindChild("Grid").gameObject;
				UIButton btn = Message.transform.FindChild("Button").GetComponent<UIButton>();
				if((PVPMsgr[i] as LeaveMessage).type == 10){
					btn.gameObject.SetActiveRecursively(false);
				}else{
					btn.gameObject.SetActiveRecursively(false);
				}
				
				UILabel label = Message.transform.FindChild("Log").GetComponent<UILabel>();
				label.text = (PVPMsgr[i] as LeaveMessage).content;
				// Parenting keeps the world transform, so scale and position are reset in local
				// space and the Grid then places the row.
				Message.transform.parent = Parent.transform;
				Message.transform.localScale = new Vector3(1, 1, 1);
				Message.transform.localPosition = new Vector3(0, 0, 0);
				Message.name = "PVPMsg" + i;
			}
			// repositionNow asks the grid to lay the rows out again, and ResetPosition scrolls the
			// panel back to its start.
			UIGrid csObj = DragPanel.transform.FindChild("Grid").GetComponent<UIGrid>();
			csObj.repositionNow = true;
			DragPanel.ResetPosition();
		}
	}
	
	public static void openPVPMessage(){
		GameManager.OpenUI(UiType.PVPMessage);
		GameObject UIMessage = GameObject.Find("UIMessage");
		GameObject Camera = UIMessage.transform.FindChild("Camera").gameObject;
		Camera.SetActiveRecursively(true);
		initMessage();
	}
	
	public static void closePVPMessage(){
		GameObject UIMessage = GameObject.Find("UIMessage");
		GameObject Camera = UIMessage.transform.FindChild("Camera").gameObject;
		Camera.SetActiveRecursively(false);
		GameManager.CloseNowUI();
	}
}
