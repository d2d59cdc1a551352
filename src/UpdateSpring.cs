/*
 * Drives the spring activity panel, which has one drink button and one sign label per step. Awake
 * fills the three fixed description labels after the base setup. UpdateRoleData resets every
 * button and label, then enables only the current step's button while its claim count is below
 * that step's limit.
 */
using UnityEngine;

public class UpdateSpring : UpdateActivity
{
    public UIButton[] btnDrinks;
    public UILabel[] lblSigns;

    /// <summary>
    /// Unity calls this Awake instead of the base one, so base.Awake runs first to load countMax
    /// before the labels are set.
    /// </summary>
    void Awake()
    {
        base.Awake();
        gameObject.transform.Find("Desc").GetComponent<UILabel>().text = StaticTableData.GetTips(201001);
        gameObject.transform.Find("Desc0").GetComponent<UILabel>().text = StaticTableData.GetTips(201002);
        gameObject.transform.Find("Desc1").GetComponent<UILabel>().text = StaticTableData.GetTips(201003);
    }

    public override void UpdateData(int step, float timeLeft)
    {
        base.UpdateData(step, timeLeft);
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

        // Resetting first means a step missing from the reply keeps the disabled state and default
        // texts. lblSigns is indexed by the same i, so it needs at least as many entries as
        // btnDrinks.
        for (int i = 0; i < btnDrinks.Length; i++)
        {
            btnDrinks[i].isEnabled = false;
            btnDrinks[i].transform.Find("Label").GetComponent<UILabel>().text = StaticTableData.GetTips(201007);
            lblSigns[i].text = StaticTableData.GetTips(201004);
        }

        // Example: step 2, steps {1, 2}, count {3, 0}, countMax {3, 1}. Step 1 has reached its
        // limit and gets tip 201006. Step 2 is under its limit and current, so btnDrinks[1] is
        // enabled with tip 201005.
        for (int i = 0; i < steps.Length; i++)
        {            
            // Steps are 1-based, so steps[i] - 1 indexes countMax, btnDrinks and lblSigns.
            if (count[i] < countMax[steps[i] - 1])
            {
                // A step under its limit that is not the current step keeps the reset text and
                // stays disabled.
                if (steps[i] == step)
                {
                    btnDrinks[steps[i] - 1].isEnabled = true;
                    lblSigns[steps[i] - 1].text = StaticTableData.GetTips(201005);
                }
            }
            else
            {
                lblSigns[steps[i] - 1].text = StaticTableData.GetTips(201006);
            }
        }
    }
}
