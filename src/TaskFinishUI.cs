/*
 * Fills the task-completion panel from data already computed elsewhere. initTaskFinishUI finds the
 * sprites and labels under one passed object and stores them in shared fields. ShowTaskFinish
 * calls it for each team role row, each reward card and then the score panel, and writes into
 * those fields straight after each call. Because of this, the fields always point at the most
 * recently bound object, so every write must come after the matching initTaskFinishUI call.
 * ShowTaskFinish also writes the new role levels back into GameManager.
 */
using UnityEngine;
using System;

public class TaskFinishUI : MonoBehaviour
{
	/// <summary>
	/// Indexed by team slot. The role loop runs to RoleTeam.Length, so this array needs at least
	/// that many entries.
	/// </summary>
	public GameObject[] taskFinishRole = new GameObject[3];
    private Transform taskFinishParent;
    private UISprite taskFinishRoleFace;
    private UILabel taskFinishRoleName;
    private UILabel taskFinishRoleExp;
    private UILabel taskFinishRoleLv;
    private UILabel taskFinishRoleLvUp;
    private UISprite taskFinishSpArrowhead;
	
	public GameObject[] taskFinishEquip = new GameObject[3];
	
	/// <summary>
	/// Static, so binding through any instance replaces these references for every instance.
	/// </summary>
	public static UISprite taskFinishPropPic;
	public static UILabel taskFinishPropName;
	
    private UILabel taskFinishTeamExp;
    private UILabel taskFinishTeamGold;
    private UILabel taskFinishDescibing;
    public GameObject taskFinishScore;
	
    private Transform taskFinishPropBK;

    public void initTaskFinishUI(GameObject obj)
    {
        Transform objName;
        // Names are matched with Contains and tested in this order. An object whose name matches
        // none of the three binds nothing and leaves the earlier references unchanged.
        if (obj.name.Contains("TaskFinishRoleInfo_"))
        {
            objName = obj.transform.FindChild("SpTaskFinishRole");
            // When a child is missing, the field keeps its previous reference, so later writes go
            // to the last widget bound.
            if (objName != null)
            {
                taskFinishRoleFace = objName.GetComponent<UISprite>();
            }
            objName = obj.transform.FindChild("LTaskFinishRoleName");
            if (objName != null)
            {
                taskFinishRoleName = objName.GetComponent<UILabel>();
            }
            objName = obj.transform.FindChild("LTaskFinishRoleExpNum");
            if (objName != null)
            {
                taskFinishRoleExp = objName.GetComponent<UILabel>();
            }
            objName = obj.transform.FindChild("LTaskFinishLvNum");
            if (objName != null)
            {
                taskFinishRoleLv = objName.GetComponent<UILabel>();
            }
            objName = obj.transform.FindChild("LTaskFinishLvUp");
            if (objName != null)
            {
                taskFinishRoleLvUp = objName.GetComponent<UILabel>();
            }
            objName = obj.transform.FindChild("SpArrowhead");
            if (objName != null)
            {
                taskFinishSpArrowhead = objName.GetComponent<UISprite>();
            }
        }
		else if(obj.name.Contains("TaskFinishEquip_"))
		{
			objName = obj.transform.FindChild("SpTaskFinishEquip");
			
            if (objName != null)
            {
                taskFinishPropPic = objName.GetComponent<UISprite>();
            }
			objName = obj.transform.FindChild("LTaskFinishEquip");
			
			if(objName != null)
			{
				taskFinishPropName = objName.GetComponent<UILabel>();
			}
		}
        else if (obj.name.Contains("TaskFinishScoreInfo"))
        {
            objName = obj.transform.FindChild("LTaskFinishScore");
            if (objName != null)
            {
                taskFinishTeamExp = objName.GetComponent<UILabel>();
            }
            objName = obj.transform.FindChild("LTaskFinishGold");
            if (objName != null)
            {
                taskFinishTeamGold = objName.GetComponent<UILabel>();
            }
            objName = obj.transform.FindChild("LTaskFinishNone");
            if (objName != null)
            {
                taskFinishDescibing = objName.GetComponent<UILabel>();
            }
            // Hides the "none" text. If LTaskFinishNone was never found, the field is null here
            // and this line throws.
            taskFinishDescibing.gameObject.active = false;
        }
    }

