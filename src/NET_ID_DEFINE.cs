/// <summary>
/// Gives every message name in the nested enum ID a fixed hexadecimal number, so other code can use
/// a name such as ReqHeroList where a plain integer is needed and turn an incoming number back into
/// a name by casting it to ID. Going by the names as they stand, entries prefixed Req read as
/// requests, Ack as replies, and Nty, Notify, Ntf or GSNty as notices that often have no matching
/// request. Related entries mostly share one high byte, for example 0xB4xx for the Bag entries, but
/// they are not declared in numeric order. Every value is written out explicitly, so reordering the
/// declarations changes no number.
/// </summary>
public class NET_ID_DEFINE
{
	/// <summary>
	/// No underlying type is given, so ID is backed by int. The smallest value here is 0x1251
	/// (4689) and the largest is 0xFB1E (64286), so all of them also fit in ushort. Any value above
	/// 0x7FFF does not fit in short: 0xB101 is 45313, and an unchecked cast to short gives 45313 −
	/// 65536 = −20223. Casting a number that is not listed here to ID still succeeds. The result
	/// has no name, so Enum.IsDefined returns false for it and ToString prints the number.
	/// </summary>
	public enum ID
	{
		/// <summary>
		/// Each lobby account request has a reply at the same low byte plus 0x2000. For example,
		/// ReqMsgAccountChangePwd 0x5503 + 0x2000 = 0x7503, which is AckMsgAccountChangePwd. The
		/// six requests run from 0x5500 to 0x5505 and the six replies from 0x7500 to 0x7505.
		/// </summary>
		ReqMsgLoginLobby = 0x5500,
		
		ReqMsgRegisterAccount = 0x5501,
		
		ReqMsgAccountBindEmail = 0x5502,
		
		ReqMsgAccountChangePwd = 0x5503,
		
		ReqMsgAccountFindPwd = 0x5504,
		
		ReqMsgCheckAccount = 0x5505,
		
		AckMsgLoginLobby = 0x7500,
		
		AckMsgRegisterAccount = 0x7501,
		
		AckMsgAccountBindEmail = 0x7502,
		
		AckMsgAccountChangePwd = 0x7503,
		
		AckMsgAccountFindPwd = 0x7504,
		
		AckMsgCheckAccount = 0x7505,
		
		/// <summary>
		/// AckHeroList is declared before ReqHeroList. Position is irrelevant because both values
		/// are explicit: 0xB101 for the request and 0xB102 for the reply, which differ by one.
		/// </summary>
		AckHeroList = 0xB102,
		
		ReqHeroList = 0xB101,
		
		/// <summary>
		/// These two notices take 0xB10D and 0xB10E inside the hero range, and no Req entry pairs
		/// with either one.
		/// </summary>
		GSTNotifyAddHero = 0xB10D,
		
		GSTNotifyDelHero = 0xB10E,
		
		/// <summary>
		/// In C#, 0X and 0x are the same hexadecimal prefix. No fixed offset links these requests
		/// to their replies: 0x12A4 pairs with 0x3050, 0x12A5 with 0x3051, 0x129C with 0x3049 and
		/// 0x1265 with 0x3015. Pairs have to be matched by name, not by arithmetic.
		/// </summary>
		ReqMsgLogoutGame = 0X1251,
		
		ReqReloginGame = 0X129C,
		
		AckReloginGame = 0X3049,
		
		ReqLoginGame = 0X12A4,
		
		AckLoginGame = 0X3050,
		
		ReqCreateRole = 0X12A5,
		
		AckCreateRole = 0X3051,
		
		ReqMsgKeepAlive = 0X1265,
		
		AckMsgKeepAlive = 0X3015,
		
		/// <summary>
		/// The three GSNty notices sit in 0x62xx. NtyMsgLogoutGame, at 0x6201 and declared much
		/// further down, falls in the same range.
		/// </summary>
		GSNtyLoginInitInfo = 0X6221,
		
		GSNtyUpdateRoleInfo = 0X621E,
		
		GSNtyUpdateRoleLevel = 0X621F,
		
		/// <summary>
		/// The camp entries from 0xB103 to 0xB108 follow 0xB101/0xB102. Each request is odd and its
		/// reply is the next even number.
		/// </summary>
		ReqHeroEnterCamp = 0xB103,
		
		AckHeroEnterCamp = 0xB104,
		
		ReqHeroLeaveCamp = 0xB105,
		
		AckHeroLeaveCamp = 0xB106,
		
		ReqHeroSaveCamp = 0xB107,
		
		AckHeroSaveCamp = 0xB108,
		
		/// <summary>
		/// ReqMatrixForm jumps to 0xB115 because 0xB10F–0xB114 are taken by entries declared later
		/// (ReqHeroShortInfo, ReqModPic, ReqModNick and their replies).
		/// </summary>
		ReqMatrixForm = 0xB115,
		
		AckMatrixForm = 0xB116,
		
		/// <summary>
		/// The 0xB3xx range holds the requests at 0xB301, 0xB305 and 0xB307/0xB309, the replies
		/// next to them, AckPVEDrop at 0xB303 and NotifyBattleDrop at 0xB3FF. The carbon entries
		/// that fill 0xB307–0xB30A are declared much lower down.
		/// </summary>
		ReqBattlePVE = 0xB301,
		
		AckBattlePVE = 0xB302,
		
		ReqBagItems = 0xB401,
		
		AckBagItems = 0xB402,
		
		ReqBagUseItem = 0xB403,
		
		AckBagUseItem = 0xB404,
		
		ReqBagItemCombine = 0xB405,
		
		AckBagItemCombine = 0xB406,
		
		ReqCombineFrag = 0xB407,
		
		AckCombineFrag = 0xB408,
		
		/// <summary>
		/// The lowercase digit does not change the value: 0xB40a equals 0xB40A (46090). That places
		/// this notice two above AckCombineFrag at 0xB408.
		/// </summary>
		NotifyBagItem = 0xB40a,
		
		/// <summary>
		/// The mail range is 0XB901–0XB90A. ServerRecordDitchInfo takes the last slot and carries
		/// none of the Req, Ack or Nty prefixes.
		/// </summary>
		ReqMailList = 0XB901,
		
		AckMailList = 0XB902,
		
		ReqMailInfo = 0XB903,
		
		AckMailInfo = 0XB904,
		
		ReqSendMail = 0XB905,
		
		AckSendMail = 0XB906,
		
		ReqOperateMail = 0XB907,
		
		AckOperateMail = 0XB908,
		
		GSNtyUpdateMail = 0XB909,
		
		ServerRecordDitchInfo = 0XB90A,
		
		/// <summary>
		/// These hero entries return to 0xB109–0xB133 after other ranges, so declaration position
		/// tells nothing about numeric neighbours. Enum.GetValues returns members sorted by
		/// unsigned value, not in the order they are written here.
		/// </summary>
		ReqHeroLevelUp = 0xB109,
		
		AckHeroLevelUp = 0xB10A,
		
		ReqHeroBreakUp = 0xB10B,
		
		AckHeroBreakUp = 0xB10C,
		
		ReqHeroStarUp = 0xB117,
		
		AckHeroStarUp = 0xB118,
		
		ReqHeroFightSoulUpLevel = 0xB119,
		
		AckHeroFightSoulUpLevel = 0xB11A,
		
		ReqHeroFashionInfo = 0xB11B,
		
		AckHeroFashionInfo = 0xB11C,
		
		ReqBuyHeroFashion = 0xB11D,
		
		AckBuyHeroFashion = 0xB11E,
		
		ReqWearHeroFashion = 0xB120,
		
		AckWearHeroFashion = 0xB121,
		
		ReqFashionIdList = 0xB122,
		
		AckFashionIdList = 0xB123,
		
		ReqGiftLevelUp = 0xB124,
		
		AckGiftLevelUp = 0xB125,
		
		ReqHeroEvolve = 0xB126,
		
		AckHeroEvolve = 0xB127,
		
		/// <summary>
		/// The equipment entries at 0XDD1C–0XDD21 are declared among the hero entries but continue
		/// the 0XDDxx range that starts at ReqEquipList far below. New equipment IDs must avoid
		/// both places.
		/// </summary>
		ReqEquipAutoStrength = 0XDD1C,
		
		AckEquipAutoStrength = 0XDD1D,
		
		ReqTakeOffTheHeroEquip = 0XDD1E,
		
		AckTakeOffTheHeroEquip = 0XDD1F,
		
		ReqWearHeroAllEquip = 0XDD20,
		
		AckWearHeroAllEquip = 0XDD21,
		
