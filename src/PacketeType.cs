/// <summary>
/// Message ids (and the result and notification codes mixed in with them) under the names that
/// PromotionsProxy uses. Wire ids come from NET_ID_DEFINE.ID, so each value is written in one
/// place.
/// </summary>
public enum PacketeType
{
	/// <summary>
	/// Every member below is a request id of NET_ID_DEFINE.ID cast to int, so PromotionsProxy sends
	/// under the number the server expects; a value is changed in NET_ID_DEFINE.ID, not here.
	/// </summary>
	NG_GET_ROLE_FROMS_INFO = (int)NET_ID_DEFINE.ID.ReqRoleFormsInfo,
	/// <summary>
	/// Names and ids do not always read alike: NG_ACC_CHARGE_INFO sends ReqAccCharge and
	/// NG_LIMIT_CHARGE_CHARGE sends ReqLimitChargeList, so check the right side before choosing a
	/// member.
	/// </summary>
	NG_ACC_CHARGE_INFO = (int)NET_ID_DEFINE.ID.ReqAccCharge,
	NG_GET_ACCGIFT = (int)NET_ID_DEFINE.ID.ReqAccGift,
	NG_LIMIT_CHARGE_CHARGE = (int)NET_ID_DEFINE.ID.ReqLimitChargeList,
	NG_REQ_LIMIT_CHARGE_AWARD = (int)NET_ID_DEFINE.ID.ReqLimitChargeAward,
	NG_ACC_DAILY_PAY_INFO = (int)NET_ID_DEFINE.ID.ReqDailyPaySumList,
	NG_GET_EXCHANGE_RECORD = (int)NET_ID_DEFINE.ID.ReqExchangeRecord,
	NG_GET_EXCHANGE_ITEM = (int)NET_ID_DEFINE.ID.ReqExchangeItem,
	NG_GET_DAILY_PAY_ACCGIFT = (int)NET_ID_DEFINE.ID.ReqDailyPaySumReward,
	NG_REQ_GMT_ACTIVIT_LIST = (int)NET_ID_DEFINE.ID.ReqGMTActiveList,
	NG_GET_DAILY_LOGIN = (int)NET_ID_DEFINE.ID.ReqGetDailyLogin,
	NG_GET_DAILY_LOGIN_GIFT = (int)NET_ID_DEFINE.ID.ReqGetDailyLoginGift,
	NG_GET_COST_SUM = (int)NET_ID_DEFINE.ID.ReqGetCostSum,
	NG_GET_COST_SUM_REWARD = (int)NET_ID_DEFINE.ID.ReqGetCostSumGift,
	NG_GET_RECRUIT = (int)NET_ID_DEFINE.ID.ReqGetRecruit,
	NG_GET_RECRUIT_GIFT = (int)NET_ID_DEFINE.ID.ReqGetRecruitGift,
	NG_GET_COST_SUM_DAY = (int)NET_ID_DEFINE.ID.ReqSingleDayCostSum,
	NG_GET_COST_SUM_DAY_GIFT = (int)NET_ID_DEFINE.ID.ReqSingleDayCostSumGift,
	/// <summary>
	/// These four send ReqEquipBuyBaseInfo, ReqEquipAward, ReqEquipBuyRankInfo and
	/// ReqEquipBuyRankAward in that order; NG_REQ_EQUIPBUY_REWARD is the rank award.
	/// </summary>
	NG_REQ_EQUIPBUY_BASEINFO = (int)NET_ID_DEFINE.ID.ReqEquipBuyBaseInfo,
	NG_REQ_EQUIPAWARD = (int)NET_ID_DEFINE.ID.ReqEquipAward,
	NG_REQ_EQUIPBUY_RANKINFO = (int)NET_ID_DEFINE.ID.ReqEquipBuyRankInfo,
	NG_REQ_EQUIPBUY_REWARD = (int)NET_ID_DEFINE.ID.ReqEquipBuyRankAward,
	NG_REQ_PAY_SUMDAY_INFO = (int)NET_ID_DEFINE.ID.ReqPaySumDaysInfo,
	NG_GET_CHARGE_RANK_INFO = (int)NET_ID_DEFINE.ID.ReqGetChargeRankInfo,
	NG_GET_COST_RANK_INFO = (int)NET_ID_DEFINE.ID.ReqGetConsumeRankInfo,
	NG_GET_PAY_SUMDAY_REWARD = (int)NET_ID_DEFINE.ID.ReqGetPaySumDaysReward,
	/// <summary>
	/// The praise-comment members send ReqPraiseCommentReport, ReqPraiseCommentReward and
	/// ReqPraiseCommentInfo in that order, so the two ending in _URL are different requests.
	/// </summary>
	NG_REQ_PRAISE_COMMENT_URL = (int)NET_ID_DEFINE.ID.ReqPraiseCommentReport,
	NG_REQ_PRAISE_COMMENT_REWARD = (int)NET_ID_DEFINE.ID.ReqPraiseCommentReward,
	NG_GET_PRAISE_COMMENT_URL = (int)NET_ID_DEFINE.ID.ReqPraiseCommentInfo,
}
