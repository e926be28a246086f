/// <summary>
/// Reward kinds of ErrorCodeWnd.ItemCoinCollectInfo.type (0 item, 1 coin, 2 hero fragment, 3 gem
/// fragment).
/// </summary>
public class ProtoTable
{
	public static class ResultType
	{
		public const int ITEM = 0;
	}
}