		/// <summary>
		/// 0xB128/0xB129 are declared here and 0xB12E/0xB12F just below. The gap 0xB12A–0xB12D is
		/// taken by ReqTalentLevelUp and ReqHeroAwake and their replies, declared near the end of
		/// the enum.
		/// </summary>
		ReqGiftAutoLevelUp = 0xB128,
		
		AckGiftAutoLevelUp = 0xB129,
		
		ReqHeroRebirth = 0xB12E,
		
		AckHeroRebirth = 0xB12F,
		
		ReqHeroArmsLevelUp = 0xB130,
		
		AckHeroArmsLevelUp = 0xB131,
		
		ReqHeroArmsSkillSel = 0xB132,
		
		AckHeroArmsSkillSel = 0xB133,
		
		/// <summary>
		/// The chapter range uses 0xBA01–0xBA04 and 0xBA07. ReqResetPVEFightCount and its reply, at
		/// 0XBA08/0XBA09, are declared elsewhere.
		/// </summary>
		ReqChapterBox = 0xBA01,
		
		AckChapterBox = 0xBA02,
		
		ReqChapterList = 0xBA03,
		
		AckChapterList = 0xBA04,
		
		NtyChapterBox = 0xBA07,
		
		AckPVEDrop = 0xB303,
		
		NotifyBattleDrop = 0xB3FF,
		
		ReqPVESweep = 0xB305,
		
		AckPVESweep = 0xB306,
		
		/// <summary>
		/// The equipment upgrade entries start the 0xB5xx range at 0xB501. Up to 0xB508, each
		/// request is odd and its reply is the following even number.
		/// </summary>
		ReqEquipUpLevel = 0xB501,
		
		AckEquipUpLevel = 0xB502,
		
		ReqEquipUpgrade = 0xB503,
		
		AckEquipUpgrade = 0xB504,
		
		ReqEquipQuench = 0xB505,
		
		AckEquipQuench = 0xB506,
		
		ReqEquipGemInsert = 0xB507,
		
		AckEquipGemInsert = 0xB508,
		
		ReqEquipGemUpgrade = 0XB509,
		
		AckEquipGemUpgrade = 0XB510,
		
		/// <summary>
		/// The shop entries cover 0xBD01–0xBD08 and 0xBD0B–0xBD11. The range ends with the notice
		/// GSNtySpecialShop at 0xBD11.
		/// </summary>
		ReqShopDataGet = 0xBD01,
		
		AckShopDataGet = 0xBD02,
		
		ReqGetShopList = 0xBD03,
		
		AckGetShopList = 0xBD04,
		
		ReqRefreshShopList = 0xBD05,
		
		AckRefreshShopList = 0xBD06,
		
		ReqResetShopBuyCount = 0xBD07,
		
		AckResetShopBuyCount = 0xBD08,
		
		ReqSpecialShopList = 0xBD0B,
		
		AckSpecialShopList = 0xBD0C,
		
		ReqSpecialShopping = 0xBD0D,
		
		AckSpecialShopping = 0xBD0E,
		
		ReqSpecialShopReset = 0xBD0F,
		
		AckSpecialShopReset = 0xBD10,
		
		GSNtySpecialShop = 0xBD11,
		
		/// <summary>
		/// 0XF825 lies inside the 0xF801–0xF826 range of the Room entries declared much later. A
		/// number picked in that range has to be checked against this entry as well.
		/// </summary>
		GSNPVEAwardGetItem = 0XF825,
		
		/// <summary>
		/// The role skill entries use 0xBC01/0xBC02 and then 0xBC05–0xBC0A. 0xBC03 and 0xBC04 are
		/// not listed.
		/// </summary>
		ReqGetRoleSkills = 0xBC01,
		
		AckGetRoleSkills = 0xBC02,
		
		ReqUpdateRoleSkills = 0xBC05,
		
		AckUpdateRoleSkills = 0xBC06,
		
		ReqUpdateEquipRoleSkills = 0xBC07,
		
		AckUpdateEquipRoleSkills = 0xBC08,
		
		ReqResetRoleSkills = 0xBC09,
		
		AckResetRoleSkills = 0xBC0A,
		
		/// <summary>
		/// The trials range runs from 0xBF01 to 0xBF1C. 0xBF05, 0xBF06 and 0xBF14 are not listed.
		/// </summary>
		ReqTrials = 0xBF01,
		
		AckTrials = 0xBF02,
		
		ReqTrialsItemDetail = 0xBF03,
		
		AckTrialsItemDetail = 0xBF04,
		
		ReqTrialsStoreData = 0xBF07,
		
		AckTrialsStoreData = 0xBF08,
		
		ReqTrialsSetCamp = 0xBF09,
		
		AckTrialsSetCamp = 0xBF0A,
		
		ReqTrialsRest = 0xBF0B,
		
		AckTrialsRest = 0xBF0C,
		
		ReqGetTrialsCampHistoryList = 0xBF0D,
		
		AckGetTRialsCampHistoryList = 0xBF0E,
		
		ReqOpenBox = 0xBF0F,
		
		AckOpenBox = 0xBF10,
		
		ReqBuyRelive = 0xBF11,
		
		AckBuyRelive = 0xBF12,
		
		TrialsNtyCurCampInfo = 0xBF13,
		
		ReqTrialsBattleGround = 0xBF15,
		
		AckTrialsBattleGround = 0xBF16,
		
		ReqTrialsBattleSubmit = 0xBF17,
		
		AckTrialsBattleSubmit = 0xBF18,
		
		ReqTrialsReliveHero = 0xBF19,
		
		AckTrialsReliveHero = 0xBF1A,
		
		ReqTrialsSweet = 0xBF1B,
		
		AckTrialsSweet = 0xBF1C,
		
		/// <summary>
		/// The arena entries start at 0xBE05 and are declared out of numeric order: 0xBE0F comes
		/// before 0xBE09 and 0xBE0D.
		/// </summary>
		ReqArenaBattle = 0xBE05,
		
		AckArenaBattle = 0xBE06,
		
		ReqArenaReports = 0xBE0F,
		
		AckArenaReports = 0xBE10,
		
		ReqArenaSingleRecordReport = 0xBE09,
		
		AckArenaSingleRecordReport = 0xBE0A,
		
		ReqArenaFightHighTartget = 0xBE11,
		
		AckArenaFightHighTartget = 0xBE12,
		
		ReqArenaInfo = 0xBE0D,
		
		AckArenaInfo = 0xBE0E,
		
		ReqZoneRanks = 0xBE0B,
		
		AckZoneRanks = 0xBE0C,
		
		/// <summary>
		/// A low byte of 0x7F appears on several notices: 0xBE7F here, 0xC47F, 0xC57F and 0xC97F.
		/// NtySelfScore takes 0xC47E.
		/// </summary>
		NtyArenaTopRankReward = 0xBE7F,
		
		ReqPayFighttimes = 0xBE13,
		
		AckPayFighttimes = 0xBE14,
		
		/// <summary>
		/// The VIP entries fill 0xC201–0xC206. NtyChargeSuccess, at 0XC207, is declared far below
		/// and continues this range.
		/// </summary>
		ReqGetVipGift = 0xC201,
		
		AckGetVipGift = 0xC202,
		
		ReqGetVipDayGift = 0xC203,
		
		AckGetVipDayGift = 0xC204,
		
		ReqGetVipGiftList = 0xC205,
		
		AckGetVipGiftList = 0xC206,
		
		/// <summary>
		/// Selling items and heroes uses 0xC301–0xC304, the only entries with a 0xC3 high byte.
		/// </summary>
		ReqSellItem = 0xC301,
		
		AckSellItem = 0xC302,
		
		ReqSellHero = 0xC303,
		
		AckSellHero = 0xC304,
		
		/// <summary>
		/// The mount entries use 0xB701–0xB70C and 0xB711–0xB714. 0xB70D–0xB710 are not listed.
		/// </summary>
		ReqGetMount = 0xB701,
		
		AckGetMount = 0xB702,
		
		ReqUpMount = 0xB703,
		
		AckUpMount = 0xB704,
		
		ReqUnMount = 0xB705,
		
		AckUnMount = 0xB706,
		
		ReqFeedMount = 0xB707,
		
		AckFeedMount = 0xB708,
		
		ReqUpMountEquip = 0xB709,
		
		AckUpMountEquip = 0xB70A,
		
		ReqChangeSkin = 0xB70B,
		
		AckChangeSkin = 0xB70C,
		
		ReqMountUpgradeStar = 0xB711,
		
		AckMountUpgradeStar = 0xB712,
		
