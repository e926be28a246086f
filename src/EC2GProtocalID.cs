/// <summary>
/// Message ids (and the result and notification codes mixed in with them) under the names that
/// PlayerBagProxy uses. Wire ids come from NET_ID_DEFINE.ID, so each value is written in one place.
/// E_DEL_BAG_ITEM, a bag notice with no name in NET_ID_DEFINE.ID, takes the free 0xB409 of the bag
/// block: PlayerBagProxy casts these ids to 16-bit message ids.
/// </summary>
public enum EC2GProtocalID
{
	E_BAG_LIST = (int)NET_ID_DEFINE.ID.AckBagItems,
	E_REQ_USE_ITEM = (int)NET_ID_DEFINE.ID.AckBagUseItem,
	E_REQ_COMBINE_FRAG = (int)NET_ID_DEFINE.ID.AckCombineFrag,
	E_BAG_LIST_MUT = (int)NET_ID_DEFINE.ID.NotifyBagItem,
	E_ACK_EQUIP_SELL = (int)NET_ID_DEFINE.ID.AckEquipSell,
	E_ACK_LUCKY = (int)NET_ID_DEFINE.ID.AckLucky,
	E_REQ_Open_BoxN = (int)NET_ID_DEFINE.ID.AckOpenBoxN,
	E_REQ_DRAWING_COMBINE = (int)NET_ID_DEFINE.ID.AckDrawingCombine,
	E_REQ_FORGE = (int)NET_ID_DEFINE.ID.AckForge,
	E_DEL_BAG_ITEM = 0xB409,
}
