/*
 * Shows the mission list and a reward popup. Awake stores the instance that GetInstance returns
 * and caches the List and Award children, so both must exist under Camera/Anchor/Panel. UpdateList
 * reuses or clones "MissionN" rows and fills them from Mission objects. ShowAward fills the popup
 * from the task table, HideAward hides it, and isAwardShown reports its active flag. For award
 * items, the stuff type decides which of the three public atlases and which data table are used.
 */
using UnityEngine;

public class MissionUIManager : MonoBehaviour
{
	 

    /// <summary>
    /// Set in Awake. GetInstance returns null until an instance has woken, and the most recent
    /// Awake replaces any earlier instance.
    /// </summary>
    private static  MissionUIManager instance;
    private GameObject list;
    private GameObject award;
    private string nextId;

    public UIAtlas atlEquip;
    public UIAtlas atlSkill;
    public UIAtlas atlItem;

	void Awake()
	{
		instance=this;
        list = gameObject.transform.Find("Camera/Anchor/Panel/List").gameObject;
        award = gameObject.transform.Find("Camera/Anchor/Panel/Award").gameObject;
	}
	
	public static MissionUIManager GetInstance()
	{
		return instance;
	}

    public void UpdateList(Mission[] mission)
    {
        // Deactivates every row and then reactivates only the list, so rows beyond mission.Length
        // stay hidden.
        list.SetActiveRecursively(false);
        list.active = true;
        for (int i = 0; i < mission.Length; i++)
        {
            
            GameObject item;

            // Assumes the existing children are named Mission0 to MissionN-1, in order.
            if (i < list.transform.childCount) 
            {
                // A reused row is switched back on together with its children.
                item = list.transform.Find("Mission" + i).gameObject;
                item.SetActiveRecursively(true);
            }
            else
            {
                // New rows are cloned from the row above and placed 190 units lower. With three
                // children and five missions, Mission3 is cloned from Mission2 and Mission4 from
                // the new Mission3. This requires Mission0 to exist under List.
                GameObject Original = list.transform.Find("Mission" + (i - 1)).gameObject;
                item = Instantiate(Original) as GameObject;
                item.transform.parent = list.transform;
                item.name = "Mission" + i;
                item.transform.localScale = Vector3.one;
                item.transform.localPosition = new Vector3(Original.transform.localPosition.x, Original.transform.localPosition.y - 190, Original.transform.localPosition.z);
            }

            item.transform.Find("LblTitle").GetComponent<UILabel>().text = mission[i].Title;
            item.transform.Find("LblDesc").GetComponent<UILabel>().text = mission[i].Description;
            // The score, exp, gold and diamond amounts are shown as plain numbers.
            item.transform.Find("LblScore").GetComponent<UILabel>().text = mission[i].Award.score.ToString();
            item.transform.Find("LblExp").GetComponent<UILabel>().text = mission[i].Award.exp.ToString();
            item.transform.Find("LblGold").GetComponent<UILabel>().text = mission[i].Award.gold.ToString();
            item.transform.Find("LblDiamond").GetComponent<UILabel>().text = mission[i].Award.diamond.ToString();

            // Each stuff type takes its name and ImageID from its own table and uses its own
            // atlas; the label reads "Name(count)". Any other type leaves the label and sprite as
            // they were.
            switch (GameData.GetStuffType(mission[i].Award.stuffId))
            {
                case StuffType.Equip:
                    item.transform.Find("LblAward").GetComponent<UILabel>().text = StaticTableData.Get_EquipData_ForKey(mission[i].Award.stuffId).Get_StrValue_ForKey("Name") + "(" + mission[i].Award.stuffCount + ")";
			                item.transform.Find("SptAward").GetComponent<UISprite>().atlas=atlEquip;
			                item.transform.Find("SptAward").GetComponent<UISprite>().spriteName = StaticTableData.Get_EquipData_ForKey(mission[i].Award.stuffId).Get_StrValue_ForKey("ImageID");
                    break;
                case StuffType.Skill:
                    item.transform.Find("LblAward").GetComponent<UILabel>().text = StaticTableData.Get_SkillData_ForKey(mission[i].Award.stuffId).Get_StrValue_ForKey("Name") + "(" + mission[i].Award.stuffCount + ")";
			                item.transform.Find("SptAward").GetComponent<UISprite>().atlas=atlSkill;
			                item.transform.Find("SptAward").GetComponent<UISprite>().spriteName = StaticTableData.Get_SkillData_ForKey(mission[i].Award.stuffId).Get_StrValue_ForKey("ImageID");
                    break;
                case StuffType.Item:
                    item.transform.Find("LblAward").GetComponent<UILabel>().text = StaticTableData.Get_Item_ForKey(mission[i].Award.stuffId).Get_StrValue_ForKey("Name") + "(" + mission[i].Award.stuffCount + ")";
			                item.transform.Find("SptAward").GetComponent<UISprite>().atlas=atlItem;
			                item.transform.Find("SptAward").GetComponent<UISprite>().spriteName = StaticTableData.Get_Item_ForKey(mission[i].Award.stuffId).Get_StrValue_ForKey("ImageID");
                    break;
            }

            // The completion sign is shown only for missions whose IsCompleted is true.
            item.transform.Find("SptCompleteSign").gameObject.active = mission[i].IsCompleted;


        }
        
    }