		ReqMountUpgradeGrade = 0xB713,
		
		AckMountUpgradeGrade = 0xB714,
		
		/// <summary>
		/// ReqRecruit, at 0xCA03, is declared before ReqGetRecruitInfo at 0xCA01. The three pairs
		/// together fill 0xCA01–0xCA06.
		/// </summary>
		ReqRecruit = 0xCA03,
		
		AckRecruit = 0xCA04,
		
		ReqEventRecruit = 0xCA05,
		
		AckEventRecruit = 0xCA06,
		
		ReqGetRecruitInfo = 0xCA01,
		
		AckGetRecruitInfo = 0xCA02,
		
		/// <summary>
		/// The camp grain entries fill 0xC601–0xC60C in order, as request/reply pairs with odd
		/// requests.
		/// </summary>
		ReqCampGrainInfo = 0xC601,
		
		AckCampGrainInfo = 0xC602,
		
		ReqCampGrainGet = 0xC603,
		
		AckCampGrainGet = 0xC604,
		
		ReqCampGrainStart = 0xC605,
		
		AckCampGrainStart = 0xC606,
		
		ReqCampGrainSelfCar = 0xC607,
		
		AckCampGrainSelfCar = 0xC608,
		
		ReqCampGrainRob = 0xC609,
		
		AckCampGrainRob = 0xC60A,
		
		ReqBuyCampGrainRobCount = 0xC60B,
		
		AckBuyCampGrainRobCount = 0xC60C,
		
		/// <summary>
		/// AckSelfTitle (0xC401) and AckCampActs (0xC402) have no Req entry with a matching name.
		/// Requests in this range start at ReqCampJoin, 0xC403.
		/// </summary>
		AckSelfTitle = 0xC401,
		
		AckCampActs = 0xC402,
		
		AckCampCloseActs = 0xC47F,
		
		NtySelfScore = 0xC47E,
		
		ReqCampJoin = 0xC403,
		
		AckCampJoin = 0xC404,
		
		ReqCampRoleRank = 0xC407,
		
		AckCampRoleRank = 0xC408,
		
		ReqCampRolesNum = 0xC40F,
		
		AckCampRolesNum = 0xC410,
		
		ReqCampTitles = 0xC411,
		
		AckCampTitles = 0xC412,
		
		ReqCampScores = 0xC413,
		
		AckCampScores = 0xC414,
		
		/// <summary>
		/// ReqRolesShowInfo and ReqRolesFormInfo take 0XB205–0XB208. ReqRoleFormsInfo and its
		/// reply, at 0xB209/0xB20A, are declared much further down.
		/// </summary>
		ReqRolesShowInfo = 0XB205,
		
		AckRolesShowInfo = 0XB206,
		
		ReqRolesFormInfo = 0XB207,
		
		AckRolesFormInfo = 0XB208,
		
		/// <summary>
		/// These entries fill 0xC409–0xC40E, between AckCampRoleRank 0xC408 and ReqCampRolesNum
		/// 0xC40F, which are declared above.
		/// </summary>
		ReqCampActCampRank = 0xC409,
		
		AckCampActCampRank = 0xC40A,
		
		ReqCampActRoleRank = 0xC40B,
		
		AckCampActRoleRank = 0xC40C,
		
		ReqCampActSelfRank = 0xC40D,
		
		AckCampActSelfRank = 0xC40E,
		
		/// <summary>
		/// The camp turn entries use 0xC501–0xC506, plus the notice at 0xC57F.
		/// </summary>
		ReqCampTurnItems = 0xC501,
		
		AckCampTurnItems = 0xC502,
		
		ReqCampTurnEvent = 0xC503,
		
		AckCampTurnEvent = 0xC504,
		
		ReqCampTurnRoll = 0xC505,
		
		AckCampTurnRoll = 0xC506,
		
		NtyCampTurnRankOpen = 0xC57F,
		
		/// <summary>
		/// The 0xC9xx camp fight entries run from 0xC901 to 0xC909, with NtyCampStreakRecord at
		/// 0xC97F. The new battle entries, from 0xC911 to 0xC938, are declared near the end.
		/// </summary>
		ReqCampFightSelf = 0xC901,
		
		AckCampFightSelf = 0xC902,
		
		ReqCampFightSelect = 0xC903,
		
		AckCampFightSelect = 0xC904,
		
		ReqCampFightTarget = 0xC905,
		
		AckCampFightTarget = 0xC906,
		
		ReqCampFightRecord = 0xC907,
		
		AckCampFightRecord = 0xC908,
		
		NtyCampFightRecord = 0xC909,
		
		NtyCampStreakRecord = 0xC97F,
		
		ReqCampThroughInfo = 0xC801,
		
		AckCampThroughInfo = 0xC802,
		
		/// <summary>
		/// 0XC803 and 0xC804 are written with different prefix case but are consecutive numbers.
		/// </summary>
		ReqStartCampThrough = 0XC803,
		
		AckStartCampThrough = 0xC804,
		
		ReqOnceMoreNum = 0xC805,
		
		AckOnceMoreNum = 0xC806,
		
		ReqResetCampThrough = 0xC807,
		
		AckResetCampThrough = 0xC808,
		
		ReqGetClearanceReward = 0xC809,
		
		AckGetClearanceReward = 0xC80A,
		
		/// <summary>
		/// Both league notices sit in 0xCBxx, at 0XCB19 and 0xCB47. The range beyond them is not
		/// declared in order; for example, ReqMemberData 0xCB50 follows AckLeagueMemberList 0xCB0E.
		/// </summary>
		ID_GSTNotifyLeagueBeKick = 0XCB19,
		
		NotifyLeagueBeJoin = 0xCB47,
		
		ReqLeagueList = 0xCB01,
		
		AckLeagueList = 0xCB02,
		
		ReqCreateLeague = 0xCB03,
		
		AckCreateLeague = 0xCB04,
		
		ReqProLeagueList = 0xCB05,
		
		AckProLeagueList = 0xCB06,
		
		ReqFindLeague = 0xCB07,
		
		AckFindLeague = 0xCB08,
		
		ReqLeagueInfo = 0xCB09,
		
		AckLeagueInfo = 0xCB0A,
		
		ReqLeagueLobbyInfo = 0xCB0B,
		
		AckLeagueLobbyInfo = 0xCB0C,
		
		ReqLeagueMemberList = 0xCB0D,
		
		AckLeagueMemberList = 0xCB0E,
		
		ReqMemberData = 0xCB50,
		
		AckMemberData = 0xCB51,
		
		ReqLeagueApplyList = 0xCB0F,
		
		AckLeagueApplyList = 0xCB10,
		
		ReqLeagueLogList = 0xCB11,
		
		AckLeagueLogList = 0xCB12,
		
		ReqUserLeagueApplyList = 0xCB13,
		
		AckUserLeagueApplyList = 0xCB14,
		
		ReqLeagueMemberOP = 0xCB15,
		
		AckLeagueMemberOP = 0xCB16,
		
		/// <summary>
		/// 0xCB44–0xCB46 are declared between 0xCB16 and 0xCB17. The notice GSTNotifyOnlineStatus
		/// takes the slot after the reply.
		/// </summary>
		ReqWatchOnlineStatus = 0xCB44,
		
		AckWatchOnlineStatus = 0xCB45,
		
		GSTNotifyOnlineStatus = 0xCB46,
		
		ReqLeagueLeaderOP = 0xCB17,
		
		AckLeagueLeaderOP = 0xCB18,
		
		ReqLeagueDonate = 0xCB2C,
		
		AckLeagueDonate = 0xCB2D,
		
		ReqChangeLeagueFlag = 0xCB40,
		
		AckChangeLeagueFlag = 0xCB41,
		
		ReqChangeLeagueName = 0xCB42,
		
		AckChangeLeagueName = 0xCB43,
		
		ReqUpLeagueFlag = 0xCB1A,
		
		AckUpLeagueFlag = 0xCB1B,
		
		ReqLeagueFlagInfo = 0xCB2E,
		
		AckLeagueFlagInfo = 0xCB2F,
		
		ReqLeagueLobbyInfoOther = 0xCB52,
		
		AckLeagueLobbyInfoOther = 0xCB53,
		
		/// <summary>
		/// The boss entries take 0xCB24–0xCB2B and the league PVE entries just below take
		/// 0xCB1C–0xCB23. NtyOpenLeaguePve is at 0xCB20, and 0xCB21 is not listed.
		/// </summary>
		ReqLeagueBossMonster = 0xCB24,
		
		AckLeagueBossMonster = 0xCB25,
		
