/// <summary>
/// Message ids (and the result and notification codes mixed in with them) under the names that
/// FriendProxy, FriendWnd use. Wire ids come from NET_ID_DEFINE.ID, so each value is written in one
/// place. Client-only codes (never on the wire) take 0x300400+n, a range no other id uses.
/// </summary>
public enum EGameCode
{
	ReqFriendData = (int)NET_ID_DEFINE.ID.ReqFriendData,
	AckFriendData = (int)NET_ID_DEFINE.ID.AckFriendData,
	ReqFriendGetrefs = (int)NET_ID_DEFINE.ID.ReqFriendGetrefs,
	AckFriendGetrefs = (int)NET_ID_DEFINE.ID.AckFriendGetrefs,
	ReqFriendPayrefs = (int)NET_ID_DEFINE.ID.ReqFriendPayrefs,
	AckFriendPayrefs = (int)NET_ID_DEFINE.ID.AckFriendPayrefs,
	ReqFriendInvite = (int)NET_ID_DEFINE.ID.ReqFriendInvite,
	AckFriendInvite = (int)NET_ID_DEFINE.ID.AckFriendInvite,
	ReqFriendReply = (int)NET_ID_DEFINE.ID.ReqFriendReply,
	AckFriendReply = (int)NET_ID_DEFINE.ID.AckFriendReply,
	ReqFriendDelete = (int)NET_ID_DEFINE.ID.ReqFriendDelete,
	AckFriendDelete = (int)NET_ID_DEFINE.ID.AckFriendDelete,
	ReqFriendLoad = (int)NET_ID_DEFINE.ID.ReqFriendLoad,
	AckFriendLoad = (int)NET_ID_DEFINE.ID.AckFriendLoad,
	ReqFriendRecvs = (int)NET_ID_DEFINE.ID.ReqFriendRecvs,
	AckFriendRecvs = (int)NET_ID_DEFINE.ID.AckFriendRecvs,
	ReqFriendSearch = (int)NET_ID_DEFINE.ID.ReqFriendSearch,
	AckFriendSearch = (int)NET_ID_DEFINE.ID.AckFriendSearch,
	FriendInviteNtf = (int)NET_ID_DEFINE.ID.FriendInviteNtf,
	FriendNewNtf = (int)NET_ID_DEFINE.ID.FriendNewNtf,
	FriendRefuseNtf = (int)NET_ID_DEFINE.ID.FriendRefuseNtf,
	FriendStatusNtf = (int)NET_ID_DEFINE.ID.FriendStatusNtf,
	FriendDeleteNtf = (int)NET_ID_DEFINE.ID.FriendDeleteNtf,
	FriendDataNtf = (int)NET_ID_DEFINE.ID.FriendDataNtf,
	FriendRefsNtf = (int)NET_ID_DEFINE.ID.FriendRefsNtf,
	FriendResetNtf = (int)NET_ID_DEFINE.ID.FriendResetNtf,
	ReqEmployData = (int)NET_ID_DEFINE.ID.ReqEmployData,
	AckEmployData = (int)NET_ID_DEFINE.ID.AckEmployData,
	ReqEmployChange = (int)NET_ID_DEFINE.ID.ReqEmployChange,
	AckEmployChange = (int)NET_ID_DEFINE.ID.AckEmployChange,
	ReqEmployObserve = (int)NET_ID_DEFINE.ID.ReqEmployObserve,
	AckEmployObserve = (int)NET_ID_DEFINE.ID.AckEmployObserve,
	ReqEmployForm = (int)NET_ID_DEFINE.ID.ReqEmployForm,
	AckEmployForm = (int)NET_ID_DEFINE.ID.AckEmployForm,
	AddRemindMsg = 0x300401,
	FriendRefreshEmployAutomatically = 0x300402,
	// The owned hero list (HeroProxy sends it again once handled), from which the lent hero is chosen.
	ShowFriendFight = (int)NET_ID_DEFINE.ID.AckFashionIdList,
	// A text tip for the tip window (NotifyEnum.ShowTextTips).
	TipToGuid = NotifyEnum.ShowTextTips,
}
