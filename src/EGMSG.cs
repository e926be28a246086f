/// <summary>
/// Message ids (and the result and notification codes mixed in with them) under the names that
/// HeroRecruitProxy uses. Wire ids come from NET_ID_DEFINE.ID, so each value is written in one
/// place. Client-only codes (never on the wire) take 0x300C00+n, a range no other id uses.
/// </summary>
public enum EGMSG
{
	QMSG_ROLESSHOWINFO = (int)NET_ID_DEFINE.ID.ReqRolesShowInfo,
	QMSG_HERORECRUIT_INFO = (int)NET_ID_DEFINE.ID.ReqGetRecruitInfo,
	QMSG_HERORECRUIT = (int)NET_ID_DEFINE.ID.ReqRecruit,
	QMSG_HERORECRUIT_A = (int)NET_ID_DEFINE.ID.ReqEventRecruit,
	QMSG_LEGEND_RECRUIT_INFO = (int)NET_ID_DEFINE.ID.ID_GSTReqLegendRecruitInfo,
	QMSG_LEGEND_RECRUIT = (int)NET_ID_DEFINE.ID.ID_GSTReqLegendRecruit,
	QMSG_LEGEND_DROP_BOX = (int)NET_ID_DEFINE.ID.ID_GSTReqLegendRecruitDropBox,
	QMSG_MAGICALBOX_INFO = (int)NET_ID_DEFINE.ID.ReqMagicalBoxInfo,
	QMSG_MAGICALBOX = (int)NET_ID_DEFINE.ID.ReqMagicalBox,
	QMSG_LEGEND_RULE = 0x300C01,
}
