/*
 * Tab for one activity: shows the activity's table Name, and on click switches ActivityManager to
 * that page and requests the activity's data.
 */
using UnityEngine;

public class SwitchPage : MonoBehaviour
{
    private string id;

    public void UpdateData(string id)
    {
        this.id = id;
        gameObject.transform.Find("Label").GetComponent<UILabel>().text = StaticTableData.Get_Activity_ForKey(id).Get_StrValue_ForKey("Name");
    }

    void OnClick()
    {
        ActivityManager.GetInstance().SwitchPage(id);
        UpdateActivityMsg msg = new UpdateActivityMsg();
        UpdateActivityMsg.SetId(id);
        msg.Send();
    }
}