		ReqLeagueBossMonsterRank = 0xCB26,
		
		AckLeagueBossMonsterRank = 0xCB27,
		
		ReqFeedLeagueBossMonster = 0xCB28,
		
		AckFeedLeagueBossMonster = 0xCB29,
		
		ReqFightLeagueBossMonster = 0xCB2A,
		
		AckFightLeagueBossMonster = 0xCB2B,
		
		ReqLeaguePveList = 0xCB1C,
		
		AckLeaguePveList = 0xCB1D,
		
		ReqOpenLeaguePve = 0xCB1E,
		
		AckOpenLeaguePve = 0xCB1F,
		
		NtyOpenLeaguePve = 0xCB20,
		
		ReqFightLeaguePve = 0xCB22,
		
		AckFightLeaguePve = 0xCB23,
		
		/// <summary>
		/// 0xCB32–0xCB35 are declared here. The next slots, 0xCB36–0xCB39, belong to the
		/// OnLeaguePve battle entries declared later.
		/// </summary>
		ReqLeagueSetBroad = 0xCB32,
		
		AckLeagueSetBroad = 0xCB33,
		
		ReqLeagueMainInfo = 0xCB34,
		
		AckLeagueMainInfo = 0xCB35,
		
		/// <summary>
		/// The LF entries use 0XDB01–0XDB3B with gaps. TLFAckUserHpInfo, at 0XDB39 and declared
		/// much later, also falls in this range.
		/// </summary>
		LFReqSelfInfo = 0XDB01,
		
		LFAckSelfInfo = 0XDB02,
		
		LFReqCityInfo = 0XDB03,
		
		LFAckCityInfo = 0XDB04,
		
		LFReqUserList = 0XDB05,
		
		LFAckUserList = 0XDB06,
		
		LFReqInnerCityInfo = 0XDB07,
		
		LFAckInnerCityInfo = 0XDB08,
		
		LFReqUserDead = 0XDB09,
		
		LFAckUserDead = 0XDB10,
		
		LFReqUserStatueInfo = 0XDB1A,
		
		LFAckUserStatueInfo = 0XDB1B,
		
		LFReqFightTarget = 0XDB1C,
		
		LFAckFightTarget = 0XDB1D,
		
		LFReqCityChange = 0XDB20,
		
		LFAckCityChange = 0XDB21,
		
		LFReqFightHistory = 0XDB22,
		
		LFAckFightHistory = 0XDB23,
		
		LFReqLeagueStore = 0XDB24,
		
		LFAckLeagueStore = 0XDB25,
		
		LFReqLeagueStoreDistribute = 0XDB26,
		
		LFAckLeagueStoreDistribute = 0XDB27,
		
		LFReqLeagueFightRank = 0XDB28,
		
		LFAckLeagueFightRank = 0XDB29,
		
		LFReqLeaveCity = 0XDB2A,
		
		LFAckLeaveCity = 0XDB2B,
		
		LFReqUserAlive = 0XDB2C,
		
		LFAckUserAlive = 0XDB2D,
		
		LFReqDropStrongPoint = 0XDB30,
		
		LFAckDropStrongPoint = 0XDB31,
		
		LFReqBuyAlive = 0XDB32,
		
		LFAckBuyAlive = 0XDB33,
		
		LFReqAwardDefend = 0XDB34,
		
		LFAckAwardDefend = 0XDB35,
		
		LFReqHasAward = 0XDB36,
		
		LFAckHasAward = 0XDB37,
		
		NtfLFLeagueCitysLimit = 0XDB3B,
		
		/// <summary>
		/// The task range starts at 0XCE01 and reaches 0XCE0C here. The seven-day entries below
		/// continue it from 0XCE0D to 0XCE17.
		/// </summary>
		ReqTaskList = 0XCE01,
		
		AckTaskList = 0XCE02,
		
		ReqTaskReward = 0XCE03,
		
		AckTaskReward = 0XCE04,
		
		NtyTaskList = 0XCE05,
		
		ReqC2SIntroduce = 0XCE06,
		
		AckC2SIntroduce = 0XCE07,
		
		ReqLastIntroduce = 0XCE08,
		
		AckLastIntroduce = 0XCE09,
		
		GSTAckTaskComplete = 0XCE0A,
		
		ReqDailyTasks = 0XCE0B,
		
		AckDailyTasks = 0XCE0C,
		
		/// <summary>
		/// ReqBuyConsumable and its reply take 0XD001/0XD002. The 0xD0xx range continues through
		/// 0xD01D in entries declared in several places below.
		/// </summary>
		ReqBuyConsumable = 0XD001,
		
		AckBuyConsumable = 0XD002,
		
		/// <summary>
		/// These two entries, together with ReqModPic and ReqModNick, fill 0XB10F–0XB114, just
		/// below ReqMatrixForm at 0xB115.
		/// </summary>
		ReqHeroShortInfo = 0XB10F,
		
		AckHeroShortInfo = 0XB110,
		
		/// <summary>
		/// In the chat range a reply is not always its request plus one. ReqChat is 0XD101 and
		/// AckChat is 0XD10B, so chat pairs have to be matched by name.
		/// </summary>
		ReqChat = 0XD101,
		
		AckChat = 0XD10B,
		
		ReqChatLog = 0XD102,
		
		AckChatLog = 0XD103,
		
		ReqChatInfo = 0XD104,
		
		AckChatInfo = 0XD105,
		
		/// <summary>
		/// The chat notices take 0XD10A, 0XD10E and 0XD10F. The league chat log entries, declared
		/// later, continue at 0XD112/0XD113.
		/// </summary>
		ID_GSTNotifyChat = 0XD10A,
		
		ReqAddBlack = 0XD106,
		
		AckAddBlack = 0XD107,
		
		ReqDelBlack = 0XD108,
		
		AckDelBlack = 0XD109,
		
		ReqBlackList = 0xD10C,
		
		AckBlackList = 0xD10D,
		
		ID_GSTNotifySystem = 0XD10E,
		
		ID_GSTNotifyMsg = 0XD10F,
		
		ReqModPic = 0XB111,
		
		AckModPic = 0XB112,
		
		ReqModNick = 0XB113,
		
		AckModNick = 0XB114,
		
		/// <summary>
		/// The 0xD2xx range is spread over many declarations: 0XD201–0XD206 here, then
		/// 0xD207–0xD226 across the pre-sign, level gift, charge, fund, pay sum, exchange and
		/// turntable entries.
		/// </summary>
		ReqActCode = 0XD201,
		
		AckActCode = 0XD202,
		
		ReqActGiftRecord = 0XD203,
		
		AckActGiftRecord = 0XD204,
		
		ReqActGetGift = 0XD205,
		
		AckActGetGift = 0XD206,
		
		/// <summary>
		/// The push entries use 0XD601–0XD604, the only 0xD6 values.
		/// </summary>
		ReqEnablePush = 0XD601,
		
		AckEnablePush = 0XD602,
		
		ReqPushList = 0XD603,
		
		AckPushList = 0XD604,
		
		/// <summary>
		/// 0xD003–0xD006 sit between AckBuyConsumable 0XD002 and ReqGetBun 0xD007.
		/// </summary>
		ReqRecordBuffByKey = 0xD003,
		
		AckRecordBuffByKey = 0xD004,
		
		ReqGetBuffByKey = 0xD005,
		
		AckGetBuffByKey = 0xD006,
		
		/// <summary>
		/// The carbon entries fill 0xB307–0xB30A in the battle range, directly after AckPVESweep at
		/// 0xB306.
		/// </summary>
		ReqCarbonBattleGround = 0xB307,
		
		AckCarbonBattleGround = 0xB308,
		
		ReqCarbonBattleSubmit = 0xB309,
		
		AckCarbonBattleSubmit = 0xB30A,
		
		ReqResetPVEFightCount = 0XBA08,
		
		AckResetPVEFightCount = 0XBA09,
		
		/// <summary>
		/// The activity entries use 0xD501/0xD502 and 0xD505–0xD50A. The misspelled Acitivity names
		/// are part of the enum as written.
		/// </summary>
		ReqGetActivityList = 0xD501,
		
		AckGetActivityList = 0xD502,
		
		ReqAcitivityBattleGround = 0xD505,
		
		AckAcitivityBattleGround = 0xD506,
		
		ReqAcitivityBattleSubmit = 0xD507,
		
		AckAcitivityBattleSubmit = 0xD508,
		
		ReqGetActiveFightStarList = 0xD509,
		
		AckGetActiveFightStarList = 0xD50A,
		
		ReqOnLeaguePveBattleGround = 0xCB36,
		
