/// <summary>
/// "err" of the pay-product reply.
/// </summary>
public enum IAPC_IAPErrCode
{
	IAPEC_OrderUnavaliable = 1,
}
