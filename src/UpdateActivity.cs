/*
 * Base behaviour for one activity panel, whose GameObject name is the activity key. Awake reads
 * each step's claim limit into countMax. Update counts down timeLeft and, once it runs out,
 * requests fresh activity data. Subclasses fill the panel in UpdateRoleData.
 */
using System;
using UnityEngine;

public class UpdateActivity : MonoBehaviour
{
    /// <summary>
    /// 记录活动每步领取限制
    /// </summary>
    protected int[] countMax;
    protected int step;
    protected float timeLeft;    

    protected void Awake()
    {
        int steps = Convert.ToInt32(StaticTableData.Get_Activity_ForKey(gameObject.name).Get_StrValue_ForKey("StepCount"));
        countMax = new int[steps];
        for (int i = 0; i < steps; i++)
        {
            // Step keys are the activity name plus a two-digit index: i = 0 gives 101, then "01";
            // i = 9 gives 110, then "10". So countMax[s - 1] holds the limit of step s.
            string id = gameObject.name + (i+101).ToString().Substring(1);
            countMax[i] = Convert.ToInt32(StaticTableData.Get_ActivityPart_ForKey(id).Get_StrValue_ForKey("RestrictNum"));
        }
    }

    protected void Update()
    {
        // Only UpdateData raises timeLeft. Until it does, a request is sent on every frame in
        // which Waitting.isWaitting() returns false.
        if (timeLeft > 0)
        {
            timeLeft -= Time.deltaTime;
        }
        else if (!Waitting.isWaitting())
        {
            UpdateActivityMsg msg = new UpdateActivityMsg();
            UpdateActivityMsg.SetId(gameObject.name);
            msg.Send();
        }
    }

    public virtual void UpdateData(int step, float timeLeft)
    {
        this.step = step;
        this.timeLeft = timeLeft;
    }

    public virtual void UpdateRoleData(int[] steps,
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

    }

}
