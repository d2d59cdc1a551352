/// <summary>
/// Sends a diamond shop purchase with the id given to SetId as store_id, so SetId must run before
/// Send. A new instance or a Clone starts with a null id. The reply goes to recvDiamondShopBuyMsg.
/// </summary>
public class DiamondShopMsg: MyNetMsg 
{

    private string id;
	public DiamondShopMsg()
	{
		m_ID = 123;
	}

	public override string FormatJsonMsg ()
	{
		BeginFormat();
		FormatValueToJson("store_id",id,LitJson.JsonType.String);

		return EndFormat();
	}

	public override void Execute (string strData)
	{
        DiamondShopMsgLogic.Get().recvDiamondShopBuyMsg(strData);
	}

	public override MyNetMsg Clone ()
	{
        return new DiamondShopMsg();
	}

    public void SetId(string id)
    {
        this.id = id;
    }
}
