/// <summary>
/// Message ids (and the result and notification codes mixed in with them) under the names that
/// PlayerBagProxy uses. Wire ids come from NET_ID_DEFINE.ID, so each value is written in one place.
/// E_REQ_OPEN_BOX is the bag's item combine (SendCombineItem), in the bag block as the others.
/// </summary>
public enum E2GProtocalID
{
	E_REQ_BAG_LIST = (int)NET_ID_DEFINE.ID.ReqBagItems,
	E_REQ_USE_ITEM = (int)NET_ID_DEFINE.ID.ReqBagUseItem,
	E_REQ_COMBINE_FRAG = (int)NET_ID_DEFINE.ID.ReqCombineFrag,
	E_REQ_OPEN_BOX = (int)NET_ID_DEFINE.ID.ReqBagItemCombine,
	E_REQ_EQUIP_SELL = (int)NET_ID_DEFINE.ID.ReqEquipSell,
	E_REQ_LUCKY = (int)NET_ID_DEFINE.ID.ReqLucky,
	E_REQ_Open_BoxN = (int)NET_ID_DEFINE.ID.ReqOpenBoxN,
	E_REQ_DRAWING_COMBINE = (int)NET_ID_DEFINE.ID.ReqDrawingCombine,
	E_REQ_FORGE = (int)NET_ID_DEFINE.ID.ReqForge,
}
