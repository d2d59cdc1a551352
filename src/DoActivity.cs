/*
 * Sends a DoActivityMsg carrying this component's id and funcId whenever its object is clicked.
 */
using UnityEngine;

public class DoActivity : MonoBehaviour
{
    public string id;
    public string funcId;

    private void OnClick()
    {
        DoActivityMsg msg = new DoActivityMsg();
        msg.SetId(id);
        msg.SetFuncId(funcId);
        msg.Send();
    }
}