    public void ShowAward(string id)
    {
        // The table values stay strings; the check below compares them exactly with the literal
        // "0".
        string teamExp = StaticTableData.getTaskTable(id).Get_StrValue_ForKey("TeamExp");
        string roleExp = StaticTableData.getTaskTable(id).Get_StrValue_ForKey("RoleExp");
        string gold = StaticTableData.getTaskTable(id).Get_StrValue_ForKey("Gold");
        string diamond = StaticTableData.getTaskTable(id).Get_StrValue_ForKey("Diamond");
        string stuffId = StaticTableData.getTaskTable(id).Get_StrValue_ForKey("ItemReward1");

        // When all five rewards are "0", nothing changes, so the camera and popup keep their
        // previous state.
        if (teamExp == "0" && roleExp == "0" && gold == "0" && diamond == "0" && stuffId == "0")
            return;

        // The popup is drawn only while the panel's camera is active; HideAward turns it off
        // again.
        gameObject.transform.Find("Camera").gameObject.active = true;
        award.SetActiveRecursively(true);
        award.transform.Find("LblScore").GetComponent<UILabel>().text = teamExp;
        award.transform.Find("LblExp").GetComponent<UILabel>().text = roleExp;
        award.transform.Find("LblGold").GetComponent<UILabel>().text = gold;
        award.transform.Find("LblDiamond").GetComponent<UILabel>().text = diamond;

        // With no item reward the item row is hidden; otherwise the item count comes from the
        // task's ItemNum1 field.
        if (stuffId != "0")
        {
            switch (GameData.GetStuffType(stuffId))
            {
                case StuffType.Equip:
                    award.transform.Find("LblAward").GetComponent<UILabel>().text = StaticTableData.Get_EquipData_ForKey(stuffId).Get_StrValue_ForKey("Name") + "(" + StaticTableData.getTaskTable(id).Get_StrValue_ForKey("ItemNum1") + ")";
			                award.transform.Find("SptAward").GetComponent<UISprite>().atlas=atlEquip;
			                award.transform.Find("SptAward").GetComponent<UISprite>().spriteName = StaticTableData.Get_EquipData_ForKey(stuffId).Get_StrValue_ForKey("ImageID");
                    break;
                case StuffType.Skill:
                    award.transform.Find("LblAward").GetComponent<UILabel>().text = StaticTableData.Get_SkillData_ForKey(stuffId).Get_StrValue_ForKey("Name") + "(" + StaticTableData.getTaskTable(id).Get_StrValue_ForKey("ItemNum1") + ")";
			                award.transform.Find("SptAward").GetComponent<UISprite>().atlas=atlSkill;
			                award.transform.Find("SptAward").GetComponent<UISprite>().spriteName = StaticTableData.Get_SkillData_ForKey(stuffId).Get_StrValue_ForKey("ImageID");
                    break;
                case StuffType.Item:
                    award.transform.Find("LblAward").GetComponent<UILabel>().text = StaticTableData.Get_Item_ForKey(stuffId).Get_StrValue_ForKey("Name") + "(" + StaticTableData.getTaskTable(id).Get_StrValue_ForKey("ItemNum1") + ")";
			                award.transform.Find("SptAward").GetComponent<UISprite>().atlas=atlItem;
			                award.transform.Find("SptAward").GetComponent<UISprite>().spriteName = StaticTableData.Get_Item_ForKey(stuffId).Get_StrValue_ForKey("ImageID");
                    break;
            }

            award.transform.Find("LblAward").gameObject.SetActiveRecursively(true);
            award.transform.Find("SptAward").gameObject.SetActiveRecursively(true);
        }
        else
        {
            award.transform.Find("LblAward").gameObject.SetActiveRecursively(false);
            award.transform.Find("SptAward").gameObject.SetActiveRecursively(false);
        }
    }

    public void HideAward()
    {
        // Hides both the camera and the popup, undoing what ShowAward turned on.
        gameObject.transform.Find("Camera").gameObject.active = false;
        award.SetActiveRecursively(false);
    }

    /// <summary>
    /// Reads the popup object's own active flag, set by ShowAward and HideAward.
    /// </summary>
    public bool isAwardShown() { return award.active; }
}
