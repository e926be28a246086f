/// <summary>
/// Notification ids of the equipment windows. A god-cast and a gem inlay are the replies that
/// EquipmentProxy passes on, a changed equipment the bag change PlayerBagProxy sends; ids that pair only inside this holder take 0x302200+n, a range no
/// other id uses.
/// </summary>
public static class NotificationId
{
	public const int EquipAddGem = 0x302201;
	public const int EquipAddGemFail = 0x302202;
	public const int EquipChange = (int)EC2GProtocalID.E_BAG_LIST;
	public const int EquipRefresh = 0x302204;
	public const int EquipRefreshEx = (int)NET_ID_ACK.NetAckEquipUpgrade;
	public const int EquipUnloadAllGems = (int)NET_ID_ACK.NetAckEquipGemInsert;
	public const int RefreshEquipList = 0x302207;
	// Sent by EquipmentWnd when it opens; no receiver in the client.
	public const int EquipmentWnd = 0x302208;
}
