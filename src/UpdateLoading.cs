/// <summary>
/// Connection type, the third argument of NetManager.SendProtocolToGS: 4, the game server, the
/// value the 143 other calls pass as a literal. UpdateLoading is used only as this holder.
/// </summary>
public class UpdateLoading
{
	public static class eCheckArg
	{
		public const int eCheckArg_No = 4;
	}
}
