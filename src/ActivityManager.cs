/*
 * Runs the activity screen as a singleton. Awake caches the list, content and reward panel objects
 * and registers four message prototypes, so their handlers can reach this instance through
 * GetInstance. UpdateList places one button per activity id by rank and opens the first page.
 * SwitchPage shows one content page at a time and moves the selection marker, tracking the open
 * page in curId. The UpdateActivity methods forward server data to the page whose child name is
 * the activity id, and setRewardData fills the shared reward panel.
 */
using System;
using UnityEngine;

public class ActivityManager : MonoBehaviour
{
    /// <summary>
    /// Set in Awake, so GetInstance returns null until an instance has awoken.
    /// </summary>
    private static ActivityManager instance;

    private GameObject list;

    public GameObject content;

    private GameObject curContent;

    /// <summary>
    /// Empty means no page is open yet, so SwitchPage has no earlier marker to hide.
    /// </summary>
    private string curId = string.Empty;

    /// <summary>
    /// These are static so that setRewardData can reach them without an instance. They hold
    /// whatever the most recent Awake found.
    /// </summary>
    private static GameObject imgInfo;
    private static GameObject rewardPanel;

    private void Awake()
    {
        instance = this;

        this.list = this.transform.Find("Camera/Anchor/Panel/List").gameObject;
        this.content = this.transform.Find("Camera/Anchor/Panel/Content").gameObject;

        rewardPanel = this.transform.Find("Camera/Anchor/RewardPanel").gameObject;
        imgInfo = rewardPanel.transform.Find("imgInfo0").gameObject;

        // The message factory picks the handler for incoming data by this m_ID string key.
        ActivityListMsg msgList = new ActivityListMsg();
        MyNetMsg.Get().m_MsgFac.Add(msgList.m_ID.ToString(), msgList);

        UpdateActivityMsg msgUpdate = new UpdateActivityMsg();
        MyNetMsg.Get().m_MsgFac.Add(msgUpdate.m_ID.ToString(), msgUpdate);

        UpdateActivityRoleMsg msgRole = new UpdateActivityRoleMsg();
        MyNetMsg.Get().m_MsgFac.Add(msgRole.m_ID.ToString(), msgRole);

        DoActivityMsg do_Act = new DoActivityMsg();
        MyNetMsg.Get().m_MsgFac.Add(do_Act.m_ID.ToString(), do_Act);
    }

    public static ActivityManager GetInstance()
    {
        return ActivityManager.instance;
    }

    public void UpdateList(string[] ids, string[] ranks)
    {
        // Hides every button, then reactivates only the container, so buttons for ids missing from
        // this reply stay hidden.
        this.list.SetActiveRecursively(false);
        this.list.active = true;
        for (int i = 0; i < ids.Length; i++)
        {
            try
            {
                GameObject button = this.list.transform.Find(ids[i]).gameObject;
                button.SetActiveRecursively(true);
                button.transform.Find("Select").gameObject.active = false;
                button.transform.parent = this.list.transform;
                // Rank 1 puts the button at x = -300, and each further rank moves it 120 to the
                // right. For example, rank 3 gives -300 + 120 * 2 = -60.
                button.transform.localPosition = new Vector3(-300 + 120 * (Convert.ToInt32(ranks[i]) - 1), button.transform.localPosition.y, button.transform.localPosition.z);
                button.GetComponent<SwitchPage>().UpdateData(ids[i]);
            }
            catch (Exception)
            {
                // A missing button, a non-numeric rank or a ranks array shorter than ids ends up
                // here. That id is skipped and the loop goes on.
                Debug.Log("-This version doesn't support activity <" + ids[i] + ">");
            }
        }

        // Opens the first activity when the list is not empty and that activity has a page.
        if (ids.Length > 0 && this.content.transform.Find(ids[0]) != null && this.list.transform.Find(ids[0] + "/Select") != null)
        {
            this.SwitchPage(ids[0]);
        }
    }

    public void SwitchPage(string id)
    {
        if (this.curId != id)
        {
            // Hiding every page and then reactivating the container leaves only the requested page
            // visible after the next line.
            this.content.SetActiveRecursively(false);
            this.content.active = true;
            // Throws if no page has this id. UpdateList checks for the page and its Select child
            // before calling.
            this.content.transform.Find(id).gameObject.SetActiveRecursively(true);
            if (id.Equals("102005"))
            {
                this.content.transform.Find(id).gameObject.transform.FindChild("Sprite12").gameObject.SetActiveRecursively(false);
                this.content.transform.Find(id).gameObject.transform.FindChild("Sprite22").gameObject.SetActiveRecursively(false);
            }
            if (curId != string.Empty)
            {
                // Hides the marker on the previously selected button before the new one is shown.
                this.list.transform.Find(curId + "/Select").gameObject.active = false;
            }
            this.list.transform.Find(id + "/Select").gameObject.active = true;
            this.curId = id;
        }
    }

    /// <summary>
    /// Needs an ActivityManager to have run Awake first, because the panel fields are set there.
    /// </summary>
    public static void setRewardData(Reward reard)
    {
        rewardPanel.SetActiveRecursively(true);
        Debug.Log("backId = " + reard.mId);
        // Types 1102 and 1103 switch the atlas, and any other type keeps the sprite's current
        // atlas. In every case the sprite name is the reward id.
        if (reard.mType == 1102)
        {
            imgInfo.transform.FindChild("backId").GetComponent<UISprite>().atlas = ActorUIManager.mEquipAtlas;
        }
        else if (reard.mType == 1103)
        {
            imgInfo.transform.FindChild("backId").GetComponent<UISprite>().atlas = ActorUIManager.mSkillAtlas;
        }
        imgInfo.transform.FindChild("backId").GetComponent<UISprite>().spriteName = reard.mId.ToString();
        imgInfo.transform.FindChild("name").GetComponent<UILabel>().text = reard.mName;
    }

    public void UpdateActivity(string id, int step, float timeLeft)
    {
        // Finds the page by activity id and passes the step and the remaining time to its
        // UpdateActivity component.
        this.content.transform.Find(id).GetComponent<UpdateActivity>().UpdateData(step, timeLeft);
    }

    public void UpdateActivityRole(string id, int[] steps, int[] count, float[] cd, string finishCount,
        string maxCount1, string maxCount2, string reward_gold1, string reward_gold2,
        string reward_money1, string reward_money2, string reward_item1, string reward_item2, string reward_num1, string reward_num2,  string nextLevel, string nextGold, string code)
    {
        this.content.transform.Find(id).GetComponent<UpdateActivity>().UpdateRoleData(steps, count, cd,
            finishCount, maxCount1, maxCount2, reward_gold1, reward_gold2,
            reward_money1, reward_money2, reward_item1, reward_item2, reward_num1, reward_num2, nextLevel, nextGold, code);
    }
}