		AckOnLeaguePveBattleGround = 0xCB37,
		
		ReqOnLeaguePveBattleSubmit = 0xCB38,
		
		AckOnLeaguePveBattleSubmit = 0xCB39,
		
		/// <summary>
		/// ReqRankList and AckRankList are the only entries in 0xE3xx.
		/// </summary>
		ReqRankList = 0xE301,
		
		AckRankList = 0xE302,
		
		/// <summary>
		/// No Ack entry exists for ReqMsgLogoutGame 0X1251. The closest name is this notice at
		/// 0X6201, next to the other GSNty notices.
		/// </summary>
		NtyMsgLogoutGame = 0X6201,
		
		ReqGetBun = 0xD007,
		
		AckGetBun = 0xD008,
		
		ReqGetBunState = 0xD009,
		
		AckGetBunState = 0xD00A,
		
		/// <summary>
		/// 0xD703 and 0xD704 are not listed. 0xD705 and 0xD706, below, are requests with no Ack
		/// entry.
		/// </summary>
		ReqGMTActiveList = 0xD701,
		
		AckGMTActiveList = 0xD702,
		
		ReqGetDailyLogin = 0xD707,
		
		AckGetDailyLogin = 0xD708,
		
		ReqGetDailyLoginGift = 0xD709,
		
		AckGetDailyLoginGift = 0xD70A,
		
		ReqGetCostSum = 0xD70B,
		
		AckGetCostSum = 0xD70C,
		
		ReqGetCostSumGift = 0xD70D,
		
		AckGetCostSumGift = 0xD70E,
		
		ReqGetRecruit = 0xD70F,
		
		AckGetRecruit = 0xD710,
		
		ReqGetRecruitGift = 0xD711,
		
		AckGetRecruitGift = 0xD712,
		
		ReqSingleDayCostSum = 0xD713,
		
		AckSingleDayCostSum = 0xD714,
		
		ReqSingleDayCostSumGift = 0xD715,
		
		AckSingleDayCostSumGift = 0xD716,
		
		ReqAccCharge = 0xD20D,
		
		AckAccCharge = 0xD20E,
		
		ReqAccGift = 0xD20F,
		
		AckAccGift = 0xD210,
		
		ReqDailyPaySumList = 0xD21B,
		
		AckDailyPaySumList = 0xD21C,
		
		ReqDailyPaySumReward = 0xD226,
		
		AckDailyPaySumReward = 0xD21E,
		
		ReqLimitChargeList = 0xD211,
		
		AckLimitChargeLis = 0xD212,
		
		ReqLimitChargeAward = 0xD213,
		
		AckLimitChargeAward = 0xD214,
		
		ReqExchangeRecord = 0xD21D,
		
		AckExchangeRecord = 0xD21F,
		
		ReqExchangeItem = 0xD220,
		
		AckExchangeItem = 0xD221,
		
		/// <summary>
		/// The pay entries take 0xD850–0xD853. The ReqWareFare entries, declared later, continue at
		/// 0xD856–0xD859.
		/// </summary>
		ReqPayOpen = 0xD850,
		
		AckPayOpen = 0xD851,
		
		ReqPayStatus = 0xD852,
		
		AckPayStatus = 0xD853,
		
		ReqActPreSign = 0xD207,
		
		AckActPreSign = 0xD208,
		
		/// <summary>
		/// These three report requests (0xD705, 0xD706 and 0xD901) have no Ack entry with a
		/// matching name.
		/// </summary>
		ReqReportDeviceInfo = 0xD705,
		
		ReqReportGuildPoint = 0xD706,
		
		ReqBattleErrReport = 0xD901,
		
		ReqLevelGiftRecord = 0xD209,
		
		AckLevelGiftRecord = 0xD20A,
		
		ReqGetLevelGift = 0xD20B,
		
		AckGetLevelGift = 0xD20C,
		
		/// <summary>
		/// The equipment buy entries fill 0xD717–0xD71E. The active shop entries declared later
		/// take the next four values, 0xD71F–0xD722.
		/// </summary>
		ReqEquipBuyBaseInfo = 0xD717,
		
		AckEquipBuyBaseInfo = 0xD718,
		
		ReqEquipAward = 0xD719,
		
		AckEquipAward = 0xD71A,
		
		ReqEquipBuyRankInfo = 0xD71B,
		
		AckEquipBuyRankInfo = 0xD71C,
		
		ReqEquipBuyRankAward = 0xD71D,
		
		AckEquipBuyRankAward = 0xD71E,
		
		/// <summary>
		/// 0xD733–0xD73F are declared before and after 0xD72F/0xD730. AckPaySumDaysSimpleInfo
		/// (0xD737) has no request with a matching name.
		/// </summary>
		ReqGetChargeRankInfo = 0xD733,
		
		AckGetChargeRankInfo = 0xD734,
		
		ReqGetConsumeRankInfo = 0xD735,
		
		AckGetConsumeRankInfo = 0xD736,
		
		ReqPaySumDaysInfo = 0xD72F,
		
		AckPaySumDaysInfo = 0xD730,
		
		AckPaySumDaysSimpleInfo = 0xD737,
		
		ReqGetPaySumDaysReward = 0xD738,
		
		AckGetPaySumDaysReward = 0xD739,
		
		ReqPraiseCommentReport = 0xD73A,
		
		AckPraiseCommentReport = 0xD73B,
		
		ReqPraiseCommentReward = 0xD73C,
		
		AckPraiseCommentReward = 0xD73D,
		
		ReqPraiseCommentInfo = 0xD73E,
		
		AckPraiseCommentInfo = 0xD73F,
		
		/// <summary>
		/// The mine entries fill 0xDA01–0xDA14. A second set with different names (ReqMineList and
		/// so on) uses 0xC701–0xC70A at the end of the enum.
		/// </summary>
		ReqMineInfo = 0xDA01,
		
		AckMineInfo = 0xDA02,
		
		ReqUnlockMine = 0xDA03,
		
		AckUnlockMine = 0xDA04,
		
		ReqMineReward = 0xDA05,
		
		AckMineReward = 0xDA06,
		
		ReqChangeType = 0xDA07,
		
		AckChangeType = 0xDA08,
		
		ReqSpeedMine = 0xDA09,
		
		AckSpeedMine = 0xDA0A,
		
		ReqMineDefRecord = 0xDA0B,
		
		AckMineDefRecord = 0xDA0C,
		
		ReqMatchMine = 0xDA0D,
		
		AckMatchMine = 0xDA0E,
		
		ReqBattleCampRes = 0xDA0F,
		
		AckBattleCampRes = 0xDA10,
		
		ReqCommitCampRes = 0xDA11,
		
		AckCommitCampRes = 0xDA12,
		
		ReqGroundCampRes = 0xDA13,
		
		AckGroundCampRes = 0xDA14,
		
		/// <summary>
		/// The top arena entries use 0xDC01–0xDC18, except 0xDC0F and 0xDC10. ReqRoleFormsInfo, at
		/// 0xB209, is declared among them.
		/// </summary>
		TopArenaReqSelfInfo = 0xDC01,
		
		TopArenaAckSelfInfo = 0xDC02,
		
		TopArenaReqTeamInfo = 0xDC03,
		
		TopArenaAckTeamInfo = 0xDC04,
		
		TopArenaReqSaveTeamInfo = 0xDC05,
		
		TopArenaAckSaveTeamInfo = 0xDC06,
		
		TopArenaReqTarget = 0xDC07,
		
		TopArenaAckTarget = 0xDC08,
		
		TopArenaReqFightTarget = 0xDC09,
		
		TopArenaAckFightTarget = 0xDC0A,
		
		TopArenaReqRank = 0xDC0B,
		
		TopArenaAckRank = 0xDC0C,
		
		TopArenaReqFightLog = 0xDC0D,
		
		TopArenaAckFightLog = 0xDC0E,
		
		TopArenaReqSaveSelfNotify = 0xDC11,
		
		TopArenaAckSaveSelfNotify = 0xDC12,
		
		TopArenaReqFightReport = 0xDC13,
		
		TopArenaAckFightReport = 0xDC14,
		
		ReqRoleFormsInfo = 0xB209,
		
		AckRoleFormsInfo = 0xB20A,
		
		TopArenaReqHeroCoin = 0xDC15,
		
		TopArenaAckHeroCoin = 0xDC16,
		
		ReqTopArenaBuyFightCount = 0xDC17,
		
		AckTopArenaBuyFightCount = 0xDC18,
		
		ReqWareFareStatus = 0xD856,
		
		AckWareFareStatus = 0xD857,
		
