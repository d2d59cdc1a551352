/*
 * Runs the arena screen. A single instance, reached through GetInstance, fills the fixed labels,
 * registers the arena message prototypes with the network message factory and switches between the
 * rank and shop tabs. The Set methods write values into labels under objMessage and
 * objMessageScore. GetInstance returns null until Awake has run.
 */
using UnityEngine;

public class ArenaManager : MonoBehaviour {

    /// <summary>
    /// Label tint for the tab that is not selected, an orange set in Awake; the selected tab uses
    /// white.
    /// </summary>
    Color unselectColor;

    static ArenaManager instance;
    public GameObject objButtonRank, objButtonShop;
    public GameObject objMessage, objMessageScore;
	public GameObject ArenaCamera;

    void Awake()
    {
        instance = this;
        unselectColor = new Color(0.9f, 0.58f, 0.04f, 1.0f);

        // The config value is divided by 60 with integer division, so 3600 shows as 60 and 90
        // shows as 1.
        objMessageScore.transform.Find("LblTime").GetComponent<UILabel>().text = (System.Convert.ToInt32(StaticTableData.Get_Config_ForKey("ScoreParameterTime").Get_StrValue_ForKey("Value")) / 60).ToString();
        objButtonRank.transform.Find("Label").GetComponent<UILabel>().text = StaticTableData.GetTips(109001);
        objButtonShop.transform.Find("Label").GetComponent<UILabel>().text = StaticTableData.GetTips(109031);
        objMessage.transform.Find("Label0").GetComponent<UILabel>().text = StaticTableData.GetTips(109032);
        objMessage.transform.Find("Label3").GetComponent<UILabel>().text = StaticTableData.GetTips(103092);

        // Each arena message is added to MyNetMsg's factory, keyed by its m_ID as text, so the
        // factory can find it by message id. This happens every time an ArenaManager wakes.
        ArenaRankListMsg rankListMsg = new ArenaRankListMsg();
        MyNetMsg.Get().m_MsgFac.Add(rankListMsg.m_ID.ToString(), rankListMsg);
        ArenaChallengeMsg challengeMsg = new ArenaChallengeMsg();
        MyNetMsg.Get().m_MsgFac.Add(challengeMsg.m_ID.ToString(), challengeMsg);
        ArenaChallengeResultMsg challengeResultMsg = new ArenaChallengeResultMsg();
        MyNetMsg.Get().m_MsgFac.Add(challengeResultMsg.m_ID.ToString(), challengeResultMsg);
        ArenaRankScoreMsg rankScoreMsg = new ArenaRankScoreMsg();
        MyNetMsg.Get().m_MsgFac.Add(rankScoreMsg.m_ID.ToString(), rankScoreMsg);
        ArenaShopListMsg shopListMsg = new ArenaShopListMsg();
        MyNetMsg.Get().m_MsgFac.Add(shopListMsg.m_ID.ToString(), shopListMsg);
        ArenaShopBuyMsg shopBuyMsg = new ArenaShopBuyMsg();
        MyNetMsg.Get().m_MsgFac.Add(shopBuyMsg.m_ID.ToString(), shopBuyMsg);
    }

    public static ArenaManager GetInstance()
    {
        return instance;
    }

    /// <summary>
    /// Energy is refreshed on every call. "Rank" or "Shop" then opens that page and closes the
    /// other, tints the labels and disables the chosen button's collider so it cannot be clicked
    /// again while selected. Any other id only refreshes energy. The score panel is shown only on
    /// the rank tab.
    /// </summary>
    public void SwitchFunction(string id)
    {
        SetEnergy(MapWorldManage._curEnergyAlive + "/" + MapWorldManage._maxEnergyAlive);
        switch (id)
        {
            case "Rank":
                ArenaRankManager.GetInstance().Open();
                ArenaShopManager.GetInstance().Close();
                objButtonRank.transform.Find("Label").GetComponent<UILabel>().color = Color.white;
                objButtonShop.transform.Find("Label").GetComponent<UILabel>().color = unselectColor;
                objButtonRank.collider.enabled = false;
                objButtonShop.collider.enabled = true;
                objMessageScore.SetActiveRecursively(true);
                break;
            case "Shop":
                ArenaRankManager.GetInstance().Close();
                ArenaShopManager.GetInstance().Open();
                objButtonRank.transform.Find("Label").GetComponent<UILabel>().color = unselectColor;
                objButtonShop.transform.Find("Label").GetComponent<UILabel>().color = Color.white;
                objButtonRank.collider.enabled = true;
                objButtonShop.collider.enabled = false;
                objMessageScore.SetActiveRecursively(false);
                break;
        }
    }


    public void SetRank(string rank)
    {
        objMessage.transform.Find("LblRank").GetComponent<UILabel>().text = rank;
    }

    public void SetScore(string score)
    {
        objMessage.transform.Find("LblScore").GetComponent<UILabel>().text = score;
    }

    public void SetEnergy(string energy)
    {
        objMessage.transform.Find("LblEnergy").GetComponent<UILabel>().text = energy;
    }

    public void SetScoreGain(string gain)
    {
        objMessageScore.transform.Find("LblScore").GetComponent<UILabel>().text = gain;
    }
}
