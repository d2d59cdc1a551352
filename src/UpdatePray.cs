/*
 * Drives the pray activity panel. Awake publishes updatePrayNum through the static updateDelgate
 * so DoActivityMsg can change the shown count after a successful action. UpdateRoleData sets the
 * pray button and labels from the player's progress. The Label1 text that UpdateRoleData writes is
 * the same text updatePrayNum later edits in place.
 */
using System;
using UnityEngine;

public class UpdatePray : UpdateActivity
{
    public UIButton btnPray;
    public UILabel[] lblSigns;

    public delegate void updatePrayDateDelegate(string num, string aid);
    /// <summary>
    /// Static: each UpdatePray that wakes overwrites it, so it points at the most recently awakened
    /// panel. It stays null until one has awakened.
    /// </summary>
    public static updatePrayDateDelegate updateDelgate;

    /// <summary>
    /// Unity calls this Awake instead of the base one, so the base setup that fills countMax must
    /// be called explicitly.
    /// </summary>
    void Awake()
    {
        base.Awake();
        updateDelgate = updatePrayNum;
    }

    public override void UpdateData(int step, float timeLeft)
    {
        base.UpdateData(step, timeLeft);
    }

    void updatePrayNum(string num, string aid)
    {
        // Finds the panel named by aid under ActivityManager's content, which need not be this
        // object.
        GameObject go = ActivityManager.GetInstance().content.transform.Find(aid).gameObject;
        string oldString = go.transform.Find("Label1").GetComponent<UILabel>().text;
        // With Label1 reading ...[FFFFFF]3[-]/[FFFFFF]5[-]..., the '/' is preceded by "[-]", so
        // four characters back is the count digit "3", which is swapped for num. Only one
        // character is removed, so a count of two or more digits keeps its leading digits.
        int index = oldString.IndexOf('/') - 4;
        oldString = oldString.Remove(index, 1);
        oldString = oldString.Insert(index, num);
        go.transform.Find("Label1").GetComponent<UILabel>().text = oldString;

        // That panel's Button is then disabled and given the forbidden sprite.
        UIButton btn = go.transform.Find("Button").gameObject.GetComponent<UIButton>();

        btn.isEnabled = false;
        btn.transform.FindChild("Background").GetComponent<UISlicedSprite>().spriteName = "CommonButtonForbidden";
    }

    public override void UpdateRoleData(int[] steps,
                                      int[] count,
                                      float[] cd,
                                      string finishCount,
                                      string maxCount1,
                                      string maxCount2,
                                      string reward_gold1,
                                      string reward_gold2,
                                      string reward_money1,
                                      string reward_money2,
                                      string reward_item1,
                                      string reward_item2,
                                      string reward_num1,
                                      string reward_num2,
                                      string nextLevel,
                                      string nextGold,
                                      string code)
    {
        base.UpdateRoleData(steps,
                            count,
                            cd,
                            finishCount,
                            maxCount1,
                            maxCount2,
                            reward_gold1,
                            reward_gold2,
                            reward_money1,
                            reward_money2,
                            reward_item1,
                            reward_item2,
                            reward_num1,
                            reward_num2,
                            nextLevel,
                            nextGold,
                            code);

        // Enables the button when an entry is under its step's limit and belongs to the current
        // step. countMax is indexed by step - 1 because steps start at 1.
        for (int i = 0; i < steps.Length; i++)
        {
            if (count[i] < countMax[steps[i] - 1])
            {
                if (steps[i] == step)
                {
                    btnPray.isEnabled = true;
                }
            }
        }

        // Runs after the loop and sets isEnabled in both branches, so code decides the final
        // button state: "0" enables it, anything else disables it.
        if (code.Equals("0"))
        {
            btnPray.isEnabled = true;
            btnPray.transform.FindChild("Background").GetComponent<UISlicedSprite>().spriteName = "CommonButtonChoose";
        }
        else
        {
            btnPray.isEnabled = false;
            btnPray.transform.FindChild("Background").GetComponent<UISlicedSprite>().spriteName = "CommonButtonForbidden";
        }

        // The last character of the panel name selects the header tip; other endings leave Label0
        // as it was.
        if (gameObject.name.EndsWith("2"))
        {
            gameObject.transform.Find("Label0").GetComponent<UILabel>().text = StaticTableData.GetTips(202002);
        }
        else if (gameObject.name.EndsWith("3"))
        {
            gameObject.transform.Find("Label0").GetComponent<UILabel>().text = StaticTableData.GetTips(203002);
        }

        gameObject.transform.Find("Label2").GetComponent<UILabel>().text = StaticTableData.GetTips(202006);
        btnPray.transform.Find("Label").GetComponent<UILabel>().text = StaticTableData.GetTips(202005);
        // Reads count[0], so the reply must hold at least one entry. This is the layout that
        // updatePrayNum edits.
        gameObject.transform.Find("Label1").GetComponent<UILabel>().text = StaticTableData.GetTips(202003) + "[FFFFFF]" + count[0] + "[-]/[FFFFFF]" + maxCount1 + "[-]" + StaticTableData.GetTips(202004);
    }
}
