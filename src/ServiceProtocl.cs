/// <summary>
/// Message ids (and the result and notification codes mixed in with them) under the names that
/// ActiveShopProxy, ActivityProxy, ArenaProxy use. Wire ids come from NET_ID_DEFINE.ID, so each
/// value is written in one place. Client-only codes (never on the wire) take 0x300900+n, a range no
/// other id uses.
/// </summary>
public class ServiceProtocl
{
	public enum MSGCodeEnd
	{
		ID_REQ_ROLES_FORM_INFO = (int)NET_ID_DEFINE.ID.ReqRolesFormInfo,
		ID_ACK_ROLES_FORM_INFO = (int)NET_ID_DEFINE.ID.AckRolesFormInfo,
		ID_REQ_ARENA_BATTLE = (int)NET_ID_DEFINE.ID.ReqArenaBattle,
		ID_ACK_ARENA_BATTLE = (int)NET_ID_DEFINE.ID.AckArenaBattle,
		ID_REQ_ARENA_SINGLE_RECORD_REPORT = (int)NET_ID_DEFINE.ID.ReqArenaSingleRecordReport,
		ID_ACK_ARENA_SINGLE_RECORD_REPORT = (int)NET_ID_DEFINE.ID.AckArenaSingleRecordReport,
		ID_REQ_ARENA_RANKS = (int)NET_ID_DEFINE.ID.ReqZoneRanks,
		ID_ACK_ARENA_RANKS = (int)NET_ID_DEFINE.ID.AckZoneRanks,
		ID_REQ_ARENA_INFO = (int)NET_ID_DEFINE.ID.ReqArenaInfo,
		ID_ACK_ARENA_INFO = (int)NET_ID_DEFINE.ID.AckArenaInfo,
		ID_REQ_ARENA_REPORTS = (int)NET_ID_DEFINE.ID.ReqArenaReports,
		ID_ACK_ARENA_REPORTS = (int)NET_ID_DEFINE.ID.AckArenaReports,
		ID_REQ_ARENA_FIGHT_HIGH = (int)NET_ID_DEFINE.ID.ReqArenaFightHighTartget,
		ID_ACK_ARENA_FIGHT_HIGH = (int)NET_ID_DEFINE.ID.AckArenaFightHighTartget,
		ID_REQ_PAY_FIGHTTIMES = (int)NET_ID_DEFINE.ID.ReqPayFighttimes,
		ID_ACK_PAY_FIGHTTIMES = (int)NET_ID_DEFINE.ID.AckPayFighttimes,
		ID_NOTIFY_TOP_RANK_REWARD = (int)NET_ID_DEFINE.ID.NtyArenaTopRankReward,
		ID_REQ_ACTIVITY_LIST = (int)NET_ID_DEFINE.ID.ReqGetActivityList,
		ID_ACK_ACTIVITY_LIST = (int)NET_ID_DEFINE.ID.AckGetActivityList,
		ID_REQ_GET_ACTIVE_FIGHT_START_LIST = (int)NET_ID_DEFINE.ID.ReqGetActiveFightStarList,
		ID_ACK_GET_ACTIVE_FIGHT_START_LIST = (int)NET_ID_DEFINE.ID.AckGetActiveFightStarList,
		ID_REQ_ACTIVE_SHOP_INFO = (int)NET_ID_DEFINE.ID.ReqActiveShopInfo,
		ID_NOTIFY_ACTIVE_SHOP_INFO = (int)NET_ID_DEFINE.ID.AckActiveShopInfo,
		ID_REQ_ACTIVE_SHOPPING = (int)NET_ID_DEFINE.ID.ReqActiveShopping,
		ID_ACK_ACTIVE_SHOPPING = (int)NET_ID_DEFINE.ID.AckActiveShopping,
		ID_SHOW_MAINUI_PROMPT = 0x300901,
		ID_UPDATE_GOLD_COST = 0x300902,
	}
}
