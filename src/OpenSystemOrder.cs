/// <summary>
/// Server tip ids of the gift window (same key space as ServerSytemType).
/// </summary>
public enum OpenSystemOrder
{
	QianDao = (int)ServerSytemType.SYSTYPE_SIGN,
	JiJin = (int)ServerSytemType.MODULE_TIPS_GIFT_UI,
	KDServerSumPay = (int)ServerSytemType.MODULE_TIPS_CHARGE,
	ShengJi = (int)ServerSytemType.MODULE_TIPS_SIGNUP_UI,
}
