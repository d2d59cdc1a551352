/*
 * Handles the task screen's buttons when they are released, choosing an action from the pressed
 * object's name. The two tab buttons swap their sprite with the first related button, clear the
 * cards, switch the task pool, reset the current index and refresh the display. Other names close
 * the screen, call the task manager's confirm or cancel delegates, request a refresh, or select a
 * task. A paid refresh goes through a chain of tips: first a cost confirmation, then, if diamonds
 * are short, a prompt that opens the shop.
 */
using UnityEngine;


public class TaskUIButton: ButtonParent {
    public GameObject[] _relativeButton;
    static public bool isGettingReward = false;
    static public GameObject _selfCamera = null;
    public override void myPress(bool isPress) {
        // Only the release (isPress false) does anything. The name checks are separate ifs, so
        // every branch whose name matches runs.
        if (!isPress) {
            if (this.gameObject.name == "ButtonTab0") { //今日任务
				this.gameObject.transform.FindChild("Background").GetComponent<UISprite>().spriteName = "ButtonDown";
				_relativeButton[0].transform.FindChild("Background").GetComponent<UISprite>().spriteName = "ButtonUp";
				TaskUIManager.clearCard ();
				TaskManager.getInstance().changeCurTaskPool(0);
				//刷新新的taskpool时将当前任务位置恢复为0
				TaskManager.getInstance()._curTaskPoolIndex = 0;
				//刷新显示对应索引值的当前任务
				TaskUIManager.updateTaskPoolShowPage();
				TaskUIManager.updateCurTaskShow ();
				TaskUIManager.updateTaskNum ();
            } 
            if(this.gameObject.name == "ButtonTab1"){  //明日任务
                this.gameObject.transform.FindChild("Background").GetComponent<UISprite>().spriteName = "ButtonDown";
                _relativeButton[0].transform.FindChild("Background").GetComponent<UISprite>().spriteName = "ButtonUp";
                TaskUIManager.clearCard();
                TaskManager.getInstance().changeCurTaskPool(1);
                //刷新新的taskpool时将当前任务位置恢复为0
                TaskManager.getInstance()._curTaskPoolIndex = 0;
                //刷新显示对应索引值的当前任务
                TaskUIManager.updateTaskPoolShowPage();
				TaskUIManager.updateTaskNum ();
                TaskUIManager.updateCurTaskShow();				
            }
            if (this.gameObject.name == "TavernClose")
            {
                GameManager.CloseNowUI();
                // _selfCamera is static and shared, so it must be assigned before this button is
                // used, or this line fails on null.
                _selfCamera.active = false;
                TaskUIManager.resetPos();
            }
            if (this.gameObject.name == "ButtonAccOrDelTask") {
                TaskManager._delegateFunConfirm();
            }
            // The cancel delegate is skipped while isGettingReward is true.
            if (this.gameObject.name == "ButtonAddTask" && isGettingReward == false) {
                TaskManager._delegateFunCancel();
            } 
            if (this.gameObject.name == "ButtonTaskUpdate") {
                // The refresh is sent at once if the bag holds at least one of this prop or
                // _delayMaxTime is 0. Otherwise a tip asks the player to confirm paying
                // Util._goldConvert, with resureUseGoldRefresh as its callback.
                if(Bag.GetBagInstance().getCurPropNum(1104000006.ToString()) > 0 || TaskManager.getInstance()._delayMaxTime == 0){
                        TaskMsgLogic.Get().sendTaskUseRefreshCardMsg();
                } else{
                    TipsManager.openTip(StaticTableData.GetTips(108008.ToString()) + Util._goldConvert + StaticTableData.GetTips(111025.ToString()), string.Empty,
                        resureUseGoldRefresh, null);
                }
                                            
            }
            if (this.gameObject.name.Contains("TaskList")) {
                // Substring(8) drops the first eight characters, so "TaskList3" gives the key "3".
                // "MainTask" also has eight characters, so the same cut works below. Pool object 6
                // is then moved 201 units to the left of this button.
                TaskManager.getInstance().setTaskKey(this.gameObject.name.Substring(8));
				TaskUIManager.updateCurTaskShow ();
                ((GameObject)TaskUIManager._taskObjPool[6]).transform.localPosition = this.gameObject.transform.localPosition + 201 * Vector3.left;
            } else if (this.gameObject.name.Contains("MainTask")) {
                TaskManager.getInstance().setTaskKey(this.gameObject.name.Substring(8));
				TaskUIManager.updateCurTaskShow ();
				TaskUIManager.selectTaskIndex (TaskManager.getInstance ()._curTaskPoolIndex);
            }
            
        }
    }
    public void resureUseGoldRefresh(){
        // The diamond count is checked again here, since it may have changed while the tip was
        // open.
        if (Bag.GetBagInstance().Get_int_Diamond() >= Util._goldConvert) {
            TaskMsgLogic.Get().sendTaskUseRefreshCardMsg();
        } else {
            TipsManager.openTip(StaticTableData.GetTips(110011.ToString()), string.Empty, resureStoreGold, null);
        }
    }
    public void resureStoreGold(){

        // The current UI is closed before the shop opens.
        GameManager.CloseNowUI();
        GameManager.ShowShop(-1);

    }
    
}
