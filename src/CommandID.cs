/// <summary>
/// Message ids (and the result and notification codes mixed in with them) under the names that
/// PromotionsProxy uses. Wire ids come from NET_ID_DEFINE.ID, so each value is written in one
/// place.
/// </summary>
public static class CommandID
{
	/// <summary>
	/// Each constant takes its value from NET_ID_DEFINE.ID, so the right-hand side decides which
	/// reply a handler matches, not the constant's name. Here the value is AckRoleFormsInfo.
	/// </summary>
	public const int NG_ACK_GET_ROLE_FROMS_INFO = (int)NET_ID_DEFINE.ID.AckRoleFormsInfo;
	/// <summary>
	/// The name reads ACC_LOGIN, but the value is AckAccCharge. A handler checking this constant
	/// receives that reply.
	/// </summary>
	public const int NG_ACK_GET_ACC_LOGIN = (int)NET_ID_DEFINE.ID.AckAccCharge;
	public const int NG_ACK_GET_ACC_LOGIN_GIFT = (int)NET_ID_DEFINE.ID.AckAccGift;
	/// <summary>
	/// The value is AckLimitChargeLis, written exactly as the id is named.
	/// </summary>
	public const int NG_ACK_GET_LIMIT_CHARGE = (int)NET_ID_DEFINE.ID.AckLimitChargeLis;
	public const int NG_ACK_GET_LIMIT_CHARGE_GIFT = (int)NET_ID_DEFINE.ID.AckLimitChargeAward;
	public const int NG_ACK_GET_DAILY_PAY = (int)NET_ID_DEFINE.ID.AckDailyPaySumList;
	public const int NG_ACK_GET_DAILY_PAY_GIFT = (int)NET_ID_DEFINE.ID.AckDailyPaySumReward;
	public const int NG_ACK_GET_EXCHANGE_RECORD = (int)NET_ID_DEFINE.ID.AckExchangeRecord;
	public const int NG_ACK_GET_EXCHANGE_ITEM = (int)NET_ID_DEFINE.ID.AckExchangeItem;
	/// <summary>
	/// Holds the id of the active-list reply, AckGMTActiveList.
	/// </summary>
	public const int NG_ACK_GMT_ACTIVIT_LIST = (int)NET_ID_DEFINE.ID.AckGMTActiveList;
	public const int NG_ACK_GET_DAILY_LOGIN = (int)NET_ID_DEFINE.ID.AckGetDailyLogin;
	public const int NG_ACK_GET_DAILY_LOGIN_GIFT = (int)NET_ID_DEFINE.ID.AckGetDailyLoginGift;
	public const int NG_ACK_GET_COST_SUM = (int)NET_ID_DEFINE.ID.AckGetCostSum;
	public const int NG_ACK_GET_COST_SUM_GIFT = (int)NET_ID_DEFINE.ID.AckGetCostSumGift;
	public const int NG_ACK_GET_RECRUIT = (int)NET_ID_DEFINE.ID.AckGetRecruit;
	public const int NG_ACK_GET_RECRUIT_GIFT = (int)NET_ID_DEFINE.ID.AckGetRecruitGift;
	/// <summary>
	/// The COST_SUM_DAY pair maps to the SingleDayCostSum ids, not to the CostSum ids above.
	/// </summary>
	public const int NG_ACK_GET_COST_SUM_DAY = (int)NET_ID_DEFINE.ID.AckSingleDayCostSum;
	public const int NG_ACK_GET_COST_SUM_DAY_GIFT = (int)NET_ID_DEFINE.ID.AckSingleDayCostSumGift;
	public const int NG_ACK_GET_EQUIPBUY_BASEINFO = (int)NET_ID_DEFINE.ID.AckEquipBuyBaseInfo;
	public const int NG_ACK_REQ_EQUIPAWARD = (int)NET_ID_DEFINE.ID.AckEquipAward;
	public const int NG_ACK_EQUIPBUY_RANKINFO = (int)NET_ID_DEFINE.ID.AckEquipBuyRankInfo;
	public const int NG_ACK_REQ_EQUIPBUY_REWARD = (int)NET_ID_DEFINE.ID.AckEquipBuyRankAward;
	/// <summary>
	/// PAY_SUM_DAY_INFO and GET_PAY_SUM_DAY_REWARD further down are the paired info and reward
	/// replies of AckPaySumDays.
	/// </summary>
	public const int NG_ACK_PAY_SUM_DAY_INFO = (int)NET_ID_DEFINE.ID.AckPaySumDaysInfo;
	public const int NG_ACK_GET_CHARGE_RANK_INFO = (int)NET_ID_DEFINE.ID.AckGetChargeRankInfo;
	public const int NG_ACK_GET_COST_RANK_INFO = (int)NET_ID_DEFINE.ID.AckGetConsumeRankInfo;
	public const int NG_ACK_GET_PAY_SUM_DAY_REWARD = (int)NET_ID_DEFINE.ID.AckGetPaySumDaysReward;
	/// <summary>
	/// The three PRAISE_COMMENT names do not follow their values. REQ_..._URL maps to
	/// AckPraiseCommentReport, and GET_..._URL maps to AckPraiseCommentInfo.
	/// </summary>
	public const int NG_ACK_REQ_PRAISE_COMMENT_URL = (int)NET_ID_DEFINE.ID.AckPraiseCommentReport;
	public const int NG_ACK_REQ_PRAISE_COMMENT_REWARD = (int)NET_ID_DEFINE.ID.AckPraiseCommentReward;
	public const int NG_ACK_GET_PRAISE_COMMENT_URL = (int)NET_ID_DEFINE.ID.AckPraiseCommentInfo;
}
