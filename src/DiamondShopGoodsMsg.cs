/// <summary>
/// Requests the diamond shop's goods with an empty body. The reply goes to
/// DiamondShopMsgLogic.recvDiamondShopGoodsMsg, which fills the shop UI and opens it.
/// </summary>
public class DiamondShopGoodsMsg:MyNetMsg 
{
	public DiamondShopGoodsMsg()
	{
		m_ID = 122;
	}

	public override string FormatJsonMsg ()
	{
		BeginFormat();
		
		return EndFormat();
	}

	public override void Execute (string strData)
	{
        DiamondShopMsgLogic.Get().recvDiamondShopGoodsMsg(strData);
	}

	public override MyNetMsg Clone ()
	{
        return new DiamondShopGoodsMsg();
	}
}
