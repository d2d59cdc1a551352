/// <summary>
/// "login_code" of the login and register replies.
/// </summary>
public enum ResultLoginInfo
{
	E_ERROR,
	E_VERSION,
	E_NO_USER,
	E_CANT_MATCH,
	E_DOMAIN,
	E_CHECK,
	E_BAN_ID,
	E_REG,
	E_RELOG,
	E_LOGIN__SUCC,
	E_CHECKEXCCESS,
	E_LGIN_BY_UIDSID,
	E_NEED_PASSWORD,
}