		ReqWareFareReward = 0xD858,
		
		AckWareFareReward = 0xD859,
		
		/// <summary>
		/// The lottery entries take 0xD00B–0xD00E, frag convert takes 0xD00F/0xD010 and login
		/// lottery takes 0xD01A–0xD01D, with other entries in between.
		/// </summary>
		ReqGetLotteryInfo = 0xD00B,
		
		AckGetLotteryInfo = 0xD00C,
		
		ReqRequestLottery = 0xD00D,
		
		AckRequestLottery = 0xD00E,
		
		ReqGetLoginLotteryInfo = 0xD01A,
		
		AckGetLoginLotteryInfo = 0xD01B,
		
		ReqRequestLoginLottery = 0xD01C,
		
		AckRequestLoginLottery = 0xD01D,
		
		ReqChangeFragConvert = 0xD00F,
		
		AckChangeFragConvert = 0xD010,
		
		ReqFundStatus = 0xD215,
		
		AckFundStatus = 0xD216,
		
		ReqBuyFund = 0xD217,
		
		AckBuyFund = 0xD218,
		
		ReqGetFundReward = 0xD219,
		
		AckGetFundReward = 0xD21A,
		
		/// <summary>
		/// The star range is 0XF001–0XF014 without 0XF007/0XF008. ReqGetStarGift (0XF00D) is
		/// declared before ReqGetStarFight (0XF009).
		/// </summary>
		ReqGetStarBaseInfo = 0XF001,
		
		AckGetStarBaseInfo = 0XF002,
		
		ReqGetStarSweet = 0XF003,
		
		AckGetStarSweet = 0XF004,
		
		ReqGetStarReset = 0XF005,
		
		AckGetStarReset = 0XF006,
		
		ReqGetStarGift = 0XF00D,
		
		AckGetStarGift = 0XF00E,
		
		ReqGetStarFight = 0XF009,
		
		AckGetStarFight = 0XF00A,
		
		ReqGetStarFightLog = 0XF00B,
		
		AckGetStarFightLog = 0XF00C,
		
		ReqGetStarCommitFight = 0XF00F,
		
		AckGetStarCommitFight = 0XF010,
		
		ReqGetStarRank = 0XF011,
		
		AckGetStarRank = 0XF012,
		
		ReqGetStarBattleReport = 0XF013,
		
		AckGetStarBattleReport = 0XF014,
		
		ReqLeagueChatLog = 0XD112,
		
		AckLeagueChatLog = 0XD113,
		
		/// <summary>
		/// This reply has a T before the LF prefix and no request with a matching name, but its
		/// value, 0XDB39, lies in the LF range.
		/// </summary>
		TLFAckUserHpInfo = 0XDB39,
		
		/// <summary>
		/// The snow entries take 0XF101–0XF10A and the exp shop entries continue the same range at
		/// 0XF10B–0XF10E.
		/// </summary>
		ReqSnowBaseInfo = 0XF101,
		
		AckSnowBaseInfo = 0XF102,
		
		ReqSnowStartQuestion = 0XF103,
		
		AckSnowStartQuestion = 0XF104,
		
		ReqSnowAwsQuestion = 0XF105,
		
		AckSnowAwsQuestion = 0XF106,
		
		ReqSnowReportQues = 0XF107,
		
		AckSnowReportQues = 0XF108,
		
		ReqSnowRank = 0XF109,
		
		AckSnowRank = 0XF10A,
		
		ReqExpShopInfo = 0XF10B,
		
		AckExpShopInfo = 0XF10C,
		
		ReqExpShoping = 0XF10D,
		
		AckExpShoping = 0XF10E,
		
		/// <summary>
		/// The 0XF2xx entries run without gaps from 0XF201 to 0XF218. The two leader notices sit at
		/// 0XF215/0XF216.
		/// </summary>
		ReqPvebossBaseInfo = 0XF201,
		
		AckPvebossBaseInfo = 0XF202,
		
		ReqOpenPveboss = 0XF203,
		
		AckOpenPveboss = 0XF204,
		
		ReqGetCommPveBattleGround = 0XF205,
		
		AckGetCommPveBattleGround = 0XF206,
		
		ReqCommitCommPveBattle = 0XF207,
		
		AckCommitCommPveBattle = 0XF208,
		
		ReqSaveSpotStars = 0XF209,
		
		AckSaveSpotStars = 0XF20A,
		
		ReqFightPvebossBattleGround = 0XF20B,
		
		AckFightPvebossBattleGround = 0XF20C,
		
		ReqFightPvebossBattleCommit = 0XF20D,
		
		AckFightPvebossBattleCommit = 0XF20E,
		
		ReqFigthSpotLog = 0XF20F,
		
		AckFigthSpotLog = 0XF210,
		
		ReqDamangeRank = 0XF211,
		
		AckDamangeRank = 0XF212,
		
		ReqResetLPVEBoss = 0XF213,
		
		AckResetLPVEBoss = 0XF214,
		
		NtyLeagueLeaderResetPVEBOSS = 0XF215,
		
		NtyLeagueLeaderOpenPVEBOSS = 0XF216,
		
		ReqFightBoss = 0XF217,
		
		AckFightBoss = 0XF218,
		
		/// <summary>
		/// The roulette range is 0xF501–0xF507. The prize pool notice, 0xF503, is declared after
		/// 0xF505, and the turntable entries in 0xD2xx are interleaved here.
		/// </summary>
		ID_GSTReqRouletteBaseInfo = 0xF501,
		
		ID_GSTAckRouletteBaseInfo = 0xF502,
		
		ID_GSTReqRoulette = 0xF504,
		
		ID_GSTAckRoulette = 0xF505,
		
		ID_GSTNtyRoulettePrizePool = 0xF503,
		
		ReqPanelRecordTurntable = 0xD222,
		
		AckPanelRecordTurntable = 0xD223,
		
		ReqTurnPanelTurntable = 0xD224,
		
		AckTurnPanelTurntable = 0xD225,
		
		ID_GSTReqRouletteLog = 0xF506,
		
		ID_GSTAckRouletteLog = 0xF507,
		
		/// <summary>
		/// The extract gift entries fill 0XF701–0XF706. ReqLucky and its reply, declared later,
		/// take 0xF707/0xF708.
		/// </summary>
		ID_GSTReqExtractGiftBaseInfo = 0XF701,
		
		ID_GSTAckExtractGiftBaseInfo = 0XF702,
		
		ID_GSTReqExtractGift = 0XF703,
		
		ID_GSTAckExtractGift = 0XF704,
		
		ID_GSTReqExtractGiftRst = 0XF705,
		
		ID_GSTAckExtractGiftRst = 0XF706,
		
		/// <summary>
		/// The legend recruit entries fill 0xD729–0xD72E, directly after the share entries that end
		/// at 0XD728.
		/// </summary>
		ID_GSTReqLegendRecruitInfo = 0xD729,
		
		ID_GSTAckLegendRecruitInfo = 0xD72A,
		
		ID_GSTReqLegendRecruit = 0xD72B,
		
		ID_GSTAckLegendRecruit = 0xD72C,
		
		ID_GSTReqLegendRecruitDropBox = 0xD72D,
		
		ID_GSTAckLegendRecruitDropBox = 0xD72E,
		
		ReqBackGift = 0xD012,
		
		AckBackGift = 0xD013,
		
		ReqOPBackAll = 0xD014,
		
		AckOPBackAll = 0xD015,
		
		ReqLoginPaySum = 0xD016,
		
		AckLoginPaySum = 0xD017,
		
		ReqGetLoginPaySumReward = 0xD018,
		
		AckGetLoginPaySumReward = 0xD019,
		
		/// <summary>
		/// This notice, at 0xD011, sits between AckChangeFragConvert 0xD010 and ReqBackGift 0xD012.
		/// </summary>
		NtyStaminaReward = 0xD011,
		
		ReqMagicalBoxInfo = 0xDE01,
		
		AckMagicalBoxInfo = 0xDE02,
		
		ReqMagicalBox = 0xDE03,
		
		AckMagicalBox = 0xDE04,
		
		ReqSevenDayTasks = 0XCE0D,
		
		AckSevenDayTasks = 0XCE0E,
		
		ReqBuySevenDayShop = 0XCE0F,
		
		AckBuySevenDayShop = 0XCE10,
		
		ReqASevenDayTasks = 0XCE11,
		
		AckASevenDayTasks = 0XCE12,
		
		ReqASevenDayTaskBox = 0XCE13,
		
		AckASevenDayTaskBox = 0XCE14,
		
		ReqASevenDayTaskQianJin = 0XCE15,
		
