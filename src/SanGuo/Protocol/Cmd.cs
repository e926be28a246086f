namespace SanGuo.Protocol
{
	/// <summary>
	/// Notification ids that MainSceneWnd sends as Cmd. A global Cmd would clash with the
	/// `using Cmd = MsgID;` alias of HeroTrialProxy, so it sits in SanGuo.Protocol, which
	/// MainSceneWnd imports.
	/// </summary>
	public static class Cmd
	{
		// "Data still loading" text (string body): the text tip that ErrorCodeWnd shows.
		public const int RequestDataFailed = NotifyEnum.ShowTextTips;
		// The +power/+stamina/+silver buttons: the body is a CommonBuyType, whose values are the coin
		// ids that ErrorCodeWnd opens CoinBuyUseTipsWnd for.
		public const int OpenCommonBuyDialog = NotifyEnum.ShowCoinBuyUseTips;
	}
}
