/// <summary>
/// Message ids (and the result and notification codes mixed in with them) under the names that
/// HeroSoulWnd, ResourceManager use. Wire ids come from NET_ID_DEFINE.ID, so each value is written
/// in one place. Client-only codes (never on the wire) take 0x300D00+n, a range no other id uses.
/// </summary>
public static class MessageTypeDefine
{
	public const int S2CHeroList = (int)NET_ID_DEFINE.ID.AckHeroList;
	public const int S2CItemsList = (int)NET_ID_DEFINE.ID.AckBagItems;
	public const int S2CEquipList = (int)NET_ID_DEFINE.ID.AckEquipList;
	public const int S2RelicsBaseInfo = (int)NET_ID_DEFINE.ID.AckRelicsInfo;
	public const int S2COfficeList = (int)NET_ID_DEFINE.ID.AckOfficeInfo;
	public const int PlayerCoinInsufficient = 0x300D01;
}
