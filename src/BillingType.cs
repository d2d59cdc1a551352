/// <summary>
/// Sign-in channels kept in DataManager.m_nCurLoginType; QQ, Weibo and Renren match LoginType's
/// LT_QQ, LT_XL_WERBO and LT_RENREN.
/// </summary>
public enum BillingType
{
	QQ = 4,
	Weibo = 5,
	Renren = 6,
	AISI = 8,
	Wegame = 9,
}