		AckASevenDayTaskQianJin = 0XCE16,
		
		NtyQianJinYuanBao = 0XCE17,
		
		/// <summary>
		/// The main equipment range runs from 0XDD01 to 0XDD21 and skips 0XDD0F/0XDD10.
		/// AckDelEquipOneOrMore, at 0XDD11, has no Req entry with a matching name.
		/// </summary>
		ReqEquipList = 0XDD01,
		
		AckEquipList = 0XDD02,
		
		ReqEquipListOneOrMore = 0XDD03,
		
		AckEquipListOneOrMore = 0XDD04,
		
		ReqEquipStrength = 0XDD05,
		
		AckEquipStrength = 0XDD06,
		
		ReqEquipStar = 0XDD07,
		
		AckEquipStar = 0XDD08,
		
		ReqEquipWash = 0XDD09,
		
		AckEquipWash = 0XDD0A,
		
		ReqEquipSaveWashProperty = 0XDD0B,
		
		AckEquipSaveWashProperty = 0XDD0C,
		
		ReqEquipCompound = 0XDD0D,
		
		AckEquipCompound = 0XDD0E,
		
		AckDelEquipOneOrMore = 0XDD11,
		
		ReqEquipInherit = 0XDD12,
		
		AckEquipInherit = 0XDD13,
		
		ReqWearEquip = 0xDD14,
		
		AckWearEquip = 0xDD15,
		
		ReqEquipAutoWash = 0XDD16,
		
		AckEquipAutoWash = 0XDD17,
		
		ReqEquipSell = 0XDD18,
		
		AckEquipSell = 0XDD19,
		
		ReqEquipRecycle = 0XDD1A,
		
		AckEquipRecycle = 0XDD1B,
		
		/// <summary>
		/// ReqLeaveModule and ReqJoinModule have no Ack entries. Only the two pull requests are
		/// paired, at 0XDF04 and 0XDF06.
		/// </summary>
		ReqLeaveModule = 0XDF01,
		
		ReqJoinModule = 0XDF02,
		
		ReqPullModulePersons = 0XDF03,
		
		AckPullModulePersons = 0XDF04,
		
		ReqPullOfflinePersons = 0XDF05,
		
		AckPullOfflinePersons = 0XDF06,
		
		ReqActiveShopInfo = 0xD71F,
		
		AckActiveShopInfo = 0xD720,
		
		ReqActiveShopping = 0xD721,
		
		AckActiveShopping = 0xD722,
		
		/// <summary>
		/// The friend requests and replies fill 0XBB10–0XBB21. The friend notices, declared after
		/// the employ entries, take 0XBB30–0XBB37 and are not declared in numeric order.
		/// </summary>
		ReqFriendData = 0XBB10,
		
		AckFriendData = 0XBB11,
		
		ReqFriendGetrefs = 0XBB12,
		
		AckFriendGetrefs = 0XBB13,
		
		ReqFriendPayrefs = 0XBB14,
		
		AckFriendPayrefs = 0XBB15,
		
		ReqFriendInvite = 0XBB16,
		
		AckFriendInvite = 0XBB17,
		
		ReqFriendReply = 0XBB18,
		
		AckFriendReply = 0XBB19,
		
		ReqFriendDelete = 0XBB1A,
		
		AckFriendDelete = 0XBB1B,
		
		ReqFriendLoad = 0XBB1C,
		
		AckFriendLoad = 0XBB1D,
		
		ReqFriendRecvs = 0XBB1E,
		
		AckFriendRecvs = 0XBB1F,
		
		ReqFriendSearch = 0XBB20,
		
		AckFriendSearch = 0XBB21,
		
		/// <summary>
		/// Unlike most pairs here, employ requests use even numbers and replies use odd ones:
		/// 0XEA00 pairs with 0XEA01. AckEmployForm is declared before ReqEmployForm.
		/// </summary>
		ReqEmployData = 0XEA00,
		
		AckEmployData = 0XEA01,
		
		ReqEmployChange = 0XEA02,
		
		AckEmployChange = 0XEA03,
		
		ReqEmployObserve = 0XEA04,
		
		AckEmployObserve = 0XEA05,
		
		AckEmployForm = 0XEA07,
		
		ReqEmployForm = 0XEA06,
		
		FriendRefuseNtf = 0XBB32,
		
		FriendInviteNtf = 0XBB30,
		
		FriendNewNtf = 0XBB31,
		
		FriendStatusNtf = 0XBB33,
		
		FriendDeleteNtf = 0XBB34,
		
		FriendDataNtf = 0XBB35,
		
		FriendRefsNtf = 0XBB36,
		
		FriendResetNtf = 0XBB37,
		
		NtyEmployResetAck = 0XEA08,
		
		/// <summary>
		/// These two entries are the only values with a 0xA0 high byte.
		/// </summary>
		ReqCollectModuleTips = 0XA001,
		
		AckCollectModuleTips = 0XA002,
		
		ReqOnlineRewardBaseInfo = 0XF301,
		
		AckOnlineRewardBaseInfo = 0XF302,
		
		ReqGetOnlineReward = 0XF303,
		
		AckGetOnlineReward = 0XF304,
		
		ReqRelicsInfo = 0XF601,
		
		AckRelicsInfo = 0XF602,
		
		ReqRelicsStrong = 0XF603,
		
		AckRelicsStrong = 0XF604,
		
		ReqRelicsGrade = 0XF605,
		
		AckRelicsGrade = 0XF606,
		
		ReqRelicsUnlock = 0XF607,
		
		AckRelicsUnlock = 0XF608,
		
		/// <summary>
		/// These four entries fill 0xB12A–0xB12D, the hero slots left between AckGiftAutoLevelUp
		/// 0xB129 and ReqHeroRebirth 0xB12E.
		/// </summary>
		ReqTalentLevelUp = 0xB12A,
		
		AckTalentLevelUp = 0xB12B,
		
		ReqHeroAwake = 0xB12C,
		
		AckHeroAwake = 0xB12D,
		
		/// <summary>
		/// The new camp battle range is 0xC911–0xC938. ReqCampNewBattleChangeSign (0xC91B) has no
		/// reply, and neither 0xC91C nor 0xC937 is listed.
		/// </summary>
		ReqCreateCampBattle = 0xC911,
		
		AckCreateCampBattle = 0xC912,
		
		ReqTeamInfo = 0xC913,
		
		AckTeamInfo = 0xC914,
		
		ReqCampNewBattleInitData = 0XC915,
		
		AckCampNewBattleInitData = 0xC916,
		
		ReqCampNewBattleStartFind = 0xC917,
		
		AckCampNewBattleStartFind = 0xC918,
		
		ReqCampNewBattleOneGroupData = 0xC919,
		
		AckCampNewBattleOneGroupData = 0xC91A,
		
		ReqCampNewBattleChangeSign = 0xC91B,
		
		ReqCampNewBattleHit = 0xC91D,
		
		AckCampNewBattleHit = 0xC91E,
		
		ReqCampNewBattleOnePointData = 0xC91F,
		
		AckCampNewBattleOnePointData = 0xC920,
		
		ReqCampNewBattleNationalTask = 0xC921,
		
		AckCampNewBattleNationalTask = 0xC922,
		
		ReqCampNewBattleNationalTaskGetGift = 0xC923,
		
		AckCampNewBattleNationalTaskGetGift = 0xC924,
		
		ReqCampNewBattlePutPhantom = 0xC925,
		
		AckCampNewBattlePutPhantom = 0xC926,
		
		ReqCampNewBattleProvocation = 0xC927,
		
		AckCampNewBattleProvocation = 0xC928,
		
		ReqCampNewBattleRank = 0XC929,
		
		AckCampNewBattleRank = 0XC92A,
		
		ReqCampNewBattleSelfTaskGet = 0xC92B,
		
		AckCampNewBattleSelfTaskGet = 0xC92C,
		
		ReqCampNewBattleSelfTaskData = 0xC92D,
		
		AckCampNewBattleSelfTaskData = 0xC92E,
		
		ReqCampNewBattleSelfTaskGetGift = 0xC92F,
		
		AckCampNewBattleSelfTaskGetGift = 0xC930,
		
		ReqCampNewBattleFullHp = 0xC931,
		
		AckCampNewBattleFullHp = 0xC932,
		
		ReqCampNewBattleGhostInfo = 0xC933,
		
		AckCampNewBattleGhostInfo = 0xC934,
		
		ReqCampNewBattleDeleteGhost = 0xC935,
		
		AckCampNewBattleDeleteGhost = 0xC936,
		
