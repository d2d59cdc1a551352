/*
 * Builds the system notice list. openSystemMessage opens the UI and its camera, then initMessage
 * fills one row for each NoticMessage in Msgr. It reuses scene rows named Message0, Message1 and
 * so on, and when there are more notices than rows it clones the previous row and places the clone
 * below it. Each row's collider is refitted to its content label, so rows can differ in height.
 * closeSystemMessage hides the camera, closes the UI and may then open the daily-login or
 * leave-game UI.
 */
using UnityEngine;
using System.Collections;

public class MsgManager : MonoBehaviour {
	public static ArrayList Msgr = new ArrayList();
	static	GameObject	MsgGObj;
	public	static	UIDraggablePanel DragPanel;
	static	ArrayList AList_MsgGObj = new ArrayList();
	public	static bool SysMegIsOpen = false;
	
	public static void initMessage(){
		MsgGObj = Resources.Load("Data/PlayerShow/LeaveMsg") as GameObject;
		DragPanel = GameObject.Find("MessageSys_Panel").GetComponent<UIDraggablePanel>();
		// Deactivating the whole tree and then reactivating only the root hides every row. The
		// loop reactivates rows one by one, so rows beyond Msgr.Count stay hidden.
		DragPanel.gameObject.SetActiveRecursively(false);
		DragPanel.gameObject.active = true;
		
		for(int i = 0;i < Msgr.Count;i++){
			GameObject Message;
			if(i < DragPanel.transform.childCount){
				Message = DragPanel.transform.Find("Message" + i).gameObject;
				Message.SetActiveRecursively(true);
			}else{
				// Cloning relies on Message(i-1) existing, which the previous iteration either
				// found or created. The clone sits one collider height lower: a row at y -160 with
				// collider height 80 and scale 1 puts the clone at y -240.
				GameObject temp = DragPanel.transform.Find("Message" + (i - 1)).gameObject;
				Message = Instantiate(temp) as GameObject;
				Message.transform.parent = DragPanel.transform;
				Message.name = "Message" + i ;
				Message.transform.localScale = temp.transform.localScale;
				Message.transform.localPosition = new Vector3(temp.transform.localPosition.x, temp.transform.localPosition.y - (temp.collider as BoxCollider).size.y * temp.transform.localScale.y, temp.transform.localPosition.z);
			}
	
			UILabel title = Message.transform.Find("Title").GetComponent<UILabel>();
			UILabel content = Message.transform.Find("Content").GetComponent<UILabel>();
			title.text = (Msgr[i] as NoticMessage).name;
			content.text = "\n" + (Msgr[i] as NoticMessage).content + "\n";
			
			Bounds labelBounds1 = NGUIMath.CalculateRelativeWidgetBounds(content.transform);
			BoxCollider collider1 = Message.collider as BoxCollider;
			collider1.center = 
				new Vector3(labelBounds1.center.x * content.transform.localScale.x, 
					labelBounds1.center.y * content.transform.localScale.y,
					labelBounds1.center.z * content.transform.localScale.z - 100);
			collider1.size =
				new Vector3(labelBounds1.size.x * content.transform.localScale.x,
					labelBounds1.size.y * content.transform.localScale.y,
					0);
		}
		
		
		DragPanel.transform.localPosition = new Vector3(0, 0, 0);
		GameObject.Find("MessageSys_Panel").GetComponent<UIPanel>().clipRange = new Vector4(0, 0, 720, 400);
	}
	
	public static void openSystemMessage(){
		GameManager.OpenUI(UiType.SystemMessage);
		GameObject UIMessage = GameObject.Find("UISystemMessage");
		GameObject Camera = UIMessage.transform.FindChild("Camera").gameObject;
		Camera.SetActiveRecursively(true);
		initMessage();
	}
	
	public static void closeSystemMessage(){
		GameObject UIMessage = GameObject.Find("UISystemMessage");
		GameObject Camera = UIMessage.transform.FindChild("Camera").gameObject;
		Camera.SetActiveRecursively(false);
		if(LoginGiftManager._isTimed){
			GameManager.CloseNowUI();
			LoginGiftManager.openCamera();
			GameManager.OpenUI(UiType.EveryDayLogin);
		}else if(GameOutUIManager._isopen){
			GameManager.CloseNowUI();
			GameManager.OpenUI(UiType.LeavelGaming);
		}else{
			GameManager.CloseNowUI();
		}
	}
}
