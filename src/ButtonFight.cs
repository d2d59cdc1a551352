/*
 * Reacts to a press on one of the fight screen's buttons. It reports the button's ID to the
 * attached Fight and clears the global fighting flag. It then either opens a follow-up panel,
 * through ActorUIManager or the MapWorldManage found in the scene, or, for the return button after
 * an arena fight, restores the arena camera and shows a tip chosen by the arena result code.
 */
using UnityEngine;

public class ButtonFight : MonoBehaviour {
	public string M_method;
    public FightButtonType ID;
	public Fight mFight;

    private MapWorldManage target;
	public int Task;
	
	/// <summary>
	/// Acts only when b is true and a Fight is assigned; a call with b false does nothing.
	/// </summary>
	protected void OnPress(bool b) {
        if (b & (mFight!= null))
        {
            // The map manager is looked up again on every accepted press, and the result is kept
            // in target for the switch below.
            GameObject obj = GameObject.Find("mapWorldManage");
            if (obj != null) { 
                target = obj.GetComponent<MapWorldManage>();
            }
            // The fight is told which button was chosen before any UI is closed or opened.
            mFight.choose(ID);
            GameManager.isFighting = false;
            
            switch (ID)
            {
                case FightButtonType.ComposeSkill://合成技能
                    GameManager.CloseNowUI();
				    ActorUIManager.openComSkillPanel();
                    break;
                case FightButtonType.ConscribeRole://更换上场人物
                     GameManager.CloseNowUI();
				    // Task is passed unchanged to the map manager together with the panel type.
				    target.choose(UiType.EngageArmy, Task);
                    break;
                case FightButtonType.StrengthenEquip://强化船
                    GameManager.CloseNowUI();
					target.choose(UiType.PlayerEquip, Task);
					break;
				case FightButtonType.BackWorld:
					if(GameData.fight_type == fightType.PvP_arena){
						GameObject arena_camera = GameObject.Find("UIArena").transform.FindChild("Camera").gameObject;
						if(arena_camera != null){
							arena_camera.active = true;
						}
	                    // Codes 0 and 2 show the same tip, code 3 shows a different one, and code
	                    // 1 or any other code shows nothing.
	                    switch (GameManager.m_Fight.ArenaResultMsgCode)
	                    {
							case 0: // FAIL_COMMON 失败
								GEquipDraw.ChangeState(StaticTableData.GetTips(109038).ToString());							
								break;
						   case 1: // SUCC 成功
							   break;	                    
						   case 2: // FAIL_NO_TIMES 没有次数不能挑战
							   GEquipDraw.ChangeState(StaticTableData.GetTips(109038).ToString());
							   break;
						   case 3: // FAIL_LOWER_POS 比他自己的位置低
							   GEquipDraw.ChangeState(StaticTableData.GetTips(109040).ToString());							
							   break;
						   default:
							   break;
	                    }
					}
					break;
            }
        }
		

	}

}
