/// <summary>
/// Tips table keys of the login and account messages.
/// </summary>
public enum GameTipsData
{
	BAO = 102102,
	BID = 102103,
	BNE = 102104,
	CNA = 102105,
	CNU = 102106,
	FCN10 = 102107,
	FCSOK = 102108,
	G20 = 102109,
	MEA = 102110,
	RLO = 102111,
	S43 = 102112,
	SNO = 102113,
	VER = 102114,
}