		NtyCampNewBattleTaskOver = 0xC938,
		
		/// <summary>
		/// This notice, at 0XC207, takes the slot after AckGetVipGiftList 0xC206.
		/// </summary>
		NtyChargeSuccess = 0XC207,
		
		/// <summary>
		/// The room entries, together with GSNPVEAwardGetItem declared earlier, fill every value
		/// from 0xF801 to 0xF826. AckLockTarget, AckReleaseTarget, AckPassBoss, AckFirstAward and
		/// AckAdvanceRoomDel have no Req entry with a matching name.
		/// </summary>
		ReqRoomCreate = 0xF801,
		
		AckRoomCreate = 0xF802,
		
		ReqRoomList = 0xF803,
		
		AckRoomList = 0xF804,
		
		ReqRoomJoin = 0xF805,
		
		AckRoomJoin = 0xF806,
		
		ReqRoomReady = 0xF807,
		
		AckRoomReady = 0xF808,
		
		ReqMatchInfo = 0xF809,
		
		AckMatchInfo = 0xF80A,
		
		ReqKickMember = 0xF80B,
		
		AckKickMember = 0xF80C,
		
		ReqRoomInfo = 0xF80D,
		
		AckRoomInfo = 0xF80E,
		
		ReqRoomLeave = 0xF80F,
		
		AckRoomLeave = 0xF810,
		
		ReqGetGround = 0xF811,
		
		AckGetGround = 0xF812,
		
		ReqCommitGround = 0xF813,
		
		AckCommitGround = 0xF814,
		
		ReqReset = 0xF815,
		
		AckReset = 0xF816,
		
		AckLockTarget = 0xF817,
		
		AckReleaseTarget = 0xF818,
		
		ReqBasicInfo = 0xF819,
		
		AckBasicInfo = 0xF81A,
		
		AckMonsterDetail = 0xF81C,
		
		ReqMonsterDetail = 0xF81B,
		
		ReqGetAward = 0xF81D,
		
		AckGetAward = 0xF81E,
		
		AckPassBoss = 0xF820,
		
		AckFirstAward = 0xF81F,
		
		ReqRoomSummary = 0xF821,
		
		AckRoomSummary = 0xF822,
		
		ReqGiveUpAward = 0xF823,
		
		AckGiveUpAward = 0xF824,
		
		AckAdvanceRoomDel = 0xF826,
		
		/// <summary>
		/// The office entries fill 0xF901–0xF90C, alternating request and reply.
		/// </summary>
		ReqOfficeInfo = 0xF901,
		
		AckOfficeInfo = 0xF902,
		
		ReqOfficeOpen = 0xF903,
		
		AckOfficeOpen = 0xF904,
		
		ReqOfficialPosition = 0xF905,
		
		AckOfficialPosition = 0xF906,
		
		ReqOpenBoxN = 0xF907,
		
		AckOpenBoxN = 0xF908,
		
		ReqDrawingCombine = 0xF909,
		
		AckDrawingCombine = 0xF90A,
		
		ReqForge = 0xF90B,
		
		AckForge = 0xF90C,
		
		ReqLucky = 0xF707,
		
		AckLucky = 0xF708,
		
		/// <summary>
		/// The world boss entries use 0xFA01–0xFA0B and 0xFA0E/0xFA0F. NtyBossBorn takes 0xFA03
		/// between the first pair and the battle ground pair.
		/// </summary>
		ReqWBossBaseInfo = 0xFA01,
		
		AckWBossBaseInfo = 0xFA02,
		
		NtyBossBorn = 0xFA03,
		
		ReqFightwbossBattleGround = 0xFA04,
		
		AckFightwbossBattleGround = 0xFA05,
		
		ReqFightwbossBattleCommit = 0xFA06,
		
		AckFightwbossBattleCommit = 0xFA07,
		
		ReqWBSSDamangeRank = 0xFA08,
		
		AckWBSSDamangeRank = 0xFA09,
		
		ReqWBSSReward = 0xFA0A,
		
		AckWBSSReward = 0xFA0B,
		
		ReqWBSSBuyFightTimes = 0xFA0E,
		
		AckWBSSBuyFightTimes = 0xFA0F,
		
		/// <summary>
		/// ReqSingUp (0xEB03) is declared before ReqProgress (0xEB01). The range 0xEB01–0xEB16 is
		/// filled without gaps.
		/// </summary>
		ReqSingUp = 0xEB03,
		
		AckSingUp = 0xEB04,
		
		ReqProgress = 0xEB01,
		
		AckProgress = 0xEB02,
		
		ReqRace1Summary = 0xEB05,
		
		AckRace1Summary = 0xEB06,
		
		ReqLastInfo = 0xEB07,
		
		AckLastInfo = 0xEB08,
		
		ReqRace1Rank = 0xEB09,
		
		AckRace1Rank = 0xEB0A,
		
		ReqGroupInfo = 0xEB0B,
		
		AckGroupInfo = 0xEB0C,
		
		ReqUserLog = 0xEB0D,
		
		AckUserLog = 0xEB0E,
		
		ReqFightReport = 0xEB0F,
		
		AckFightReport = 0xEB10,
		
		ReqBetDo = 0xEB11,
		
		AckBetDo = 0xEB12,
		
		ReqBetInfo = 0xEB13,
		
		AckBetInfo = 0xEB14,
		
		ReqBetChange = 0xEB15,
		
		AckBetChange = 0xEB16,
		
		/// <summary>
		/// The invade range is 0xFB01–0xFB1E. Its last reply, 0xFB1E (64286), is the largest value
		/// in the enum, and AckInvadeWaveBoom and AckInvadeFinish have no Req entry with a matching
		/// name.
		/// </summary>
		ReqInvadeStatus = 0xFB01,
		
		AckInvadeStatus = 0xFB02,
		
		ReqInvadeOpen = 0xFB03,
		
		AckInvadeOpen = 0xFB04,
		
		ReqInvadeBasicInfo = 0xFB05,
		
		AckInvadeBasicInfo = 0xFB06,
		
		ReqInvadeWaveInfo = 0xFB0B,
		
		AckInvadeWaveInfo = 0xFB0C,
		
		ReqInvadeGetGround = 0xFB07,
		
		AckInvadeGetGround = 0xFB08,
		
		ReqInvadeCommitGround = 0xFB09,
		
		AckInvadeCommitGround = 0xFB0A,
		
		ReqInvadePreBattle = 0xFB0D,
		
		AckInvadePreBattle = 0xFB0E,
		
		ReqInvadeFriendAndRank = 0xFB0F,
		
		AckInvadeFriendAndRank = 0xFB10,
		
		ReqInvadeBuyAlive = 0xFB11,
		
		AckInvadeBuyAlive = 0xFB12,
		
		ReqInvadeLeave = 0xFB13,
		
		AckInvadeLeave = 0xFB14,
		
		ReqInvadeEventInfo = 0xFB15,
		
		AckInvadeEventInfo = 0xFB16,
		
		AckInvadeWaveBoom = 0xFB17,
		
		AckInvadeFinish = 0xFB18,
		
		ReqInvadeHeroDead = 0xFB19,
		
		AckInvadeHeroDead = 0xFB1A,
		
		ReqInvadeGetFightAward = 0xFB1B,
		
		AckInvadeGetFightAward = 0xFB1C,
		
		ReqInvadeFightAwardStatus = 0xFB1D,
		
		AckInvadeFightAwardStatus = 0xFB1E,
		
		/// <summary>
		/// This second mine set uses 0xC701–0xC70A, separate from the 0xDAxx mine entries above.
		/// </summary>
		ReqMineList = 0xC701,
		
		AckMineList = 0xC702,
		
		ReqMineUnlock = 0xC703,
		
		AckMineUnlock = 0xC704,
		
		ReqMineHarvest = 0xC705,
		
		AckMineHarvest = 0xC706,
		
		ReqMineLevelUp = 0xC707,
		
		AckMineLevelUp = 0xC708,
		
		ReqMineSpeedUp = 0xC709,
		
		AckMineSpeedUp = 0xC70A,
		
		ReqShareInfo = 0XD723,
		
		AckShareInfo = 0XD724,
		
		ReqShareReport = 0XD725,
		
		AckShareReport = 0XD726,
		
		ReqShareReward = 0XD727,
		
		/// <summary>
		/// A member added after this one without an explicit value would get 0XD728 + 1 = 0xD729,
		/// which is already ID_GSTReqLegendRecruitInfo. C# allows two names with one value, and
		/// then a cast of that number resolves to only one name.
		/// </summary>
		AckShareReward = 0XD728,
	}
}