    // 完成显示显示 
    public void ShowTaskFinish(Reward[] reward, int propNum)
    {
		Task taskFinish = 
				(Task)TaskManager.getInstance()._curTaskPool[TaskUIManager._listIndex[TaskManager.getInstance()._curTaskPoolIndex].ToString()];
		
		// 设置奖励的界面图标
        for (int i = 0; i < HeroTeam.Get().RoleTeam.Length; ++i)
        {
			// An empty team slot hides its row and skips binding, so no stale labels are written
			// for it.
			if (HeroTeam.Get().RoleTeam[i] == null)
			{
				taskFinishRole[i].SetActiveRecursively(false);
				continue;
			}
			
            initTaskFinishUI(taskFinishRole[i]);
            //头像设置名字
            taskFinishRoleFace.spriteName = GameData.GetHeadIDWithID(HeroTeam.Get().RoleTeam[i].Get_string_HeadID());
		
            //名字
            taskFinishRoleName.text = HeroTeam.Get().RoleTeam[i].Get_string_Name();
            //经验
            if (GameManager._curRoleLv[i] == GameManager._heroLevelMax)
            {
                // A role already at the maximum level shows "-" instead of an experience gain.
                taskFinishRoleExp.text = "-";
            }
            else
            {
                taskFinishRoleExp.text = TaskUIManager._taskFinishHeroExp.ToString();
            }
            //等级名字
            taskFinishRoleLv.text = GameManager._curRoleLv[i].ToString();
            //升级后等级
            if (GameManager._curRoleLv[i] < TaskUIManager._taskFinishHeroLvUp[i])
            {
                taskFinishRoleLvUp.text = TaskUIManager._taskFinishHeroLvUp[i].ToString();
            }
            else
            {
                taskFinishRoleLvUp.text = string.Empty;
            }
            //总览
            taskFinishRole[i].SetActiveRecursively(true);
            // The arrow follows the same test as the level-up label, so both are shown together or
            // hidden together.
            if (GameManager._curRoleLv[i] < TaskUIManager._taskFinishHeroLvUp[i])
            {
                taskFinishSpArrowhead.gameObject.active = true;
            }
            else
            {
                taskFinishSpArrowhead.gameObject.active = false;
            }
            //等级赋值
            GameManager._curRoleLv[i] = TaskUIManager._taskFinishHeroLvUp[i];
        }
		
		//卡牌显示
        for (int i = 0; i < propNum ; ++i)
        {
            //激活卡牌
            taskFinishEquip[i].SetActiveRecursively(true);
            // propNum is not checked here; reward and taskFinishEquip must both have at least
            // propNum entries.
            initTaskFinishUI(taskFinishEquip[i]);
			
			//图片类型
			switch(GameData.GetStuffType(reward[i].mId.ToString()))
			{
			case StuffType.Item:
	            // The atlas is chosen by the stuff type of the reward id. Any other type uses the
	            // "ui" child.
	            taskFinishPropBK = GameObject.Find("UITaskFinish").transform.FindChild("prop");
				break;
			case StuffType.Equip:
	            taskFinishPropBK = GameObject.Find("UITaskFinish").transform.FindChild("equip");
				break;
			case StuffType.Fragment:
	            taskFinishPropBK = GameObject.Find("UITaskFinish").transform.FindChild("Fragement");
				break;
			case StuffType.Skill:
	            taskFinishPropBK = GameObject.Find("UITaskFinish").transform.FindChild("skill");
				break;
			default:
	            taskFinishPropBK = GameObject.Find("UITaskFinish").transform.FindChild("ui");
				break;
			}
			
            // If the child is not found, the sprite keeps whatever atlas it had before.
            if (taskFinishPropBK != null)
            {
                taskFinishPropPic.atlas = taskFinishPropBK.GetComponent<UIAtlas>();
            }
			
            // The sprite name is the reward id, so each atlas must hold a sprite named by that id.
            taskFinishPropPic.spriteName = reward[i].mId.ToString();
			
            taskFinishPropName.text = reward[i].mName;
        }
		
		//不显示多余卡牌
        for (int i = propNum; i < 3; ++i)
        {
            // Hides the unused card slots. For example, propNum 1 hides slots 1 and 2; propNum 3
            // or more hides none.
            taskFinishEquip[i].SetActiveRecursively(false);
        }

        //团队数值
        initTaskFinishUI(taskFinishScore);
        // Team experience and gold come from TaskUIManager statics, which must already be filled
        // in before this call.
        taskFinishTeamExp.text = TaskUIManager._taskFinishScore.ToString();
        taskFinishTeamGold.text = TaskUIManager._taskFinishMoney.ToString();
    }
}
