/*
 * Draws the arena ranking list from an array of challengers and scrolls it so the player's own
 * team sits near the top. UpdateData sorts the teams by rank and finds the player's row. It then
 * fills or clones one "Team<i>" row per team, enabling challenge buttons only for the teams just
 * above the player. Finally it shifts the panel and its clip range together. Open only sends a
 * list request, and Close hides the whole panel.
 */
using UnityEngine;

public class ArenaRankManager : MonoBehaviour {

    private static ArenaRankManager instance;
    /// <summary>
    /// Number of places above the player that may be challenged, read once in Awake from the config
    /// table.
    /// </summary>
    private static int challengeRang;//挑战的范围

    private Vector3 defPos;
    private Vector4 defClip;

    public string targetId;
    public string targetRank;

	void Awake () {
        instance = this;

        challengeRang = System.Convert.ToInt32(StaticTableData.Get_Config_ForKey("ArenaCountBefore").Get_StrValue_ForKey("Value"));
        defPos = gameObject.transform.localPosition;
        // Position and clip range at load time; every UpdateData offsets from these, so repeated
        // updates do not accumulate shifts.
        defClip = gameObject.GetComponent<UIPanel>().clipRange;
	}

    public static ArenaRankManager GetInstance()
    {
        return instance;
    }

    /// <summary>
    /// 更新数据
    /// </summary>
    public void UpdateData(ChallengerData[] teams)
    {
        // Hides every child row and then reactivates only this object, so rows left over from a
        // longer previous list stay hidden.
        gameObject.SetActiveRecursively(false);
        gameObject.active = true;

        //对teams排序
        for (int i = 0; i < teams.Length; i++)
        {
            // In-place bubble sort by ascending Rank, so the caller's array is reordered and rank
            // 1 ends up at index 0.
            for (int j = 0; j < teams.Length - 1 - i; j++)
            {
                if (teams[j].Rank > teams[j + 1].Rank)
                {
                    ChallengerData temp = teams[j];
                    teams[j] = teams[j + 1];
                    teams[j + 1] = temp;
                }
            }
        }


        //计算自己排在第几
        int selfIndex = 0;
        // If the player's team id is not in the list, selfIndex stays 0 and the first row is
        // treated as the player's.
        for (int i = 0; i < teams.Length; i++)
        {
            if (teams[i].Id == HeroTeam.Get().Team_Gid)
            {
                selfIndex = i;
                break;
            }
        }

        //实例化队伍
        for (int i = 0; i < teams.Length; i++)
        {
            GameObject item;
            // Existing children are assumed to be Team0..Team(n-1); rows past that count are
            // cloned from the previous row.
            if (i < gameObject.transform.childCount)
            {
                item = gameObject.transform.Find("Team" + i).gameObject;
                item.SetActiveRecursively(true);
            }
            else
            {
                GameObject preItem = gameObject.transform.Find("Team" + (i - 1)).gameObject;
                item = (GameObject)Instantiate(preItem);
                item.transform.parent = gameObject.transform;
                item.name = "Team" + i;
                item.transform.localScale = Vector3.one;
                // Each clone is placed 100 units below the row it was copied from, matching the
                // 100-unit step used when scrolling below.
                item.transform.localPosition = new Vector3(preItem.transform.localPosition.x, preItem.transform.localPosition.y - 100, preItem.transform.localPosition.z);
            }

            GameObject btnChallenge = item.transform.Find("BtnChallenge").gameObject;
            // Only teams ranked directly above the player get a button; e.g. selfIndex 5 with
            // challengeRang 3 enables rows 2, 3 and 4.
            if (i < selfIndex && i >= selfIndex - challengeRang)
            {
                btnChallenge.SetActiveRecursively(true);
                btnChallenge.GetComponent<ArenaChallenge>().SetData(teams[i].Id, teams[i].Rank.ToString());
            }
            else
            {
                btnChallenge.SetActiveRecursively(false);
            }

            item.GetComponent<ArenaViewEmulantBtn>().SetData(teams[i].Id, teams[i].Rank.ToString());

            item.transform.Find("LblRank").GetComponent<UILabel>().text = teams[i].Rank.ToString();
            item.transform.Find("LblName").GetComponent<UILabel>().text = teams[i].Name;
            item.transform.Find("LblLevel").GetComponent<UILabel>().text = teams[i].Level.ToString();
            item.transform.Find("LblScore").GetComponent<UILabel>().text = teams[i].Score.ToString();

            // A role id of "0" means an empty slot and gets a fixed placeholder sprite instead of
            // a table lookup.
            if (teams[i].RID0 != "0")
                item.transform.Find("SptPortrait0").GetComponent<UISprite>().spriteName
                    = StaticTableData.Get_RoleData_ForKey(teams[i].RID0).Get_StrValue_ForKey("ImageID");
            else
                item.transform.Find("SptPortrait0").GetComponent<UISprite>().spriteName = "1100499000";

            if (teams[i].RID1 != "0")
                item.transform.Find("SptPortrait1").GetComponent<UISprite>().spriteName
                    = StaticTableData.Get_RoleData_ForKey(teams[i].RID1).Get_StrValue_ForKey("ImageID");
            else
                item.transform.Find("SptPortrait1").GetComponent<UISprite>().spriteName = "1100499000";
            if (teams[i].RID2 != "0")
                item.transform.Find("SptPortrait2").GetComponent<UISprite>().spriteName
                    = StaticTableData.Get_RoleData_ForKey(teams[i].RID2).Get_StrValue_ForKey("ImageID");
            else
                item.transform.Find("SptPortrait2").GetComponent<UISprite>().spriteName = "1100499000";

            // The player's row also pushes its rank and score into HeroTeam and ArenaManager and
            // gets the highlighted background.
            if (i == selfIndex)
            {
                HeroTeam.Get().rank = System.Convert.ToInt32(teams[i].Rank);
                item.transform.Find("Back").GetComponent<UISprite>().spriteName = "TaskSelected";
                ArenaManager.GetInstance().SetRank(teams[i].Rank.ToString());
                ArenaManager.GetInstance().SetScoreGain(teams[i].Score.ToString());
            }
            else
            {
                item.transform.Find("Back").GetComponent<UISprite>().spriteName = "TaskUnselected";
            }
        }


        //移动list
        Vector3 targetPos = defPos;
        // Moves the list up 100 per row past index 3 and moves the clip window down by the same
        // amount, so the visible area stays put; e.g. selfIndex 5 shifts both by 200, while
        // selfIndex 1 shifts by -200.
        targetPos.y += 100 * (selfIndex - 3);
        gameObject.transform.localPosition = targetPos;

        Vector4 targetClip = defClip;
        targetClip.y -= 100 * (selfIndex - 3);
        gameObject.GetComponent<UIPanel>().clipRange = targetClip;
    }

    /// <summary>
    /// 打开界面时
    /// </summary>
    public void Open()
    {
        new ArenaRankListMsg().Send();
    }

    /// <summary>
    /// 关闭界面时
    /// </summary>
    public void Close()
    {
        gameObject.SetActiveRecursively(false);
    }

}
