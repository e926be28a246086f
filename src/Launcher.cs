/// <summary>
/// Ids of the pay-bill HTTP requests that VIPProxy passes to NetManager.ReqPostHttpURL and handles
/// in HandleMSG; Launcher is used only as this holder.
/// </summary>
public class Launcher
{
	/// <summary>
	/// HTTP result ids: the order's are those the recharge panel passes with its order request
	/// (2097159, 2097160); the checks' take the fresh range 0x304500+n, apart from the server-list
	/// HTTP ids 4096-4103.
	/// </summary>
	public enum LoginCmd
	{
		PayBillIdSuccess = 2097159,
		PayBillIdFail = 2097160,
		VerificationBillIdSuccess = 0x304503,
		VerificationBillIdFail = 0x304504,
	}
}
