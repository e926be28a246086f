/// <summary>
/// Ids of the pay-bill HTTP requests that VIPProxy passes to NetManager.ReqPostHttpURL and handles
/// in HandleMSG; Launcher is used only as this holder.
/// </summary>
public class Launcher
{
	/// <summary>
	/// HTTP result ids; fresh range 0x304500+n, apart from the server-list HTTP ids 4096-4103.
	/// </summary>
	public enum LoginCmd
	{
		PayBillIdSuccess = 0x304501,
		PayBillIdFail = 0x304502,
		VerificationBillIdSuccess = 0x304503,
		VerificationBillIdFail = 0x304504,
	}
}
