/*
 * Drives the reward activity panels, which share this script and differ by the last digit of their
 * GameObject name. UpdateRoleData sets each sign button's enabled state from the per-entry counts.
 * getItemTips then fills that panel's labels from the reply values, using the digit to choose the
 * layout. For digit 5, switchItemSprlite first decides for each of the two reward items whether an
 * icon or a name label is shown.
 */
using System;
using UnityEngine;

public class UpdateReward : UpdateActivity
{
    public UIButton btnPray1;
    public UIButton btnPray2;
    /// <summary>
    /// Indexed alongside the count array, so it needs at least count.Length buttons.
    /// </summary>
    public UIButton[] btnSigns;

    private static bool _isTimeleft = false;

    /// <summary>
    /// Only the base setup runs here; labels are filled later by getItemTips.
    /// </summary>
    void Awake()
    {
        base.Awake();
    }

    public override void UpdateData(int step, float timeLeft)
    {
        base.UpdateData(step, timeLeft);
    }

    /// <summary>
    /// Reply values arrive as strings and are joined into label text unparsed. Only the arrays
    /// drive the buttons.
    /// </summary>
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

        // Each button is reset and then set twice. The count[i] test comes last, so it decides the
        // result. For example, count {0, 2} leaves btnSigns[0] enabled and btnSigns[1] disabled.
        for (int i = 0; i < count.Length; i++)
        {
            btnSigns[i].isEnabled = false;
            // This test looks at entry 0 (count[0] and steps[0]) for every i. It compares the
            // count with that step's limit and the step with the current one.
            if (count[0] < countMax[steps[0] - 1])
            {
                if (steps[0] == step)
                {
                    btnSigns[i].isEnabled = true;
                }
            }

            if (count[i] == 0)
            {
                btnSigns[i].isEnabled = true;

            }else
            {
                btnSigns[i].isEnabled = false;
            }
        }
        // The last character of the name is parsed as the case number: a name ending in "3" gives
        // 3. A non-digit ending makes Convert.ToInt32 throw, and digits outside 1 to 5 match no
        // case, leaving the labels unchanged.
        getItemTips(Convert.ToInt32(gameObject.name.Substring(gameObject.name.Length - 1, 1)), 
                    finishCount, maxCount1, maxCount2, 
                    reward_gold1, reward_gold2, reward_money1, reward_money2, reward_item1, reward_item2, reward_num1, reward_num2, nextLevel, nextGold);
    }

    /// <summary>
    /// Not every parameter feeds every case: nextLevel and nextGold are read only by case 1, and
    /// reward_item and reward_num only by case 5. Every label lookup uses FindChild on this panel,
    /// so each named child must exist or GetComponent is called on a null transform.
    /// </summary>
    void getItemTips(int num, string finishCount, string maxCount1, string maxCount2, string reward_gold1, string reward_gold2, string reward_money1, string reward_money2, string reward_item1, string reward_item2, string reward_num1, string reward_num2, string nextLevel, string nextGold)
    {
        switch (num)
        {
            // Case 1 shows a single target: finishCount against maxCount1 in Label0, the next
            // level and gold in Label1, and maxCount1 as the amount in Label2. Each [FFFFFF]...[-]
            // pair wraps a value in UILabel colour markup, so maxCount1 "5" is written as "X
            // [FFFFFF]5[-]".
            case 1:
                gameObject.transform.FindChild("Label0").GetComponent<UILabel>().text = StaticTableData.GetTips(204002) + "[FFFFFF]" + finishCount + "[-]" + StaticTableData.GetTips(204003) + "[FFFFFF]" + maxCount1 + "[-]" + StaticTableData.GetTips(204004);
                gameObject.transform.FindChild("Label1").GetComponent<UILabel>().text = StaticTableData.GetTips(204006) + "[FFFFFF]" + nextLevel + "[-]" + StaticTableData.GetTips(204007) + "[FFFFFF]" + nextGold + "[-]" + StaticTableData.GetTips(204008);
                gameObject.transform.FindChild("Label2").GetComponent<UILabel>().text = "X [FFFFFF]" + maxCount1 + "[-]";
                break;
            // Cases 2 to 4 share one two-row layout. Label11 to Label13 and btnPray1 show the
            // first target (maxCount1, reward_gold1). Label21 to Label24 and btnPray2 show the
            // second (maxCount2, reward_gold2). Label3 is a footer. Both rows show the same
            // finishCount against their own limit, e.g. finishCount "2" shows as 2/5 and 2/10 with
            // limits 5 and 10.
            case 2:
                gameObject.transform.FindChild("Label11").GetComponent<UILabel>().text = StaticTableData.GetTips(205002) + "[FFFFFF]" + maxCount1 + "[-]" + StaticTableData.GetTips(205003);
                gameObject.transform.FindChild("Label12").GetComponent<UILabel>().text = "X [FFFFFF]" + reward_gold1 + "[-]";
                gameObject.transform.FindChild("Label13").GetComponent<UILabel>().text = StaticTableData.GetTips(205004) + "[FFFFFF]" + finishCount + "[-]/[FFFFFF]" + maxCount1 + "[-]";
                btnPray1.transform.FindChild("Label").GetComponent<UILabel>().text = StaticTableData.GetTips(204005);

                // Label21 gets the same tip in cases 2 to 5.
                gameObject.transform.FindChild("Label21").GetComponent<UILabel>().text = StaticTableData.GetTips(200005);
                gameObject.transform.FindChild("Label22").GetComponent<UILabel>().text = StaticTableData.GetTips(205002) + "[FFFFFF]" + maxCount2 + "[-]" + StaticTableData.GetTips(205003);
                gameObject.transform.FindChild("Label23").GetComponent<UILabel>().text = "X [FFFFFF]" + reward_gold2 + "[-]";
                gameObject.transform.FindChild("Label24").GetComponent<UILabel>().text = StaticTableData.GetTips(205004) + "[FFFFFF]" + finishCount + "[-]/[FFFFFF]" + maxCount2 + "[-]";
                btnPray2.transform.FindChild("Label").GetComponent<UILabel>().text = StaticTableData.GetTips(204005);

                gameObject.transform.FindChild("Label3").GetComponent<UILabel>().text = StaticTableData.GetTips(205005);
                break;
            // Same label layout as case 2, reading tips from the 206 range instead of 205.
            case 3:
                gameObject.transform.FindChild("Label11").GetComponent<UILabel>().text = StaticTableData.GetTips(206002) + "[FFFFFF]" + maxCount1 + "[-]" + StaticTableData.GetTips(206003);
                gameObject.transform.FindChild("Label12").GetComponent<UILabel>().text = "X [FFFFFF]" + reward_gold1 + "[-]";
                gameObject.transform.FindChild("Label13").GetComponent<UILabel>().text = StaticTableData.GetTips(206004) + "[FFFFFF]" + finishCount + "[-]/[FFFFFF]" + maxCount1 + "[-]";
                btnPray1.transform.FindChild("Label").GetComponent<UILabel>().text = StaticTableData.GetTips(204005);

                gameObject.transform.FindChild("Label21").GetComponent<UILabel>().text = StaticTableData.GetTips(200005);
                gameObject.transform.FindChild("Label22").GetComponent<UILabel>().text = StaticTableData.GetTips(206002) + "[FFFFFF]" + maxCount2 + "[-]" + StaticTableData.GetTips(206003);
                gameObject.transform.FindChild("Label23").GetComponent<UILabel>().text = "X [FFFFFF]" + reward_gold2 + "[-]";
                gameObject.transform.FindChild("Label24").GetComponent<UILabel>().text = StaticTableData.GetTips(206004) + "[FFFFFF]" + finishCount + "[-]/[FFFFFF]" + maxCount2 + "[-]";
                btnPray2.transform.FindChild("Label").GetComponent<UILabel>().text = StaticTableData.GetTips(204005);
                gameObject.transform.FindChild("Label3").GetComponent<UILabel>().text = StaticTableData.GetTips(206005);
                break;
            // Same label layout as case 2, reading tips from the 207 range.
            case 4:
                gameObject.transform.FindChild("Label11").GetComponent<UILabel>().text = StaticTableData.GetTips(207002) + "[FFFFFF]" + maxCount1 + "[-]" + StaticTableData.GetTips(207003);
                gameObject.transform.FindChild("Label12").GetComponent<UILabel>().text = "X [FFFFFF]" + reward_gold1 + "[-]";
                gameObject.transform.FindChild("Label13").GetComponent<UILabel>().text = StaticTableData.GetTips(207004) + "[FFFFFF]" + finishCount + "[-]/[FFFFFF]" + maxCount1 + "[-]";
                btnPray1.transform.FindChild("Label").GetComponent<UILabel>().text = StaticTableData.GetTips(204005);
                gameObject.transform.FindChild("Label21").GetComponent<UILabel>().text = StaticTableData.GetTips(200005);
                gameObject.transform.FindChild("Label22").GetComponent<UILabel>().text = StaticTableData.GetTips(207002) + "[FFFFFF]" + maxCount2 + "[-]" + StaticTableData.GetTips(207003);
                gameObject.transform.FindChild("Label23").GetComponent<UILabel>().text = "X [FFFFFF]" + reward_gold2 + "[-]";
                gameObject.transform.FindChild("Label24").GetComponent<UILabel>().text = StaticTableData.GetTips(207004) + "[FFFFFF]" + finishCount + "[-]/[FFFFFF]" + maxCount2 + "[-]";
                btnPray2.transform.FindChild("Label").GetComponent<UILabel>().text = StaticTableData.GetTips(204005);
                gameObject.transform.FindChild("Label3").GetComponent<UILabel>().text = StaticTableData.GetTips(207005);
                break;
            // Case 5 shows item rewards instead of gold. reward_num1 and reward_num2 are the
            // amounts. The second row has one more label (Label25) than in cases 2 to 4, and two
            // footer labels, Label31 and Label32, take the place of Label3.
            case 5:
                // Sets the item icon or name in Sprite12/Label15 and Sprite22/Label26 for the two
                // rows.
                switchItemSprlite(reward_item1, reward_item2);
                gameObject.transform.FindChild("Label11").GetComponent<UILabel>().text = StaticTableData.GetTips(208002) + "[FFFFFF]" + maxCount1 + "[-]";
                gameObject.transform.FindChild("Label12").GetComponent<UILabel>().text = StaticTableData.GetTips(208003);
                gameObject.transform.FindChild("Label13").GetComponent<UILabel>().text = "X [FFFFFF]" + reward_num1 + "[-]";
                gameObject.transform.FindChild("Label14").GetComponent<UILabel>().text = StaticTableData.GetTips(208004) + "[FFFFFF]" + finishCount + "[-]/[FFFFFF]" + maxCount1 + "[-]";
                btnPray1.transform.FindChild("Label").GetComponent<UILabel>().text = StaticTableData.GetTips(204005);

                gameObject.transform.FindChild("Label21").GetComponent<UILabel>().text = StaticTableData.GetTips(200005);
                gameObject.transform.FindChild("Label22").GetComponent<UILabel>().text = StaticTableData.GetTips(208002) + "[FFFFFF]" + maxCount2 + "[-]";
                gameObject.transform.FindChild("Label23").GetComponent<UILabel>().text = StaticTableData.GetTips(208003);
                gameObject.transform.FindChild("Label24").GetComponent<UILabel>().text = "X [FFFFFF]" + reward_num2 + "[-]";
                gameObject.transform.FindChild("Label25").GetComponent<UILabel>().text = StaticTableData.GetTips(208004) + "[FFFFFF]" + finishCount + "[-]/[FFFFFF]" + maxCount2 + "[-]";
                
                btnPray2.transform.FindChild("Label").GetComponent<UILabel>().text = StaticTableData.GetTips(204005);

                gameObject.transform.FindChild("Label31").GetComponent<UILabel>().text = StaticTableData.GetTips(208005);
                gameObject.transform.FindChild("Label32").GetComponent<UILabel>().text = StaticTableData.GetTips(208006);
                break;
        }
    }

    /// <summary>
    /// Handles both items alike. Either listed item id shows its table ImageID on the row's sprite
    /// and hides that row's name label. Any other id shows its table Name on the label instead.
    /// </summary>
    void switchItemSprlite(String itemId1, string itemId2)
    {
        // Sprite12 and Label15 belong to the first row, beside Label11 to Label14.
        if (itemId1.Equals("1104000009") || itemId1.Equals("1104000010"))
        {
            gameObject.transform.FindChild("Sprite12").gameObject.SetActiveRecursively(true);
            gameObject.transform.FindChild("Sprite12").GetComponent<UISprite>().spriteName = StaticTableData.Get_Item_ForKey(itemId1).Get_StrValue_ForKey("ImageID");
            gameObject.transform.FindChild("Label15").gameObject.SetActiveRecursively(false);
        }else
        {
            gameObject.transform.FindChild("Label15").gameObject.SetActiveRecursively(true);
            gameObject.transform.FindChild("Label15").GetComponent<UILabel>().text = StaticTableData.Get_Item_ForKey(itemId1).Get_StrValue_ForKey("Name");
        }

        // Sprite22 and Label26 belong to the second row, beside Label21 to Label25.
        if (itemId2.Equals("1104000009") || itemId2.Equals("1104000010"))
        {
            gameObject.transform.FindChild("Sprite22").gameObject.SetActiveRecursively(true);
            gameObject.transform.FindChild("Sprite22").GetComponent<UISprite>().spriteName = StaticTableData.Get_Item_ForKey(itemId2).Get_StrValue_ForKey("ImageID");
            gameObject.transform.FindChild("Label26").gameObject.SetActiveRecursively(false);
        }
        else
        {
            gameObject.transform.FindChild("Label26").gameObject.SetActiveRecursively(true);
            gameObject.transform.FindChild("Label26").GetComponent<UILabel>().text = StaticTableData.Get_Item_ForKey(itemId2).Get_StrValue_ForKey("Name");
        }
    }
}
