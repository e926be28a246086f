/// <summary>
/// Notification ids that ErrorCodeWnd handles. 1114116 (coin), 1114117 (text) and 1114119 (item/coin
/// fly) are the ids its senders use (MagicalBoxWndComponent and PeakednessArenaProxy also hold the
/// first two as constants of their own); the rest take the free ids of the same 0x1100xx block.
/// </summary>
public static class NotifyEnum
{
	public const int ShowErrCodeTip_1 = 0x110001;
	public const int ShowItemGetTips = 0x110002;
	public const int ShowCoinBuyUseTips = 0x110003;
	public const int ShowCoinGetTips = 1114116;
	public const int ShowTextTips = 1114117;
	public const int ShowItemCoinCollectAnim = 1114119;
}
